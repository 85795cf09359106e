/*
 * Update shows exactly one of three boats: Character0's if that character is active, else
 * Character1's, else the player's. Any stay by an object named Region fades out. Three seconds
 * later it shows the character and camera that match this fountain's name and adds one crate. When
 * both crates are active after one second, full shows Job Done and FF becomes 1 five seconds
 * later; otherwise a slow stop by Collision Detect shows Apply Brakes.
 */
using UnityEngine;

public class CharacterPick : MonoBehaviour {

	BoxCollider coll ;

	GameObject Crate1 ;
	GameObject Crate2 ;
	GameObject Character0 ;
	GameObject Character1 ;

	GameObject Character0Camera ;
	GameObject Character1Camera ;


	GameObject PlayerBoat ;
	GameObject Charac0Boat ;
	GameObject Charac1Boat ;



	bool full ;
	bool ApplyBrakes;
	public RCCCarCameraConfig speed ;
	public FadingM x ;
	public GUIStyle FontSizeStyle;

	public int ExactAnglePickPoint;
	public int ExactAngleDropPoint;


	void Start () 
	{

		x.sceneStarting = true ;

		Crate1 = GameObject.Find("Crate (0 inside)");
		Crate2 = GameObject.Find("Crate (1 inside)");
		Character0 = GameObject.Find("DemoCharacter0");
		Character1 = GameObject.Find("DemoCharacter1");

		Character0Camera = GameObject.Find("DemoCharacter0Camera");
		Character1Camera = GameObject.Find("DemoCharacter1Camera");

		PlayerBoat = GameObject.Find("Ship N010710-Player");
		Charac0Boat = GameObject.Find("Ship N010710 (0)");
		Charac1Boat = GameObject.Find("Ship N010710 (1)");

		coll = GetComponent<BoxCollider>();
		full = false ;
		ApplyBrakes = false;

		// Deferred so every object is found by name while still active, before DisableObjects
		// hides it; PlayerBoat is left active.
		Invoke("DisableObjects" , 0.01f);

		FontSizeStyle.fontSize = Screen.width/30;
		FontSizeStyle.normal.textColor = Color.white ;
		FontSizeStyle.alignment = TextAnchor.MiddleCenter;

	}
	
	// Update is called once per frame
	void Update () {



		// Character0 takes priority if both characters are active.
		if(Character0.activeInHierarchy)
		{
			PlayerBoat.SetActive(false);
			Charac0Boat.SetActive(true);
			Charac1Boat.SetActive(false);
		}
		else if (Character1.activeInHierarchy)
		{
			PlayerBoat.SetActive(false);
			Charac0Boat.SetActive(false);
			Charac1Boat.SetActive(true);
		}
		else
		{
			PlayerBoat.SetActive(true);
			Charac0Boat.SetActive(false);
			Charac1Boat.SetActive(false);
		}


		if(Crate1 && Crate2)
		{
			if((Crate1.activeInHierarchy && Crate2.activeInHierarchy) && Time.time > 1.0f )
			{
				full = true ;
			}
			else
			{
				full = false ;
			}
		}

	}

	void OnTriggerStay(Collider other) 
	{

		Debug.Log ("Angle : " + other.transform.eulerAngles.y);

		// No speed or handbrake check applies; any Region stay starts the fade.
		if(other.gameObject.name == "Region")
		{
			x.sceneEnding = true;

			Invoke("Picked" , 3f);

			// Turning the collider off stops further stays, so Picked is scheduled once.
			coll.enabled = false;
			ApplyBrakes = false;
		}
		else if(other.gameObject.name == "Collision Detect" && full == false && speed.speed < 1.0f && ApplyBrakes == false)
		{
			ApplyBrakes = true ;
		}
		
	}

	void OnTriggerExit(Collider other)
	{
		ApplyBrakes = false ;
	}

	void Picked()
	{
		// Each branch matches one fountain by name; any other name shows no character.
		if(gameObject.name == "CFXM_Fountain (1)")
		{
			Character0.SetActive(true);
			Character0Camera.SetActive(true);
		}

		if(gameObject.name == "CFXM_Fountain (11)")
		{
			Character1.SetActive(true);
			Character1Camera.SetActive(true);
		}


		x.sceneEnding = false ;
		// Worked: on the first pick Crate1 is inactive, so only Crate1 is shown; on the second
		// Crate1 is active, so Crate2 is shown too and full becomes true.
		if(Crate1.activeInHierarchy == true)  // already one crate
			Crate2.SetActive(true);
		
		Crate1.SetActive(true);

		x.sceneStarting = true ;
	}

	void DisableObjects()
	{
		Crate1.SetActive(false);
		Crate2.SetActive(false);
		Character0.SetActive(false);
		Character1.SetActive(false);

		Character0Camera.SetActive(false);
		Character1Camera.SetActive(false);

		Charac0Boat.SetActive(false);
		Charac1Boat.SetActive(false);
	}
	
	
	void OnGUI()
	{
		if (full == true && !UIScript.LevelComplete) 
		{
			GUI.Label (new Rect(0,Screen.height * 0.1f, Screen.width,100),"Job Done" ,FontSizeStyle);
			// Scheduled on each OnGUI call while full, so the first CompDelay sets FF to 1 five
			// seconds after Job Done appears.
			Invoke("CompDelay" , 5f);
		}
		else
		{
			GUI.Label (new Rect(Screen.width*0.5f , Screen.height*0.2f , 100 ,100) , string.Empty );
			PlayerPrefs.SetInt("FF" , 0);
		}

		if(ApplyBrakes)
		{
			GUI.Label (new Rect(0,Screen.height * 0.1f, Screen.width,100),"Apply Brakes" ,FontSizeStyle);
		}
		else
		{
			GUI.Label (new Rect(Screen.width*0.5f , Screen.height*0.2f , 100 ,100) , string.Empty );
		}
	}


	void CompDelay()
	{
		PlayerPrefs.SetInt("FF" , 1);
	}

}
