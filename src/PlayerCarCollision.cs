/*
 * Spawns a short-lived spark effect where this car touches any Untagged object, and plays a metal
 * sound when sound is enabled.
 */
using UnityEngine;

public class PlayerCarCollision : MonoBehaviour {

	public GameObject Metal_effectPrefab;
	public AudioClip MetalSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){

		if (other.gameObject.tag == "Untagged") {
			
			ContactPoint contact = other.contacts [0];
			// Turns the effect's up axis onto the contact normal so it points out of the hit
			// surface; the effect is destroyed after 0.45 seconds.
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
}
