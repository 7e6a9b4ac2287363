/*
 * Runs the level-complete screen. On start it records the next level as unlocked and adds a coin
 * reward that depends on the level, plus a fixed score, to totals kept in PlayerPrefs. It then
 * rescales and parks every child GUI element, slides the first panel in with iTween and asks for
 * an ad shortly after. Update checks each button for a click every frame. Pressing next slides
 * that panel out and, on timers, slides in a results panel whose score texts appear last. The
 * shared RandomPos scores are zeroed before the home, retry and results buttons load another
 * scene.
 */
using UnityEngine;
public class LevelComplete : MonoBehaviour
{
	
	
	
	
	
	public GUITexture topBar;
	public GUITexture downBar;
	public GUITexture congratsTitle;
	public GUITexture levelUp;
	
	public GUITexture home;
	
	
	public GUITexture twitter;
	public GUITexture messanger;
	public GUITexture whatsapp;
	public GUITexture moreGames;
	
	public GUITexture next;
	
	public GUITexture scoreTitle;
	public GUITexture scoreFrame;
	public GUITexture results_Next;
	public GUITexture retry;
	
	public GUIText yourScore;
	public GUIText rivalScore;
	public GUIText levelScore;
	public GUIText totalScore;
	public GUIText coins;
	/// <summary>
	/// Reward for the level just finished; it stays 0 when Loading.levelName matches none of the
	/// branches in Start.
	/// </summary>
	private int collectedCoins;
	/// <summary>
	/// Static, so other scripts can read it; Start reloads it from PlayerPrefs and uses its current
	/// value only as the default when no key is stored.
	/// </summary>
	public static int totalCoins;
	
	
	private int new_Level_Score; 
	private int new_Total_Score; 
	
	public GUITexture flare_1;
	public GUITexture flare_2;
	public GUITexture flare_3;
	
	
	
	/// <summary>
	/// Filled in Start with every GUITexture under this object, so each one is rescaled exactly
	/// once.
	/// </summary>
	public GUITexture[] allTextures;
	
	
	
	
	
	
	/// <summary>
	/// GUITexture positions are in viewport units, where 0 to 1 spans the screen. Values of ±1.5 on
	/// x or y park an element off screen until a tween moves it in, and z decides which element
	/// draws on top.
	/// </summary>
	private Vector3 topBar_Pos = new Vector3 (0,1.5f,0);
	private Vector3 downBar_Pos = new Vector3 (0,-1.5f,0);
	private Vector3 congratsTitle_Pos = new Vector3(-1.5f,0.92f,2);
	private Vector3 levelUp_Pos = new Vector3(1.5f,0.92f,2);
	private Vector3 home_Pos = new Vector3(-1.5f,0.015f,2); 
	private Vector3 twitter_Pos = new Vector3(-1.5f,0.025f,2); 
	private Vector3 messanger_Pos = new Vector3(-1.5f,0.015f,2);
	private Vector3 whatsapp_Pos = new Vector3(-1.5f,0.015f,2); 
	private Vector3 moreGames_Pos = new Vector3(-1.5f,0.015f,2); 
	private Vector3 next_Pos = new Vector3(-1.5f,0.52f,2); 
	private Vector3 scoreTitle_Pos = new Vector3(-1.5f,0.92f,2);
	private Vector3 scoreFrame_Pos = new Vector3 (-1.5f,0.375f,2);
	private Vector3 results_Next_Pos = new Vector3(-1.5f,0.2f,2);
	private Vector3 retry_Pos = new Vector3 (-1.5f,0.015f,2);
	private Vector3 yourScore_Pos = new Vector3(0.53f,0.78f,5);
	private Vector3 rivalScore_Pos = new Vector3(0.53f,0.72f,5);
	private Vector3 levelScore_Pos = new Vector3(0.53f,0.555f,5);
	private Vector3 totalScore_Pos = new Vector3(0.53f,0.485f,5);
	
	private Vector3 coins_Pos = new Vector3(0.53f,0.62f,5);
	private Vector3 hand_Gesture_Pos = new Vector3(1.5f,0.65f,5);
	
	
	
