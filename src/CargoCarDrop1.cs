/*
 * Runs the same drop sequence as CargoCarDrop, with two differences. RCCCarToDeactive keeps its
 * controller component enabled and only loses control and engine. DisableObjects hides both inside
 * markers and then writes FG 1, after FG was reset to 0 at start, so FG reads 1 only once a drop
 * here has finished.
 */
using UnityEngine;

public class CargoCarDrop1 : MonoBehaviour {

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

		// Reset on load, so FG marks only a drop made in this run of the level.
		PlayerPrefs.SetInt ("FG" , 0);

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
		// The handbrake branch comes first; the hint branch only runs when the handbrake is not
		// exactly 1.
		if(other.gameObject.name == "Collision Detect" && speed.speed < 1.0f && RCCCarControllerV2.handbrakeInput == 1 )
					{

			x.sceneEnding = true;
			ApplyBrakes = false ;

			// Only control and engine are cut; the controller component itself stays enabled.
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().canControl = false ;
			RCCCarToDeactive.GetComponent<RCCCarControllerV2>().engineRunning = false ;

			RCCCam.GetComponent<RCCCamManager>().enabled = false ;
			RCCCam.GetComponent<RCCCarCamera>().enabled = false ;
			RCCCam.GetComponent<RCCCameraOrbit>().enabled = false ;
			// Picked fires three seconds later, while the fade set above plays.
			Invoke("Picked" , 3f);
			// Disabling the collider ends further trigger calls, so Picked is scheduled from one step only.
			GetComponent<Collider>().enabled = false;

		}
		else if(other.gameObject.name == "Collision Detect" && speed.speed < 1.0f && ApplyBrakes == false)
		{
			ApplyBrakes = true ;
		}


		
	}

	void OnTriggerExit(Collider other )
	{
		ApplyBrakes = false ;
	}

	
	void Picked()
	{
		// DisableObjects runs 0.01 seconds after this, so FG is set just after the new car takes
		// control.
		Invoke("DisableObjects", 0.01f);
		gameObject.SetActive(false);
		x.sceneEnding = false ;
		x.sceneStarting = true ;		
		RCCCarToActive.SetActive(true);

		RCCCarToActive.GetComponent<RCCCarControllerV2>().canControl = true ;
		RCCCarToActive.GetComponent<RCCCarControllerV2>().KillOrStartEngine();

		RCCCam.GetComponent<RCCCamManager>().enabled = true ;
		RCCCam.GetComponent<RCCCamManager>().target = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCarCamera>().playerCar = RCCCarToActive.transform ;
		RCCCam.GetComponent<RCCCamManager>().cameraChangeCount = 5 ;
		RCCCam.GetComponent<RCCCamManager>().ChangeCamera();
	}

	void DisableObjects()
	{
		Car1.SetActive(false);
		Car2.SetActive(false);


		PlayerPrefs.SetInt ("FG" , 1);
	}


	void OnGUI()
	{
		// With fullT true and the level not complete, this branch draws nothing.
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
