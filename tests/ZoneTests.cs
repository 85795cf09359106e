/*
 * Plays the pick-up and drop zones through whole sequences. A zone receives OnTriggerStay from the
 * Collision Detect collider through Stay or Hold, then time is advanced past the steps it
 * schedules. Each test then checks which objects are shown, which car controller and camera are
 * active, the fader's sceneEnding flag, PlayerPrefs keys, and the labels the host drew.
 * RCCCarControllerV2.handbrakeInput is static, and the tests set it to 1 before a stop should
 * count. Fixtures share one FadingM and, for car zones, one camera rig, so hand-over between truck
 * and sedans is checked on the same objects.
 */
using UnityEngine;
using Xunit;

public class CargoZoneTests : Scene
{
	readonly CargoPickUp zone;
	readonly BoxCollider detect;
	readonly FadingM fader;

	public CargoZoneTests ()
	{
		// The zone holds no field for these, so they are made under these names before its first
		// frame.
		foreach (var name in new[] { "Crate (0 inside)", "Crate (1 inside)", "DemoCharacter1", "DemoCharacter2" })
			Obj (name);
		fader = Add<FadingM> ("Fader");
		detect = Add<BoxCollider> ("Collision Detect");
		zone = Obj ("Cargo Zone").AddComponent<CargoPickUp> ();
		zone.gameObject.AddComponent<BoxCollider> ();
		zone.Exit = Obj ("Exit");
		zone.NavArrow = Obj ("NavArrow");
		zone.speed = Car ("Truck");
		zone.x = fader;
		Host.Frame ();
	}

	[Fact]
	public void HandbrakeStopWithBothCratesUnloadsThem ()
	{
		// In the first 1.1 s the zone hides both characters, the arrow and the exit, and sets FF
		// to 1.
		Host.Run (1.1f);
		Assert.False (Shown ("DemoCharacter1") || Shown ("DemoCharacter2") || Shown ("NavArrow") || Shown ("Exit"));
		Assert.Equal (1, PlayerPrefs.GetInt ("FF"));

		// With the handbrake on, a single stay starts the fade at once.
		RCCCarControllerV2.handbrakeInput = 1;
		Stay (zone, detect);
		Assert.True (fader.sceneEnding);
		// Timeline from the stop: the crates are still shown at 2.4 s, and both crates plus
		// DemoCharacter2 are hidden by 2.6 s. By 3.1 s DemoCharacter2 is back without
		// DemoCharacter1, the zone is hidden and the fade is over. By 3.3 s DemoCharacter1, the
		// arrow and the exit are shown, and FF is cleared to 0.
		Host.Run (2.4f);
		Assert.True (Shown ("Crate (0 inside)") && Shown ("Crate (1 inside)"));
		Host.Run (0.2f);
		Assert.False (Shown ("Crate (0 inside)") || Shown ("Crate (1 inside)") || Shown ("DemoCharacter2"));
		Host.Run (0.5f);
		Assert.True (Shown ("DemoCharacter2") && !Shown ("DemoCharacter1") && !Shown ("Cargo Zone"));
		Assert.False (fader.sceneEnding);
		Host.Run (0.2f);
		Assert.True (Shown ("DemoCharacter1") && Shown ("NavArrow") && Shown ("Exit"));
		Assert.Equal (0, PlayerPrefs.GetInt ("FF"));
	}

	[Fact]
	public void StopWithoutHandbrakeOrWithACrateMissingOnlyHints ()
	{
		Host.Run (1.1f);
		// Without the handbrake, a stay only draws the Apply Brakes hint on the next frame, and
		// leaving the trigger removes it.
		Stay (zone, detect);
		Host.Frame ();
		Assert.Contains ("Apply Brakes", Host.Labels);
		zone.gameObject.SendMessage ("OnTriggerExit", detect);
		Host.Frame ();
		Assert.DoesNotContain ("Apply Brakes", Host.Labels);

		// With Crate (1 inside) inactive, even a handbrake stop starts nothing: after 3.5 s the
		// zone, crate and arrow remain and no fade runs.
		GameObject.Find ("Crate (1 inside)").SetActive (false);
		Host.Frame ();
		RCCCarControllerV2.handbrakeInput = 1;
		Stay (zone, detect);
		Host.Run (3.5f);
		Assert.True (Shown ("Cargo Zone") && Shown ("Crate (0 inside)") && Shown ("NavArrow"));
		Assert.False (fader.sceneEnding);
	}
}

public class CarZoneTests : Scene
{
	readonly GameObject cam;
	readonly FadingM fader;
	readonly RCCCarCameraConfig truck, sedan1, sedan2;
	readonly BoxCollider detect;
	readonly ContinueOnTruck marker1, marker2;
	readonly CarPickUp zone1, zone2, zone3;

