/*
 * Drives an AI vehicle toward target[i] with a NavMeshAgent, spinning its wheels and switching a
 * brake light from the agent's speed setting. A hit from the player spawns sparks and drops the
 * speed to 6, and CarSpeed restores it to 20 after 4.5 seconds. A hit from an enemy car sets
 * CrashCounter on two other vehicles' accident components.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class SeAiHummer : MonoBehaviour {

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
	public GameObject L200FBX;
	public GameObject Classic_GreeN;

	// Use this for initialization
	void Start () {

		agent = GetComponent<NavMeshAgent>();
		destination = agent.destination;
		BrakeLight.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The destination is reissued only when the target is more than 1 unit from the last one
		// sent, so the agent does not replan every frame; i is read here but not advanced in this
		// class.
		if (i != target.Length) {
				if(Vector3.Distance(destination,target[i].position)>1) {
						destination = target[i].position;
						agent.destination = destination;
				}
		}

		// The wrap runs after the lookup, so an index equal to the length skips one frame and then
		// restarts at the first target.
		if (i >= target.Length) {
			i=0;
		}

		// agent.speed is the configured speed, not the current velocity, so the brake light
		// follows the values the collision handlers set; wheels turn 500 degrees per second, about
		// 8.3 per frame at 60 frames per second.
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
			agent.speed = 6;
			// A repeated hit drops the restore queued before it, so speed returns 4.5 seconds
			// after the last of them.
			CancelInvoke("CarSpeed");
			Invoke("CarSpeed",4.5f);
			if((PlayerPrefs.GetString("Sound Status") == "True"))
				{
			gameObject.GetComponent<AudioSource>().PlayOneShot(MetalSound,1.0f);
			}
		}

		if (other.gameObject.tag == "EnemyCar") {

			L200FBX.GetComponent<AnimationCarsAccident>().CrashCounter=1;
			Classic_GreeN.GetComponent<AnimationCarsAccident>().CrashCounter=1;

			ContactPoint contact = other.contacts [0];
			Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 position = contact.point;
			var explosion = (GameObject)Instantiate (Metal_effectPrefab, position, rotation);
			Destroy (explosion, 0.45f);
			if((PlayerPrefs.GetString("Sound Status") == "True"))
				{
			gameObject.GetComponent<AudioSource>().PlayOneShot(MetalSound,1.0f);
			}
		}
			
	}

	void CarSpeed()
	{
		agent.speed = 20;
	}
}
