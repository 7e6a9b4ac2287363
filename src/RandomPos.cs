using UnityEngine;

public class RandomPos : MonoBehaviour {
	
	public static int currentLevel; // The level being raced
	public static int playerScore;
	public static int aiScore;
	public static GUITexture pause; // The pause button
	
	public GUITexture pauseButton;
	public GameObject pauseMenu;
	
	void Start ()
	{
		// Update reads the static, so pauseButton must be set before the first frame runs Start.
		pause = pauseButton;
	}
	
	void Update ()
	{
		// Pause Button: stops the race and opens the pause menu
		if(pause.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			Time.timeScale = 0;
			// This throws unless a car tagged Player has set CarControllerV2.player.
			CarControllerV2.player.steeringWheelControl = false;
			pause.gameObject.SetActive(false);
			pauseMenu.SetActive(true);
		}
	}
}
