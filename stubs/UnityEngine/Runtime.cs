// Stand-in of the Unity engine, not the engine: time, screen, input, GUI, prefs, application and
// log, with only the members these scripts use. Engine sets the input and runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed sixtieth of a second times timeScale in this stub, unlike
		/// Unity, where deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f * timeScale; } }
		public static float time { get { return (float)now; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add(message.ToString());
			Console.WriteLine(message);
		}

		public static void LogError(object message) { Log("error: " + message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return prefs.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public class AsyncOperation
	{
		public float progress;
		internal int level;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.loading = new AsyncOperation { level = index };
			return Engine.loading;
		}

		public static void Quit() { Engine.quit = true; }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		/// <summary>
		/// In this stub only button 0 can read as pressed, here and in GetMouseButton; Unity also
		/// reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static Vector3 mousePosition { get { return new Vector3(Engine.mouse.x, Screen.height - Engine.mouse.y, 0); } }
		public static string[] GetJoystickNames() { return Engine.joysticks; }
	}

	public class Texture : Object
	{
		public int width, height;
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyle(string name) { this.name = name; }
	}

	// Each call is recorded in Engine.gui; a button is pressed when the frame's click, mapped back
	// through the matrix, falls in its rect.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture(Rect position, Texture image) { Engine.gui.Add("texture " + image.name); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.gui.Add("label " + text); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.gui.Add("button " + style.name + " " + position);
			Vector2 point = new Vector2((Engine.mouse.x - matrix.translation.x) / matrix.scale.x, (Engine.mouse.y - matrix.translation.y) / matrix.scale.y);
			return Engine.click && position.Contains(point);
		}
	}
}
