using UnityEngine;

public class GameManagerzz : MonoBehaviour {

	// Cleared by UIScript.Start at every level start.
	public static bool MissionFailed;
}
