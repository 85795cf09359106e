using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	readonly ModeSelect menu;

	public MenuTests ()
	{
		menu = Add<ModeSelect> ("Menu");
		menu.ModeSelectPanel = Obj ("ModeSelectPanel");
		menu.RegularSelectPanel = Obj ("RegularSelectPanel");
		menu.ChallangeSelectPanel = Obj ("ChallangeSelectPanel");
		foreach (int n in new[] { 2, 3, 4, 5, 7, 8, 9, 10 })
			typeof (ModeSelect).GetField ("Lock" + n).SetValue (menu, Obj ("Lock" + n));
		Host.Frame ();
	}

	[Fact]
	public void PanelsSwitchLocksHideAndLevelOneLoads ()
	{
		Assert.True (Shown ("ModeSelectPanel") && !Shown ("RegularSelectPanel") && !Shown ("ChallangeSelectPanel"));
		menu.RegularClick ();
		Assert.True (!Shown ("ModeSelectPanel") && Shown ("RegularSelectPanel") && !Shown ("ChallangeSelectPanel"));
		menu.ChallangeClick ();
		Assert.True (!Shown ("ModeSelectPanel") && !Shown ("RegularSelectPanel") && Shown ("ChallangeSelectPanel"));
		menu.BackClick ();
		Assert.True (Shown ("ModeSelectPanel") && !Shown ("ChallangeSelectPanel"));

		PlayerPrefs.SetInt ("level3unlock", 1);
		Host.Frame ();
		Assert.True (Shown ("Lock2") && !Shown ("Lock3") && Shown ("Lock10"));

		menu.LoadScene1 ();
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Handheld.ActivityIndicatorRunning);
	}

	[Fact]
	public void LockedLevelsStayClosedAndLevelElevenOpensOnLevelTen ()
	{
		menu.LoadScene2 ();
		menu.LoadScene11 ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.False (Handheld.ActivityIndicatorRunning);

		menu.LoadScene6 ();
		Assert.Equal (7, Application.loadedLevel);
		PlayerPrefs.SetInt ("level10unlock", 1);
		menu.LoadScene11 ();
		Assert.Equal (12, Application.loadedLevel);
	}
}

public class HudTests : Scene
{
	readonly UIScript ui;
	readonly GameObject person;

	public HudTests ()
	{
		ui = Add<UIScript> ("HUD");
		person = Obj ("DemoCharacter1");
		ui.PauseButton = Obj ("PauseButton");
		ui.PausePanel = Obj ("PausePanel", false);
		ui.CompletePanel = Obj ("CompletePanel", false);
		ui.OverPanel = Obj ("OverPanel", false);
		ui.TimerText = Add<Text> ("TimerText");
		ui.timer = 65.5f;
		Obj ("MiniMap - BackGround");
		var walker = Obj ("DemoCharacter0");
		Host.Frame ();
		// The level's zones hide the characters once UIScript has found them.
		walker.SetActive (false);
		person.SetActive (false);
	}

