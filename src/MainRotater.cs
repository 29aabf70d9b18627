using UnityEngine;

public class MainRotater : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// FixedUpdate runs on the physics step, so the speed is 20 degrees per step, tied to the
		// fixed timestep rather than to deltaTime.
		transform.Rotate (Vector3.up * 20);
	}
}
