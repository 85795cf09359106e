/*
 * Scrolls the renderer's main texture offset at a set horizontal and vertical speed, and
 * DoActivateTrigger toggles the scrolling on and off.
 */
using UnityEngine;

public class ScrollingTextures : MonoBehaviour {
	public float horizontalScrollSpeed = 0.25f;
	public float verticalScrollSpeed = 0.25f;

private bool scroll = true;



	public void FixedUpdate ()
	{
	if (scroll) {
			// The offset comes from Time.time rather than being accumulated. After a pause, it
			// therefore jumps to the current time's position: at 0.25 and 4 seconds, it is 1.0.
			float ty = Time.time * verticalScrollSpeed;
			float tx = Time.time * horizontalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(tx, ty);
		}
	}
	
	public void DoActivateTrigger(){
		scroll = !scroll;
	}
}
