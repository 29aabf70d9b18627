/*
 * Drives an AI car toward target[i] with a NavMeshAgent, spinning its wheels and lighting the
 * brake light when its speed setting is zero or below. A hit from the player spawns sparks, plays
 * a metal sound and stops the car, while a touch from another AI car slows it. Both cases schedule
 * CarSpeed to restore the speed to 12 after 4.5 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class SetAiCar : MonoBehaviour {
	
	public Transform[] target;
	private Vector3 destination;
	private NavMeshAgent agent;
	public int i;
	public GameObject Wheel_RR;
	public GameObject Wheel_RL;
	public GameObject Wheel_FR;
	public GameObject Wheel_FL;
	public GameObject BrakeLight;
	public GameObject Metal_effectPrefab;
	public AudioClip MetalSound;
	// Use this for initialization
	void Start () {
		
		agent = GetComponent<NavMeshAgent>();
		destination = agent.destination;
		BrakeLight.SetActive (false);
		
	}
	
	
	void Update () {
		
		if (i != target.Length) {
			if(Vector3.Distance(destination,target[i].position)>1) {
				destination = target[i].position;
				agent.destination = destination;
			}
		}
		
		if (i >= target.Length) {
			i=0;
		}
	
		if (agent.speed > 0) {
			Wheel_RR.gameObject.transform.Rotate(Time.deltaTime*500,0,0);
			Wheel_RL.gameObject.transform.Rotate(Time.deltaTime*500,0,0);
			Wheel_FR.gameObject.transform.Rotate(Time.deltaTime*500,0,0);
			Wheel_FL.gameObject.transform.Rotate(Time.deltaTime*500,0,0);
			BrakeLight.SetActive (false);
		}
		else {
			Wheel_RR.gameObject.transform.Rotate(0,0,0);
			Wheel_RL.gameObject.transform.Rotate(0,0,0);
			Wheel_FR.gameObject.transform.Rotate(0,0,0);
			Wheel_FL.gameObject.transform.Rotate(0,0,0);
			BrakeLight.SetActive (true);
		}
	}

	void OnCollisionEnter(Collision other){
		
		if (other.gameObject.tag == "Player") {
			
			ContactPoint contact = other.contacts [0];
			Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 position = contact.point;
			var explosion = (GameObject)Instantiate (Metal_effectPrefab, position, rotation);
			Destroy (explosion, 0.45f);
			// Setting the speed to 0 also turns the brake light on in the next Update; cancelling
			// first means a repeated hit restarts the 4.5-second wait.
			agent.speed = 0;
			CancelInvoke("CarSpeed");
			Invoke("CarSpeed",4.5f);
			if((PlayerPrefs.GetString("Sound Status") == "True"))
				{
			gameObject.GetComponent<AudioSource>().PlayOneShot(MetalSound,1.0f);
			}
		}
		
		// Touching another AI car slows it to 2 with no sparks or sound.
		if (other.gameObject.tag == "AICar") {
			
			agent.speed = 2;
			CancelInvoke("CarSpeed");
			Invoke("CarSpeed",4.5f);
		}
		
	}
	
	void CarSpeed()
	{
		// Restores a fixed 12 whatever the speed was before, so slowdowns from both kinds of
		// collision end at the same value.
		agent.speed = 12;
	}
}
