/*
 * Walks this object toward Target1 with the Walkcarry clip looping on model, turning it only about
 * the vertical axis. Once it is within 3.5 units, outside the Finish level, it stops, freezes its
 * own Animation states and fades out through x; two seconds later it deactivates itself and fades
 * back in. The static MobileBtns and the AnimationsRunning key mark the walk: 0 and 3 while it
 * runs past the first second, 1 and deleted when it ends.
 */
using UnityEngine;

public class Animatora : MonoBehaviour
    {
	
	public Animation anim;
		public Transform Target1;
    public float speed;
    int counter;

    public AnimationClip Walkcarry;
    public Transform model;



	public FadingM x;
	public static int MobileBtns ;


        private Transform _me;


        private void Start()
        {
			MobileBtns = 1 ;
            counter = 1;
            if (!_me) {
                _me = transform;
            }
        model.GetComponent<Animation>()[Walkcarry.name].wrapMode = WrapMode.Loop;
        }

    private void Update()
        {
        float dist1 = Vector3.Distance(Target1.position , transform.position);

        if (counter ==1 ) {

			// Runs on every frame of the walk after the first second, so MobileBtns stays 0 until
			// EnableCar sets it back to 1.
			if(Time.timeSinceLevelLoad > 1.0f )
			{
				MobileBtns = 0 ;
				PlayerPrefs.SetInt ("AnimationsRunning", 3);
			}


		        float step1 = speed * Time.deltaTime;
	            transform.position = Vector3.MoveTowards(transform.position , Target1.position, step1);

	            // At the target the look vector is zero, so the heading is kept.
	            if (_me.position != Target1.position)
	                _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9.0f);
	            _me.eulerAngles = new Vector3(0.0f, _me.eulerAngles.y, 0.0f);

			model.GetComponent<Animation> ().Play (Walkcarry.name);

		}



		if(counter == 1 && dist1 < 3.5 && Application.loadedLevelName != "Finish"  )
		{
			counter = 2 ;




			anim = GetComponent<Animation>();          



			foreach (AnimationState state in anim)
				state.speed = 0.0f;
			
			x.sceneStarting = false;
			x.sceneEnding = true;
			Invoke("EnableCar" , 2.0f);

		}

      }

	void EnableCar()
	{
		PlayerPrefs.DeleteKey ("AnimationsRunning");
		gameObject.SetActive (false);
		x.sceneEnding = false ;
		x.sceneStarting = true ;
		MobileBtns = 1 ;
	}
    }
