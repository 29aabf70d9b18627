/*
 * Plays an intro with its own camera and helicopter for 7.5 seconds, then StartGame switches to
 * the car camera and the gameplay helicopter.
 */
using UnityEngine;

public class SatrtUpAnimation : MonoBehaviour {

	public Camera Carcam;
	public Camera AnimationCam;
	public GameObject AnimHeli;
	public GameObject GameHeli;


	// Use this for initialization
	void Start () {
		AnimationCam.enabled=true;
		Carcam.enabled=false;
		AnimHeli.SetActive (true);
		GameHeli.SetActive (false);
		Invoke ("StartGame", 7.5f);
		}
	
	// Update is called once per frame
	void Update () {
		
	}

	void StartGame(){
		AnimationCam.enabled=false;
		Carcam.enabled=true;
		AnimHeli.SetActive (false);
		GameHeli.SetActive (true);
	}
}
