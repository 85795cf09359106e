using UnityEngine;

public class CharaterCounter : MonoBehaviour {

	public CharacterMove Script1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("Counter:" + Script1.counter);
	}

	/// <summary>
	/// Adds one each time a civilman-tagged collider enters, including repeat entries.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "civilman") {
		
			print ("Yessss");
			Script1.counter++;
		}
	}
}