	public CarZoneTests ()
	{
		cam = Cam ();
		fader = Add<FadingM> ("Fader");
		truck = Car ("Truck");
		sedan1 = Car ("Sedan1", false);
		sedan2 = Car ("Sedan2", false);
		detect = Add<BoxCollider> ("Collision Detect");
		Obj ("Sedan1 (Inside)");
		Obj ("Sedan2 (Inside)");
		// Each marker hands the truck back and gives it the camera; it also gets its sedan's speed
		// and that sedan's inside copy.
		marker1 = Marker ("CircularLightWall (Inside 1)", "Sedan1 (Inside)", sedan1);
		marker2 = Marker ("CircularLightWall (Inside 2)", "Sedan2 (Inside)", sedan2);
		zone1 = Zone ("Car Zone 1", sedan1);
		zone2 = Zone ("Car Zone 2", sedan2);
		// Car Zone 3 also points at Sedan2, and every zone is given marker1 as a.
		zone3 = Zone ("Car Zone 3", sedan2);
		Host.Frame ();
		// The frame and the following second let zones and markers hide the inside copies and the
		// markers. The handbrake is on for every test in this class.
		Host.Run (1);
		RCCCarControllerV2.handbrakeInput = 1;
	}

	ContinueOnTruck Marker (string name, string insideSedan, RCCCarCameraConfig sedan)
	{
		var marker = Add<ContinueOnTruck> (name);
		marker.gameObject.AddComponent<BoxCollider> ();
		marker.InsideSedan1 = GameObject.Find (insideSedan);
		marker.speed = sedan;
		marker.x = fader;
		marker.RCCCarToActive = truck.gameObject;
		marker.RCCCarToDeactive = sedan.gameObject;
		marker.RCCCam = cam;
		return marker;
	}

	CarPickUp Zone (string name, RCCCarCameraConfig sedan)
	{
		var zone = Add<CarPickUp> (name);
		zone.gameObject.AddComponent<BoxCollider> ();
		zone.a = marker1;
		zone.speed = truck;
		zone.x = fader;
		zone.CarToTakeIn = sedan.gameObject;
		zone.Truck = truck.gameObject;
		zone.RCCCam = cam;
		zone.MMIcon = zone.gameObject.AddComponent<bl_MiniMapItem> ();
		return zone;
	}

	static RCCCarControllerV2 Control (Component car)
	{
		return car.GetComponent<RCCCarControllerV2> ();
	}

	/// <summary>
	/// Hold gives two stays a frame apart, and 3.1 s covers the hand-over that the tests expect to
	/// be complete.
	/// </summary>
	void PickUp (CarPickUp zone)
	{
		Hold (zone, detect);
		Host.Run (3.1f);
	}

	void Load (ContinueOnTruck marker)
	{
		Hold (marker, detect);
		Host.Run (3.1f);
	}

	[Fact]
	public void HandbrakeStopPassesControlToTheSedan ()
	{
		Assert.False (Shown ("Sedan1 (Inside)") || Shown ("Sedan2 (Inside)") || Shown ("CircularLightWall (Inside 1)") || Shown ("CircularLightWall (Inside 2)"));
		Assert.False (Control (sedan1).enabled);

		// Right after the stop the truck loses its controller, control and engine, and the follow
		// camera is off. By 3.1 s zone 1 is hidden and marker 1 alone is shown. Sedan 1 is then
		// driven, with the camera manager and car camera both targeting it.
		Hold (zone1, detect);
		Assert.False (Control (truck).enabled || Control (truck).canControl || Control (truck).engineRunning);
		Assert.False (cam.GetComponent<RCCCarCamera> ().enabled);
		Host.Run (3.1f);
		Assert.False (Shown ("Car Zone 1"));
		Assert.True (Shown ("CircularLightWall (Inside 1)") && !Shown ("CircularLightWall (Inside 2)"));
		Assert.True (Control (sedan1).enabled && Control (sedan1).canControl && Control (sedan1).engineRunning);
		Assert.Same (sedan1.transform, cam.GetComponent<RCCCamManager> ().target);
		Assert.Same (sedan1.transform, cam.GetComponent<RCCCarCamera> ().playerCar);
		Assert.True (cam.GetComponent<RCCCarCamera> ().enabled);
		// The zone's name serves as its PlayerPrefs key, and its minimap icon is hidden.
		Assert.Equal (1, PlayerPrefs.GetInt ("Car Zone 1"));
		Assert.False (zone1.MMIcon.IconShown);
	}

