/*
 * Alternates the blue and red light objects. Each fixed step in one state shows its light and
 * queues a call, 0.2 seconds later, that switches Counter to the other state.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour {

	public GameObject LightBlue;
	public GameObject RedBlue;
	private int Counter;
	// Use this for initialization
	void Start () {}
	
	void FixedUpdate () {
		if (Counter == 0) {
			LightBlue.SetActive (true);
			RedBlue.SetActive(false);
			Invoke("CounterRed",0.2f);
		}
		else if (Counter == 1) {
			LightBlue.SetActive (false);
			RedBlue.SetActive(true);
			Invoke("CounterBlue",0.2f);
		}
	}

	void CounterRed()
	{
		Counter = 1;
	}
	void CounterBlue()
	{
		Counter = 0;
	}
}
