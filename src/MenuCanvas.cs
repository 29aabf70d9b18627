/*
 * Runs the menu scene. Three flags pick which of the main, level-selection and quit panels Update
 * shows each frame. It reads PlayerPrefs keys written by GameManagerzz: NextLevel chooses the
 * first panel, "Sound Status" switches the sound buttons and the background music, and
 * UnlockedLevelN hides lock buttons and gates the level buttons. Each level button loads the scene
 * with the same number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCanvas: MonoBehaviour
{
	bool isMainMenu;
	bool isLevelSelection;
	bool isQuit;

	public GameObject MainMenu;
	public GameObject LevelSelection;
	public GameObject QuitSelection;

	public GameObject SondOffBtn;
	public GameObject SondONBtn;

	public GameObject Level2LockBtn;
	public GameObject Level3LockBtn;
	public GameObject Level4LockBtn;
	public GameObject Level5LockBtn;
	public GameObject Level6LockBtn;
	public GameObject Level7LockBtn;
	public GameObject Level8LockBtn;
	public GameObject Level9LockBtn;

	public GameObject BackgroundMusic;
	public static bool LoadAdBool;

	// Use this for initialization
	void Start ()
	{
		AudioListener.pause = false;
		// GameManagerzz.Next sets NextLevel to 1. The key is cleared here so a later menu visit
		// opens on the main panel.
		if (PlayerPrefs.GetInt ("NextLevel") == 1) 
		{
			isMainMenu = false;
			isQuit = false;
			isLevelSelection = true;
			PlayerPrefs.SetInt ("NextLevel", 0);
		} else 
		{
			isMainMenu = true;
			isLevelSelection = false;
			isQuit = false;
		}

		//For Sound
		if (PlayerPrefs.GetString ("Sound Status") == "False") {
			PlayerPrefs.SetString ("Sound Status", "False");
			PlayerPrefs.Save ();

		} else 
		{
			PlayerPrefs.SetString ("Sound Status", "True");
			PlayerPrefs.Save ();
		}

	}

	// Update is called once per frame
	void Update ()
	{
		if (isMainMenu == true) {
			MainMenu.SetActive (true);
		} else {
			MainMenu.SetActive (false);
		}

		if (isLevelSelection == true) {
			LevelSelection.SetActive (true);
		} else {
			LevelSelection.SetActive (false);
		}

		if (isQuit == true) 
		{
			QuitSelection.SetActive (true);
		}
		else 
		{
			QuitSelection.SetActive (false);
		}

		//For Sound Button================
		if (PlayerPrefs.GetString ("Sound Status") == "False") 
		{
			SondOffBtn.SetActive (true);
			SondONBtn.SetActive (false);
			BackgroundMusic.SetActive (false);
		}
		else 
		{
			SondOffBtn.SetActive (false);
			SondONBtn.SetActive (true);
			BackgroundMusic.SetActive (true);
		}
		//================================

		//For LevelSelection===============
		if(PlayerPrefs.GetInt("UnlockedLevel2") == 1)
		{
			Level2LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel3") == 1)
		{
			Level3LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel4") == 1)
		{
			Level4LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel5") == 1)
		{
			Level5LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel6") == 1)
		{
			Level6LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel7") == 1)
		{
			Level7LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel8") == 1)
		{
			Level8LockBtn.SetActive (false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevel9") == 1)
		{
			Level9LockBtn.SetActive (false);
		}
		//=================================

		if (Input.GetKey(KeyCode.Escape))
		{
			isQuit = true;
			isMainMenu = false;
			isLevelSelection = false;
		}
	}



	public void PlayClick()
	{
		// The flag is set and then cleared in the same call, so each click writes UnityAdShow as
		// 1.
		LoadAdBool = true;


		if (LoadAdBool == true) 
		{
			PlayerPrefs.SetInt ("UnityAdShow", 1);
			LoadAdBool = false;
		}

		isLevelSelection = true;
		isMainMenu = false;
	}

	public void BackClick()
	{
		isMainMenu = true;
		isLevelSelection = false;
	}

	/// <summary>
	/// The off button is shown while sound is off, so clicking it turns sound on. Update swaps the
	/// two buttons on the next frame.
	/// </summary>
	public void SoundOffClick()
	{
		PlayerPrefs.SetString ("Sound Status", "True");
		PlayerPrefs.Save ();
		BackgroundMusic.SetActive (true);
	}

	public void SoundONClick()
	{
		PlayerPrefs.SetString ("Sound Status", "False");
		PlayerPrefs.Save ();
		BackgroundMusic.SetActive (false);
	}

	public void YesBtn()
	{
		Application.Quit ();
	}

	public void NoBtn()
	{
		// This returns to the main panel even if the quit panel was opened from level selection.
		isQuit = false;
		isMainMenu = true;
	}

	public void RateBtnClick()
	{
		Application.OpenURL("market://details?id=com.example.scrap.yard.towtrucksimulator");
	}

	public void ShareBtnClick()
	{
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + "https://play.google.com/store/apps/details?id=" + "com.example.scrap.yard.towtrucksimulator");
	
	}

	public void MoreBtnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}


	//LevelSelection==================
	public void Level1()
	{
		// Level 1 is always open. The others load only when their unlock key is 1. No code sets
		// UnlockedLevel9, 10 or 11.
		StartCoroutine(Load());
		Application.LoadLevel (1);
	}

	public void Level2()
	{
		// If the key is not 1, the click does nothing.
		if (PlayerPrefs.GetInt ("UnlockedLevel2") == 1)
		{
			StartCoroutine(Load());
			Application.LoadLevel (2);
		}
	}

	public void Level3()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel3") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (3);
		}
	}

	public void Level4()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel4") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (4);
		}
	}

	public void Level5()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel5") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (5);
		}
	}

	public void Level6()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel6") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (6);
		}
	}

	public void Level7()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel7") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (7);
		}
	}

	public void Level8()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel8") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (8);
		}
	}

	public void Level9()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel9") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (9);
		}
	}

	public void Level10()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel10") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (10);
		}
	}

	public void Level11()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel11") == 1) 
		{
			StartCoroutine(Load());
			Application.LoadLevel (11);
		}
	}
	//============================

	//=============
	IEnumerator Load()
	{
		// StartCoroutine runs this at once up to the yield, so the indicator starts before the
		// LoadLevel call that follows.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

}
