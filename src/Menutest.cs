/*
 * Mirrors the "Sound Status" pref onto two toggle buttons and the background music object. Start
 * normalizes the pref, and Update re-reads it every frame.
 */
using UnityEngine;

public class Menutest : MonoBehaviour {

	public GameObject SondOffBtn;
	public GameObject SondONBtn;
	public GameObject BackgroundMusic;
	void Start () {

		if ((PlayerPrefs.GetString("Sound Status") == "False"))
		{ 
			PlayerPrefs.SetString("Sound Status", "False");
			PlayerPrefs.Save(); 
		}
		else
		{
			PlayerPrefs.SetString("Sound Status", "True");
			PlayerPrefs.Save(); 
		}
	}
	
	// Update is called once per frame
	void Update () {

		if((PlayerPrefs.GetString("Sound Status") == "False")) { 
			SondOffBtn.SetActive(true);
			SondONBtn.SetActive(false);
			BackgroundMusic.SetActive(false);
		} else {
			SondOffBtn.SetActive(false);
			SondONBtn.SetActive(true);
			BackgroundMusic.SetActive(true);
		}

	}

	public void SoundOffClick(){
			// Clicking the button shown while sound is off turns sound back on; Update swaps the
			// buttons on the next frame.
			PlayerPrefs.SetString("Sound Status", "True");
			PlayerPrefs.Save(); 
	}
	public void SoundONClick(){
		PlayerPrefs.SetString("Sound Status", "False");
		PlayerPrefs.Save(); 

	}
}
