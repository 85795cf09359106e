/*
 * When this body hits an object tagged ground, it is swapped for a ragdoll and an explosion
 * removed after 6.5 seconds; touching the runway raises ControlsChange instead.
 */
using UnityEngine;

public class BulletCollision : MonoBehaviour {

	public GameObject PlaneRagdoll ;
	public GameObject Explosion ;
	public static bool ControlsChange 	;
	// Use this for initialization
	void Start () {
		ControlsChange 	= false ;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "ground")
		{
			Debug.Log("X");
			Instantiate(PlaneRagdoll , transform.position ,transform.rotation );
			// Destroy takes effect at frame end, so the transform is still readable below.
			Destroy(this.gameObject);

			GameObject ExplosionPlaneInstance = Instantiate(Explosion , transform.position ,transform.rotation );
			Destroy(ExplosionPlaneInstance , 6.5f);

		}

		if(other.gameObject.tag == "Runway")
		{
			ControlsChange 	= true ;
		}
	}
}
