/*
 * Controls a game UI whose info toggle flips the engine-force text. RestartGame reloads the scene
 * named "Main".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Android;


public class UIGameController : MonoBehaviour
{
    public Text EngineForceView;
	
	/// <summary>
	/// Awake assigns this, so it refers to the most recently awakened instance.
	/// </summary>
	public static UIGameController runtime;
	
	void Awake()
	{
		runtime = this;	
	}

	void Start ()
	{
        ShowInfo();
    }
       
	
	void Update ()
	{
    }

    private void ShowInfoPanel(bool isShow)
    {
        // The text is active when the panel is not shown, so ShowInfo, which Start calls, hides
        // it.
        EngineForceView.gameObject.SetActive(!isShow);
    }

    public void ShowInfo()
    {
        ShowInfoPanel(true);
    }

    public void HideInfo()
    {
        ShowInfoPanel(false);
    }

	public void RestartGame()
	{
		Application.LoadLevel("Main");
	}
}
