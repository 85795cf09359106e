/*
 * Draws five IMGUI test buttons whose presses set local flags, which Update then turns into
 * PlayerPrefs keys set to 1 for other scripts to read. Each key has its own guard field, so it is
 * written at most once per component.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SW = Screen.width;
		SH = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		// The guard is cleared after the write, so pressing the same button again stores nothing
		// more.
		if (onPause && PauseAd) {
			PlayerPrefs.SetInt ("Pause", 1);
			PauseAd = false;
		}
		if (onGameOver && GameOverAd) {
			PlayerPrefs.SetInt ("GameOver", 1);
			GameOverAd = false;
		}
		if (onLevelClear && LevelClearAd) {
			PlayerPrefs.SetInt ("LevelClear", 1);
			LevelClearAd = false;
		}
		if (rewardVideo && RewardVideoAd) {
			PlayerPrefs.SetInt ("Reward Video", 1);
			RewardVideoAd = false;
		}
		if (DestroyBanner && DestroyBannerAd) {
			PlayerPrefs.SetInt ("Hide", 1);
			DestroyBannerAd = false;
		}
	}

	bool onPause;
	bool onGameOver;
	bool onLevelClear;
	bool rewardVideo;
	bool DestroyBanner;

	bool isMenu = true;

	bool PauseAd = true;
	bool GameOverAd = true;
	bool LevelClearAd = true;
	bool RewardVideoAd = true;
	bool DestroyBannerAd = true;

	/// <summary>
	/// Captured once at Start, so the layout does not follow later resolution changes.
	/// </summary>
	float SW;
	float SH; 


	void OnGUI()
	{
		if (isMenu) {
			// Height comes from screen width, keeping the buttons at 2:1; on a 1920x1080 screen
			// this one sits at x 768, y 216 and is 384 by 192.
			if (GUI.Button (new Rect (SW * 0.4f, SH * 0.2f, SW * 0.2f, SW * 0.1f), "onPause")) {

				onPause = true;
			}

			if (GUI.Button (new Rect (SW * 0.4f, SH * 0.4f, SW * 0.2f, SW * 0.1f), "onGameOver")) {
				onGameOver = true;

			}

			if (GUI.Button (new Rect (SW * 0.4f, SH * 0.6f, SW * 0.2f, SW * 0.1f), "onLevelClear")) {
				onLevelClear = true;

			}


			if (GUI.Button (new Rect (SW * 0.4f, SH * 0.8f, SW * 0.2f, SW * 0.1f), "rewardVideo")) {
				rewardVideo = true;

			}
			if (GUI.Button (new Rect (SW * 0.05f, SH * 0.8f, SW * 0.2f, SW * 0.1f), "DestroyBanner")) {
				DestroyBanner = true;

			}
		}
	}
}
