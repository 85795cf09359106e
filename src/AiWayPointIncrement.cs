using UnityEngine;

public class AiWayPointIncrement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Advances the waypoint counter of an AI car tagged Footpath.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Footpath") {
			

			// Throws if a Footpath-tagged object has no SetAiCar.
			other.gameObject.GetComponent<SetAiCar> ().i++;
		}
	}
}
