/*
 * Drives a NavMeshAgent through the target waypoints and uses the player's presence in its trigger
 * to fill or drain the shared Healthbar and count its own timer. A "Waypoint" trigger moves it on
 * to the next target, and after the last target it wraps back to the first. While a "Player"
 * collider is inside the trigger, the timer counts down and the bar grows. When the player leaves,
 * the timer resets to oldTime and the bar shrinks. A full bar shows BustedText and stops the
 * agent. A player collision spawns a short effect and slows the agent until CarSpeed restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(NavMeshAgent))]
public class HummerDestination : MonoBehaviour 
{
	public Transform[] target;
	Vector3 destination;
	NavMeshAgent agent;
	int i;

	public Scrollbar Healthbar;

	//for Level Timer==========
	public Text TimeShow;
	public GameObject BustedText;

	public float timer;
	public float oldTime;
	string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	//==========================

	//Vehicle Break light
	public GameObject BrakeLight;

	//Check Trigered Or Not
	bool intrigger;

	//Spawning Particle On Collision
	public GameObject Metal_effectPrefab;
	public AudioClip MetalSound;

	// Use this for initialization
	void Start () 
	{
		agent = GetComponent<NavMeshAgent>();
		destination = agent.destination;

		minutes = 0;
		seconds = 0;
		fraction = 0;

		BustedText.SetActive (false);
		BrakeLight.SetActive (false);
	}

	// Update is called once per frame
	void Update () 
	{
		Debug.Log ("i ki value:" + i);
		// When i equals target.Length this is skipped, and the check below wraps i to 0. The
		// distance test keeps the destination from being set again on every frame.
		if (i != target.Length && Vector3.Distance (destination, target [i].position) > 1) 
		{
			destination = target [i].position;
			agent.destination = destination;
		}

		if (i >= target.Length) 
		{
			i = 0;
		}


		//For Break Light
		if(agent.speed > 0)
		{
			BrakeLight.SetActive(false);
		}
		else
		{
			BrakeLight.SetActive(true);
		}
		//========================================
		//Level Timer=============
		if (intrigger == true) 
		{
			timer -= Time.deltaTime;
			// The bar changes by 0.01 per frame, not per second, so 100 frames inside the trigger
			// take it from 0 to 1.
			Healthbar.size += 0.01f;

		} 
		else 
		{
			// Leaving the trigger puts the timer back to oldTime, so time only counts down during
			// one continuous stay.
			timer = oldTime;
			Healthbar.size -= 0.01f;

			if (Healthbar.size <= 0) 
			{
				Healthbar.size = 0f;
			}
		}

		// agent.speed 0 also turns the brake light on in the next frame.
		if (Healthbar.size >= 1) 
		{
			BustedText.SetActive (true);
			agent.speed = 0;
		}

		minutes = (int)timer / 60;
		seconds = (int)timer % 60;
		fraction = (int)(timer * 100) % 100;
		TimeShow.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		//==============================
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Waypoint" && i!=target.Length) 
		{
			i++;
			
		}

		if (other.gameObject.tag == "Player") 
		{
			intrigger = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			intrigger = false;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player") 
		{
			ContactPoint contact = other.contacts [0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			GameObject hitM = (GameObject)Instantiate (Metal_effectPrefab, pos, rot);
			Destroy (hitM, 0.45f);

			if (intrigger == false) 
			{
				agent.speed = 6;
				// Cancelling first means a new hit restarts the 4.5 s slow-down instead of adding
				// another restore.
				CancelInvoke ("CarSpeed");
				Invoke ("CarSpeed", 4.5f);
			}
				
			if (PlayerPrefs.GetString ("Sound Status") == "True") {
				GetComponent<AudioSource> ().PlayOneShot (MetalSound, 1F);
			}
		}
	}

	void CarSpeed()
	{ 
		agent.speed = 20;
	}
}
