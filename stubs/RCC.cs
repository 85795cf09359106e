// Stand-in for the car-controller package: the car, the camera manager and its cameras, only the
// members that the scripts in src/ call. No driving: the host sets what the player does.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float maxspeed;
	/// <summary>The player's handbrake, 0 or 1, set by the host.</summary>
	public static float handbrakeInput;
	public bool canControl = true;
	public bool engineRunning = true;

	public void KillOrStartEngine ()
	{
		engineRunning = !engineRunning;
	}
}

public class RCCCamManager : MonoBehaviour
{
	public Transform target;
	public int cameraChangeCount;

	/// <summary>Next camera mode; past the last, 5, back to the chase mode, which runs RCCCarCamera.</summary>
	public void ChangeCamera ()
	{
		cameraChangeCount = cameraChangeCount >= 5 ? 0 : cameraChangeCount + 1;
		if (cameraChangeCount == 0)
			GetComponent<RCCCarCamera> ().enabled = true;
	}
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance;
	public float height;
}

public class RCCCameraOrbit : MonoBehaviour { }
