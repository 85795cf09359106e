/*
 * Loads cargo. Once both inside crates are active after the first second, full hides NavArrow and
 * Exit and writes FF 1. Stopping in the trigger at a speed under 1 with the handbrake on then
 * fades out and hides the crates at 2.5 seconds. At 3 seconds it deactivates this object and shows
 * the two characters hidden at start, 0.2 seconds apart. A slow stop without the handbrake shows
 * an Apply Brakes hint.
 */
using UnityEngine;

public class CargoPickUp : MonoBehaviour
{
    BoxCollider coll;

    public GameObject Exit ;
    GameObject Crate1;
    GameObject Crate2;
    GameObject Character0;
    GameObject Character1;
    bool full;
    bool ApplyBrakes;
    public RCCCarCameraConfig speed;
    public FadingM x;
    public GameObject NavArrow;
    public GUIStyle FontSizeStyle;

    void Start()
    {

		// Cleared on load; it is the same key Animatora sets to 3 during its walk.
		PlayerPrefs.DeleteKey ("AnimationsRunning");

        x.sceneStarting = true;

        Crate1 = GameObject.Find("Crate (0 inside)");
        Crate2 = GameObject.Find("Crate (1 inside)");
        Character0 = GameObject.Find("DemoCharacter1");
        Character1 = GameObject.Find("DemoCharacter2");
        coll = GetComponent<BoxCollider>();
        full = false;
        ApplyBrakes = false;

        // Deferred so both characters are found by GameObject.Find, which sees only active
        // objects, before they are hidden.
        Invoke("DisablePerson", 0.01f);

        FontSizeStyle.fontSize = Screen.width / 30;
        FontSizeStyle.normal.textColor = Color.white;

    }

    // Update is called once per frame
    void Update()
    {

        if (Crate1 && Crate2)
        {
            if ((Crate1.activeInHierarchy && Crate2.activeInHierarchy) && Time.timeSinceLevelLoad > 1.0f)
            {
                full = true;
				NavArrow.SetActive(false);
            }
            else
            {
                full = false;
				NavArrow.SetActive(true);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Requires full, so both crates must be active before a stop counts.
        if (other.gameObject.name == "Collision Detect" && full == true && speed.speed < 1.0f && RCCCarControllerV2.handbrakeInput == 1)
        {
            x.sceneEnding = true;

            x.sceneStarting = false;
            Invoke("Picked", 3f);
            // The crates go half a second before Picked, inside the fade.
            Invoke("DisableObjects", 2.5f);
            // Switching the collider off ends further stays, so both Invokes are scheduled once.
            coll.enabled = false;
            ApplyBrakes = false;
        }
        else if (other.gameObject.name == "Collision Detect" && full == true && speed.speed < 1.0f && ApplyBrakes == false)
        {
            ApplyBrakes = true;
        }



    }

    void OnTriggerExit(Collider other)
    {
        ApplyBrakes = false;
    }


    void Picked()
    {
        gameObject.SetActive(false);
        Character1.SetActive(true);
        Invoke("SecondActive", 0.2f);
        x.sceneEnding = false;
        x.sceneStarting = true;
    }

    void SecondActive()
    {
        Character0.SetActive(true);
    }

    void DisableObjects()
    {
        Crate1.SetActive(false);
        Crate2.SetActive(false);
    }

    void DisablePerson()
    {
        Character0.SetActive(false);
        Character1.SetActive(false);
    }

    void OnGUI()
    {
        // Runs on every OnGUI call, so FF and Exit follow full each time.
        if (full && !UIScript.LevelComplete)
        {
            PlayerPrefs.SetInt("FF", 1);
			Exit.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("FF", 0);
			Exit.SetActive(true);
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
