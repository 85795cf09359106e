/*
 * Runs a level's countdown timer and its pause, complete and game-over panels by polling static
 * flags every frame. Start resets the time scale and finds the minimap and two characters by name.
 * Update counts down only while the level is incomplete and neither character is active, then
 * shows panels and sets Time.timeScale from the pause panel. Opening a pause or end screen writes
 * the PlayerPrefs "UnityAd" flag once, gated by Ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class UIScript : MonoBehaviour 
{
	public GameObject PauseButton;
	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject OverPanel;
	/// <summary>
	/// Static, so these outlive a scene load; Start never clears them, only Replay and Menu do.
	/// </summary>
	public static bool LevelComplete;
	public static bool LevelFailed;
	public static bool NextButton;
	public float timer;
	string textTime;
	int minutes;
	int seconds;
	public Text TimerText;

	/// <summary>
	/// Keeps "UnityAd" from being written more than once per screen; unpausing sets it true again.
	/// </summary>
	bool Ad;
	GameObject Map;
	public static bool isPause;

	GameObject Person1;
	GameObject Person2;
	
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		GameManagerzz.MissionFailed = false;
		
		minutes = 0;
		seconds = 0;

		Ad = true;

		Map = GameObject.Find("MiniMap - BackGround");
		// Update reads both characters without a null check, so the scene must contain them.
		Person1 = GameObject.Find("DemoCharacter0");
		Person2 = GameObject.Find("DemoCharacter1");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The decrement comes after this check, so failure shows one frame late: 0.01 minus a 0.02
		// delta gives -0.01, shown as "00:00", then clamped next frame.
		if(timer < 0)
		{
			timer = 0;
			LevelFailed = true;
			
		}

		if (!LevelComplete && !Person1.activeInHierarchy && !Person2.activeInHierarchy)
		{
			timer -= Time.deltaTime;
		}
		
		// The cast binds before the division, so 125.7 becomes 125, giving 2 minutes and 5
		// seconds, shown as "02:05".
		minutes = (int) timer /60 ;
		seconds = (int) timer % 60 ;

		textTime = string.Format ("{0:00}:{1:00}", minutes, seconds);
		
		TimerText.text = textTime;
		
		if (!LevelFailed && LevelComplete) 
		{
			CompletePanel.SetActive(true);
			
			if(Ad)
			{
				PlayerPrefs.SetInt("UnityAd",1);
				Ad = false;

			}
		}
		if(!LevelComplete){
			CompletePanel.SetActive(false);
		}

		if(LevelFailed)
		{
			OverPanel.SetActive(true);
			CompletePanel.SetActive(false);
			PauseButton.SetActive(false);
			if(Map != null)
			{
				Map.SetActive(false);
			}

			if(Ad)
			{
				PlayerPrefs.SetInt("UnityAd",1);
				Ad = false;
			}

			Time.timeScale = 0;
			// This stops later Update calls; returning keeps the rest of this frame from setting
			// timeScale back to 1.
			this.enabled = false;
			return;
		}
		if(!LevelFailed)
		{
			OverPanel.SetActive(false);
		}
		
		
		if(Input.GetKeyDown(KeyCode.Escape) && PausePanel.activeInHierarchy && !LevelFailed)
		{
			PausePanel.SetActive(false);
			isPause = false;
			if(Map != null)
			{
				Map.SetActive(true);
			}
			PauseButton.SetActive(true);
			Ad = true;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && !LevelFailed)
		{
			PausePanel.SetActive(true);
			isPause = true;
			if(Map != null)
			{
				Map.SetActive(false);
			}
			PauseButton.SetActive(false);

			if(Ad)
			{
				PlayerPrefs.SetInt("UnityAd",1);
				Ad = false;

			}

		}
		
		// Pause only shows the panel; the clock actually stops here on the next Update.
		if(PausePanel.activeInHierarchy)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	public void Pause()
	{
		PauseButton.SetActive(false);
		PausePanel.SetActive(true);
		isPause = true;
		if(Map != null)
		{
			Map.SetActive(false);
		}
		
		if(Ad)
		{
			PlayerPrefs.SetInt("UnityAd",1);
			Ad = false;

		}
	}
	
	public void Resume()
	{
		PausePanel.SetActive(false);
		isPause = false;
		if(Map != null)
		{
			Map.SetActive(true);
		}
		PauseButton.SetActive(true);
		Ad = true;

	}
	
	public void Replay()
	{
		LevelComplete = false;
		LevelFailed = false;
		isPause = false;
		// Reloading runs Start again, which resets timeScale and MissionFailed.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Menu()
	{
		// As in Replay, the static flags are cleared so the next level starts clean.
		LevelComplete = false;
		LevelFailed = false;
		isPause = false;
		Application.LoadLevel(0);
	}
	
	public void Next()
	{
		NextButton = true;
		
		// Checks from level 9 down, so the highest unlocked level N unlocks N+1; with level5 set
		// and level6 unset, level6 is unlocked, and with none set, level2 is.
		if(PlayerPrefs.GetInt("level9unlock") == 1)
		{
			PlayerPrefs.SetInt("level10unlock", 1);
		}
		else if(PlayerPrefs.GetInt("level8unlock") == 1)
		{
			PlayerPrefs.SetInt("level9unlock",1);
		}
		else if(PlayerPrefs.GetInt("level7unlock") == 1)
		{
			PlayerPrefs.SetInt("level8unlock",1);
		}
		else if(PlayerPrefs.GetInt("level6unlock") == 1)
		{
			PlayerPrefs.SetInt("level7unlock",1);
		}
		else if(PlayerPrefs.GetInt("level5unlock") == 1)
		{
			PlayerPrefs.SetInt("level6unlock",1);
		}
		else if(PlayerPrefs.GetInt("level4unlock") == 1)
		{
			PlayerPrefs.SetInt("level5unlock",1);
		}
		else if(PlayerPrefs.GetInt("level3unlock") == 1)
		{
			PlayerPrefs.SetInt("level4unlock",1);
		}
		else if(PlayerPrefs.GetInt("level2unlock") == 1)
		{
			PlayerPrefs.SetInt("level3unlock",1);
		}
		else 
		{
			PlayerPrefs.SetInt("level2unlock",1);
		}
	}
}
