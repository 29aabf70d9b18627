using UnityEngine;

public class RotateWheels : MonoBehaviour {

	public GameObject Hummer;
	public NavMeshAgent agent;
	// Use this for initialization
	void Start () { }
	
	// Update is called once per frame
	void Update () {
		
			// Checks the configured speed, not actual velocity, so wheels keep turning while the
			// agent is stopped or blocked.
			if (agent.speed > 0) {
				gameObject.transform.Rotate (Vector3.right * 10);
			}
	}
}
