/*
 * Shows a drop point when the first crate is active and the second is not, and can hide up to ten
 * radar objects found by name. Start fills the radar fields and schedules the drop point to hide;
 * Update checks the two crates every frame.
 */
using UnityEngine;

public class RingController : MonoBehaviour {

	public GameObject PickPoint;
	public GameObject Crate1;
	public GameObject Crate2;
	public GameObject DropPoint;
	public GameObject Pick1;
	public GameObject Pick2;
	public GameObject Pick3;
	public GameObject Pick4;
	public GameObject Pick5;
	public GameObject Pick6;
	public GameObject Pick7;
	public GameObject Pick8;
	public GameObject Pick9;
	public GameObject Pick10;


	// Use this for initialization
	void Start () {
		// DisableDropPoint is called by name, so renaming it breaks this silently; it runs 0.1 s later,
		// possibly after Update has already shown DropPoint.
		Invoke ("DisableDropPoint",0.1f);
		// GameObject.Find matches only active objects with exactly this name, and a miss leaves
		// the field null, replacing anything assigned in the Inspector.
		Pick1 = GameObject.Find ("Radar (1)");
		Pick2 = GameObject.Find ("Radar (2)");
		Pick3 = GameObject.Find ("Radar (3)");
		Pick4 = GameObject.Find ("Radar (4)");
		Pick5 = GameObject.Find ("Radar (5)");
		Pick6 = GameObject.Find ("Radar (6)");
		Pick7 = GameObject.Find ("Radar (7)");
		Pick8 = GameObject.Find ("Radar (8)");
		Pick9 = GameObject.Find ("Radar (9)");
		Pick10 = GameObject.Find ("Radar (10)");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only the state with Crate1 active and Crate2 inactive acts, and nothing in Update hides
		// DropPoint again, so once shown it stays on.
		if (Crate1.activeInHierarchy == true && Crate2.activeInHierarchy == true) {
		} else if (Crate1.activeInHierarchy == true && Crate2.activeInHierarchy == false) {
			DropPoint.SetActive(true);
		} else {
		}
	}

	void DisableDropPoint(){
		DropPoint.SetActive (false);
	}


	void DisablePickPoint()
	{
		// Each radar is null-checked because its lookup in Start may have found nothing; missing
		// ones are skipped silently.
		if (Pick1 != null) {
						Pick1.SetActive (false);		
				}

		if (Pick2 != null) {
			Pick2.SetActive (false);		
		}

		if (Pick3 != null) {
			Pick3.SetActive (false);		
		}

		if (Pick4 != null) {
			Pick4.SetActive (false);		
		}

		if (Pick5 != null) {
			Pick5.SetActive (false);		
		}

		if (Pick6 != null) {
			Pick6.SetActive (false);		
		}

		if (Pick7 != null) {
			Pick7.SetActive (false);		
		}

		if (Pick8 != null) {
			Pick8.SetActive (false);		
		}

		if (Pick9 != null) {
			Pick9.SetActive (false);		
		}

		if (Pick10 != null) {
			Pick10.SetActive (false);		
		}

	}
}
