/*
 * Drives single gameplay scripts through the test host, one script per test. Each test class
 * builds the few objects a script reads, then feeds it collisions, triggers or pointer events
 * through SendMessage or direct calls. Time moves forward with Host.Frame and Host.Run. Results
 * are read back from component fields, transforms, statics such as UIScript.LevelFailed,
 * PlayerPrefs, and whether objects can still be found. Times passed to Host.Run add up within a
 * test, so each check sits just before or after a moment the script is expected to act.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DamageTests : Scene
{
	readonly ColisionParticle truck;
	readonly GameObject footpath;

	public DamageTests ()
	{
		footpath = Obj ("Footpath");
		footpath.tag = "Footpath";
		truck = Add<ColisionParticle> ("Truck");
		truck.gameObject.AddComponent<AudioSource> ();
		truck.MetalSound = new AudioClip ();
		truck.Metal_effectPrefab = Obj ("Sparks", false);
		truck.Healthbar = Add<Scrollbar> ("Health");
	}

	/// <summary>
	/// Sends one collision whose single contact lies at (1, 2, 3), so a spawned effect can be
	/// checked against z = 3.
	/// </summary>
	void Hit (GameObject other)
	{
		truck.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = new Vector3 (1, 2, 3), normal = Vector3.up } } });
	}

	[Fact]
	public void FootpathHitAddsTheLevelsDamageWithEffectAndSound ()
	{
		// Level 8 lies inside the damaging range. LevelFailed is set beforehand so the frame shows
		// it being cleared, and any later true can only come from damage.
		Application.LoadLevel (8);
		UIScript.LevelFailed = true;
		Host.Frame ();
		Assert.False (UIScript.LevelFailed);

		// Each footpath hit adds 0.25 to the bar and plays the metal clip once.
		Hit (footpath);
		Assert.Equal (0.25f, truck.Healthbar.size);
		Assert.Equal (new[] { truck.MetalSound }, truck.GetComponent<AudioSource> ().played);
		Assert.Equal (3, GameObject.Find ("Sparks(Clone)").transform.position.z);
		// The sparks clone survives 0.4 s but is gone by 0.5 s.
		Host.Run (0.4f);
		Assert.True (Shown ("Sparks(Clone)"));
		Host.Run (0.1f);
		Assert.False (Shown ("Sparks(Clone)"));

		// The untagged wall adds nothing. After two more footpath hits the bar is 0.75 and the
		// level holds; the fourth footpath hit brings it to 1, and the next frame fails the level.
		Hit (Obj ("Wall"));
		Hit (footpath);
		Hit (footpath);
		Host.Frame ();
		Assert.False (UIScript.LevelFailed);
		Hit (footpath);
		Host.Frame ();
		Assert.True (UIScript.LevelFailed);
	}

	[Fact]
	public void NoDamageOutsideLevelsTwoToElevenAndTheBarStopsAtOne ()
	{
		// In level 12 a hit leaves the bar at 0. Level 11 still damages, and four quarter steps
		// end exactly at 1.
		Application.LoadLevel (12);
		Host.Frame ();
		Hit (footpath);
		Assert.Equal (0, truck.Healthbar.size);

		Application.LoadLevel (11);
		for (int i = 0; i < 4; i++)
			Hit (footpath);
		Host.Frame ();
		Assert.Equal (1, truck.Healthbar.size);
		Assert.True (UIScript.LevelFailed);
	}
}

public class WalkerTests : Scene
{
	readonly Animatora walker;
	readonly FadingM fader;

	public WalkerTests ()
	{
		fader = Add<FadingM> ("Fader");
		walker = Obj ("Passenger").AddComponent<Animatora> ();
		walker.gameObject.AddComponent<Animation> ();
		walker.model = walker.transform;
		walker.Walkcarry = new AnimationClip { name = "Walkcarry" };
		walker.Target1 = Obj ("Truck door").transform;
		walker.Target1.position = new Vector3 (0, 0, 10);
		walker.speed = 5;
		walker.x = fader;
	}

	[Fact]
	public void WalksToTheTargetThenFadesAndHides ()
	{
		var walk = walker.GetComponent<Animation> () ["Walkcarry"];
		Host.Frame ();
		Assert.True (walk.enabled && walk.wrapMode == WrapMode.Loop);
		Assert.Equal (1, Animatora.MobileBtns);
		// At speed 5 the walker covers 5.5 of the 10 units in 1.1 s. By then MobileBtns has
		// dropped to 0 and AnimationsRunning is 3, with no fade yet.
		Host.Run (1.1f);
		Assert.Equal (0, Animatora.MobileBtns);
		Assert.Equal (3, PlayerPrefs.GetInt ("AnimationsRunning"));
		Assert.InRange (walker.transform.position.z, 5.4f, 5.6f);
		Assert.False (fader.sceneEnding);

		// Within the next 0.3 s the walk animation stops and the fade starts. 2.1 s later the
		// walker is hidden, MobileBtns is back to 1, and both the AnimationsRunning value and the
		// fade are cleared.
		Host.Run (0.3f);
		Assert.Equal (0, walk.speed);
		Assert.True (fader.sceneEnding);
		Host.Run (2.1f);
		Assert.False (Shown ("Passenger"));
		Assert.Equal (1, Animatora.MobileBtns);
		Assert.False (PlayerPrefs.GetInt ("AnimationsRunning") == 3 || fader.sceneEnding);
	}

	[Fact]
	public void InTheFinishSceneTheWalkerStaysOut ()
	{
		// In the Finish scene the walker reaches the target at x = 10 and turns to face it at 90
		// degrees. After 4 s it is still neither hidden nor faded.
		Application.LoadLevel ("Finish");
		walker.Target1.position = new Vector3 (10, 0, 0);
		Host.Run (4);
		Assert.True (Shown ("Passenger"));
		Assert.Equal (10, walker.transform.position.x);
		Assert.InRange (walker.transform.eulerAngles.y, 89, 91);
		Assert.False (fader.sceneEnding);
	}
}

public class MoverTests : Scene
{
	[Fact]
	public void CivilmanEnteringTheCounterSendsTheWalkerToTargetTwo ()
	{
		var mover = Add<CharacterMove> ("Walker");
		mover.Target1 = Obj ("Target1").transform;
		mover.Target1.position = new Vector3 (10, 0, 0);
		mover.Target2 = Obj ("Target2").transform;
		mover.speed = 5;
		var counter = Add<CharaterCounter> ("Counter");
		counter.Script1 = mover;
		var civilman = Add<BoxCollider> ("Civilman");
		civilman.gameObject.tag = "civilman";
		// One frame at speed 5 moves 0.1, which puts a frame at 0.02 s.
		Host.Frame ();
		Assert.Equal (0.1f, mover.transform.position.x, 3);

		// Arrived, it waits there facing the way it walked.
		counter.gameObject.SendMessage ("OnTriggerEnter", Add<BoxCollider> ("Car"));
		// 10 units at speed 5 take 2 s, so 2.5 s is enough. The untagged Car collider that entered
		// first does not turn the walker.
		Host.Run (2.5f);
		Assert.Equal (10, mover.transform.position.x, 3);
		Assert.InRange (mover.transform.eulerAngles.y, 89, 91);
		// The civilman tag sends it back toward Target2 at the origin, facing 270 degrees, with
		// counter at 2.
		counter.gameObject.SendMessage ("OnTriggerEnter", civilman);
		Host.Run (2.5f);
		Assert.Equal (2, mover.counter);
		Assert.Equal (0, mover.transform.position.x, 3);
		Assert.InRange (mover.transform.eulerAngles.y, 269, 271);
	}

	[Fact]
	public void AiCarDrivesOnToTheNextWaypointEachTriggerAndWraps ()
	{
		// The car's own collider, tagged Footpath here, is what the test sends into the waypoint
		// trigger.
		var car = Add<BoxCollider> ("AI car");
		car.gameObject.tag = "Footpath";
		var ai = car.gameObject.AddComponent<SetAiCar> ();
		ai.waypoints = new[] { Obj ("W0").transform, Obj ("W1").transform };
		ai.waypoints [0].position = new Vector3 (0, 0, 10);
		ai.waypoints [1].position = new Vector3 (10, 0, 0);
		ai.speed = 5;
		var trigger = Add<AiWayPointIncrement> ("Waypoint trigger");
		// Headed for W0 at z = 10, one second at speed 5 ends at z = 5.
		Host.Run (1);
		Assert.Equal (5, car.transform.position.z, 3);

		// Each trigger entry moves the car on to the next waypoint. From (0, 0, 5) toward W1 at
		// (10, 0, 0) the heading is about 117 degrees, inside the checked range. The third entry
		// wraps back to W0, so x starts to fall.
		trigger.gameObject.SendMessage ("OnTriggerEnter", car);
		Host.Run (3);
		Assert.Equal (10, car.transform.position.x, 3);
		Assert.InRange (car.transform.eulerAngles.y, 100, 170);

		trigger.gameObject.SendMessage ("OnTriggerEnter", car);
		float x = car.transform.position.x;
		Host.Run (1);
		Assert.True (car.transform.position.x < x);
	}
}

public class PlaneTests : Scene
{
	[Fact]
	public void GroundCrashLeavesRagdollAndExplosionAndRunwayChangesControls ()
	{
		var plane = Add<BulletCollision> ("Plane");
		plane.transform.position = new Vector3 (5, 0, 0);
		plane.PlaneRagdoll = Obj ("Ragdoll", false);
		plane.Explosion = Obj ("Explosion", false);
		var runway = Obj ("Runway");
		runway.tag = "Runway";
		var ground = Obj ("Ground");
		ground.tag = "ground";
		// ControlsChange is set first so the frame shows the plane clearing it at start; landing
		// on the runway then sets it again.
		BulletCollision.ControlsChange = true;
		Host.Frame ();
		Assert.False (BulletCollision.ControlsChange);

		plane.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = runway });
		Assert.True (BulletCollision.ControlsChange);

		// Hitting the ground destroys the plane, which Unity's == then reports as null. It leaves
		// ragdoll and explosion clones at its x = 5; the explosion goes between 6.4 and 6.6 s,
		// while the ragdoll stays.
		plane.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = ground });
		Host.Frame ();
		Assert.True (plane == null);
		Assert.Equal (5, GameObject.Find ("Ragdoll(Clone)").transform.position.x);
		Assert.Equal (5, GameObject.Find ("Explosion(Clone)").transform.position.x);
		Host.Run (6.4f);
		Assert.True (Shown ("Explosion(Clone)"));
		Host.Run (0.2f);
		Assert.False (Shown ("Explosion(Clone)"));
		Assert.True (Shown ("Ragdoll(Clone)"));
	}
}

public class SceneScriptTests : Scene
{
	[Fact]
	public void IntroShowsCratesCarsPeopleThenLoadsTheMenu ()
	{
		// Times add up: crates alone up to 4.9 s, the cars by 11.9 s, the people by 19.9 s, and
		// level 0 loaded by 20.1 s.
		Application.LoadLevel (1);
		var intro = Add<CameraChange> ("Intro");
		intro.Crate1 = Obj ("Crate1");
		intro.Crate2 = Obj ("Crate2");
		intro.Car1 = Obj ("Car1");
		intro.Car2 = Obj ("Car2");
		intro.People = Obj ("People");
		Host.Run (4.9f);
		Assert.True (Shown ("Crate1") && Shown ("Crate2") && !Shown ("Car1") && !Shown ("People"));
		Host.Run (7);
		Assert.True (!Shown ("Crate1") && Shown ("Car1") && Shown ("Car2") && !Shown ("People"));
		Host.Run (8);
		Assert.True (!Shown ("Car2") && Shown ("People"));
		Assert.Equal (1, Application.loadedLevel);
		Host.Run (0.2f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void SpeedButtonSetsTopSpeedAndTurnsTheNeedle ()
	{
		// The button holds no reference to the needle, so the needle is created under this name
		// before the button's first frame.
		var needle = Obj ("SpeedControlNeedle");
		var button = Add<AngleDisplay> ("Speed 80");
		button.X = Add<RCCCarControllerV2> ("Truck");
		button.Speed = 80;
		button.Angle = 45;
		Host.Frame ();
		// Pressing sets the top speed and turns the needle to Angle. Releasing turns the needle
		// back to 0 but keeps the speed.
		button.OnPointerDown (new PointerEventData ());
		Assert.Equal (80, button.X.maxspeed);
		Assert.Equal (45, needle.transform.eulerAngles.z, 3);
		button.OnPointerUp (new PointerEventData ());
		Assert.Equal (0, needle.transform.eulerAngles.z, 3);
		Assert.Equal (80, button.X.maxspeed);
	}

	[Fact]
	public void CarCameraGetsDistanceAndHeightAndSpeedFollowsTheBody ()
	{
		var cam = Obj ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		var carCamera = cam.AddComponent<RCCCarCamera> ();
		// The truck starts inactive so that the config's distance and height reach the camera when
		// it is activated.
		var truck = Obj ("Truck", false);
		var body = truck.AddComponent<Rigidbody> ();
		var config = truck.AddComponent<RCCCarCameraConfig> ();
		config.distance = 7;
		config.height = 3;
		truck.SetActive (true);
		Assert.Equal (7, carCamera.distance);
		Assert.Equal (3, carCamera.height);

		// A forward velocity of 2 reads as speed 2, while a sideways 0.5 reads as 0.
		body.velocity = new Vector3 (0, 0, 2);
		Host.Frame ();
		Assert.Equal (2, config.speed);
		body.velocity = new Vector3 (0.5f, 0, 0);
		Host.Frame ();
		Assert.Equal (0, config.speed);
	}

	[Fact]
	public void DropPointHidesThenShowsWithOnlyCrateOne ()
	{
		var ring = Add<RingController> ("Rings");
		ring.Crate1 = Obj ("Crate1");
		ring.Crate2 = Obj ("Crate2");
		ring.DropPoint = Obj ("DropPoint");
		// While both crates are active, the drop point is shown at 0.06 s and hidden by 0.16 s.
		// With Crate2 inactive it shows again a frame later.
		Host.Run (0.06f);
		Assert.True (Shown ("DropPoint"));
		Host.Run (0.1f);
		Assert.False (Shown ("DropPoint"));
		ring.Crate2.SetActive (false);
		Host.Frame ();
		Assert.True (Shown ("DropPoint"));
	}

	[Fact]
	public void TextureScrollsWithTimeAndTriggerPausesIt ()
	{
		var water = Add<Renderer> ("Water");
		var scroll = water.gameObject.AddComponent<ScrollingTextures> ();
		scroll.verticalScrollSpeed = 0.5f;
		// Two seconds give 0.25 per second on x and 0.5 per second on y, so the offsets are 0.5
		// and 1.
		Host.Run (2);
		Assert.Equal (0.5f, water.material.mainTextureOffset.x, 3);
		Assert.Equal (1, water.material.mainTextureOffset.y, 3);
		// While paused, the offset holds at 0.5. After resuming, one frame puts it at 3.02 s ×
		// 0.25 = 0.755, the value for the whole elapsed time.
		scroll.DoActivateTrigger ();
		Host.Run (1);
		Assert.Equal (0.5f, water.material.mainTextureOffset.x, 3);
		scroll.DoActivateTrigger ();
		Host.Frame ();
		Assert.Equal (0.755f, water.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void CheckpointRaisesItsEventForAnyCollider ()
	{
		var checkpoint = Add<Checkpoint> ("Checkpoint");
		var car = Add<BoxCollider> ("Car");
		// The first entry, with no handler set, raises nothing and must not stop the test. After a
		// handler is set, a single entry raises it once.
		checkpoint.gameObject.SendMessage ("OnTriggerEnter", car);
		int raised = 0;
		checkpoint.CheckpointActivated = () => raised++;
		checkpoint.gameObject.SendMessage ("OnTriggerEnter", car);
		Assert.Equal (1, raised);
	}
}
