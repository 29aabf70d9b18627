using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenes 1 to 12: the chase levels.
/// </summary>
public class LevelTests : Play
{
	[Theory]
	[InlineData (0, 1f)]
	[InlineData (1, 1.2f)]
	[InlineData (2, 1.4f)]
	[InlineData (3, 1.8f)]
	[InlineData (4, 2f)]
	public void PauseAndResumeKeepTheStoredSensitivity (int stored, float multiplier)
	{
		PlayerPrefs.SetInt ("Sensitivity", stored);
		Load (1);
		Do ("PauseClick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseDialogue"));
		Do ("Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseDialogue"));
		Assert.Equal (stored, PlayerPrefs.GetInt ("Sensitivity"));
		Assert.Equal (multiplier, Get<RCCCarControllerV2> ("ChevrletteCar").gyroTiltMultiplier);
		Assert.Equal (multiplier, Get<RCCCarControllerV2> ("PorscheCar").gyroTiltMultiplier);
	}

	[Theory]
	[InlineData (2, 2)]
	[InlineData (4, 3)]
	[InlineData (6, 4)]
	[InlineData (8, 5)]
	[InlineData (9, 6)]
	[InlineData (10, 7)]
	[InlineData (11, 8)]
	public void NextUnlocksTheFollowingLevelAndOpensLevelSelection (int scene, int unlocked)
	{
		Load (scene);
		Do ("Next");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("MainMenu"));
		Assert.False (Shown ("Level" + unlocked + "LockBtn"));
		Do ("Level" + unlocked);
		Assert.Equal (unlocked, Application.loadedLevel);
	}
}
