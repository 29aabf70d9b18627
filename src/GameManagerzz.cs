/*
 * Runs one driving level: it shows the saved car, counts a timer down, decides clear or fail from
 * the Healthbar and the timer, and drives the pause, fail and complete dialogues. Update checks
 * this every frame. It reads isPause, which PauseClick and Resume change, and the Healthbar, which
 * HummerDestination fills and drains. Each end branch hides the in-game buttons and later freezes
 * time through a delayed Invoke. Controls and the timer only go live 7.5 s after Start. Next,
 * RestartLevel and MainMenu restore timeScale to 1 before loading a scene, and they write
 * PlayerPrefs keys that MenuCanvas reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerzz : MonoBehaviour 
{
	public AudioClip btn_click;

	/// <summary>
	/// Set once the timer reaches zero. Nothing here clears it, so the fail branch of Update runs
	/// on every unpaused frame after that.
	/// </summary>
	bool MissionFailed;
	/// <summary>
	/// PauseClick sets this shared static and Resume clears it. Start resets it because a static
	/// value carries over scene loads.
	/// </summary>
	public static bool isPause;
	/// <summary>
	/// Set from the Healthbar in Update and never cleared. Once true it also stops the timer
	/// counting down.
	/// </summary>
	bool LevelClear;
	public GameObject BustedText;
	public GameObject PauseDialogue;
	public GameObject LevelCompleteDialogue;
	public GameObject LevelFailDialogue;
	public GameObject PauseBtn;
	public GameObject ResetCarBtn;
	public GameObject CamBtn;
	public GameObject ChevrletteCar;
	public GameObject PorscheCar;

	/// <summary>
	/// 1 while the in-game buttons are live and the timer counts, 0 otherwise. Start, PauseClick
	/// and both end branches set it back to 0.
	/// </summary>
	public static int MobileControlCounter;

	/// <summary>
	/// One-shot flags, so the "UnityAd" key, the busted text and the car unlock are written once
	/// per level rather than on every frame their branch runs.
	/// </summary>
	bool LevelClearAD = true;
	bool GameoverAd = true;
	bool UnlockCar2 = true;

	//Variable for Level Timer================
	public Text TimeShow;

	/// <summary>
	/// Seconds left, set in the Inspector. It must start above zero, or the first Update marks the
	/// mission failed.
	/// </summary>
	public float timer;
	private int minutes;
	private int seconds;
	private int fraction;
	//=========================================

	//Variable For Level Completion Percentage
	public Scrollbar Healthbar;

	//Variable For Gyro Roatation Speed
	public Slider TiltSensitivity;
	public RCCCarControllerV2 CarController1;
	public RCCCarControllerV2 CarController2;
	float SliderValue;

	//========================================================

	void Awake()
	{
		// Any value other than 0 or 1 leaves both cars as they were placed in the scene.
		if (PlayerPrefs.GetInt ("CarSelect") == 0) {
			ChevrletteCar.SetActive (true);
			PorscheCar.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CarSelect") == 1) {
			ChevrletteCar.SetActive (false);
			PorscheCar.SetActive (true);
		}
	}

    void Start()
	{

		//Default Game Time======
		Time.timeScale = 1;
		// The clear and fail branches pause the global AudioListener, so it is switched back on
		// for the new level.
		AudioListener.pause = false;
		isPause = false;
		///=====================================

		PlayerPrefs.SetInt ("Next", 0);

		LevelClear = false;
		MissionFailed = false;

		BustedText.SetActive (false);
		PauseBtn.SetActive (false);
		ResetCarBtn.SetActive (false);
		CamBtn.SetActive (false);

		MobileControlCounter = 0;
		// Until MobileControlsTrue runs, the buttons stay hidden and the timer block in Update is
		// skipped.
		Invoke ("MobileControlsTrue", 7.5f);

		// With NextLevel at 0, the menu opens on its main panel unless Next sets the key to 1
		// again.
		PlayerPrefs.SetInt ("NextLevel", 0);

		//Level Timer=========
		minutes = 0;
		seconds = 0;
		fraction = 0;
		//===================

        //TiltSensitivity================
        if (PlayerPrefs.GetInt("Sensitivity") == 0)
		{
			TiltSensitivity.value = 0f;
		}

		// Stored levels 0 to 4 map to slider positions 0, 0.3, 0.5, 0.8 and 1. Each position falls
		// back into the same level band when Resume reads it.
		if (PlayerPrefs.GetInt("Sensitivity") == 1)
		{
			TiltSensitivity.value = 0.3f;
		}

		if (PlayerPrefs.GetInt("Sensitivity") == 2)
		{
			TiltSensitivity.value = 0.5f;
		}

		if (PlayerPrefs.GetInt("Sensitivity") == 3)
		{
			TiltSensitivity.value = 0.8f;
		}

		if (PlayerPrefs.GetInt("Sensitivity") == 4)
		{
			TiltSensitivity.value = 1f;
		}

		//=======================================================================
	}

	void Update () 
	{
		if (isPause == true) 
		{

            //TiltSensitivity=========================
            SliderValue = TiltSensitivity.value;
			//========================================
		}

        //For Level Complete Percentage=====================
        if (Application.loadedLevel == 2 || Application.loadedLevel == 4 || Application.loadedLevel == 6 || Application.loadedLevel == 8) 
		{
			// Scenes 2, 4, 6 and 8 clear when the bar fills to 1. Scenes 9 to 12 clear when it
			// drains to 0.
			if (Healthbar.size >= 1) 
			{
				LevelClear = true;
			}
		}

		if (Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 12) 
		{
			if (Healthbar.size <= 0) 
			{
				LevelClear = true;
			}
		}
		//=================================================

		if (isPause == false && MissionFailed == false && LevelClear == true) 
		{
			//For Unity Ads=====
			if (LevelClearAD == true) {
				BustedText.SetActive (true);
				PlayerPrefs.SetInt ("UnityAd", 1);
				LevelClearAD = false;
			}
			// This branch runs on every clear, unpaused frame, so both Invokes are scheduled again
			// each frame. The first dialogue swap fires 3.5 s after the clear. DelayPaused then
			// sets timeScale to 0 at 5.5 s, and the later scaled-time Invokes stop coming due.
			Invoke("DelayMissionComplete", 3.5f);

			PauseBtn.SetActive (false);
			ResetCarBtn.SetActive (false);
			CamBtn.SetActive (false);

			//For Game Pause(Sound)
			AudioListener.pause = true;
			// Scene 4 also unlocks the second car when Next is pressed.
			if (Application.loadedLevel == 4 && UnlockCar2 == true) 
			{
				PlayerPrefs.SetInt ("UnlockedCar2", 1);
				UnlockCar2 = false;
			}

			// Setting this to 0 skips the timer block at the end of Update.
			MobileControlCounter = 0;

			//To Pause The Game After Some Time
			Invoke ("DelayPaused", 5.5f);
		}

		// Update still runs at timeScale 0, so this saves the slider on every paused frame. A
		// boundary value goes to the lower band because the first matching branch wins: 0.2 saves
		// 0 and 0.4 saves 1.
		if (MissionFailed == false && isPause == true) 
		{
			PauseDialogue.SetActive (true);
			PauseBtn.SetActive (false);
			ResetCarBtn.SetActive (false);
			CamBtn.SetActive (false);

			//TiltSensitivity==============================
			if (TiltSensitivity.value >= 0.0f && TiltSensitivity.value <= 0.2f) 
			{
				PlayerPrefs.SetInt ("Sensitivity", 0);
			}

			else if (TiltSensitivity.value >= 0.2f && TiltSensitivity.value <= 0.4f) 
			{
				PlayerPrefs.SetInt ("Sensitivity", 1);
			}

			else if (TiltSensitivity.value >= 0.4f && TiltSensitivity.value <= 0.6f) 
			{
				PlayerPrefs.SetInt ("Sensitivity", 2);
			}

			else if (TiltSensitivity.value >= 0.6f && TiltSensitivity.value <= 0.8f) 
			{
				PlayerPrefs.SetInt ("Sensitivity", 3);
			}

			else if (TiltSensitivity.value >= 0.8f && TiltSensitivity.value <= 1f) 
			{
				PlayerPrefs.SetInt ("Sensitivity", 4);
			}
			//==============================================
		}

		// This branch needs isPause to be false. A mission that fails while paused shows its
		// dialogue only after Resume.
		if (isPause == false && MissionFailed == true) 
		{
			LevelFailDialogue.SetActive (true);
			PauseBtn.SetActive (false);
			ResetCarBtn.SetActive (false);
			CamBtn.SetActive (false);

			//For Game Pause(Sound)
			AudioListener.pause = true;

			//For Unity Ads=====
			if (GameoverAd == true) 
			{
				PlayerPrefs.SetInt ("UnityAd", 1);
				GameoverAd = false;
			}

			MobileControlCounter = 0;

			//To Pause The Game After Some Time
			Invoke ("DelayPaused", 1.5f);
		}


		//Level Timer==========================================
		if (MobileControlCounter == 1) 
		{
			// Once the level is clear, the display freezes on the time left.
			if (LevelClear == false) {
				timer -= Time.deltaTime;
			}
			// The cast binds to timer before dividing. Example: timer 75.42 gives minutes 75/60 =
			// 1, seconds 75%60 = 15 and fraction 7542%100 = 42, shown as "01:15:42".
			minutes = (int)timer / 60;
			seconds = (int)timer % 60;
			fraction = (int)(timer * 100) % 100;
			TimeShow.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		}

		// This check runs even before the controls go live.
		if (timer <= 0) {
			MissionFailed = true;
			timer = 0f;
		}
		//====================================================
	}

	//For MobileButtons
	void MobileControlsTrue()
	{
		// Called by the Invoke in Start. It turns on the buttons and the countdown together.
		MobileControlCounter = 1;
		PauseBtn.SetActive (true);
		ResetCarBtn.SetActive (true);
		CamBtn.SetActive (true);
	}

	//=========To Select Next Level=========
	public void Next()
	{
		// Clearing scene N unlocks the matching menu level key.
		if (Application.loadedLevel == 2) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel2", 1);
		} 
		else if (Application.loadedLevel == 4) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel3", 1);
			PlayerPrefs.SetInt ("UnlockedCar2", 1);
		} 
		else if (Application.loadedLevel == 6) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel4", 1);
		} 
		else if (Application.loadedLevel == 8) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel5", 1);
		} 
		else if (Application.loadedLevel == 9) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel6", 1);
		} 
		else if (Application.loadedLevel == 10) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel7", 1);
		} 
		else if (Application.loadedLevel == 11) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel8", 1);
		}
		// The clear branch froze time, so it is restored before loading. NextLevel 1 tells
		// MenuCanvas.Start to open straight on level selection.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("NextLevel", 1);
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
		// StartCoroutine runs Load up to its first yield at once, so the activity indicator starts
		// before LoadLevel is called.
		StartCoroutine(Load());
		Application.LoadLevel (0);
	}

	public void TestNext()
	{
		// Steps through scenes 0, 1, 2 and 3, then back to 0, without checking any unlock keys.
		if (Application.loadedLevel == 0) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (1);
		} 
		else if (Application.loadedLevel == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (2);
		} 
		else if (Application.loadedLevel == 2) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (3);
		} 
		else if (Application.loadedLevel == 3) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (0);
		}
	}
	//========================

	//=========To ReLoad the CurrentLevel=========
	public void RestartLevel()
	{
		Time.timeScale = 1;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
		StartCoroutine(Load());
		// Reloading the scene runs Start again, which resets the static isPause and
		// MobileControlCounter.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Resume()
	{
		
		Time.timeScale = 1;
		MobileControlCounter = 1;
		AudioListener.pause = false;
		PauseBtn.SetActive (true);
		ResetCarBtn.SetActive (true);
		CamBtn.SetActive (true);
		PauseDialogue.SetActive (false);

		//TiltSensitivity==============================
		if (TiltSensitivity.value >= 0.0f && TiltSensitivity.value <= 0.2f) 
		{
			PlayerPrefs.SetInt ("Sensitivity", 0);
			CarController1.gyroTiltMultiplier = 1f;
			CarController2.gyroTiltMultiplier = 1f;
		}

		else if (TiltSensitivity.value >= 0.2f && TiltSensitivity.value <= 0.4f) 
		{
			PlayerPrefs.SetInt ("Sensitivity", 1);
			CarController1.gyroTiltMultiplier = 1.2f;
			CarController2.gyroTiltMultiplier = 1.2f;
		}

		else if (TiltSensitivity.value >= 0.4f && TiltSensitivity.value <= 0.6f) 
		{
			PlayerPrefs.SetInt ("Sensitivity", 2);
			CarController1.gyroTiltMultiplier = 1.4f;
			CarController2.gyroTiltMultiplier = 1.4f;
		}

		else if (TiltSensitivity.value >= 0.6f && TiltSensitivity.value <= 0.8f) 
		{
			PlayerPrefs.SetInt ("Sensitivity", 3);
			CarController1.gyroTiltMultiplier = 1.8f;
			CarController2.gyroTiltMultiplier = 1.8f;
		}

		else if (TiltSensitivity.value >= 0.8f && TiltSensitivity.value <= 1f) 
		{
			PlayerPrefs.SetInt ("Sensitivity", 4);
			CarController1.gyroTiltMultiplier = 2f;
			CarController2.gyroTiltMultiplier = 2f;
		}
		//============================================

		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
		// isPause is cleared last. From the next frame, Update stops redrawing the pause dialogue
		// and the clear and fail branches can run again.
		isPause = false;
	}

	public void MainMenu()
	{
		Time.timeScale = 1;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
		StartCoroutine(Load());
		Application.LoadLevel (0);
	}

	public void PauseClick()
	{
		PauseBtn.SetActive (false);
		AudioListener.pause = true;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
		// Pausing sets the same "UnityAd" key that the clear and fail branches set.
		PlayerPrefs.SetInt ("UnityAd", 1);
		isPause = true;

		MobileControlCounter = 0;
		// At timeScale 0, Time.deltaTime is 0, so the timer stops. Update keeps running and shows
		// the pause dialogue.
		Time.timeScale = 0;
	}

	public void SteeringControlSelect()
	{
		// Writes the static mode value 3. TiltControlSelect writes 2 and TouchControlSelect writes
		// 1.
		RCCCarControllerV2.ControlCounter = 3;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
	}

	public void TiltControlSelect()
	{
		RCCCarControllerV2.ControlCounter = 2;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
	}

	public void TouchControlSelect()
	{
		RCCCarControllerV2.ControlCounter = 1;
		if (PlayerPrefs.GetString ("Sound Status") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btn_click, 1F);
		}
	}

	void DelayMissionComplete()
	{
		// Runs 3.5 s after the clear and replaces the busted text with the complete dialogue.
		BustedText.SetActive (false);
		LevelCompleteDialogue.SetActive (true);
	}

	void DelayPaused()
	{
		// This freezes time only after the end dialogue has had time to appear: 5.5 s after a
		// clear, 1.5 s after a fail.
		Time.timeScale = 0;
	}
	//======================
	IEnumerator Load()
	{
		// The coroutine ends after a zero-length wait. Nothing here stops the indicator.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}
}
