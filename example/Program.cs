// The start: does the Unity player's part. It registers the scenes, loads the menu, runs frames, turns typed
// lines into input, taps and collisions, and prints what the game prints.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[assembly: InternalsVisibleTo("Game.Tests")]

/// <summary>
/// Scenes must be registered before Load looks one up, and the first Frame runs every Start in the
/// menu before any typed line is read.
/// </summary>
static class Program
{
	static void Main()
	{
		Scenes.Register();
		Runtime.Load(1);
		Runtime.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	// One typed line; a line it cannot read gets one line that says so, and the game goes on.
	internal static void Do(string line)
	{
		// Empty entries are dropped, so repeated spaces are harmless; a blank line or one starting
		// with # is skipped without output.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		try
		{
			if (!Command(w))
				Runtime.Print("cannot read: " + line);
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is System.Reflection.TargetParameterCountException)
		{
			Runtime.Print("cannot read: " + line);
		}
	}

	static bool Command(string[] w)
	{
		switch (w[0])
		{
			case "tap" when w.Length == 3 || w.Length == 4:
				Tap(w[1], w[2], w.Length == 4 ? new[] { Arg(w[3]) } : new object[0]);
				return true;
			// The key goes into pressed, and the Frame moves it into GetKeyDown's set for exactly
			// that one frame.
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Input.pressed.Add(key);
				Runtime.Frame();
				return true;
			case "axis" when w.Length >= 3:
				// Every word between the first and the last is the axis name, so "axis Mouse X
				// 0.5" sets axes["Mouse X"] to 0.5; no frame runs until something else runs one.
				Input.axes[string.Join(" ", w[1..^1])] = F(w[^1]);
				return true;
			case "tilt" when w.Length == 4:
				Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3]));
				return true;
			case "swipe" when w.Length == 5:
				Swipe(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4])));
				return true;
			case "slide" when w.Length == 3:
				With(w[1], o =>
				{
					var slider = o.GetComponent<Slider>();
					if (slider)
						slider.value = F(w[2]);
					else
						Runtime.Print(w[1] + " has no Slider");
				});
				return true;
			case "move" when w.Length == 5:
				With(w[1], o => o.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])));
				return true;
			case "enter" when w.Length == 2:
			case "exit" when w.Length == 2:
			case "hit" when w.Length == 2:
				Contact(w[0], w[1]);
				return true;
			case "wait" when w.Length == 2:
				// Frames of 0.02 seconds; the small tolerance in Run makes "wait 1" run 50 frames,
				// not 51.
				Runtime.Run(F(w[1]));
				return true;
			case "show" when w.Length == 1:
				// ToArray fixes the roots first, so a handler that changes the object list cannot
				// break the loop.
				foreach (var root in Runtime.objects.Where(o => o.transform.parent == null).ToArray())
					ShowTree(root.transform, 0);
				return true;
			case "show" when w.Length == 2:
				With(w[1], Show);
				return true;
		}
		return false;
	}

	/// <summary>
	/// Invariant culture: "0.5" parses the same under any locale.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Tried in order, int, then bool, then float: "3" gives int 3, "true" gives true, "0.5" gives
	/// 0.5f, and anything else throws FormatException, which Do reports.
	/// </summary>
	static object Arg(string s) => int.TryParse(s, out var i) ? i : bool.TryParse(s, out var b) ? b : F(s);

	static void With(string name, Action<GameObject> act)
	{
		// Searches every object of the scene, inactive ones too; with duplicate names the first in
		// creation order wins.
		var o = Runtime.objects.FirstOrDefault(x => x.name == name);
		if (o == null)
			Runtime.Print("no object " + name);
		else
			act(o);
	}

	static GameObject Active(string name)
	{
		var o = GameObject.Find(name);
		if (!o)
			Runtime.Print("no active object " + name);
		return o;
	}

	// A button press: the public method on the component of the active object that has it.
	static void Tap(string name, string method, object[] args)
	{
		var o = Active(name);
		if (!o)
			return;
		// GetMethod with no flags sees public methods only; the first component in list order that
		// has one gets the call.
		var c = o.components.FirstOrDefault(x => x.GetType().GetMethod(method) != null);
		if (c == null)
			Runtime.Print(name + " has no " + method);
		else
			Runtime.Send(c, method, args);
	}

	static void Swipe(Vector2 from, Vector2 to)
	{
		// One touch per frame over three frames: Began at the start point, then Moved and Ended at
		// the end point.
		foreach (var (phase, at) in new[] { (TouchPhase.Began, from), (TouchPhase.Moved, to), (TouchPhase.Ended, to) })
		{
			Input.touchFeed.Enqueue(new[] { new Touch { phase = phase, position = at } });
			Runtime.Frame();
		}
	}

	// The player's plane enters or leaves a trigger, or collides with an object whose collider is on.
	static void Contact(string what, string name)
	{
		// Outside a level there is no Game_Manager.instance, so every contact is refused there.
		var plane = Game_Manager.instance ? Game_Manager.instance.player : null;
		if (!plane)
		{
			Runtime.Print("no player plane here");
			return;
		}
		var o = Active(name);
		if (!o)
			return;
		var collider = o.GetComponent<Collider>();
		if (what == "hit")
		{
			if (!collider || !collider.enabled)
			{
				Runtime.Print(name + " has no collider on");
				return;
			}
			// Each side gets OnCollisionEnter with a Collision built around the other object.
			Message(plane, "OnCollisionEnter", new Collision(o));
			Message(o, "OnCollisionEnter", new Collision(plane));
			return;
		}
		// Command only passes enter, exit or hit, so anything but enter here is exit; the object
		// hears of the plane's collider, and the plane hears of the object's, which may be null.
		string message = what == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
		Message(o, message, plane.GetComponent<Collider>());
		Message(plane, message, collider);
	}

	static void Message(GameObject o, string message, object arg)
	{
		// Copied first so a handler that adds or removes components does not break the loop.
		foreach (var c in o.components.ToArray())
			Runtime.Send(c, message, arg);
	}

	static void ShowTree(Transform t, int depth)
	{
		// An inactive object hides its whole subtree, even children that are active themselves.
		if (!t.gameObject.activeSelf)
			return;
		var text = t.GetComponent<Text>();
		Runtime.Print(new string(' ', 2 * depth) + t.gameObject.name + (text && text.enabled ? ": \"" + text.text + "\"" : ""));
		foreach (var child in t.children.ToArray())
			ShowTree(child, depth + 1);
	}

	static void Show(GameObject o)
	{
		Runtime.Print($"{o.name}: {(o.activeInHierarchy ? "active" : o.activeSelf ? "active, under a hidden parent" : "inactive")}, position {o.transform.position}, rotation {o.transform.localEulerAngles}");
		foreach (var c in o.components.Where(c => !(c is Transform)))
			Runtime.Print("  " + c.GetType().Name + (c.State() == null ? "" : ": " + c.State()));
	}
}
