// Stand-in for the Unity player loop and engine services: frames of game time, messages sent by name,
// scenes loaded by build index, input fed by the host, PlayerPrefs in a text file, Application, GUI and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("example")]
[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	// The engine's side of the player: the host registers scenes, loads one and runs frames.
	internal static class Runtime
	{
		internal const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pending = -1, frame;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static MonoBehaviour drawing;

		internal static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

		// Unloads the current scene's objects, builds the other and wakes what is active in it.
		internal static void Load(int buildIndex)
		{
			pending = -1;
			if (!scenes.TryGetValue(buildIndex, out var scene))
			{
				Print("no scene " + buildIndex);
				return;
			}
			foreach (var o in objects)
			{
				o.unloaded = true;
				o.components.ForEach(c => c.unloaded = true);
			}
			objects.Clear();
			Application.loadedLevel = buildIndex;
			Application.loadedLevelName = scene.name;
			building = true;
			scene.build();
			building = false;
			foreach (var o in objects.Where(o => o.transform.parent == null).ToArray())
				Wake(o.transform);
		}

		// Awake, once, for every behaviour in this object and its children that is active now.
		internal static void Wake(Transform t)
		{
			if (building || !t.gameObject.activeInHierarchy)
				return;
			foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (var child in t.children.ToArray())
				Wake(child);
		}

		static bool Running(MonoBehaviour b) => !b.unloaded && b.enabled && b.gameObject.activeInHierarchy;

		internal static void Frame()
		{
			Input.BeginFrame();
			var components = objects.SelectMany(o => o.components).ToArray();
			var all = components.OfType<MonoBehaviour>().ToArray();
			foreach (var b in all)
				if (Running(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (var b in all)
				if (Running(b) && b.started)
					Send(b, "Update");
			foreach (var b in all)
				if (!b.unloaded)
					b.Tick();
			foreach (var a in components.OfType<Animation>())
				if (a.gameObject.activeInHierarchy)
					a.Advance(Time.deltaTime);
			foreach (var b in all)
				if (Running(b))
				{
					drawing = b;
					// Called once a frame here, while Unity calls OnGUI at least twice a frame,
					// once per GUI event.
					Send(b, "OnGUI");
				}
			drawing = null;
			frame++;
			if (pending >= 0)
				Load(pending);
		}

		internal static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step)
				Frame();
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var method))
			{
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				methods[(type, name)] = method;
			}
			return method;
		}

		// Calls a method by name, as Unity sends a message; an exception is reported and the game goes on.
		internal static void Send(Component c, string name, params object[] args)
		{
			var method = Method(c.GetType(), name);
			if (method == null)
				return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, c.GetType().Name + "." + name);
			}
		}

		internal static void Report(Exception e, string where) => Print($"{e.GetType().Name}: {e.Message} ({where})");

		internal static void Print(string line) => Console.WriteLine(line);

		internal static void Drew(string what)
		{
			if (drawing != null)
				drawing.lastDraw = what;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Always 0.02 s of game time per frame at timeScale 1, while Unity's deltaTime follows
		/// real frame time.
		/// </summary>
		public static float deltaTime => Runtime.step * timeScale;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly Queue<Touch[]> touchFeed = new Queue<Touch[]>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get; private set; } = new Touch[0];

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			touches = touchFeed.Count > 0 ? touchFeed.Dequeue() : new Touch[0];
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The scene loads at the end of this frame, as in Unity.
		public static void LoadLevel(int index) => Runtime.pending = index;

		public static void OpenURL(string url) => Runtime.Print("open: " + url);

		public static void Quit()
		{
			Runtime.Print("quit");
			Environment.Exit(0);
		}
	}

	// Kept in a plain text file, a `key=value` line each: PLAYERPREFS_FILE, or playerprefs.txt in the working folder.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
					prefs = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
							prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return prefs;
			}
		}

		/// <summary>
		/// Values are kept as text, so GetInt reads a string that parses as an int. Unity keeps the
		/// types apart and gives the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			// Every set writes the file at once, while Unity keeps changes in memory until Save or
			// quit.
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save()
		{
			var all = Prefs; // read first: reading sets path
			File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		static string last;
		static int lastFrame = -2;

		// A message logged again on each frame is printed once, as Unity's console collapses it.
		public static void Log(object message)
		{
			string line = message?.ToString();
			bool repeat = line == last && Runtime.frame - lastFrame <= 1;
			last = line;
			lastFrame = Runtime.frame;
			if (!repeat)
				Runtime.Print(line);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "PC";
		public static string operatingSystem => Environment.OSVersion.ToString();
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	// No renderer: the last texture a behaviour draws is kept for the host's `show`.
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image) =>
			Runtime.Drew($"{image?.name} at {position} turned {matrix.angle:0.##} about {matrix.pivot}");
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
			GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
	}
}