	/// <summary>
	/// Reference resolution that the authored pixel insets are measured against.
	/// </summary>
	private float buildTexPageWidth = 1280; 
	private float buildTexPageHeight = 800; 
	
	/// <summary>
	/// Scales a texture's inset from the 1280x800 reference to the current screen and resets its
	/// origin to 0,0. For example, a 256x100 inset on a 1920x1080 screen becomes 384x135. Running
	/// it twice on the same texture would scale it twice, so Start calls it once per texture.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0,0,Screen.width * (textureWidth/buildTexPageWidth),Screen.height * (textureHeight/buildTexPageHeight)); 
	}
/// <summary>
/// True while the flares drift sideways; Start sets it and MoveFlaresFalse clears it.
/// </summary>
private bool moveFlares;
	private int unlockLevel;
	void Start()
	{
		// Unlock the level after the current one. The stored value is only ever raised, so
		// replaying an earlier level never lowers progress.
		unlockLevel = RandomPos.currentLevel;
		unlockLevel++;
		if(unlockLevel>PlayerPrefs.GetInt("UnlockLevels"))
		{
			PlayerPrefs.SetInt("UnlockLevels",unlockLevel);
		}
			totalCoins = PlayerPrefs.GetInt("Total_Coins",totalCoins);
			new_Total_Score = PlayerPrefs.GetInt("Total_Score",new_Total_Score);
	
		
		// The coin reward grows with the level band. For instance, Level_5 falls in the second
		// band and adds 5000 to totalCoins.
		if(Loading.levelName=="Level_1"||Loading.levelName=="Level_2"||Loading.levelName=="Level_3")
		{
			collectedCoins = 2500;
		}
		
		else if(Loading.levelName=="Level_4"||Loading.levelName=="Level_5"||Loading.levelName=="Level_6")
		{
			collectedCoins = 5000;
		}
		
		else if(Loading.levelName=="Level_7"||Loading.levelName=="Level_8"||Loading.levelName=="Level_9")
		{
			collectedCoins = 10000;
		}
		
		else if(Loading.levelName=="Level_10"||Loading.levelName=="Level_11"||Loading.levelName=="Level_12")
		{
			collectedCoins = 20000;
		}
		
		else if(Loading.levelName=="Level_13"||Loading.levelName=="Level_14"||Loading.levelName=="Level_15")
		{
			collectedCoins = 40000;
		}
		
		else if(Loading.levelName=="Level_16"||Loading.levelName=="Level_17")
		{
			collectedCoins = 80000;
		}
		
		else if(Loading.levelName=="Level_18")
		{
			collectedCoins = 160000;
		}
		
		else if(Loading.levelName=="Level_19")
		{
			collectedCoins = 200000;
		}
		
		else if(Loading.levelName=="Level_20")
		{
			collectedCoins = 300000;
		}


		totalCoins += collectedCoins;
		
		
		
		// Every completed level scores a flat 1000 on top of the stored total, which is saved back
		// at once along with the coins.
		new_Level_Score =1000;
		new_Total_Score += new_Level_Score;
		PlayerPrefs.SetInt("Total_Score",new_Total_Score);
		
		PlayerPrefs.SetInt("Total_Coins",totalCoins);
		
		levelScore.guiText.text = "" + new_Level_Score;
		totalScore.guiText.text = "" + new_Total_Score;
		coins.guiText.text = "" + collectedCoins;
		allTextures = GetComponentsInChildren<GUITexture>();
		
		moveFlares = true;
		for(int i=0;i<allTextures.Length;i++)
		{
			GuiTextureSizer(allTextures[i],allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);
		}
		
		topBar.transform.position =  topBar_Pos;
		downBar.transform.position =  downBar_Pos;			
		congratsTitle.transform.position = congratsTitle_Pos;
		levelUp.transform.position = levelUp_Pos;
		home.transform.position = home_Pos;
		
		
		twitter.transform.position = twitter_Pos;
		messanger.transform.position = messanger_Pos;
		whatsapp.transform.position = whatsapp_Pos;
		moreGames.transform.position = moreGames_Pos;
		
		next.transform.position = next_Pos;
		scoreTitle.transform.position  = scoreTitle_Pos;
		scoreFrame.transform.position = scoreFrame_Pos;
		results_Next.transform.position = results_Next_Pos;
		retry.transform.position = retry_Pos;
		coins.transform.position = coins_Pos;
		
		yourScore.transform.position = yourScore_Pos;
		rivalScore.transform.position = rivalScore_Pos;
		levelScore.transform.position = levelScore_Pos;
		totalScore.transform.position = totalScore_Pos;
		
		// Font size follows screen width so text keeps its proportion across devices; for example,
		// 1280 / 30 gives 42 with integer division.
		coins.guiText.fontSize = Screen.width/30;
		yourScore.guiText.fontSize = Screen.width/30;
		rivalScore.guiText.fontSize = Screen.width/30;
		levelScore.guiText.fontSize = Screen.width/30;
		totalScore.guiText.fontSize = Screen.width/30;
		
		// The score texts stay hidden until TweenScore turns them on after the results panel has
		// slid in.
		coins.gameObject.SetActive(false);
		yourScore.gameObject.SetActive(false);
		rivalScore.gameObject.SetActive(false);
		levelScore.gameObject.SetActive(false);
		totalScore.gameObject.SetActive(false);
		
		yourScore.guiText.text = ""+RandomPos.playerScore;
		rivalScore.guiText.text = ""+RandomPos.aiScore;
		
		
		
		// The entry tweens start immediately. The ad is delayed 2.8 s, after the last tween (0.6 s
		// delay plus 1 s) has finished.
		TweenLevelComplete();
		Invoke("Showad",2.8f);
		
		
	}
	
	/// <summary>
	/// Asks the ads manager to show an ad and calls HideGplus. When the stored unlock count is 2,
	/// 5, 7 or 9, it also shows one of two native alerts, picked by Range(0,2). That call returns 0
	/// or 1, because the integer upper bound is exclusive.
	/// </summary>
	void Showad()
	{
		
		IGamesAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		IGamesAdsManager.Instance.HideGplus();
		if(PlayerPrefs.GetInt("UnlockLevels")==2
		   ||PlayerPrefs.GetInt("UnlockLevels")==5
		   ||PlayerPrefs.GetInt("UnlockLevels")==7
		   ||PlayerPrefs.GetInt("UnlockLevels")==9)
		{
			int alert = UnityEngine.Random.Range(0,2); 
			if(alert==0)
			{
				NativeAlertExample.ShowAlert();
			}
			if(alert==1)
			{
				NativeAlertExample.ShowAlert1();
			}
		}
	}
	void Update ()
	{
		// Moves the flares 0.02 viewport units per frame, the middle one in the opposite
		// direction. Each frame while the flag is set also schedules MoveFlaresFalse, so the first
		// of those calls stops the drift 5 s after the screen opened.
		if(moveFlares)
		{
			flare_1.transform.position += new Vector3 (0.02f,0,0);
			flare_2.transform.position += new Vector3 (-0.02f,0,0);
			flare_3.transform.position += new Vector3 (0.02f,0,0);
			
			Invoke ("MoveFlaresFalse",5f);
		}
		// A button fires when the left mouse button goes down this frame with the cursor inside
		// its screen rect. An element parked off screen cannot contain the cursor, so it does
		// nothing until it has been tweened in.
		if(twitter.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			print("twitter");
			
			IGamesAdsManager.Instance.Share();
			
		}
		if(messanger.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			print("messenger");
			
			IGamesAdsManager.Instance.Share();
			
		}
		if(whatsapp.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			print("whatsapp");
			
			IGamesAdsManager.Instance.Share();
			
		}
		
		if(moreGames.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			print("mg");
			
			Application.OpenURL("market://search?q=pub:Placeholder Studio");
		}
		
		// Next hides the flares, slides the first panel out and brings in the results panel after
		// 1.2 s. With TweenScore's further 1.5 s, the score texts appear about 2.7 s after the
		// press.
		if(next.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			flare_1.gameObject.SetActive(false);
			flare_2.gameObject.SetActive(false);
			flare_3.gameObject.SetActive(false);
			DeTweenLevelComplete();
			Invoke("TweenResults",1.2F);
		}
		
		
		
		// Menu selection 0 picks the view the menu scene opens on. The shared scores are cleared
		// so the next match starts from zero.
		if(home.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			MenuManager_New.menuSelection =0;
			Application.LoadLevel("Menu");
			
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			
		}
		
		if(retry.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
			
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			// Set the timer's start to now before reloading the selected level.
			trafficlights.startTime = Time.time;
			Application.LoadLevel("Level_"+MenuManager_New.selectedLevel);
			
		}
		
		if(results_Next.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0))
		{
		
			RandomPos.playerScore =0;
			RandomPos.aiScore =0;
			MenuManager_New.menuSelection=2;
			// Goes through the Loading scene, which loads Menu once it has streamed in; menu
			// selection 2 picks the view shown there.
			Loading.levelName = "Menu";
			Application.LoadLevel("Loading");
			
		}
		
	}
	
	void TweenLevelComplete()
	{
		iTween.MoveTo(topBar.gameObject, iTween.Hash("y",0.88f,"delay", 0.05, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		iTween.MoveTo(downBar.gameObject, iTween.Hash("y",0,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		iTween.MoveTo(congratsTitle.gameObject, iTween.Hash("x",0.17F,"delay", 0.15, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		iTween.MoveTo(levelUp.gameObject, iTween.Hash("x",0.61F,"delay", 0.2, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		
		iTween.MoveTo(home.gameObject, iTween.Hash("x",0.05F,"delay", 0.3, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		
		
		iTween.MoveTo(twitter.gameObject, iTween.Hash("x",0.275F,"delay", 0.35, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		iTween.MoveTo(messanger.gameObject, iTween.Hash("x",0.475F,"delay", 0.4, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(whatsapp.gameObject, iTween.Hash("x",0.675F,"delay", 0.45, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(moreGames.gameObject, iTween.Hash("x",0.85F,"delay", 0.5, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
		
		iTween.MoveTo(next.gameObject, iTween.Hash("x",0.42F,"delay", 0.6, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		
		
		
	
		
	}
	
	
	
	/// <summary>
	/// Slides the title, level badge, three share buttons and next back off screen. Home, more
	/// games and both bars stay in place for the results panel.
	/// </summary>
	void DeTweenLevelComplete()
	{
		
		iTween.MoveTo(congratsTitle.gameObject, iTween.Hash("x",-1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack)); 
		iTween.MoveTo(levelUp.gameObject, iTween.Hash("x",1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack)); 
		iTween.MoveTo(twitter.gameObject, iTween.Hash("x",-1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack)); 
		iTween.MoveTo(messanger.gameObject, iTween.Hash("x",-1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(whatsapp.gameObject, iTween.Hash("x",-1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(next.gameObject, iTween.Hash("x",-1.5F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInBack));
		
	}
	
	/// <summary>
	/// The results elements start at x = -1.5 and slide in with staggered delays. TweenScore is
	/// scheduled first, so its 1.5 s timer runs alongside these tweens.
	/// </summary>
	void TweenResults()
	{
		Invoke("TweenScore",1.5f);
		iTween.MoveTo(scoreTitle.gameObject, iTween.Hash("x",0.42F,"delay", 0.05, "time", 1, "easetype", iTween.EaseType.easeInOutBack)); 
		iTween.MoveTo(scoreFrame.gameObject, iTween.Hash("x",0.225F,"delay", 0.1, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(results_Next.gameObject, iTween.Hash("x",0.4F,"delay", 0.15, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x",0.46F,"delay", 0.2, "time", 1, "easetype", iTween.EaseType.easeInOutBack));
	
	}
	
	
	void TweenScore()
	{
		coins.gameObject.SetActive(true);
		yourScore.gameObject.SetActive(true);
		rivalScore.gameObject.SetActive(true);
		levelScore.gameObject.SetActive(true);
		totalScore.gameObject.SetActive(true);
	}
	
	
	void MoveFlaresFalse()
	{
		moveFlares = false;
	}
}
