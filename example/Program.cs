// Plays the host's part: builds the menu scene and one level scene as those scenes would hold them,
// wires the scripts as the Inspector would, runs frames, does what the player and the physics
// would, and prints what the player sees. The scripts in src/ do the work.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static readonly Dictionary<GameObject, bool> scene = new Dictionary<GameObject, bool> ();

	static GameObject Obj (string name, bool active = true)
	{
		var g = new GameObject (name);
		g.SetActive (active);
		scene [g] = active;
		return g;
	}

	static void Show (string step)
	{
		Console.WriteLine ("== " + step);
		foreach (var g in scene.Keys.ToList ().Where (g => scene [g] != g.activeInHierarchy)) {
			scene [g] = g.activeInHierarchy;
			Console.WriteLine ("   " + (scene [g] ? "shown:  " : "hidden: ") + g.name);
		}
		foreach (var label in Host.Labels.Where (l => l != "").Distinct ())
			Console.WriteLine ("   label:  " + label.Replace ("\n", " / "));
		foreach (var fade in Host.Textures.Where (c => c.a > 0))
			Console.WriteLine ("   screen faded to black by " + Math.Round (fade.a * 100) + "%");
		foreach (var ad in ConsoliAds.Instance.Asked)
			Console.WriteLine ("   ad asked for scene " + ad);
		ConsoliAds.Instance.Asked.Clear ();
	}

	static void Main ()
	{
		Host.Reset ();

		// Menu scene, build index 0.
		var menu = Obj ("Menu").AddComponent<ModeSelect> ();
		menu.ModeSelectPanel = Obj ("ModeSelectPanel");
		menu.RegularSelectPanel = Obj ("RegularSelectPanel");
		menu.ChallangeSelectPanel = Obj ("ChallangeSelectPanel");
		foreach (int n in new[] { 2, 3, 4, 5, 7, 8, 9, 10 })
			typeof (ModeSelect).GetField ("Lock" + n).SetValue (menu, Obj ("Lock" + n));
		Host.Frame ();
		Show ("menu opens");
		menu.RegularClick ();
		Host.Frame ();
		Show ("player clicks Regular");
		menu.LoadScene2 ();
		Console.WriteLine ("== player clicks level 2 (locked): scene " + Application.loadedLevel);
		menu.LoadScene1 ();
		Console.WriteLine ("== player clicks level 1: scene " + Application.loadedLevel + " loads, activity indicator " + (Handheld.ActivityIndicatorRunning ? "on" : "off"));
		foreach (var g in scene.Keys.ToList ()) {
			UnityEngine.Object.Destroy (g);
			scene.Remove (g);
		}

		// Level scene, build index 2: the truck brings two crates to the delivery zone.
		var camera = Obj ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		var camManager = camera.AddComponent<RCCCamManager> ();
		camera.AddComponent<RCCCarCamera> ();
		camera.AddComponent<RCCCameraOrbit> ();
		var truck = Obj ("Truck");
		truck.AddComponent<RCCCarControllerV2> ();
		var body = truck.AddComponent<Rigidbody> ();
		var speed = truck.AddComponent<RCCCarCameraConfig> ();
		camManager.target = truck.transform;
		var detect = Obj ("Collision Detect").AddComponent<BoxCollider> ();
		var fader = Obj ("Fader").AddComponent<FadingM> ();

		var hud = Obj ("HUD");
		var ui = hud.AddComponent<UIScript> ();
		hud.AddComponent<AdCallScript> ();
		ui.PauseButton = Obj ("PauseButton");
		ui.PausePanel = Obj ("PausePanel", false);
		ui.CompletePanel = Obj ("CompletePanel", false);
		ui.OverPanel = Obj ("OverPanel", false);
		ui.TimerText = Obj ("TimerText").AddComponent<Text> ();
		ui.timer = 120;
		Obj ("MiniMap - BackGround");

		// The passenger walks to the truck; the clock runs once nobody is walking.
		var walker = Obj ("DemoCharacter0");
		walker.AddComponent<Animation> ();
		var walk = walker.AddComponent<Animatora> ();
		walk.Target1 = Obj ("Truck door").transform;
		walk.Target1.position = new Vector3 (0, 0, 5);
		walk.speed = 2;
		walk.model = walker.transform;
		walk.Walkcarry = new AnimationClip { name = "Walkcarry" };
		walk.x = fader;
		Obj ("DemoCharacter1");
		Obj ("DemoCharacter2");
		Obj ("Crate (0 inside)");
		Obj ("Crate (1 inside)");

		var zoneObject = Obj ("Cargo Zone");
		var zoneCollider = zoneObject.AddComponent<BoxCollider> ();
		var zone = zoneObject.AddComponent<CargoPickUp> ();
		zone.Exit = Obj ("Exit");
		zone.NavArrow = Obj ("NavArrow");
		zone.speed = speed;
		zone.x = fader;

		Application.LoadLevel (2);
		Host.Frame ();
		Show ("level 1 starts, timer " + ui.TimerText.text);
		Host.Run (5);
		Show ("5 s later: the passenger has boarded, timer " + ui.TimerText.text);

		// Physics: the truck's detector stays in the zone while the zone's collider is on.
		Action stay = () => {
			if (zoneObject.activeInHierarchy && zoneCollider.enabled)
				zoneObject.SendMessage ("OnTriggerStay", detect);
			Host.Frame ();
		};
		body.velocity = new Vector3 (0, 0, 8);
		Host.Frame ();
		stay ();
		stay ();
		Show ("truck drives through the zone at 8, timer " + ui.TimerText.text);
		body.velocity = new Vector3 (0, 0, 0);
		Host.Frame ();
		stay ();
		stay ();
		Show ("truck stands in the zone without handbrake");
		RCCCarControllerV2.handbrakeInput = 1;
		stay ();
		Host.Run (1);
		Show ("player holds the handbrake: 1 s later");
		for (int i = 0; i < 115; i++)
			stay ();
		Show ("2.3 s later, timer " + ui.TimerText.text);

		Host.Run (1);
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Show ("1 s later the player presses Escape, time scale " + Time.timeScale);
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Show ("player presses Escape again, time scale " + Time.timeScale);
	}
}
