/*
 * Turns this object to face Target each frame after movement. With smooth on, it eases toward the
 * target; otherwise it snaps. A null Target leaves the rotation unchanged.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour 
{
	public Transform Target;
	public bool smooth = true;
    public float damping = 6.0f;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		if (Target != null) {
			if (smooth) {
				Quaternion rotation = Quaternion.LookRotation (Target.position - transform.position);
				// The Slerp step is deltaTime times damping. At 60 fps, 0.0167 × 6 ≈ 0.1 of the
				// remaining angle is covered each frame.
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
			} else {
				transform.LookAt (Target);
			}
		}
	}
}
