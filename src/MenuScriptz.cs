/*
 * Draws an immediate-mode menu with three screens chosen by the flags isMainMenu, isLevelSelection
 * and isQuit, and stores the sound and music switches in PlayerPrefs. Start normalizes the stored
 * sound setting, Update toggles the exit dialog on Escape, and OnGUI redraws every frame from the
 * flags. A button press therefore only changes flags or prefs, and the new screen appears on the
 * next GUI pass. Every click sound is played only when "Sound Status" is exactly "True".
 */
using UnityEngine;
using System.Collections;

public class MenuScriptz : MonoBehaviour {

	bool isMainMenu;
	bool isLevelSelection;
	bool isQuit;
	public GUISkin mySkin;
	public AudioClip btn_click;
	private AudioSource[] allAudioSources;
	public GameObject musicOff;

	void Awake()
	{
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	// Use this for initialization
	void Start () {

		// Any stored value other than "False", including an absent key, is rewritten as "True", so
		// later checks only need to compare against "True".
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
		isMainMenu = true;
		isLevelSelection = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape toggles rather than opens, so a second press closes the exit dialog.
			isQuit = !isQuit;
			if((PlayerPrefs.GetString("Sound Status") == "True"))
			{
			gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = mySkin;
		// Font sizes scale with screen width using integer division; at 1920 pixels wide the two
		// styles get 50 and 106.
		mySkin.customStyles[15].fontSize = Screen.width/38;
		mySkin.customStyles[16].fontSize = Screen.width/18;

		// While isQuit is set, the exit dialog replaces both other screens.
		if (!isQuit)
		{

			if(isLevelSelection)
			{
				// The level panel covers the left half of the screen, and every rectangle here is
				// a fraction of the current screen size.
				GUI.Box(new Rect(0, 0,Screen.width*0.5f,Screen.height*1f), string.Empty,mySkin.customStyles[12]);

				if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.49f,Screen.width*0.1f,Screen.height*0.07f),string.Empty,mySkin.customStyles[2]))
				{
					if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
					// The coroutine starts the activity indicator before the level load runs in
					// the same call.
					StartCoroutine(Load());
					Application.LoadLevel (1);
				}
		
				if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.68f,Screen.width*0.12f,Screen.height*0.06f),string.Empty,mySkin.customStyles[9]))
				{
					// Back restores the main menu; the two flags are kept opposite so only one
					// screen draws.
					isLevelSelection = false;
					isMainMenu = true;
					if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}
			}
			
			if(isMainMenu)
			{
				GUI.Box(new Rect(0, 0,Screen.width,Screen.height), string.Empty,mySkin.customStyles[1]);
				
				if(GUI.Button(new Rect(Screen.width*0.08f, Screen.height*0.505f,Screen.width*0.14f,Screen.height*0.09f),string.Empty,mySkin.customStyles[2]))
				{
					isLevelSelection = true;
					isMainMenu = false;	
					if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}
			
				if(GUI.Button(new Rect(Screen.width*0.08f, Screen.height*0.62f,Screen.width*0.14f,Screen.height*0.09f),string.Empty,mySkin.customStyles[3]))
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
						if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}
				
				if(GUI.Button(new Rect(Screen.width*0.08f, Screen.height*0.74f,Screen.width*0.14f,Screen.height*0.09f),string.Empty,mySkin.customStyles[4]))
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
					if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}
				// Only the exact string "True" shows the style 11 button; any other value,
				// including an absent key, shows the style 10 button instead.
				if((PlayerPrefs.GetString("Music On"))=="True") {
					if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.49f,Screen.width*0.157f,Screen.height*0.07f),string.Empty,mySkin.customStyles[11]))
					{
						
						PlayerPrefs.SetString("Music On","False");
						// musicOff is switched on while music is off and switched back off when
						// music is restored.
						musicOff.SetActive(true);
						if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
					}
				} else {
					if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.49f,Screen.width*0.17f,Screen.height*0.07f),string.Empty,mySkin.customStyles[10]))
					{
					
						PlayerPrefs.SetString("Music On","True");
						musicOff.SetActive(false);
						if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
					}
				}
				if((PlayerPrefs.GetString("Sound Status"))=="True") {
					if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.585f,Screen.width*0.157f,Screen.height*0.07f),string.Empty,mySkin.customStyles[7]))
					{

						// The click check runs after the flip, so switching sound off is silent
						// while switching it on plays the click.
						PlayerPrefs.SetString("Sound Status","False");
						if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
					}
				} else {
					if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.585f,Screen.width*0.17f,Screen.height*0.07f),string.Empty,mySkin.customStyles[8]))
					{
					
						PlayerPrefs.SetString("Sound Status","True");
						if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
					}
				}
			}
		}
		else
		{
			// The dialog label uses style 15, whose size was set from the screen width at the top
			// of this pass.
			GUI.Box(new Rect(0, 0,Screen.width*0.5f,Screen.height*1f), string.Empty,mySkin.customStyles[12]);
			GUI.Label (new Rect (Screen.width*0.12f, Screen.height*0.205f, Screen.width*0.2f, Screen.height*0.2f), "Do You Want To Exit ?", mySkin.customStyles [15]);

			if(GUI.Button(new Rect(Screen.width*0.04f, Screen.height*0.5f,Screen.width*0.08f,Screen.height*0.05f),string.Empty,mySkin.customStyles[13]))
			{
				Application.Quit();
				if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
			}
			
			if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.59f,Screen.width*0.06f,Screen.height*0.05f),string.Empty,mySkin.customStyles[14]))
			{
				// This button only clears isQuit, so the menu returns to whichever screen the
				// other flags select.
				isQuit = false;
				if((PlayerPrefs.GetString("Sound Status") == "True"))
						{
					gameObject.GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
			}
		}
		
	}
	IEnumerator Load()
	{
		// Sets the Android spinner style and starts the activity indicator, then yields once on a
		// zero-second wait.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
	}
}
