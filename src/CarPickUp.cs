/*
 * Picks up a car with the player's truck. Update sets fullT once both inside markers, hidden at
 * start, are active after the first second; fullT hides the minimap icon, shows the objective,
 * writes FG and blocks pickups. A slow truck inside the trigger gets an Apply Brakes hint. With
 * the handbrake on, it fades out and stops the truck and its camera scripts, and three seconds
 * later Picked hands control and the camera to CarToTakeIn and shows the inside markers.
 */
using UnityEngine;

public class CarPickUp : MonoBehaviour
{

    public ContinueOnTruck a ;

    GameObject Car1;
    GameObject Car2;

    bool fullT;
    bool ApplyBrakes;

    public RCCCarCameraConfig speed;
    public FadingM x;

    public GameObject CarToTakeIn;

    public GameObject Truck;
    public GameObject RCCCam;

	public  bl_MiniMapItem MMIcon ;



    GameObject InsidePoint1;
    GameObject InsidePoint2;

    public GUIStyle FontSizeStyle;

    void Start()
    {

        x.sceneStarting = true;

        Car1 = GameObject.Find("Sedan1 (Inside)");
        Car2 = GameObject.Find("Sedan2 (Inside)");

        InsidePoint1 = GameObject.Find("CircularLightWall (Inside 1)");
        InsidePoint2 = GameObject.Find("CircularLightWall (Inside 2)");
        fullT = false;
        ApplyBrakes = false;

        // Deferred so that GameObject.Find, which only sees active objects, has already run before
        // the markers are hidden.
        Invoke("DisableObjects", 0.01f);

        // At Start overriding Car to false , So CPC does not effect us
        CarToTakeIn.GetComponent<RCCCarControllerV2>().enabled = false;

        // Integer division, so a 1920-wide screen gives a size of 64.
        FontSizeStyle.fontSize = Screen.width / 30;
        FontSizeStyle.normal.textColor = Color.white;

    }

    // Update is called once per frame
    void Update()
    {

        if (Car1 && Car2)
        {
            // The one-second gate keeps the markers' active state before DisableObjects runs from
            // counting as full.
            if ((Car1.activeInHierarchy && Car2.activeInHierarchy) && Time.timeSinceLevelLoad > 1.0f)
            {
                fullT = true;

				if( MMIcon != null)
				{
					MMIcon.HideItem();
				}
            }
            else
            {
                fullT = false;

				if( MMIcon != null)
				{
					MMIcon.ShowItem();
				}
            }
        }

    }

    void OnTriggerStay(Collider other)
    {
        // Checked before the hint branch, so a held handbrake at a speed under 1 completes the
        // pickup instead of showing the hint.
        if (other.gameObject.name == "Collision Detect" && fullT == false && speed.speed < 1.0f && RCCCarControllerV2.handbrakeInput == 1)
        {
            x.sceneEnding = true;
			// The key is this object's name, so each pickup point records its own value.
			PlayerPrefs.SetInt(this.name, 1);
            ApplyBrakes = false;
            Truck.GetComponent<RCCCarControllerV2>().canControl = false;
            Truck.GetComponent<RCCCarControllerV2>().engineRunning = false;

            // The truck and camera scripts stay off through the fade, so neither moves during the
            // three-second wait.
            Truck.GetComponent<RCCCarControllerV2>().enabled = false;
            RCCCam.GetComponent<RCCCamManager>().enabled = false;
            RCCCam.GetComponent<RCCCarCamera>().enabled = false;
            RCCCam.GetComponent<RCCCameraOrbit>().enabled = false;

            Invoke("Picked", 3f);
            // Disabling the collider ends further trigger calls, so Picked is scheduled from one step only.
            GetComponent<Collider>().enabled = false;

        }
        else if (other.gameObject.name == "Collision Detect" && fullT == false && speed.speed < 1.0f && ApplyBrakes == false)
        {
            ApplyBrakes = true;
        }



    }

    void OnTriggerExit(Collider other)
    {
        // Any collider leaving clears the hint, not only Collision Detect.
        ApplyBrakes = false;
    }


    void Picked()
    {
		if( MMIcon != null)
		{
			MMIcon.HideItem();
		}

        gameObject.SetActive(false);
        x.sceneEnding = false;
        // Only InsidePoint2 depends on InsideSedan1 being active; InsidePoint1 is shown either
        // way.
        if(a.InsideSedan1.activeInHierarchy == true)
        InsidePoint2.SetActive(true);
        InsidePoint1.SetActive(true);
        x.sceneStarting = true;

        // Start CPC at the end
        CarToTakeIn.GetComponent<RCCCarControllerV2>().enabled = true;

        // Control and engine are set after the controller is enabled again.
        CarToTakeIn.GetComponent<RCCCarControllerV2>().canControl = true;
        CarToTakeIn.GetComponent<RCCCarControllerV2>().KillOrStartEngine();

        RCCCam.GetComponent<RCCCamManager>().enabled = true;
        RCCCam.GetComponent<RCCCamManager>().target = CarToTakeIn.transform;
        RCCCam.GetComponent<RCCCarCamera>().playerCar = CarToTakeIn.transform;

        RCCCam.GetComponent<RCCCamManager>().cameraChangeCount = 5;
        RCCCam.GetComponent<RCCCamManager>().ChangeCamera();
    }

    void DisableObjects()
    {
        Car1.SetActive(false);
        Car2.SetActive(false);
        InsidePoint1.SetActive(false);
        InsidePoint2.SetActive(false);
    }


    void OnGUI()
    {
        if (fullT == true && !UIScript.LevelComplete)
        {
            FontSizeStyle.fontSize = Screen.width / 30;
            FontSizeStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(0, Screen.height * 0.025f, Screen.width, 100), "Objective Updated\nTime to head to airport now", FontSizeStyle);
            // OnGUI can run several times per frame, so FG is rewritten on each call: 1 while the
            // objective shows, 0 otherwise.
            PlayerPrefs.SetInt("FG", 1);
        }
        else
        {
            GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.2f, 100, 100), string.Empty);
            PlayerPrefs.SetInt("FG", 0);
        }

        if (ApplyBrakes)
        {
            GUI.Label(new Rect(0, Screen.height * 0.025f, Screen.width, 100), "Apply Brakes", FontSizeStyle);
        }
        else
        {
            GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.2f, 100, 100), string.Empty);
        }
    }
}
