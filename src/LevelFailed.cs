/*
 * Runs the level-failed screen. Start rescales every child GUI element from the 1280x800
 * reference, places each at a fixed viewport position, fills in both scores and the target, and
 * asks for an ad after 0.4 s. Update then checks each button every frame; retry, home, store and
 * change controls each load a scene, and more games opens a store page.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {
	
	
	
	
	
	
	public GUITexture topBar;
	public GUITexture downBar;
	public GUITexture home;
	
	public GUITexture moreGames;
	
	public GUITexture youLost;
	public GUITexture title;
	public GUITexture frame;
	public GUITexture titleBg;
	public GUITexture retry;
	public GUIText target;
	public GUIText yourScore;
	public GUIText rivalScore;
	/// <summary>
	/// Static so the level can set the target shown here for levels outside the timed list in
	/// Start.
	/// </summary>
	public static int targetValue;
	
	public GUITexture changeControls;
	public GUITexture store;
	
	
	public GUITexture[] allTextures;
	
	
	private float buildTexPageWidth = 1280; 
	private float buildTexPageHeight = 800; 
	
	/// <summary>
	/// Stops the change-controls button from loading the menu more than once; the other buttons
	/// clear it.
	/// </summary>
	private bool isClicked;
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0,0,Screen.width * (textureWidth/buildTexPageWidth),Screen.height * (textureHeight/buildTexPageHeight)); 
	}
	
	void Start () 
	{
		allTextures = GetComponentsInChildren<GUITexture>();
		
		for(int i=0;i<allTextures.Length;i++)
		{
			GuiTextureSizer(allTextures[i],allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);
		}
		
		store.transform.position = new Vector3(0.85f,0.015f,2);
		topBar.transform.position = new Vector3 (0,0.88f,0);
		downBar.transform.position = new Vector3 (0,0,0);
		
		home.transform.position = new Vector3(0.05f,0.015f,2);
		
		moreGames.transform.position = new Vector3(0.65f,0.23f,5);
		youLost.transform.position = new Vector3 (0.42f,0.92f,2);
		title.transform.position = new Vector3 (0.375f,0.81f,3);
		frame.transform.position = new Vector3 (0.2f,0.185f,2);
		titleBg.transform.position = new Vector3 (0f,0.78f,2);
		retry.transform.position = new Vector3 (0.25f,0.23f,5);
		yourScore.transform.position = new Vector3 (0.53f,0.55f,5);
		rivalScore.transform.position = new Vector3 (0.53f,0.48f,5);
		target.transform.position = new Vector3 (0.53f,0.685f,5);
		changeControls.transform.position = new Vector3 (0.41f,0.23f,5);
		
		target.guiText.fontSize = Screen.width/30;
		yourScore.guiText.fontSize = Screen.width/30;
		rivalScore.guiText.fontSize = Screen.width/30;
		
		
		yourScore.guiText.text = ""+RandomPos.playerScore;
		rivalScore.guiText.text = ""+RandomPos.aiScore;
		// These levels show their countdown in seconds as the target; every other level shows
		// targetValue.
		if(Application.loadedLevelName =="Level_3"
		   ||Application.loadedLevelName =="Level_6"
		   ||Application.loadedLevelName =="Level_9"
		   ||Application.loadedLevelName =="Level_12"
		   ||Application.loadedLevelName =="Level_15"
		   ||Application.loadedLevelName =="Level_18")
		{
			target.guiText.text = ""+trafficlights.countDownSeconds+" "+"Sec";
		}
		
		else
		{
			target.guiText.text = ""+targetValue;
		}
		
		print(Application.loadedLevelName);
		Invoke("ShowAd",0.4f);
	}
	
	void ShowAd()
	{
		
		IGamesAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		IGamesAdsManager.Instance.HideGplus();
	
	}
	
	void Update () 
	{
		
		
		// Retry reloads the current scene by index, zeroes the shared scores, resets the timer
		// start and deactivates this screen.
		if(retry.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			isClicked = false;
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			trafficlights.startTime = Time.time;
			Application.LoadLevel(Application.loadedLevel);
			gameObject.SetActive(false);
		}
		
		if(home.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			isClicked = false;
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			MenuManager_New.menuSelection =0;
			Application.LoadLevel("Menu");
			
		}
		
		// Store opens the menu on view 1 and leaves the scores as they are.
		if(store.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			isClicked = false;
			MenuManager_New.menuSelection =1;
			Application.LoadLevel("Menu");
			
		}
		
		
		if(moreGames.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			isClicked = false;
			print("MG");
			Application.OpenURL("market://search?q=pub:Placeholder Studio");
		}
		
		// Unlike the other buttons, this one is gated by isClicked, which is set after the load
		// call, so later presses before the scene changes are ignored.
		if(changeControls.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)&& !isClicked)
		{
			MenuManager_New.menuSelection =3;
			Application.LoadLevel("Menu");
			isClicked = true;
		}
		
	}
}
