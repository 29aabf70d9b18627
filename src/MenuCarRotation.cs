using UnityEngine;

public class MenuCarRotation : MonoBehaviour
{
	public float speed;

	// Use this for initialization
	void Start () 
	{
	}


	// Update is called once per frame
	void FixedUpdate () 
	{
		transform.Rotate(Vector3.down * speed * Time.deltaTime);
	}
}