	[Fact]
	public void SedanStoppedInTheMarkerIsLoadedAndTheTruckDrivesOn ()
	{
		PickUp (zone1);
		// Stopping the sedan in its marker shows the inside copy and hides the sedan and the
		// marker. Control and camera return to the truck, and no fade is left running.
		Load (marker1);
		Assert.True (Shown ("Sedan1 (Inside)"));
		Assert.False (Shown ("Sedan1") || Shown ("CircularLightWall (Inside 1)"));
		Assert.False (Control (sedan1).canControl);
		Assert.True (Control (truck).enabled && Control (truck).canControl && Control (truck).engineRunning);
		Assert.Same (truck.transform, cam.GetComponent<RCCCamManager> ().target);
		Assert.True (cam.GetComponent<RCCCarCamera> ().enabled);
		Assert.False (fader.sceneEnding);
	}

	[Fact]
	public void BothSedansLoadedUpdateTheObjective ()
	{
		PickUp (zone1);
		Load (marker1);
		// After one sedan the objective label is absent and zone 3's icon is shown. After both,
		// the label appears, FG is 1 and the icon is hidden.
		Assert.DoesNotContain ("Objective Updated\nTime to head to airport now", Host.Labels);
		Assert.True (zone3.MMIcon.IconShown);

		PickUp (zone2);
		Assert.True (Shown ("CircularLightWall (Inside 2)"));
		Load (marker2);
		Assert.True (Shown ("Sedan2 (Inside)"));
		Assert.Contains ("Objective Updated\nTime to head to airport now", Host.Labels);
		Assert.Equal (1, PlayerPrefs.GetInt ("FG"));
		Assert.False (zone3.MMIcon.IconShown);

		// With both sedans loaded, a stay in Car Zone 3 leaves it in place.
		Stay (zone3, detect);
		Host.Run (3.1f);
		Assert.True (Shown ("Car Zone 3"));
	}
}

public class CarDropTests : Scene
{
	[Fact]
	public void DropsHandOverAndUnloadSedanTwoThenBoth ()
	{
		var cam = Cam ();
		var fader = Add<FadingM> ("Fader");
		var truck = Car ("Truck");
		var detect = Add<BoxCollider> ("Collision Detect");
		Obj ("Sedan1 (Inside)");
		Obj ("Sedan2 (Inside)");
		var drop = Add<CargoCarDrop> ("Drop 1");
		var drop1 = Add<CargoCarDrop1> ("Drop 2");
		// The two drop types are distinct but share these public field names, so they are filled
		// by reflection. A name GetField cannot find gives null, and the SetValue call then
		// throws.
		foreach (var (zone, sedan) in new (Component, string)[] { (drop, "Sedan2"), (drop1, "Sedan1") }) {
			zone.gameObject.AddComponent<BoxCollider> ();
			// Each sedan is built inactive, since it is only shown once dropped.
			var car = Car (sedan, false).gameObject;
			car.SetActive (false);
			foreach (var (field, value) in new (string, object)[] { ("speed", truck), ("x", fader), ("RCCCarToActive", car), ("RCCCarToDeactive", truck.gameObject), ("RCCCam", cam) })
				zone.GetType ().GetField (field).SetValue (zone, value);
		}
		// FG is set first so the frame can show the drops clearing it at start.
		PlayerPrefs.SetInt ("FG", 1);
		Host.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("FG"));
		RCCCarControllerV2.handbrakeInput = 1;

		// Drop 1 releases Sedan2. The truck loses control at once, and the sedan appears between
		// 2.9 and 3.1 s, driven and followed by the camera. Drop 1 and Sedan2 (Inside) are hidden.
		Hold (drop, detect);
		Assert.False (truck.GetComponent<RCCCarControllerV2> ().canControl || truck.GetComponent<RCCCarControllerV2> ().engineRunning);
		Host.Run (2.9f);
		Assert.False (Shown ("Sedan2"));
		Host.Run (0.2f);
		// Find only returns active objects, so Sedan2 is looked up only once it is shown.
		var sedan2 = GameObject.Find ("Sedan2").GetComponent<RCCCarControllerV2> ();
		Assert.True (sedan2.canControl && sedan2.engineRunning);
		Assert.Same (sedan2.transform, cam.GetComponent<RCCCamManager> ().target);
		Assert.True (Shown ("Sedan1 (Inside)") && !Shown ("Sedan2 (Inside)") && !Shown ("Drop 1"));

		// Drop 2 then releases Sedan1 with its engine running and sets FG back to 1.
		Hold (drop1, detect);
		Host.Run (3.1f);
		Assert.True (Shown ("Sedan1") && GameObject.Find ("Sedan1").GetComponent<RCCCarControllerV2> ().engineRunning);
		Assert.False (Shown ("Sedan1 (Inside)") || Shown ("Drop 2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("FG"));
	}
}

public class BoatPickUpTests : Scene
{
	readonly FadingM fader;
	readonly BoxCollider region;

