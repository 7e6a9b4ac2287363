// A plain stand-in for the Unity 4 engine (UnityEngine), the host program, which is not rebuilt here: only the
// members that the game's scripts, the example and the tests call. There is no renderer, physics or path finding.
// A Transform's position is its world position: a parent doesn't carry its children along.
// Host, at the end, does the host's part: it runs the frames and clicks the screen.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>
		/// This prints two decimals, while Unity's Vector3 prints one.
		/// </summary>
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Normalized linear interpolation along the shorter way
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	// Set by the host
	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool clicked;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only the left button ever reads as down here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }
	}

	// Kept in memory
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values last only for the process, unlike Unity, which keeps them on the device between
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { int value; return ints.TryGetValue(key, out value) ? value : defaultValue; }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		static List<string> levels = new List<string>(); // in the order they were first loaded

		public static int loadedLevel { get; private set; }

		public static string loadedLevelName { get { return levels.Count == 0 ? "" : levels[loadedLevel]; } }

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			// Indices follow the order in which levels are first loaded here, unlike Unity, where
			// they come from the build settings.
			loadedLevel = levels.IndexOf(name);
			Console.WriteLine("[Application] LoadLevel " + name);
			Host.Unload();
		}

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		// Every level is on the device
		public static float GetStreamProgressForLevel(string levelName) { return 1; }

		/// <summary>
		/// This only prints, unlike Unity, which opens the URL.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Host.Add((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		// An active GameObject of that name in the loaded scene
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Host.scene)
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			return null;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Those on active GameObjects only
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(gameObject, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject gameObject, List<T> found) where T : Component
		{
			if (!gameObject.activeSelf)
				return;
			foreach (Component component in gameObject.components)
				if (component is T)
					found.Add((T)component);
			foreach (Transform child in gameObject.transform.children)
				Collect(child.gameObject, found);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		// In pixels from the bottom left: the position in viewport units plus pixelInset
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;
	}

	// Records the destination: there is no path finding
	public class NavMeshAgent : Component
	{
		public Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Call { target = this, method = methodName, at = Time.time + time }); }
	}

	// The host's part: runs the frames of the loaded scene and clicks the screen
	public static class Host
	{
		public const float frameTime = 0.02f;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float at;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			Send(behaviour, "Awake");
		}

		// The loaded scene's objects stop updating and their pending Invokes are dropped
		internal static void Unload()
		{
			scene = new List<GameObject>();
			invokes = new List<Call>();
			behaviours = new List<MonoBehaviour>();
		}

		static void Send(MonoBehaviour behaviour, string method)
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(behaviour, null);
		}

		// Start once, before its first Update; Update on every script whose GameObject and parents are active; then the Invokes that are due
		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> loaded = behaviours;
			foreach (MonoBehaviour behaviour in loaded.ToArray())
			{
				if (behaviours != loaded || !behaviour.gameObject.activeInHierarchy)
					continue;
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
				Send(behaviour, "Update");
			}
			foreach (Call call in invokes.ToArray())
				if (call.at <= Time.time && invokes.Remove(call))
					Send(call.target, call.method);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		// A click in a frame of its own
		public static void Click(Vector3 point)
		{
			Input.mousePosition = point;
			Input.clicked = true;
			Frame();
			Input.clicked = false;
		}

		// Clicks the centre of the texture's screen rect, unless it is off the screen
		public static bool Click(GUITexture texture)
		{
			Rect r = texture.GetScreenRect();
			Vector3 centre = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			if (centre.x < 0 || centre.x >= Screen.width || centre.y < 0 || centre.y >= Screen.height)
				return false;
			Click(centre);
			return true;
		}
	}
}
