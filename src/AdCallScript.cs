/*
 * Shows one ConsoliAds ad each time another script raises the UnityAd flag in PlayerPrefs. Every
 * frame, Update reads that flag. When the flag is 1, the placement index passed to ShowAd is the
 * build index of the currently loaded scene, so each scene from 0 to 40 maps to the placement with
 * the same number. The flag is then written back to 0, which makes each request one-shot. Start
 * only stops the handheld activity spinner.
 */
using UnityEngine.SceneManagement; 
using UnityEngine; 
using UnityEngine.Advertisements;
public class AdCallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ends any activity indicator still spinning when this component starts.
		Handheld.StopActivityIndicator ();
	}
	
	// Update is called once per frame
	void Update () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so nothing happens until some script
		// stores 1 under UnityAd; values other than 1 are ignored as well.
		if(PlayerPrefs.GetInt("UnityAd") == 1)
		{
				// Application.loadedLevel is the build index of the loaded scene, and each branch
				// passes that same number on; for example, in the scene at index 3 the call is
				// ShowAd(3).
				if (Application.loadedLevel == 0) {
				
				ConsoliAds.Instance.ShowAd (0);
			} else if (Application.loadedLevel == 1) {
				
				ConsoliAds.Instance.ShowAd (1);
			} else if (Application.loadedLevel == 2) {
				
				ConsoliAds.Instance.ShowAd (2);

			} else if (Application.loadedLevel == 3) {
				
				ConsoliAds.Instance.ShowAd (3);

			} else if (Application.loadedLevel == 4) {
				
				ConsoliAds.Instance.ShowAd (4);

			} else if (Application.loadedLevel == 5) {
				
				ConsoliAds.Instance.ShowAd (5);

			} else if (Application.loadedLevel == 6) {
				
				ConsoliAds.Instance.ShowAd (6);

			} else if (Application.loadedLevel == 7) {
				
				ConsoliAds.Instance.ShowAd (7);

			} else if (Application.loadedLevel == 8) {
				
				ConsoliAds.Instance.ShowAd (8);

			} else if (Application.loadedLevel == 9) {
				
				ConsoliAds.Instance.ShowAd (9);

			} else if (Application.loadedLevel == 10) {
				
				ConsoliAds.Instance.ShowAd (10);

			} else if (Application.loadedLevel == 11) {
				
				ConsoliAds.Instance.ShowAd (11);

			} else if (Application.loadedLevel == 12) {
				
				ConsoliAds.Instance.ShowAd (12);

			} else if (Application.loadedLevel == 13) {
				
				ConsoliAds.Instance.ShowAd (13);

			} else if (Application.loadedLevel == 14) {
				
				ConsoliAds.Instance.ShowAd (14);
			} else if (Application.loadedLevel == 15) {
				
				ConsoliAds.Instance.ShowAd (15);
			} else if (Application.loadedLevel == 16) {
				
				ConsoliAds.Instance.ShowAd (16);
			} else if (Application.loadedLevel == 17) {
				
				ConsoliAds.Instance.ShowAd (17);
			} else if (Application.loadedLevel == 18) {
				
				ConsoliAds.Instance.ShowAd (18);
			} else if (Application.loadedLevel == 19) {
				
				ConsoliAds.Instance.ShowAd (19);
			} else if (Application.loadedLevel == 20) {
				
				ConsoliAds.Instance.ShowAd (20);
			} else if (Application.loadedLevel == 21) {
				
				ConsoliAds.Instance.ShowAd (21);
			} else if (Application.loadedLevel == 22) {
				
				ConsoliAds.Instance.ShowAd (22);
			} else if (Application.loadedLevel == 23) {
				
				ConsoliAds.Instance.ShowAd (23);
			} else if (Application.loadedLevel == 24) {
				
				ConsoliAds.Instance.ShowAd (24);
			} else if (Application.loadedLevel == 25) {
				
				ConsoliAds.Instance.ShowAd (25);
			} else if (Application.loadedLevel == 26) {
				
				ConsoliAds.Instance.ShowAd (26);
			} else if (Application.loadedLevel == 27) {
				
				ConsoliAds.Instance.ShowAd (27);
			} else if (Application.loadedLevel == 28) {
				
				ConsoliAds.Instance.ShowAd (28);
			} else if (Application.loadedLevel == 29) {
				
				ConsoliAds.Instance.ShowAd (29);
			} else if (Application.loadedLevel == 30) {
				
				ConsoliAds.Instance.ShowAd (30);
			} else if (Application.loadedLevel == 31) {
				
				ConsoliAds.Instance.ShowAd (31);
			} else if (Application.loadedLevel == 32) {
				
				ConsoliAds.Instance.ShowAd (32);
			} else if (Application.loadedLevel == 33) {
				
				ConsoliAds.Instance.ShowAd (33);
			} else if (Application.loadedLevel == 34) {
				
				ConsoliAds.Instance.ShowAd (34);
			} else if (Application.loadedLevel == 35) {
				
				ConsoliAds.Instance.ShowAd (35);
			} else if (Application.loadedLevel == 36) {
				
				ConsoliAds.Instance.ShowAd (36);
			} else if (Application.loadedLevel == 37) {
				
				ConsoliAds.Instance.ShowAd (37);
			} else if (Application.loadedLevel == 38) {
				
				ConsoliAds.Instance.ShowAd (38);
			} else if (Application.loadedLevel == 39) {
				
				ConsoliAds.Instance.ShowAd (39);
			} else if (Application.loadedLevel == 40) {
				
				ConsoliAds.Instance.ShowAd (40);
			}
			// This runs after any branch, and also when the scene index is above 40, so the
			// request is consumed even if no ad was shown; without it the ad call would repeat
			// every frame.
			PlayerPrefs.SetInt("UnityAd",0);
		}

	
		}
	}
