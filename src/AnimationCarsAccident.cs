using UnityEngine;

/// <summary>
/// Plays this car's accident animation once, after SeAiHummer sets CrashCounter to 1.
/// </summary>
public class AnimationCarsAccident : MonoBehaviour {

	public int CrashCounter;
	private bool Crashed;

	// Update is called once per frame
	void Update () {
		if (CrashCounter == 1 && Crashed == false) {
			GetComponent<Animation> ().Play ();
			Crashed = true;
		}
	}
}
