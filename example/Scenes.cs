/*
 * Builds the objects of each loaded scene, then gives its scripts' empty references something to
 * point at. Engine.Build, set in Program, calls Build after the engine has cleared the last scene,
 * so every GameObject made here joins the new scene's object list. Menu or Level creates the named
 * objects and wires the fields the scenes need by hand. Fill then walks every script on a shown
 * object and sets each public field that is still null. Scene objects exist before Fill runs, so
 * their names count as taken when Fill names its own objects.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene n as the engine loads it from the game's scenes: scene 0 the menu, scenes 1 to 12
/// a chase level each. The fields a scene fills that are not set here get a new object named
/// after the field, or after its object and the field where that name is taken.
/// </summary>
public static class Scenes
{
	public static void Build (int n)
	{
		if (n == 0) {
			Menu ();
		} else {
			Level (n);
		}
		// FindObjectsOfType builds its array once, before filling starts, so scripts that Fill
		// adds to new objects are not filled themselves, and scripts on hidden objects are
		// skipped.
		foreach (MonoBehaviour script in Object.FindObjectsOfType (typeof (MonoBehaviour)))
			Fill (script);
	}

	//=====Scene 0, the menu=====
	static void Menu ()
	{
		Add<MenuCanvas> (new GameObject ("MenuCanvas"));
		MenuScriptz menu = Add<MenuScriptz> (new GameObject ("MenuScriptz"));
		// The skin holds seventeen new styles at indices 0 to 16, each with a fontSize of 0.
		menu.mySkin = new GUISkin { customStyles = Enumerable.Range (0, 17).Select (i => new GUIStyle ()).ToArray () };
		Add<Menutest> (new GameObject ("Menutest"));
		Add<MenuCarRotation> (new GameObject ("DisplayCar")).speed = 30;
	}

	//=====Scenes 1 to 12, a chase level each=====
	static void Level (int n)
	{
		GameObject chevrlette = Car ("ChevrletteCar");
		GameObject porsche = Car ("PorscheCar");
		Scrollbar healthbar = new GameObject ("Healthbar").AddComponent<Scrollbar> ();
		// Levels 9 to 12 are cleared by emptying the bar, so it starts full there.
		healthbar.size = n >= 9 ? 1 : 0;
		GameObject busted = new GameObject ("BustedText");

		// The manager is wired by hand, so Fill leaves these fields alone. The Healthbar and
		// BustedText objects are the same ones handed to the Hummer below.
		GameManagerzz game = Add<GameManagerzz> (new GameObject ("GameManagerzz"));
		game.timer = 60;
		game.ChevrletteCar = chevrlette;
		game.PorscheCar = porsche;
		game.CarController1 = chevrlette.GetComponent<RCCCarControllerV2> ();
		game.CarController2 = porsche.GetComponent<RCCCarControllerV2> ();
		game.Healthbar = healthbar;
		game.BustedText = busted;
		// The three dialogues start hidden, so Look reports them as hidden and FindObjectsOfType
		// skips them until a script shows them.
		game.PauseDialogue = Hidden ("PauseDialogue");
		game.LevelCompleteDialogue = Hidden ("LevelCompleteDialogue");
		game.LevelFailDialogue = Hidden ("LevelFailDialogue");

		HummerDestination hummer = Add<HummerDestination> (new GameObject ("Hummer"));
		// The waypoints sit at (0,0,50), (50,0,50) and (50,0,0) and are all tagged Waypoint.
		// Waypoint1 is made first, so Program.Send picks it as the sender for that tag.
		hummer.target = new [] { Place ("Waypoint1", 0, 50), Place ("Waypoint2", 50, 50), Place ("Waypoint3", 50, 0) };
		hummer.timer = hummer.oldTime = 10;
		// These speeds are the ones the tests see restored after a slowdown: 20 here and for
		// Hummer2, and 12 for TrafficCar.
		hummer.GetComponent<NavMeshAgent> ().speed = 20;
		hummer.Healthbar = healthbar;
		hummer.BustedText = busted;
		RotateWheels wheel = Add<RotateWheels> (new GameObject ("HummerWheel"));
		wheel.Hummer = hummer.gameObject;
		wheel.agent = hummer.GetComponent<NavMeshAgent> ();

		SetAiCar traffic = Add<SetAiCar> (new GameObject ("TrafficCar"));
		traffic.target = new [] { Place ("TrafficTarget", -50, 50) };
		traffic.GetComponent<NavMeshAgent> ().speed = 12;
		SeAiHummer second = Add<SeAiHummer> (new GameObject ("Hummer2"));
		second.GetComponent<NavMeshAgent> ().speed = 20;
		second.L200FBX = Crashing ("L200FBX");
		second.Classic_GreeN = Crashing ("Classic_GreeN");

		SatrtUpAnimation startUp = Add<SatrtUpAnimation> (new GameObject ("StartUp"));
		GameObject carcam = new GameObject ("Carcam");
		// The camera sits at (0,3,-8) while ChevrletteCar stays at the origin, so the rotation it
		// must reach to face the car differs from the identity.
		carcam.transform.position = new Vector3 (0, 3, -8);
		startUp.Carcam = carcam.AddComponent<Camera> ();
		Add<LookAtTargetController> (carcam).Target = chevrlette.transform;
		Add<MainRotater> (new GameObject ("Rotor"));
	}

	static GameObject Car (string name)
	{
		GameObject car = new GameObject (name);
		// The tag lets Program.Send use a car as the sender for Player. ChevrletteCar is made
		// first, so it is the one picked.
		car.tag = "Player";
		Add<RCCCarControllerV2> (car);
		Add<PlayerCarCollision> (car);
		Add<PoliceLights> (car);
		// The wheel is a separate object named after the car, such as ChevrletteCarWheel.
		Add<PlayerWheelRotation> (new GameObject (name + "Wheel"));
		return car;
	}

	static GameObject Crashing (string name)
	{
		GameObject car = new GameObject (name);
		Add<AnimationCarsAccident> (car);
		// AnimationCarsAccident plays this Animation once its CrashCounter is 1.
		car.AddComponent<Animation> ();
		return car;
	}

	static Transform Place (string name, float x, float z)
	{
		GameObject spot = new GameObject (name);
		// Only waypoint names get the Waypoint tag; TrafficTarget stays Untagged.
		spot.tag = name.StartsWith ("Waypoint") ? "Waypoint" : "Untagged";
		spot.transform.position = new Vector3 (x, 0, z);
		return spot.transform;
	}

	static GameObject Hidden (string name)
	{
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}
	//================================

	/// <summary>
	/// Each object that carries a script gets an AudioSource.
	/// </summary>
	static T Add<T> (GameObject owner) where T : MonoBehaviour
	{
		// An object that carries several scripts, like a car with three, still gets only one
		// AudioSource.
		if (owner.GetComponent<AudioSource> () == null)
			owner.AddComponent<AudioSource> ();
		return owner.AddComponent<T> ();
	}

	static void Fill (MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			// Fields already set by Menu or Level, or by an earlier script's pass, keep their
			// values.
			if (field.GetValue (script) != null)
				continue;
			// The bare field name goes to the first script that needs it, and later ones get their
			// owner's name in front. For example, a null field TimeShow on a script of the object
			// Hummer becomes Hummer.TimeShow once an object named TimeShow exists.
			string name = Program.Find (field.Name) == null ? field.Name : script.gameObject.name + "." + field.Name;
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (script, new GameObject (name));
			} else if (field.FieldType == typeof (Transform)) {
				field.SetValue (script, new GameObject (name).transform);
			} else if (field.FieldType == typeof (Transform[])) {
				field.SetValue (script, new [] { new GameObject (name).transform });
			} else if (typeof (Component).IsAssignableFrom (field.FieldType)) {
				// Any other component type gets a fresh object carrying that component. It is
				// added directly, so it gets no AudioSource.
				field.SetValue (script, new GameObject (name).AddComponent (field.FieldType));
			} else if (field.FieldType == typeof (AudioClip)) {
				// A clip is named after the field alone, without the owner prefix, so the sound
				// line that PlayOneShot prints shows the field name.
				field.SetValue (script, new AudioClip { name = field.Name });
			}
		}
	}
}
