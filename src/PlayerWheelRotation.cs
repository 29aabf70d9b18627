using UnityEngine;

public class PlayerWheelRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rotation is per frame rather than per second, so wheel speed depends on frame rate.
		gameObject.transform.Rotate (Vector3.right*10);

	}
}