	[Fact]
	public void CountdownBelowZeroFailsTheLevelOnce ()
	{
		Assert.Equal ("01:05", ui.TimerText.text);
		Host.Run (1);
		Assert.Equal ("01:04", ui.TimerText.text);
		Host.Run (65);
		Assert.True (UIScript.LevelFailed);
		Assert.Equal ("00:00", ui.TimerText.text);
		Assert.True (Shown ("OverPanel"));
		Assert.False (Shown ("PauseButton") || Shown ("MiniMap - BackGround"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnityAd"));
		Assert.Equal (0, Time.timeScale);

		PlayerPrefs.SetInt ("UnityAd", 0);
		float time = Time.time;
		Host.Run (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("UnityAd"));
		Assert.Equal (time, Time.time);
	}

	[Fact]
	public void ClockStopsWhileACharacterIsOutAndWhilePaused ()
	{
		person.SetActive (true);
		Host.Run (2);
		Assert.Equal ("01:05", ui.TimerText.text);

		person.SetActive (false);
		ui.Pause ();
		Host.Run (2);
		Assert.Equal ("01:05", ui.TimerText.text);
	}

	[Fact]
	public void PauseAndResumeByButtonAndEscape ()
	{
		ui.Pause ();
		Host.Frame ();
		Assert.True (Shown ("PausePanel") && UIScript.isPause);
		Assert.False (Shown ("PauseButton") || Shown ("MiniMap - BackGround"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnityAd"));

		ui.Resume ();
		Host.Frame ();
		Assert.True (!Shown ("PausePanel") && Shown ("PauseButton") && Shown ("MiniMap - BackGround"));
		Assert.Equal (1, Time.timeScale);

		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.True (Shown ("PausePanel") && !Shown ("MiniMap - BackGround"));
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.True (!Shown ("PausePanel") && Shown ("MiniMap - BackGround"));
	}

	[Fact]
	public void PauseAsksOneAdUntilResumed ()
	{
		ui.Pause ();
		PlayerPrefs.SetInt ("UnityAd", 0);
		ui.Pause ();
		Assert.Equal (0, PlayerPrefs.GetInt ("UnityAd"));
		ui.Resume ();
		ui.Pause ();
		Assert.Equal (1, PlayerPrefs.GetInt ("UnityAd"));
	}

	[Fact]
	public void LevelCompleteThenNextReplayAndMenu ()
	{
		Application.LoadLevel (4);
		UIScript.LevelComplete = true;
		Host.Frame ();
		Assert.True (Shown ("CompletePanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnityAd"));

		ui.Next ();
		Assert.Equal (1, PlayerPrefs.GetInt ("level2unlock"));
		Assert.True (UIScript.NextButton);

		UIScript.LevelFailed = true;
		Host.Run (1);
		ui.Replay ();
		Assert.False (UIScript.LevelComplete || UIScript.LevelFailed);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (0, Time.timeSinceLevelLoad);

		UIScript.LevelComplete = UIScript.LevelFailed = true;
		ui.Menu ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.False (UIScript.LevelComplete || UIScript.LevelFailed);
	}

	[Fact]
	public void NextUnlocksTheLevelAfterTheHighest ()
	{
		PlayerPrefs.SetInt ("level2unlock", 1);
		PlayerPrefs.SetInt ("level9unlock", 1);
		ui.Next ();
		Assert.Equal (1, PlayerPrefs.GetInt ("level10unlock"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level3unlock"));
	}
}

public class AdTests : Scene
{
	[Fact]
	public void RequestShowsTheLoadedScenesAdOnce ()
	{
		Application.LoadLevel (40);
		Handheld.StartActivityIndicator ();
		Add<AdCallScript> ("Ads");
		Host.Frame ();
		Assert.False (Handheld.ActivityIndicatorRunning);

		PlayerPrefs.SetInt ("UnityAd", 1);
		Host.Run (0.1f);
		Assert.Equal (new[] { 40 }, ConsoliAds.Instance.Asked);
		Assert.Equal (0, PlayerPrefs.GetInt ("UnityAd"));
	}

	[Fact]
	public void AboveLevelFortyTheRequestIsClearedWithoutAd ()
	{
		Application.LoadLevel (41);
		Add<AdCallScript> ("Ads");
		PlayerPrefs.SetInt ("UnityAd", 1);
		Host.Frame ();
		Assert.Empty (ConsoliAds.Instance.Asked);
		Assert.Equal (0, PlayerPrefs.GetInt ("UnityAd"));
	}

	[Fact]
	public void TestButtonsSetEachAdPrefOnce ()
	{
		string[] captions = { "onPause", "onGameOver", "onLevelClear", "rewardVideo", "DestroyBanner" };
		string[] prefs = { "Pause", "GameOver", "LevelClear", "Reward Video", "Hide" };
		Add<Buttons> ("Buttons");
		for (int round = 1; round >= 0; round--) {
			foreach (var caption in captions)
				Host.Click (caption);
			Host.Frame ();
			Host.Frame ();
			foreach (var pref in prefs) {
				Assert.Equal (round, PlayerPrefs.GetInt (pref));
				PlayerPrefs.SetInt (pref, 0);
			}
		}
	}
}

public class InfoPanelTests : Scene
{
	[Fact]
	public void InfoHidesAndShowsTheEngineViewAndRestartLoadsMain ()
	{
		var controller = Add<UIGameController> ("UI");
		Assert.Same (controller, UIGameController.runtime);
		controller.EngineForceView = Add<Text> ("EngineForceView");
		Host.Frame ();
		Assert.False (Shown ("EngineForceView"));
		controller.HideInfo ();
		Assert.True (Shown ("EngineForceView"));
		controller.ShowInfo ();
		Assert.False (Shown ("EngineForceView"));

		controller.RestartGame ();
		Assert.Equal ("Main", Application.loadedLevelName);
	}
}
