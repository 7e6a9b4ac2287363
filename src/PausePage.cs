using UnityEngine;

public class PausePage : MonoBehaviour {
	
	public GUITexture Frame; // Panel on pause page
	public GUITexture Title; // Paused Title
	public GUITexture home; // Home Button
	public GUITexture retry; // Retry Button
	public GUITexture moregames; // "MoreGames" Button
	public GUITexture sound; // Sound Button
	public GUITexture close; // "X" Button (On panel, just resumes the game)
	public GUITexture[] allTextures; // All textures in menu
	
	
	
	private float buildTexPageWidth = 1280; // Build page width (for scaling resolutions)
	private float buildTexPageHeight = 800; // Build page height (for scaling resolutions)
	
	/// <summary>
	/// Scales a size from the 1280x800 design page to the screen, e.g. width 256 on a 1920-wide
	/// screen gives 384.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) 
	{		
		guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));	         
	}
	

	
	// Use this for initialization
	void  Start (){
	
		
		// COOL TEXTURE SCALING MANAGER - S

		allTextures = transform.GetComponentsInChildren<GUITexture> ();

		// Each texture's current inset is taken as its design size, so running this again would
		// scale twice.
		for (int i = 0; i < allTextures.Length; i++) {
		    GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}
		
		// COOL TEXTURE SCALING MANAGER - E
		
		
		
		// Positions GUITextures
		Frame.transform.position = new Vector3 (0.2f, 0.2f, 8);
		// Title and buttons sit at z 10, in front of the frame at z 8, so they draw over the
		// panel.
		Title.transform.position = new Vector3 (0.375f, 0.675f, 10);

		
		home.transform.position = new Vector3 (0.25f, 0.27f, 10);
		retry.transform.position = new Vector3 (0.45f, 0.46f, 10);
		moregames.transform.position = new Vector3 (0.66f, 0.27f, 10);
		sound.transform.position = new Vector3 (0.45f, 0.27f, 10);
		close.transform.position = new Vector3 (0.74f, 0.745f, 10);	
		
	}
	
	void  Update (){
	
	
		// Close Button
		if (close.GetScreenRect().Contains(Input.mousePosition) && 
		    Input.GetMouseButtonDown(0)) {
			// Resume Game
			
			if (PlayerPrefs.GetInt ("MobileControls") == 0) {
				CarControllerV2.player.steeringWheelControl = true;
			}


			Time.timeScale = 1;
			gameObject.SetActive (false);
			RandomPos.pause.gameObject.SetActive(true);
			
		}
	
	
		// Home Button
		if (home.GetScreenRect().Contains(Input.mousePosition) && 
		    Input.GetMouseButtonDown(0)) {
			// Time scale is global and survives scene loads, so it is reset before leaving.
			Time.timeScale = 1;

			RandomPos.playerScore = 0; // Resets Score
			RandomPos.aiScore = 0; // Resets Score
			RandomPos.pause.gameObject.SetActive (true);
			MenuManager_New.menuSelection = 0; // Goes to the home screen of the menu	
			Application.LoadLevel("Menu");   // Load Menu  // Home

		}
	
	
		// Retry Button
		if (retry.GetScreenRect().Contains(Input.mousePosition) && 
		    Input.GetMouseButtonDown(0)) {
				// Retry Race from beggining
			Time.timeScale = 1;

			RandomPos.playerScore = 0; // Resets Score
			RandomPos.aiScore = 0; // Resets Score
			RandomPos.pause.gameObject.SetActive (true);
			gameObject.SetActive (false);


			// startTime is static and outlives the reload, so the race timer restarts from zero.
			trafficlights.startTime = Time.time; // Sets start time to now, meaning that the timer is at 0
			Application.LoadLevel(Application.loadedLevel);
		}
		
		
		// "More Games" Button 
		if (moregames.GetScreenRect().Contains(Input.mousePosition) && 
		    Input.GetMouseButtonDown(0)) {

			Debug.Log ("MG");
			Application.OpenURL("market://search?q=pub:Example Studio");  //more games page on tap

		}
	
	
	}
}
