// Stand-in for the Unity player that hosts the scripts: Awake and OnEnable as a script is added
// to an active object (OnEnable again on re-enable), Start once before its first Update, then per
// frame FixedUpdate, Update, due Invokes and coroutines, OnGUI, for enabled scripts on active
// objects. The host (the example, a test) builds what a scene would hold, then presses, clicks,
// sends physics messages with SendMessage, and steps frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static double now, levelLoaded;
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)> ();
		internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<string> clicks = new HashSet<string> ();
		static int frame;

		/// <summary>The labels drawn in the last frame.</summary>
		public static readonly List<string> Labels = new List<string> ();
		/// <summary>The colour of each texture drawn in the last frame.</summary>
		public static readonly List<Color> Textures = new List<Color> ();

		/// <summary>Clears the scene and all engine state, as at the player's launch.</summary>
		public static void Reset ()
		{
			GameObject.all.Clear ();
			destroys.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			keys.Clear ();
			clicks.Clear ();
			Labels.Clear ();
			Textures.Clear ();
			PlayerPrefs.ints.Clear ();
			now = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Application.Loaded (0, "");
			Handheld.ActivityIndicatorRunning = false;
			RCCCarControllerV2.handbrakeInput = 0;
			ConsoliAds.Instance = new ConsoliAds ();
		}

		/// <summary>The key is down in the next frame.</summary>
		public static void Press (KeyCode key) { keys.Add (key); }

		/// <summary>GUI.Button with this caption answers true in the next frame.</summary>
		public static void Click (string caption) { clicks.Add (caption); }

		public static void Run (float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)System.Math.Round (seconds / deltaTime); i > 0; i--)
				Frame (deltaTime);
		}

		public static void Frame (float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			Labels.Clear ();
			Textures.Clear ();
			foreach (var b in Scripts ().Where (b => b.live && !b.started)) {
				b.started = true;
				b.Call ("Start", null);
			}
			Each ("FixedUpdate");
			Each ("Update");
			for (var due = Due (); due.target != null; due = Due ()) {
				invokes.Remove (due);
				if (due.target)
					due.target.Call (due.method, null);
			}
			foreach (var c in coroutines.Where (c => c.frame < frame && c.due <= now).ToList ()) {
				coroutines.Remove (c);
				if (c.owner.live)
					Step (c.owner, c.routine);
			}
			Each ("OnGUI");
			foreach (var d in destroys.Where (d => d.due <= now).ToList ()) {
				destroys.Remove (d);
				d.obj.destroyed = true;
			}
			GameObject.all.RemoveAll (g => !g);
			keys.Clear ();
			clicks.Clear ();
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				coroutines.Add ((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
		}

		static (MonoBehaviour target, string method, double due) Due ()
		{
			return invokes.Where (i => i.due <= now).OrderBy (i => i.due).FirstOrDefault ();
		}

		static List<MonoBehaviour> Scripts ()
		{
			return GameObject.all.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Each (string message)
		{
			foreach (var b in Scripts ())
				if (b.live && b.started)
					b.Call (message, null);
		}
	}
}
