// Stand-in for the ad SDK: shows no ad; logs and counts which scene's ad was asked for.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; internal set; } = new ConsoliAds ();

	/// <summary>The scene index of each ad asked for, in order.</summary>
	public readonly List<int> Asked = new List<int> ();

	public void ShowAd (int sceneIndex)
	{
		Asked.Add (sceneIndex);
		Debug.Log ("ShowAd " + sceneIndex);
	}
}
