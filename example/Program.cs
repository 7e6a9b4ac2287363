// The start: plays Unity's part for one of the game's screens. It sets what the menu and the race leave behind,
// loads the scene, runs its frames and clicks its buttons, and prints what happened.
// dotnet run --project example -- SCRIPT LEVEL [STEP...]   (a STEP is a number of seconds, or a GUITexture to click)
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Builds a screen's scene as Unity would load it; the tests load theirs through it too
public static class Scene
{
	/// <summary>
	/// Every GUITexture gets this inset on top of its viewport position, so the pause button at
	/// (0.88, 0.86) has its centre at (1206.4, 738), inside the screen.
	/// </summary>
	static readonly Rect buttonSize = new Rect(0, 0, 160, 100); // in the 1280 x 800 design

	public static MonoBehaviour Load(string script, int level)
	{
		// These are what the menu and the race would leave set. Level 4 gives scores 40 and 32,
		// target 80 and countdown 86.
		MenuManager_New.selectedLevel = level;
		RandomPos.currentLevel = level;
		Loading.levelName = "Level_" + level;
		RandomPos.playerScore = 10 * level;
		RandomPos.aiScore = 8 * level;
		LevelFailed.targetValue = 20 * level;
		trafficlights.countDownSeconds = 90 - level;
		// These must be set before any click, since screen rects scale by them.
		Screen.width = 1280;
		Screen.height = 800;
		// Loading a level unloads everything, so it must come before the screen's objects are
		// built.
		Application.LoadLevel(script == "Loading" ? "Loading" : "Level_" + level);
		MonoBehaviour screen = Build(script);
		if (script == "NewNavScript")
		{
			// These are added after the script, so its Awake has already run without them.
			screen.gameObject.AddComponent<NavMeshAgent>();
			screen.gameObject.AddComponent<CarControllerV2>();
		}
		// A level's scene also has the player's car and the race's manager, with its pause button and pause menu
		if (script != "Loading")
		{
			GameObject car = new GameObject("Player");
			// The tag is set before the car's script is added, because its Awake registers the
			// player only when the car is tagged.
			car.tag = "Player";
			car.AddComponent<CarControllerV2>();
			RandomPos race = new GameObject("RandomPos").AddComponent<RandomPos>();
			GameObject button = new GameObject("pause");
			button.transform.parent = race.transform;
			button.transform.position = new Vector3(0.88f, 0.86f, 5);
			race.pauseButton = button.AddComponent<GUITexture>();
			race.pauseButton.pixelInset = buttonSize;
			race.pauseMenu = (script == "PausePage" ? screen : Build("PausePage")).gameObject;
			// The menu stays hidden until the pause button opens it. Until then it gets no Update,
			// and Find misses it.
			race.pauseMenu.SetActive(false);
		}
		return screen;
	}

	// The script's GameObject, with a child for each of its public GUITexture, GUIText, GameObject and Transform fields
	static MonoBehaviour Build(string script)
	{
		GameObject screen = new GameObject(script);
		// An unknown script name gives a null type, and AddComponent then throws.
		MonoBehaviour behaviour = (MonoBehaviour)screen.AddComponent(typeof(Loading).Assembly.GetType(script));
		// This runs after the script's Awake, so Awake sees these fields still null.
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			if (type != typeof(GUITexture) && type != typeof(GUIText) && type != typeof(GameObject) && type != typeof(Transform))
				continue;
			GameObject child = new GameObject(field.Name);
			child.transform.parent = screen.transform;
			object value = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : (object)child.AddComponent(type);
			// Buttons get a clickable size, GameObject and Transform children sit at (10, 2, 30),
			// and texts stay at the origin.
			if (value is GUITexture)
				((GUITexture)value).pixelInset = buttonSize;
			else if (!(value is GUIText))
				child.transform.position = new Vector3(10, 2, 30);
			field.SetValue(behaviour, value);
		}
		return behaviour;
	}

	// Clicks the centre of the active GUITexture of that name, unless it is not in the scene or off the screen
	public static bool Click(string name)
	{
		GameObject button = GameObject.Find(name);
		GUITexture texture = button == null ? null : button.GetComponent<GUITexture>();
		return texture != null && Host.Click(texture);
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: SCRIPT LEVEL [STEP...]: LevelComplete, LevelFailed, PausePage, Loading, MenuManager2 or NewNavScript; a level from 1 to 20; seconds to run or a GUITexture to click");
			return 2;
		}
		MonoBehaviour screen = Scene.Load(args[0], int.Parse(args[1]));
		Host.Run(3);
		PrintState(screen);
		foreach (string step in args.Skip(2))
		{
			float seconds;
			// A step that parses as a number in the current culture is always taken as seconds,
			// never as a button.
			if (float.TryParse(step, out seconds))
			{
				Console.WriteLine("> run " + seconds + " s");
				Host.Run(seconds);
			}
			else if (Scene.Click(step))
			{
				Console.WriteLine("> clicked " + step);
				Host.Run(3);
			}
			else
				Console.WriteLine("> " + step + " is not on the screen: skipped");
			PrintState(screen);
		}
		return 0;
	}

	static void PrintState(MonoBehaviour screen)
	{
		// Once the screen's scene is unloaded or its object is hidden, no texts are listed.
		string texts = GameObject.Find(screen.gameObject.name) == null ? "" : string.Join(", ", screen.GetComponentsInChildren<GUIText>().Select(t => t.gameObject.name + " " + t.text));
		string extra = "";
		if (screen is MenuManager2)
			extra = " camera " + screen.transform.position;
		if (screen is NewNavScript)
			extra = " destination " + screen.GetComponent<NavMeshAgent>().destination + " motorInput " + screen.GetComponent<CarControllerV2>().motorInput;
		Console.WriteLine("  texts [{0}] UnlockLevels {1} Total_Coins {2} Total_Score {3} menuSelection {4} timeScale {5}{6}", texts,
			PlayerPrefs.GetInt("UnlockLevels"), PlayerPrefs.GetInt("Total_Coins"), PlayerPrefs.GetInt("Total_Score"), MenuManager_New.menuSelection, Time.timeScale, extra);
	}
}
