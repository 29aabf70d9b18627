// Stand-in for the third-party vehicle controller package, which no registry serves: only what the
// game's scripts set. There is no physics here for it to drive.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float gyroTiltMultiplier;

	/// <summary>
	/// 1 touch, 2 tilt, 3 steering wheel.
	/// </summary>
	public static int ControlCounter;
}
