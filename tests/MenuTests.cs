/*
 * Runs xUnit tests against scene 0, the menu. Each test starts from the prefs cleared by the Play
 * constructor, so any pref set before Load shapes how the scene starts. Load builds the scene and
 * runs one 1/60 s frame. Do passes each command string to Program.Run. Shown reads whether the
 * named object is active, and Said returns everything printed so far. Press calls a script method
 * by name, like a UI button.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Scene 0: the menu.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void MenuOpensOnMainMenuAndPlayAndBackSwitchPanels ()
	{
		Load (0);
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection"));
		Do ("PlayClick");
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("MainMenu"));
		// Opening level selection also leaves UnityAdShow at 1 in prefs.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnityAdShow"));
		Do ("BackClick");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection"));
	}

	[Fact]
	public void MenuOpensOnLevelSelectionAfterNextAndClearsTheFlag ()
	{
		// This is set before Load so the menu reads it on start, and the menu must then reset it
		// to 0.
		PlayerPrefs.SetInt ("NextLevel", 1);
		Load (0);
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("MainMenu"));
		Assert.Equal (0, PlayerPrefs.GetInt ("NextLevel"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting ()
	{
		Load (0);
		Do ("PlayClick", "press Escape", "wait 0");
		Assert.True (Shown ("QuitSelection"));
		Assert.False (Shown ("LevelSelection"));
		Assert.False (Shown ("MainMenu"));
		// No goes back to the main menu, not to the level selection that was open before Escape.
		Do ("NoBtn");
		Assert.False (Shown ("QuitSelection"));
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection"));
		Do ("YesBtn");
		Assert.True (Engine.Quitting);
		Assert.Contains ("quit", Said ());
	}

	/// <summary>
	/// Both rows run the same toggles on two owners, and the prefix is added to each object name
	/// checked for that owner.
	/// </summary>
	[Theory]
	[InlineData ("MenuCanvas", "")]
	[InlineData ("Menutest", "Menutest.")]
	public void SoundButtonsTurnSoundAndMusicOffAndOn (string owner, string prefix)
	{
		Load (0);
		// Prefs were cleared, yet after Load the status reads "True", so loading the scene writes
		// this default.
		Assert.Equal ("True", PlayerPrefs.GetString ("Sound Status"));
		Press (owner, "SoundONClick");
		Assert.Equal ("False", PlayerPrefs.GetString ("Sound Status"));
		Assert.True (Shown (prefix + "SondOffBtn"));
		Assert.False (Shown (prefix + "SondONBtn"));
		Assert.False (Shown (prefix + "BackgroundMusic"));
		Press (owner, "SoundOffClick");
		Assert.Equal ("True", PlayerPrefs.GetString ("Sound Status"));
		Assert.False (Shown (prefix + "SondOffBtn"));
		Assert.True (Shown (prefix + "BackgroundMusic"));
	}

	[Fact]
	public void LevelButtonsLoadOnlyUnlockedLevels ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel2", 1);
		Load (0);
		Assert.False (Shown ("Level2LockBtn"));
		Assert.True (Shown ("Level3LockBtn"));
		Do ("Level3");
		// Clicking a locked level leaves loadedLevel at 0, the menu.
		Assert.Equal (0, Application.loadedLevel);
		Do ("Level2");
		Assert.Equal (2, Application.loadedLevel);
		// The menu is reloaded because loading level 2 left it.
		Load (0);
		Do ("Level1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RateShareAndMoreOpenTheirAddresses ()
	{
		Load (0);
		Do ("RateBtnClick", "ShareBtnClick", "MoreBtnClick");
		Assert.Contains ("open market://details?id=com.example.scrap.yard.towtrucksimulator", Said ());
		Assert.Contains ("open https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.scrap.yard.towtrucksimulator", Said ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Said ());
	}

	[Fact]
	public void ImguiPlayOpensLevelSelectionWhoseButtonsLoadAndGoBack ()
	{
		Load (0);
		Assert.Equal (50, GUI.skin.customStyles [15].fontSize);
		Assert.Equal (106, GUI.skin.customStyles [16].fontSize);
		// After Back the same place is the main menu's music button again.
		Do ("click 0.15 0.55", "click 0.05 0.7", "click 0.05 0.5");
		Assert.Equal ("True", PlayerPrefs.GetString ("Music On"));
		// The second pass clicks the same spot while level selection is shown, so it hits a level
		// button and loads level 1.
		Do ("click 0.15 0.55", "click 0.05 0.5", "wait 0");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("sound btn_click", Said ());
	}

	[Fact]
	public void ImguiMainMenuButtonsToggleMusicAndSoundOpenPagesAndAskBeforeQuitting ()
	{
		Load (0);
		Do ("click 0.05 0.5");
		Assert.Equal ("True", PlayerPrefs.GetString ("Music On"));
		Assert.False (Shown ("musicOff"));
		Do ("click 0.05 0.5");
		Assert.Equal ("False", PlayerPrefs.GetString ("Music On"));
		Assert.True (Shown ("musicOff"));
		Do ("click 0.05 0.6");
		Assert.Equal ("False", PlayerPrefs.GetString ("Sound Status"));
		Do ("click 0.05 0.6");
		Assert.Equal ("True", PlayerPrefs.GetString ("Sound Status"));
		// Splitting on the page text and taking Length - 1 counts its occurrences: two opens give
		// three pieces, so the count is 2.
		Do ("click 0.15 0.66", "click 0.15 0.8");
		Assert.Equal (2, Said ().Split ("open https://play.google.com/store/apps/developer?id=Example%20Games&hl=en").Length - 1);
		// Escape opens the quit prompt, 0.06 0.61 dismisses it, and the music click then turns
		// music back on from False, which shows the menu came back without quitting.
		Do ("press Escape", "click 0.06 0.61", "click 0.05 0.5");
		Assert.Equal ("True", PlayerPrefs.GetString ("Music On"));
		Assert.False (Engine.Quitting);
		Do ("press Escape", "click 0.05 0.52");
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void DisplayCarTurnsDownwardsAtItsSpeed ()
	{
		Load (0);
		// The rotation works out as 61/60 s × 30° ≈ 30.5°, and -sin(15.25°) ≈ -0.263 falls inside
		// the range.
		Do ("wait 1");
		// 61 frames at 30 degrees a second about the down axis.
		Assert.InRange (Find ("DisplayCar").transform.rotation.y, -0.27f, -0.25f);
	}

	[Fact]
	public void UnknownWordsAndObjectsAreSaidAndTheRunGoesOn ()
	{
		Load (0);
		// An unknown word and a missing object are each printed, and the commands after them still
		// run.
		Do ("Fly", "send Nobody OnTriggerEnter Player", "PlayClick");
		Assert.Contains ("unknown Fly", Said ());
		Assert.Contains ("no object Nobody", Said ());
		Assert.True (Shown ("LevelSelection"));
	}

	/// <summary>
	/// A UI button bound to that object's script.
	/// </summary>
	static void Press (string owner, string method)
	{
		// Reflection looks up a public method by name, invokes it with no arguments, and then one
		// frame runs.
		MonoBehaviour script = Get<MonoBehaviour> (owner);
		script.GetType ().GetMethod (method).Invoke (script, null);
		Engine.Frame (1f / 60);
	}
}
