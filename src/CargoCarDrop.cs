/*
 * Drops a carried car. When the player's vehicle is in the trigger at a speed under 1 with the
 * handbrake on, it fades out and stops RCCCarToDeactive and the camera scripts; three seconds
 * later Picked activates RCCCarToActive, gives it control and the camera, and hides the Car2
 * marker. Without the handbrake, a slow vehicle inside gets an Apply Brakes hint. fullT is tracked
 * as in the pickup scripts but only gates a draw.
 */
using UnityEngine;

public class CargoCarDrop : MonoBehaviour {

	GameObject Car1 ;
	GameObject Car2 ;

	bool fullT ;
	bool ApplyBrakes;

	public RCCCarCameraConfig speed ;
	public FadingM x ;

	public GameObject RCCCarToActive;
	public GameObject RCCCarToDeactive;
	public GameObject RCCCam ;

	public GUIStyle FontSizeStyle;

	void Start () {

		x.sceneStarting = true ;

		Car1 = GameObject.Find("Sedan1 (Inside)");
		Car2 = GameObject.Find("Sedan2 (Inside)");
		fullT = false ;
		ApplyBrakes = false ;
		FontSizeStyle.fontSize = Screen.width/30;
		FontSizeStyle.normal.textColor = Color.white ;

	}
	
	// Update is called once per frame
	void Update () {

		if(Car1 && Car2)
		{
			if((Car1.activeInHierarchy && Car2.activeInHierarchy) && Time.timeSinceLevelLoad > 1.0f )
			{
				fullT = true ;
			}
			else
			{
				fullT = false ;
			}
		}

	}

	void OnTriggerStay(Collider other) 
	{
		// Runs on every physics step while inside, until a handbrake stop switches the collider off.
		// The handbrake branch is checked before the hint branch.
		if(other.gameObject.name == "Collision Detect" && speed.speed < 1.0f && RCCCarControllerV2.handbrakeInput == 1 )
					{

			// No fullT check applies here, unlike CarPickUp, so a drop can happen whatever the
			// markers' state.
			x.sceneEnding = true;
			ApplyBrakes = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().canControl = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().engineRunning = false ;

			RCCCam.GetComponent<RCCCamManager>().enabled = false ;
			RCCCam.GetComponent<RCCCarCamera>().enabled = false ;
			RCCCam.GetComponent<RCCCameraOrbit>().enabled = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().enabled = false ;
			Invoke("Picked" , 3f);
			// Disabling the collider ends further trigger calls, so Picked is scheduled from one step only.
			GetComponent<Collider>().enabled = false;

		}
		else if(other.gameObject.name == "Collision Detect" && speed.speed < 1.0f && ApplyBrakes == false)
		{
			// Set once per stay; OnTriggerExit clears it when any collider leaves.
			ApplyBrakes = true ;
		}


		
	}

	void OnTriggerExit(Collider other )
	{
		ApplyBrakes = false ;
	}

	
	void Picked()
	{
		Invoke("DisableObjects", 0.01f);
		gameObject.SetActive(false);
		x.sceneEnding = false ;
		x.sceneStarting = true ;		
		// The new car is activated before its controller and the camera are pointed at it.
		RCCCarToActive.SetActive(true);

		RCCCarToActive.GetComponent<RCCCarControllerV2>().canControl = true ;
		RCCCarToActive.GetComponent<RCCCarControllerV2>().KillOrStartEngine();

		RCCCam.GetComponent<RCCCamManager>().enabled = true ;
		RCCCam.GetComponent<RCCCamManager>().target = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCarCamera>().playerCar = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCamManager>().cameraChangeCount = 5 ;
		RCCCam.GetComponent<RCCCamManager>().ChangeCamera();
	}

	/// <summary>
	/// Only Car2 is hidden here; Car1 keeps its state.
	/// </summary>
	void DisableObjects()
	{
		Car2.SetActive(false);

	}


	void OnGUI()
	{
		// When fullT holds and the level is not complete, this branch draws nothing.
		if (fullT == true && !UIScript.LevelComplete) 
		{
		}
		else
		{
			GUI.Label (new Rect(Screen.width*0.5f , Screen.height*0.2f , 100 ,100) , string.Empty );
		}

		if(ApplyBrakes)
		{
			GUI.Label (new Rect(0,Screen.height * 0.025f, Screen.width,100),"Apply Brakes" ,FontSizeStyle);
		}
		else
		{
			GUI.Label (new Rect(Screen.width*0.5f , Screen.height*0.2f , 100 ,100) , string.Empty );
		}
	}
}
