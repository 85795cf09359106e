using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine and builds the few objects its scene would hold.</summary>
public abstract class Scene
{
	protected Scene ()
	{
		Host.Reset ();
		UIScript.LevelComplete = UIScript.LevelFailed = UIScript.isPause = false;
	}

	protected static GameObject Obj (string name, bool active = true)
	{
		var g = new GameObject (name);
		g.SetActive (active);
		return g;
	}

	protected static T Add<T> (string name) where T : Component, new()
	{
		return Obj (name).AddComponent<T> ();
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	/// <summary>What physics sends in one step while other stays in the zone's trigger: nothing once the zone's collider is off.</summary>
	protected static void Stay (Component zone, Component other)
	{
		if (zone.GetComponent<Collider> ().enabled)
			zone.gameObject.SendMessage ("OnTriggerStay", other);
	}

	/// <summary>Other stands in the zone for two physics steps, a frame apart.</summary>
	protected static void Hold (Component zone, Component other)
	{
		Stay (zone, other);
		Host.Frame ();
		Stay (zone, other);
	}

	/// <summary>A player car: controller, body and the speed that the zones read.</summary>
	protected static RCCCarCameraConfig Car (string name, bool engineRunning = true)
	{
		var car = Obj (name);
		car.AddComponent<RCCCarControllerV2> ().engineRunning = engineRunning;
		car.AddComponent<Rigidbody> ();
		return car.AddComponent<RCCCarCameraConfig> ();
	}

	protected static GameObject Cam ()
	{
		var cam = Obj ("RCCCamera");
		cam.AddComponent<RCCCamManager> ();
		cam.AddComponent<RCCCarCamera> ();
		cam.AddComponent<RCCCameraOrbit> ();
		return cam;
	}
}
