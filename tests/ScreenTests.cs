/*
 * Runs each screen as the engine would: Scene.Load sets the statics earlier screens leave behind
 * and builds the scene, and Host.Frame or Host.Run steps frames so that Start, Update and due
 * Invokes fire. Scene.Click presses the centre of a named, active GUITexture in a frame of its
 * own. PlayerPrefs, Time and the scene are all static, so the tests run one at a time.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each screen as Unity would run it: loaded through the example's scene builder, driven through the stand-in's frame loop
public class ScreenTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this clears the saved prefs and undoes any
	/// pause an earlier test left at timeScale 0.
	/// </summary>
	public ScreenTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	/// <summary>
	/// False once a LoadLevel has dropped the screen's scene, or once its GameObject is inactive.
	/// </summary>
	static bool Loaded(string script) { return GameObject.Find(script) != null; }

	[Fact]
	public void LoadingLoadsItsLevelAndFillsTheScreen()
	{
		Loading screen = (Loading)Scene.Load("Loading", 7);
		Host.Frame();
		Assert.Equal("Level_7", Application.loadedLevelName);
		Rect image = screen.loading.GetScreenRect();
		Assert.Equal(new Rect(0, 0, 1280, 800), image);
	}

	[Fact]
	public void LevelCompleteRewardsTheLevelOnce()
	{
		PlayerPrefs.SetInt("Total_Coins", 100);
		PlayerPrefs.SetInt("Total_Score", 7);
		// Level 5 traces as UnlockLevels 6, coins 100 + 5000 = 5100 and score 7 + 1000 = 1007.
		// yourScore and rivalScore are Load's 10 x 5 = 50 and 8 x 5 = 40.
		LevelComplete screen = (LevelComplete)Scene.Load("LevelComplete", 5);
		Host.Frame();
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockLevels"));
		Assert.Equal(5100, PlayerPrefs.GetInt("Total_Coins"));
		Assert.Equal(1007, PlayerPrefs.GetInt("Total_Score"));
		Assert.Equal(new[] { "5000", "1000", "1007", "50", "40" },
			new[] { screen.coins.text, screen.levelScore.text, screen.totalScore.text, screen.yourScore.text, screen.rivalScore.text });

		// Replaying a lower level unlocks nothing; the coins follow the level's tier
		foreach (int[] tier in new[] { new[] { 3, 2500 }, new[] { 9, 10000 }, new[] { 17, 80000 }, new[] { 20, 300000 } })
		{
			screen = (LevelComplete)Scene.Load("LevelComplete", tier[0]);
			Host.Frame();
			Assert.Equal("" + tier[1], screen.coins.text);
			if (tier[0] == 3)
				Assert.Equal(6, PlayerPrefs.GetInt("UnlockLevels"));
		}
		// Level 20 raises it to 21, where level 3 had left it at 6.
		Assert.Equal(21, PlayerPrefs.GetInt("UnlockLevels"));
	}

	static void Results()
	{
		Scene.Load("LevelComplete", 4);
		Host.Run(3);
		Assert.True(Scene.Click("next"));
		Host.Run(3);
	}

	[Fact]
	public void LevelCompleteButtons()
	{
		LevelComplete screen = (LevelComplete)Scene.Load("LevelComplete", 4);
		Host.Run(3);
		// A click where retry will stand, made before it is there, must do nothing: the screen
		// stays and playerScore keeps 10 x 4 = 40.
		Host.Click(new Vector3(0.46f * 1280 + 80, 0.015f * 800 + 50, 0)); // where retry will stand
		Assert.True(Loaded("LevelComplete"));
		Assert.Equal(40, RandomPos.playerScore);

		Assert.True(Scene.Click("next"));
		// yourScore is still hidden 2.6 s after next and is shown by 2.8 s.
		Host.Run(2.6f);
		Assert.False(screen.yourScore.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.True(screen.yourScore.gameObject.activeSelf);
		Assert.True(Scene.Click("results_Next"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Menu", Loading.levelName);
		Assert.Equal(2, MenuManager_New.menuSelection);

		Results();
		// Retry must load the level from selectedLevel, not the one just raced, and must reset
		// playerScore.
		MenuManager_New.selectedLevel = 9;
		Assert.True(Scene.Click("retry"));
		Assert.Equal("Level_9", Application.loadedLevelName);
		Assert.Equal(0, RandomPos.playerScore);

		Results();
		Assert.True(Scene.Click("home"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, MenuManager_New.menuSelection);
		Assert.Equal(0, RandomPos.playerScore + RandomPos.aiScore);
	}

	[Fact]
	public void LevelFailedShowsTheTargetAndItsButtonsLoadTheirPages()
	{
		LevelFailed screen = (LevelFailed)Scene.Load("LevelFailed", 3);
		Host.Frame();
		// Level 3 shows the countdown, 90 - 3 = 87 Sec, while level 4 shows targetValue, 20 x 4 =
		// 80.
		Assert.Equal(trafficlights.countDownSeconds + " Sec", screen.target.text);

		screen = (LevelFailed)Scene.Load("LevelFailed", 4);
		Host.Frame();
		Assert.Equal("" + LevelFailed.targetValue, screen.target.text);
		Assert.True(Scene.Click("retry"));
		Assert.Equal("Level_4", Application.loadedLevelName);
		Assert.False(Loaded("LevelFailed"));

		foreach (string button in new[] { "store", "changeControls" })
		{
			Scene.Load("LevelFailed", 4);
			Host.Frame();
			Assert.True(Scene.Click(button));
			Assert.Equal("Menu", Application.loadedLevelName);
			// store opens menu page 1 and changeControls opens page 3.
			Assert.Equal(button == "store" ? 1 : 3, MenuManager_New.menuSelection);
		}
	}

	static float Distance(Vector3 a, Vector3 b) { return System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }

	[Fact]
	public void MenuCameraClosesInOnCam1ThenMovesAlongX()
	{
		MenuManager2 camera = (MenuManager2)Scene.Load("MenuManager2", 1);
		Vector3 target = camera.cam1.transform.position;
		float start = Distance(camera.transform.position, target);
		Host.Run(1);
		float second = Distance(camera.transform.position, target);
		// The distance to cam1 must shrink by 1 s and shrink again by 4.8 s.
		Host.Run(3.8f);
		Assert.True(second < start && Distance(camera.transform.position, target) < second);

		// After that the camera moves along x only, keeping its y and z.
		Host.Run(1);
		Vector3 before = camera.transform.position;
		Host.Run(1);
		Vector3 after = camera.transform.position;
		Assert.True(after.x > before.x);
		Assert.Equal(before.y, after.y);
		Assert.Equal(before.z, after.z);
	}

	[Fact]
	public void AICarFollowsItsDestinationAtFullThrottle()
	{
		NewNavScript car = (NewNavScript)Scene.Load("NewNavScript", 1);
		Host.Frame();
		Assert.Equal(car.destination.position, car.GetComponent<NavMeshAgent>().destination);
		car.destination.position = new Vector3(-4, 0, 12);
		// A moved destination is followed on the next frame, at full throttle of 1.
		Host.Frame();
		Assert.Equal(new Vector3(-4, 0, 12), car.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(1f, car.GetComponent<CarControllerV2>().motorInput);
	}

	[Fact]
	public void PauseButtonOpensThePauseMenuWhoseButtonsResumeAndRetry()
	{
		PausePage menu = (PausePage)Scene.Load("PausePage", 2);
		Host.Run(1);
		// At timeScale 0, Host.Run still steps frames but Time.time stands still; the menu shows
		// and the pause button hides.
		Assert.True(Scene.Click("pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(RandomPos.pause.gameObject.activeSelf);

		Host.Run(1);
		Assert.True(Scene.Click("close"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(RandomPos.pause.gameObject.activeSelf);
		Assert.True(CarControllerV2.player.steeringWheelControl);

		Assert.True(Scene.Click("pause"));
		Assert.False(CarControllerV2.player.steeringWheelControl);
		Host.Run(1);
		// retry reloads Level_2, which drops the old scene, so RandomPos is gone and time runs
		// again.
		Assert.True(Scene.Click("retry"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Null(GameObject.Find("RandomPos"));
	}
}
