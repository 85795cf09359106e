/*
 * Plays a timed sequence after each scene load: crates for the first 5 seconds, cars until 12,
 * people until 20, and then scene 0 is loaded.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {

	public GameObject Crate1;
	public GameObject Crate2;
	public GameObject Car1;
	public GameObject Car2;
	public GameObject People;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Thresholds are tested from latest to earliest, so at 7 s only the above-5 branch runs
		// and shows both cars.
		if (Time.timeSinceLevelLoad > 20.0f) {
			Application.LoadLevel (0);
		} else if (Time.timeSinceLevelLoad > 12.0f) {
			Crate1.SetActive (false);
			Crate2.SetActive (false);
			Car1.SetActive (false);
			Car2.SetActive (false);
			People.SetActive (true);
		} else if (Time.timeSinceLevelLoad > 5.0f) {
			Crate1.SetActive (false);
			Crate2.SetActive (false);
			Car1.SetActive (true);
			Car2.SetActive (true);
			People.SetActive (false);
		} else {
			Crate1.SetActive (true);
			Crate2.SetActive (true);
			Car1.SetActive (false);
			Car2.SetActive (false);
			People.SetActive (false);
		}

	}
}
