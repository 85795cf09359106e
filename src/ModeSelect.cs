/*
 * Runs a level-select menu with three panels (mode choice, regular and challenge), where each
 * panel button switches which one is visible. Every frame it reads PlayerPrefs unlock flags and
 * shows a lock overlay over each level that is not unlocked. The LoadScene buttons start the
 * handheld activity indicator and then load a scene by build index. All of them except LoadScene1
 * and LoadScene6 load only when their unlock flag equals 1.
 */
using UnityEngine;
using System.Collections;

public class ModeSelect : MonoBehaviour {
public GameObject ModeSelectPanel;
public GameObject RegularSelectPanel;
public GameObject ChallangeSelectPanel;

public GameObject Lock2;
public GameObject Lock3;
public GameObject Lock4;
public GameObject Lock5;
public GameObject Lock7;
public GameObject Lock8;
public GameObject Lock9;
public GameObject Lock10;



/// <summary>
/// The menu opens on the mode-choice panel, with both level panels hidden.
/// </summary>
void Start() {
	ModeSelectPanel.SetActive (true);
	RegularSelectPanel.SetActive (false);
	ChallangeSelectPanel.SetActive (false);



}

	/// <summary>
	/// The flags are re-read every frame, so an unlock saved elsewhere shows at once. A missing key
	/// reads as 0, which leaves the lock visible.
	/// </summary>
	void Update() {

	if (PlayerPrefs.GetInt ("level2unlock") == 1) {
		Lock2.SetActive (false);
	} else {
		Lock2.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level3unlock") == 1) {
		Lock3.SetActive (false);
	} else {
		Lock3.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level4unlock") == 1) {
		Lock4.SetActive (false);
	} else {
		Lock4.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level5unlock") == 1) {
		Lock5.SetActive (false);
	} else {
		Lock5.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level7unlock") == 1) {
		Lock7.SetActive (false);
	} else {
		Lock7.SetActive(true);
	}
	
	if (PlayerPrefs.GetInt ("level8unlock") == 1) {
		Lock8.SetActive (false);
	} else {
		Lock8.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level9unlock") == 1) {
		Lock9.SetActive (false);
	} else {
		Lock9.SetActive(true);
	}

	if (PlayerPrefs.GetInt ("level10unlock") == 1) {
		Lock10.SetActive (false);
	} else {
		Lock10.SetActive(true);
	}





	}

/// <summary>
/// Scene N loads build index N+1; for example, LoadScene5 loads index 6.
/// </summary>
public void LoadScene1() {

		StartCoroutine(Load());
	Application.LoadLevel(2);		

}

public void LoadScene2() {
		if (PlayerPrefs.GetInt ("level2unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (3);		
		}

}

public void LoadScene3() {
		if (PlayerPrefs.GetInt ("level3unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (4);	
		}

}

public void LoadScene4() {
		if (PlayerPrefs.GetInt ("level4unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (5);	
		}
	


}


public void LoadScene5() {
		if (PlayerPrefs.GetInt ("level5unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (6);	
		}

}

	public void LoadScene6() {

			StartCoroutine(Load());
			Application.LoadLevel(7);

	}

	public void LoadScene7() {
		if (PlayerPrefs.GetInt ("level7unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (8);	
		}

	}

	public void LoadScene8() {
		if (PlayerPrefs.GetInt ("level8unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (9);	
		}

	}

	public void LoadScene9() {
		if (PlayerPrefs.GetInt ("level9unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (10);	
		}

	}

	public void LoadScene10() {
		if (PlayerPrefs.GetInt ("level10unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (11);	
		}

	}

	/// <summary>
	/// This is gated by the same level10unlock flag as LoadScene10.
	/// </summary>
	public void LoadScene11() {
		if (PlayerPrefs.GetInt ("level10unlock") == 1) {
			StartCoroutine (Load ());
			Application.LoadLevel (12);	
		}

	}


/// <summary>
/// StartCoroutine runs this up to its first yield, so the indicator starts before the caller's
/// synchronous LoadLevel call.
/// </summary>
IEnumerator Load()
{
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0); 
}

public void RegularClick () {

	ModeSelectPanel.SetActive (false);
	RegularSelectPanel.SetActive (true);
	ChallangeSelectPanel.SetActive (false);

}

public void BackClick () {
	
	ModeSelectPanel.SetActive (true);
	RegularSelectPanel.SetActive (false);
	ChallangeSelectPanel.SetActive (false);
}

public void ChallangeClick() {

	
	ModeSelectPanel.SetActive (false);
	RegularSelectPanel.SetActive (false);
	ChallangeSelectPanel.SetActive (true);

}

public void FreeClick() {
	

}

}