	public BoatPickUpTests ()
	{
		foreach (var name in new[] { "Crate (0 inside)", "Crate (1 inside)", "DemoCharacter0", "DemoCharacter1", "DemoCharacter0Camera", "DemoCharacter1Camera", "Ship N010710-Player", "Ship N010710 (0)", "Ship N010710 (1)" })
			Obj (name);
		fader = Add<FadingM> ("Fader");
		region = Add<BoxCollider> ("Region");
		// Each fountain gets its own speed car but shares the one fader.
		Fountain ("CFXM_Fountain (1)");
		Fountain ("CFXM_Fountain (11)");
		// The first 0.1 s lets the setup hide whatever should start hidden.
		Host.Run (0.1f);
	}

	void Fountain (string name)
	{
		var fountain = Obj (name);
		fountain.AddComponent<BoxCollider> ();
		var pick = fountain.AddComponent<CharacterPick> ();
		pick.x = fader;
		pick.speed = Car ("Boat speed");
	}

	int BoatsShown ()
	{
		return (Shown ("Ship N010710-Player") ? 1 : 0) + (Shown ("Ship N010710 (0)") ? 1 : 0) + (Shown ("Ship N010710 (1)") ? 1 : 0);
	}

	void PickUp (string fountain)
	{
		var pick = GameObject.Find (fountain).GetComponent<CharacterPick> ();
		// A single stay starts the fade and turns off the fountain's collider at once, so Stay
		// delivers nothing to it afterward. The 3.1 s then lets the pick-up finish.
		Stay (pick, region);
		Assert.True (fader.sceneEnding);
		Assert.False (pick.GetComponent<BoxCollider> ().enabled);
		Host.Run (3.1f);
	}

	[Fact]
	public void RegionLoadsACrateAndShowsThisFountainsCharacter ()
	{
		Assert.False (Shown ("Crate (0 inside)") || Shown ("DemoCharacter0") || Shown ("DemoCharacter1Camera"));
		// Only the player ship is shown at first. After the first pick-up, Ship (0) is the one
		// shown, and character 0 appears with its camera and crate 0.
		Assert.True (Shown ("Ship N010710-Player") && BoatsShown () == 1);

		PickUp ("CFXM_Fountain (1)");
		Assert.True (Shown ("DemoCharacter0") && Shown ("DemoCharacter0Camera") && Shown ("Crate (0 inside)"));
		Assert.False (Shown ("DemoCharacter1") || Shown ("Crate (1 inside)") || fader.sceneEnding);
		Assert.True (Shown ("Ship N010710 (0)") && BoatsShown () == 1);
	}

	[Fact]
	public void SecondPickUpLoadsTheSecondCrateAndTheJobIsDone ()
	{
		PickUp ("CFXM_Fountain (1)");
		// Job Done is drawn only after the second fountain. FF stays 0 until, 5 s later, it reads
		// 1.
		Assert.DoesNotContain ("Job Done", Host.Labels);
		PickUp ("CFXM_Fountain (11)");
		Assert.True (Shown ("DemoCharacter1") && Shown ("DemoCharacter1Camera") && Shown ("Crate (1 inside)"));
		Assert.True (Shown ("Ship N010710 (0)") && BoatsShown () == 1);
		Assert.Contains ("Job Done", Host.Labels);
		Assert.Equal (0, PlayerPrefs.GetInt ("FF"));
		Host.Run (5);
		Assert.Equal (1, PlayerPrefs.GetInt ("FF"));
	}
}

public class FaderTests : Scene
{
	[Fact]
	public void FadesInAtStartOutWhileEndingAndBackWhileStarting ()
	{
		// The alpha of Host.Textures[0] is read as the fade's cover. One frame in it is just under
		// 1, and after 1 s it is 0.
		var fader = Add<FadingM> ("Fader");
		Host.Frame ();
		Assert.InRange (Host.Textures [0].a, 0.9f, 0.99f);
		Host.Run (1);
		Assert.Equal (0, Host.Textures [0].a);

		// Ending drives the alpha to 1 within a second. Clearing it lets the still-set
		// sceneStarting fade it back to about 0.55 in 0.3 s, and with both flags off it holds
		// there.
		fader.sceneEnding = true;
		Host.Run (1);
		Assert.Equal (1, Host.Textures [0].a);
		fader.sceneEnding = false;
		Host.Run (0.3f);
		Assert.InRange (Host.Textures [0].a, 0.5f, 0.6f);
		fader.sceneStarting = false;
		Host.Run (0.3f);
		Assert.InRange (Host.Textures [0].a, 0.5f, 0.6f);
	}
}
