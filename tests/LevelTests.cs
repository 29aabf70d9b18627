/*
 * Runs the chase scenes 1 to 12 and checks what a player would see: shown and hidden objects,
 * texts, cameras, agent speeds, time scale and saved prefs. Each test loads a scene, issues
 * commands in the grammar of Program.Run (wait, send, press, or a UI method name), then asserts
 * the state that follows. Objects made by Scenes.Fill are looked up by their filled names, such as
 * Hummer.TimeShow for a field whose bare name was already taken. Timings rest on 60 frames a game
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenes 1 to 12: the chase levels.
/// </summary>
public class LevelTests : Play
{
	[Theory]
	[InlineData (0, "ChevrletteCar", "PorscheCar")]
	[InlineData (1, "PorscheCar", "ChevrletteCar")]
	public void CarSelectShowsTheChosenCarOnly (int choice, string chosen, string other)
	{
		// The pref is set before Load, so it is already in place when scene 1 is built.
		PlayerPrefs.SetInt ("CarSelect", choice);
		Load (1);
		Assert.True (Shown (chosen));
		Assert.False (Shown (other));
	}

	[Fact]
	public void IntroRunsForSevenAndAHalfSecondsBeforeTheButtonsAndTimer ()
	{
		Load (1);
		// Under Program.Run, waiting 7.4 s steps round(7.4 × 60) = 444 frames, just short of the
		// 7.5 s intro. The later 0.2 s adds 12 frames and crosses it.
		Do ("wait 7.4");
		Assert.True (Get<Camera> ("AnimationCam").enabled);
		Assert.False (Get<Camera> ("Carcam").enabled);
		Assert.True (Shown ("AnimHeli"));
		Assert.False (Shown ("GameHeli"));
		Assert.False (Shown ("PauseBtn"));
		Assert.Equal ("", Get<Text> ("TimeShow").text);
		Do ("wait 0.2");
		Assert.False (Get<Camera> ("AnimationCam").enabled);
		Assert.True (Get<Camera> ("Carcam").enabled);
		Assert.False (Shown ("AnimHeli"));
		Assert.True (Shown ("GameHeli"));
		Assert.True (Shown ("PauseBtn"));
		Assert.True (Shown ("ResetCarBtn"));
		Assert.True (Shown ("CamBtn"));
		// Right after the intro the clock reads 00:59, followed by a pair from 80 to 99.
		Assert.Matches ("^00:59:[89][0-9]$", Get<Text> ("TimeShow").text);
	}

	[Fact]
	public void CountdownFailsTheLevelAtZeroAndStopsTimeLater ()
	{
		Load (1);
		Do ("wait 8.5");
		Assert.Matches ("^00:59:0[0-9]$", Get<Text> ("TimeShow").text);
		// 8.5 s plus 59 s is 67.5 s, the 7.5 s intro plus the 60 s timer, and the dialogue is not
		// yet up. 0.2 s more brings it up.
		Do ("wait 59");
		Assert.False (Shown ("LevelFailDialogue"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelFailDialogue"));
		Assert.False (Shown ("PauseBtn"));
		Assert.StartsWith ("00:00:", Get<Text> ("TimeShow").text);
		Assert.True (AudioListener.pause);
		// Time stops 1.1 to 1.5 s after the failure, not at once: the time scale is still 1 at the
		// first check and 0 at the second.
		Do ("wait 1.1");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.4");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void HummerHeadsForItsWaypointsInTurnAndWraps ()
	{
		Load (1);
		NavMeshAgent agent = Get<NavMeshAgent> ("Hummer");
		foreach (string waypoint in new [] { "Waypoint1", "Waypoint2", "Waypoint3" }) {
			// Each trigger from the first object tagged Waypoint moves the destination on to the
			// next waypoint. After the third, one more frame wraps it back to Waypoint1.
			Assert.Equal (Find (waypoint).transform.position, agent.destination);
			Do ("send Hummer OnTriggerEnter Waypoint");
		}
		Do ("wait 0");
		Assert.Equal (Find ("Waypoint1").transform.position, agent.destination);
	}

	[Fact]
	public void CatchBarFillsInsideTheTriggerDrainsOutsideAndBustsWhenFull ()
	{
		Load (1);
		Scrollbar bar = Get<Scrollbar> ("Healthbar");
		// Half a second inside the trigger fills the bar to about 0.3, and the Hummer's own clock
		// falls from 00:10:00 to 00:09:48.
		Do ("send Hummer OnTriggerEnter Player", "wait 0.5");
		Assert.InRange (bar.size, 0.3f, 0.33f);
		Assert.Equal ("00:09:48", Get<Text> ("Hummer.TimeShow").text);
		// A tenth of a second outside drains the bar back to about 0.25 and resets that clock to
		// 00:10:00.
		Do ("send Hummer OnTriggerExit Player", "wait 0.1");
		Assert.InRange (bar.size, 0.23f, 0.26f);
		Assert.Equal ("00:10:00", Get<Text> ("Hummer.TimeShow").text);
		Assert.False (Shown ("BrakeLight"));
		// 1.5 s more inside fills the bar: BustedText shows, the Hummer's speed drops to 0 and
		// BrakeLight comes on.
		Do ("send Hummer OnTriggerEnter Player", "wait 1.5");
		Assert.True (Shown ("BustedText"));
		Assert.Equal (0, Get<NavMeshAgent> ("Hummer").speed);
		Assert.True (Shown ("BrakeLight"));
	}

	[Fact]
	public void PlayerHitFromOutsideSlowsTheHummerForFourAndAHalfSeconds ()
	{
		Load (1);
		NavMeshAgent agent = Get<NavMeshAgent> ("Hummer");
		Do ("send Hummer OnCollisionEnter Player");
		// Object.Instantiate names a copy after the filled prefab object,
		// Hummer.Metal_effectPrefab, with (Clone) added.
		Assert.NotNull (Find ("Hummer.Metal_effectPrefab(Clone)"));
		// A hit from outside the trigger cuts the speed from 20 to 6 for about 4.5 s. A hit while
		// inside the trigger leaves it at 20.
		Assert.Equal (6, agent.speed);
		Do ("wait 4.4");
		Assert.Equal (6, agent.speed);
		Do ("wait 0.2");
		Assert.Equal (20, agent.speed);
		Do ("send Hummer OnTriggerEnter Player", "send Hummer OnCollisionEnter Player");
		Assert.Equal (20, agent.speed);
	}

	[Theory]
	[InlineData (2, "send Hummer OnTriggerEnter Player")]
	[InlineData (4, "send Hummer OnTriggerEnter Player")]
	[InlineData (9, "wait 0")]
	public void LevelClearsBustedThenCompleteThenTimeStops (int scene, string play)
	{
		// Scenes 2 and 4 clear by filling the bar from the Player trigger, and scene 9 by draining
		// its full bar with no input. Only scene 4 also saves UnlockedCar2.
		Load (scene);
		// The bar is full, or empty, 1.7 s in.
		Do (play, "wait 4.5");
		Assert.True (Shown ("BustedText"));
		Assert.False (Shown ("LevelCompleteDialogue"));
		Assert.True (AudioListener.pause);
		Assert.Equal (scene == 4 ? 1 : 0, PlayerPrefs.GetInt ("UnlockedCar2"));
		// The complete dialogue follows BustedText about a second later, and time stops 1.5 to 2 s
		// after that.
		Do ("wait 1");
		Assert.True (Shown ("LevelCompleteDialogue"));
		Do ("wait 1.5");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.5");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void FullBarInALevelWithoutAClearRuleBustsButDoesNotClear ()
	{
		Load (1);
		Do ("send Hummer OnTriggerEnter Player", "wait 6");
		Assert.True (Shown ("BustedText"));
		Assert.False (Shown ("LevelCompleteDialogue"));
		// In scene 1 a full bar ends at BustedText: no dialogue appears and sound is not paused.
		Assert.False (AudioListener.pause);
	}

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
		// Program.Run reads PauseClick and Resume as UI button methods and calls them on each
		// scene script that declares them.
		Do ("PauseClick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseDialogue"));
		Do ("Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseDialogue"));
		Assert.Equal (stored, PlayerPrefs.GetInt ("Sensitivity"));
		// A stored sensitivity of 0 to 4 gives a tilt multiplier of 1, 1.2, 1.4, 1.8 or 2 on both
		// car controllers, and the stored value stays unchanged.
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
		// Next from a level returns to scene 0 with level selection shown and that level's lock
		// button hidden. For example, scene 9 unlocks level 6, and the Level6 button then loads
		// scene 6.
		Do ("Next");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("MainMenu"));
		Assert.False (Shown ("Level" + unlocked + "LockBtn"));
		Do ("Level" + unlocked);
		Assert.Equal (unlocked, Application.loadedLevel);
	}

	[Fact]
	public void RestartMainMenuAndTestNextLoadTheirScenes ()
	{
		Load (3);
		// Waiting 8 s first gets past the intro, so a PauseBtn hidden after RestartLevel shows
		// that the scene was built again.
		Do ("wait 8", "RestartLevel");
		Assert.Equal (3, Application.loadedLevel);
		Assert.False (Shown ("PauseBtn"));
		Do ("MainMenu");
		Assert.Equal (0, Application.loadedLevel);
		Load (1);
		// TestNext steps from scene 1 to 2, then to 3, then back to 0.
		foreach (int next in new [] { 2, 3, 0 }) {
			Do ("TestNext");
			Assert.Equal (next, Application.loadedLevel);
		}
	}

	[Fact]
	public void ControlButtonsSetTheVehicleControllersMode ()
	{
		Load (1);
		Do ("SteeringControlSelect");
		// ControlCounter is static, with 1 for touch, 2 for tilt and 3 for steering wheel, so one
		// value holds for both cars.
		Assert.Equal (3, RCCCarControllerV2.ControlCounter);
		Do ("TiltControlSelect");
		Assert.Equal (2, RCCCarControllerV2.ControlCounter);
		Do ("TouchControlSelect");
		Assert.Equal (1, RCCCarControllerV2.ControlCounter);
	}

	[Fact]
	public void TrafficCarStopsWhenHitAndSlowsForOtherCars ()
	{
		Load (1);
		NavMeshAgent agent = Get<NavMeshAgent> ("TrafficCar");
		Transform wheel = Find ("Wheel_RR").transform;
		Quaternion turned = wheel.rotation;
		Assert.Equal (Find ("TrafficTarget").transform.position, agent.destination);
		// A single frame turns the traffic car's wheel. After a hit it stays still through the 4.5
		// s stop, and then the speed returns to 12 and the brake light goes off.
		Do ("wait 0");
		Assert.NotEqual (turned, wheel.rotation);
		Do ("send TrafficCar OnCollisionEnter Player");
		Assert.Equal (0, agent.speed);
		Assert.NotNull (Find ("TrafficCar.Metal_effectPrefab(Clone)"));
		Assert.True (Shown ("TrafficCar.BrakeLight"));
		turned = wheel.rotation;
		Do ("wait 4.4");
		Assert.Equal (turned, wheel.rotation);
		Do ("wait 0.2");
		Assert.Equal (12, agent.speed);
		Assert.False (Shown ("TrafficCar.BrakeLight"));
		// A hit from a car tagged AICar slows the car to 2 but does not stop it. If no object has
		// that tag, Program.Send makes one.
		Do ("send TrafficCar OnCollisionEnter AICar");
		Assert.Equal (2, agent.speed);
	}

	[Fact]
	public void SecondHummerSlowsWhenHitAndCrashesTheEnemyCarsOnce ()
	{
		Load (1);
		NavMeshAgent agent = Get<NavMeshAgent> ("Hummer2");
		Do ("send Hummer2 OnCollisionEnter Player");
		Assert.Equal (6, agent.speed);
		Assert.NotNull (Find ("Hummer2.Metal_effectPrefab(Clone)"));
		Do ("wait 4.6");
		Assert.Equal (20, agent.speed);
		// Two EnemyCar hits give two animation lines, one for each car, because
		// AnimationCarsAccident plays only while Crashed is false.
		Do ("send Hummer2 OnCollisionEnter EnemyCar", "send Hummer2 OnCollisionEnter EnemyCar");
		Assert.Equal (2, Said ().Split ("animation ").Length - 1);
		Assert.Contains ("animation L200FBX", Said ());
		Assert.Contains ("animation Classic_GreeN", Said ());
	}

	[Fact]
	public void PlayerCrashMakesSparksOnlyForUntaggedObjects ()
	{
		Load (1);
		// Program.Send puts the contact point at the target's position, so the sparks appear at
		// (1,2,3).
		Find ("ChevrletteCar").transform.position = new Vector3 (1, 2, 3);
		Do ("send ChevrletteCar OnCollisionEnter Untagged");
		Assert.Equal (new Vector3 (1, 2, 3), Find ("Metal_effectPrefab(Clone)").transform.position);
		// The sparks last between 0.4 and 0.5 s, and a crash with an object tagged Player makes
		// none.
		Do ("wait 0.4");
		Assert.NotNull (Find ("Metal_effectPrefab(Clone)"));
		Do ("wait 0.1");
		Assert.Null (Find ("Metal_effectPrefab(Clone)"));
		Do ("send ChevrletteCar OnCollisionEnter Player");
		Assert.Null (Find ("Metal_effectPrefab(Clone)"));
	}

	[Fact]
	public void PoliceLightsTakeTurnsEveryFifthOfASecond ()
	{
		Load (1);
		// The lights swap every 0.2 s: after 0.25 s RedBlue is shown, and after 0.45 s LightBlue
		// is shown again.
		Assert.True (Shown ("LightBlue"));
		Assert.False (Shown ("RedBlue"));
		Do ("wait 0.25");
		Assert.False (Shown ("LightBlue"));
		Assert.True (Shown ("RedBlue"));
		Do ("wait 0.2");
		Assert.True (Shown ("LightBlue"));
		Assert.False (Shown ("RedBlue"));
	}

	[Fact]
	public void WheelsAndRotorTurnAndTheHummersWheelStopsWithIt ()
	{
		Load (1);
		Quaternion wheel = Find ("ChevrletteCarWheel").transform.rotation;
		Quaternion rotor = Find ("Rotor").transform.rotation;
		Quaternion hummerWheel = Find ("HummerWheel").transform.rotation;
		Do ("wait 0");
		Assert.NotEqual (wheel, Find ("ChevrletteCarWheel").transform.rotation);
		Assert.NotEqual (rotor, Find ("Rotor").transform.rotation);
		Assert.NotEqual (hummerWheel, Find ("HummerWheel").transform.rotation);
		// Once the bar fills and the Hummer stops, its wheel stays still over the next frame.
		Do ("send Hummer OnTriggerEnter Player", "wait 2");
		hummerWheel = Find ("HummerWheel").transform.rotation;
		Do ("wait 0");
		Assert.Equal (hummerWheel, Find ("HummerWheel").transform.rotation);
	}

	[Fact]
	public void CarCameraFacesItsTargetGraduallyOrAtOnce ()
	{
		Load (1);
		Transform camera = Find ("Carcam").transform;
		Transform car = Find ("ChevrletteCar").transform;
		Quaternion facing = Quaternion.LookRotation (car.position - camera.position);
		// After loading, the camera has turned away from the identity but has not yet fully faced
		// the car. Within 2 s it comes within 0.001 of facing it, and with smooth off it faces the
		// moved car in one frame.
		Assert.NotEqual (Quaternion.identity, camera.rotation);
		Assert.True (Turn (camera.rotation, facing) > 0.001f);
		Do ("wait 2");
		Assert.True (Turn (camera.rotation, facing) < 0.001f);
		Get<LookAtTargetController> ("Carcam").smooth = false;
		car.position = new Vector3 (5, 0, 0);
		Do ("wait 0");
		Assert.Equal (Quaternion.LookRotation (car.position - camera.position), camera.rotation);
	}

	/// <summary>
	/// How far apart two rotations are: 0 when they are the same.
	/// </summary>
	static float Turn (Quaternion a, Quaternion b)
	{
		// The absolute dot product is 1 for equal rotations, and also for q and -q, which are the
		// same turn. One minus it is therefore 0 for those and grows as the rotations move apart.
		return 1 - System.Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
	}
}
