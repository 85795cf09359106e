/*
 * Acts as a hold-to-use UI control: pressing sets the car controller's maxspeed to Speed and turns
 * the needle to Angle degrees about z, while releasing only resets the needle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AngleDisplay : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
	public  RCCCarControllerV2 X;
	GameObject Needle;
	public  float Speed;
	public int Angle;
	public void ChangeSpeed()
	{
		
	}
	void Start () {
		Needle = GameObject.Find ("SpeedControlNeedle");
	}
	 
	void Update () {
	
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{
		X.maxspeed = Speed;
		Needle.transform.rotation = Quaternion.Euler (0,0,Angle);
	}
	public void OnPointerUp (PointerEventData eventData)
	{
		
		Debug.Log ("OnPointerUp");

		Needle.transform.rotation = Quaternion.Euler (0,0,0.0f);
	}
}
