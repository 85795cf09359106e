using UnityEngine;

public class Checkpoint : MonoBehaviour {


    public System.Action CheckpointActivated;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering raises CheckpointActivated. The event is skipped when it has no
    /// listener.
    /// </summary>
    void OnTriggerEnter()
    {
        Debug.Log("Activate");
        if (CheckpointActivated != null)
            CheckpointActivated();
    }
}
