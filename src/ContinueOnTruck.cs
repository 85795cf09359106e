using UnityEngine;

/// <summary>
/// Loading marker that CarPickUp shows. When "Collision Detect" of the sedan taken in stops here
/// with the handbrake, the sedan is loaded: after 3 s it and this marker hide, InsideSedan1 shows
/// and control passes back to the truck.
/// </summary>
public class ContinueOnTruck : MonoBehaviour {

	// The inside sedan this marker fills.
	public GameObject InsideSedan1;

	public RCCCarCameraConfig speed ;
	public FadingM x ;

	public GameObject RCCCarToActive;
	public GameObject RCCCarToDeactive;
	public GameObject RCCCam ;

	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject.name == "Collision Detect" && speed.speed < 1.0f && RCCCarControllerV2.handbrakeInput == 1 )
		{
			x.sceneEnding = true;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().canControl = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().engineRunning = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().enabled = false ;

			RCCCam.GetComponent<RCCCamManager>().enabled = false ;
			RCCCam.GetComponent<RCCCarCamera>().enabled = false ;
			RCCCam.GetComponent<RCCCameraOrbit>().enabled = false ;
			Invoke("Loaded" , 3f);
			// Disabling the collider ends further trigger calls, so Loaded is scheduled from one step only.
			GetComponent<Collider>().enabled = false;
		}
	}

	void Loaded()
	{
		RCCCarToDeactive.SetActive(false);
		gameObject.SetActive(false);
		InsideSedan1.SetActive(true);
		x.sceneEnding = false ;
		x.sceneStarting = true ;

		RCCCarToActive.GetComponent<RCCCarControllerV2>().enabled = true ;
		RCCCarToActive.GetComponent<RCCCarControllerV2>().canControl = true ;
		RCCCarToActive.GetComponent<RCCCarControllerV2>().KillOrStartEngine();

		RCCCam.GetComponent<RCCCamManager>().enabled = true ;
		RCCCam.GetComponent<RCCCamManager>().target = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCarCamera>().playerCar = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCamManager>().cameraChangeCount = 5 ;
		RCCCam.GetComponent<RCCCamManager>().ChangeCamera();
	}
}
