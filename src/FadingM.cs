using UnityEngine;

/// <summary>
/// Screen fader driven by the zones. While sceneEnding it fades the screen to black, otherwise while
/// sceneStarting back to clear. A level starts black and fades in.
/// </summary>
public class FadingM : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public bool sceneStarting = true;
	public bool sceneEnding;

	float alpha = 1.0f;

	// Update is called once per frame
	void Update () {
		if (sceneEnding) {
			alpha = Mathf.MoveTowards (alpha, 1.0f, fadeSpeed * Time.deltaTime);
		} else if (sceneStarting) {
			alpha = Mathf.MoveTowards (alpha, 0.0f, fadeSpeed * Time.deltaTime);
		}
	}

	void OnGUI () {
		GUI.color = new Color (0, 0, 0, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texture2D.blackTexture);
	}
}
