/*
 * Main reads lines until input ends or Engine.quit is set. Run splits each line into words and
 * either sets Engine's input and runs Frame, or delivers messages or prints state without running
 * a frame. Frame clears the one-frame input afterwards, so each command starts with no keys,
 * touches or click. An exception in a command prints its message, and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Registers the two levels, loads the menu, then plays the
/// commands read from standard input, one a line, and after each prints what GUI drew in the last
/// frame; log lines print as they come.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Engine.LoadLevel(0);
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			// Printed after every line, even a blank or failing one. After send, pad or prefs it
			// still shows the earlier frame's drawing.
			Console.WriteLine("gui: " + string.Join(" | ", Engine.gui));
		}
	}

	public static void Run(string line)
	{
		List<string> w = Words(line);
		if (w.Count == 0)
			return;
		switch (w[0])
		{
			case "click":
				Engine.mouse = new Vector2(F(w[1]), F(w[2]));
				// One frame with the button down and a click at the point. Frame clears mouseDown
				// and click, and the next line clears held.
				Engine.mouseDown = Engine.mouseHeld = Engine.click = true;
				Engine.Frame();
				Engine.mouseHeld = false;
				break;
			case "drag":
				Engine.mouseDown = Engine.mouseHeld = true;
				// Runs 31 frames, moving x evenly from the first value to the second at y 400:
				// drag 100 400 gives 100, 110 and so on up to 400. Only the first frame has
				// mouseDown.
				for (int i = 0; i <= 30; i++)
				{
					Engine.mouse = new Vector2(F(w[1]) + (F(w[2]) - F(w[1])) * i / 30, 400);
					Engine.Frame();
				}
				Engine.mouseHeld = false;
				break;
			case "key":
				Engine.keysUp.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Engine.Frame();
				break;
			case "touch":
				// Takes six words per touch (id, phase, x, y, dx, dy), as in touch 0 Began 10 20 0
				// 0; a short leftover group is dropped.
				for (int i = 1; i + 5 < w.Count; i += 6)
					Engine.touches.Add(new Touch { fingerId = int.Parse(w[i]), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[i + 1]), position = new Vector2(F(w[i + 2]), F(w[i + 3])), deltaPosition = new Vector2(F(w[i + 4]), F(w[i + 5])) });
				Engine.Frame();
				break;
			case "pad":
				Engine.joysticks = w.GetRange(1, w.Count - 1).ToArray();
				break;
			case "wait":
				// Seconds times 60, rounded: wait 0.5 runs 30 frames.
				for (int i = (int)Math.Round(F(w[1]) * 60); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "collide":
				Engine.Deliver(Find(w[1]), "OnCollisionEnter", new Collision(Find(w[2])));
				Engine.Deliver(Find(w[2]), "OnCollisionEnter", new Collision(Find(w[1])));
				break;
			case "trigger":
				Engine.Deliver(Find(w[1]), "OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
				Engine.Deliver(Find(w[2]), "OnTriggerEnter", Find(w[1]).GetComponent<Collider>());
				break;
			case "send":
				Find(w[1]).SendMessage(w[2], w.Count > 3 ? Value(w[3]) : null);
				break;
			case "show":
				GameObject go = Find(w[1]);
				Console.WriteLine(go.name + " at " + go.transform.position + " angles " + go.transform.eulerAngles + (go.activeInHierarchy ? " active" : " inactive"));
				break;
			case "prefs":
				foreach (string key in new[] { "mode", "carnum", "VRMode", "ctrl", "sound" })
					Console.Write(key + " " + PlayerPrefs.GetInt(key) + "  ");
				Console.WriteLine();
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	// A scene object by name, active or not; "car/part" names a part of a car.
	public static GameObject Find(string path)
	{
		// Takes the first match in scene order; with slashes, only the first and last names count.
		// Prefabs are not in the scene, and a spawned car is named like mastang(Clone), while its
		// parts keep their own names.
		string[] names = path.Split('/');
		foreach (GameObject go in Engine.scene)
			if (go.name == names[names.Length - 1] && (names.Length == 1 || (go.transform.parent != null && go.transform.parent.gameObject.name == names[0])))
				return go;
		throw new ArgumentException("no object " + path);
	}

	static object Value(string s)
	{
		int i;
		float f;
		bool b;
		// Tried in the order int, float, bool: 3 is an int, 3.5 a float, true a bool, and anything
		// else stays a string.
		if (int.TryParse(s, out i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse(s, out b))
			return b;
		return s;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		// Splitting on quotes puts the quoted text at odd indices, where it is kept whole: send
		// Ads "a b" gives send, Ads and a b.
		string[] parts = line.Trim().Split('"');
		for (int i = 0; i < parts.Length; i++)
			if (i % 2 == 1)
				words.Add(parts[i]);
			else
				words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		return words;
	}
}
