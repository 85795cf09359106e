/*
 * Turns hits on objects tagged Footpath into damage: each hit grows a scrollbar used as a damage
 * meter by a level-dependent amount, spawns a brief effect and plays a sound, and a full meter
 * sets UIScript.LevelFailed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColisionParticle : MonoBehaviour
{
	public GameObject Metal_effectPrefab;
	public AudioClip MetalSound;
	public Scrollbar Healthbar;

	// Use this for initialization
	void Start () 
	{
		// Clears the shared failure flag and empties the meter, so the level starts undamaged.
		UIScript.LevelFailed = false;
		Healthbar.size = 0;


	}
	
	// Update is called once per frame
	void Update () 
	{
		// Failure is checked every frame, not in the collision handler.
		if (Healthbar.size >= 1)
		{
			UIScript.LevelFailed = true;
			Healthbar.size = 1;
		}
	}

	void OnCollisionEnter(Collision other) 
	{
		if(other.gameObject.tag == "Footpath")
		{
			// Only the first contact point places the effect, with its up axis turned toward the
			// surface normal.
			ContactPoint contact = other.contacts[0];
			Quaternion effectRotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 effectPosition = contact.point;

			// Damage per hit rises with the build index in pairs: levels 2 and 3 add 0.1, so about
			// ten hits fill the meter, while levels 10 and 11 add 0.3, so four hits do; any other
			// index adds nothing.
			if (Application.loadedLevel == 2) {
				Healthbar.size = Healthbar.size + 0.1f;
			} else if (Application.loadedLevel == 3) {
				Healthbar.size = Healthbar.size + 0.1f;
			} else if (Application.loadedLevel == 4) {
				Healthbar.size = Healthbar.size + 0.15f;
			} else if (Application.loadedLevel == 5) {
				Healthbar.size = Healthbar.size + 0.15f;
			} else if (Application.loadedLevel == 6) {
				Healthbar.size = Healthbar.size + 0.2f;
			} else if (Application.loadedLevel == 7) {
				Healthbar.size = Healthbar.size + 0.2f;
			} else if (Application.loadedLevel == 8) {
				Healthbar.size = Healthbar.size + 0.25f;
			} else if (Application.loadedLevel == 9) {
				Healthbar.size = Healthbar.size + 0.25f;
			} else if (Application.loadedLevel == 10) {
				Healthbar.size = Healthbar.size + 0.3f;
			} else if (Application.loadedLevel == 11) {
				Healthbar.size = Healthbar.size + 0.3f;
			}

			var effectInstance = Instantiate(Metal_effectPrefab, effectPosition, effectRotation);
			// The effect copy is removed after 0.45 seconds, and the sound needs an AudioSource on
			// this object.
			Destroy (effectInstance, 0.45f);
			GetComponent<AudioSource>().PlayOneShot(MetalSound,1);
		}
	}
}
