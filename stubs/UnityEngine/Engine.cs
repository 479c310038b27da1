// Host side of the engine stand-in; not a Unity type. The host (example/, tests) registers the
// levels, sets each frame's input, runs the frames and reads what GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		// What OnGUI drew in the last frame, and every logged line.
		public static List<string> gui = new List<string>();
		public static List<string> log = new List<string>();
		public static bool quit;
		internal static int frameCount;
		internal static AsyncOperation loading;

		// The next frame's input: keys released, mouse button 0 pressed this frame and held, the
		// mouse point (GUI space, origin top left), whether GUI sees a click there, touches, joysticks.
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static bool mouseDown, mouseHeld, click;
		public static Vector2 mouse;
		public static List<Touch> touches = new List<Touch>();
		public static string[] joysticks = new string[0];

		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void LoadLevel(int index)
		{
			scene.Clear();
			loading = null;
			Application.loadedLevelName = levels[index].Key;
			levels[index].Value();
		}

		// Keeps the object and its children out of the scene, to be cloned by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			scene.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Reset()
		{
			scene.Clear();
			levels.Clear();
			gui.Clear();
			log.Clear();
			quit = false;
			frameCount = 0;
			loading = null;
			keysUp.Clear();
			touches.Clear();
			mouseDown = mouseHeld = click = false;
			joysticks = new string[0];
			PlayerPrefs.prefs.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 800;
			AudioListener.volume = 1;
			GUI.matrix = Matrix4x4.identity;
			Application.loadedLevelName = null;
		}

		public static void Frame()
		{
			foreach (MonoBehaviour mb in Live())
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in Live())
				if (Runs(mb) && mb.started)
					Call(mb, "Update");
			foreach (MonoBehaviour mb in Live())
				if (Runs(mb))
					mb.Tick();
			foreach (GameObject go in scene.ToArray())
				if (go.activeInHierarchy && go.rigidbody != null)
					go.transform.position = go.transform.position + go.rigidbody.velocity * Time.deltaTime;
			gui.Clear();
			foreach (MonoBehaviour mb in Live())
				if (Runs(mb) && mb.started)
					Call(mb, "OnGUI");
			Time.now += Time.deltaTime;
			frameCount++;
			keysUp.Clear();
			touches.Clear();
			mouseDown = click = false;
			if (loading != null && (loading.progress += Time.deltaTime) >= 1)
				LoadLevel(loading.level);
		}

		// A message the host delivers itself (a collision, a trigger): no receiver is no error.
		public static void Deliver(GameObject go, string method, object value)
		{
			Send(go, method, value);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						live.Add((MonoBehaviour)c);
			return live;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return mb.enabled && mb.gameObject.activeInHierarchy && mb.gameObject.components.Contains(mb);
		}

		internal static void Wake(GameObject go)
		{
			if (go.prefab || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject go = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.parent = parent;
			go.transform.position = original.transform.position;
			go.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components)
				if (!(c is Transform))
					go.components.Add(c.Copy(go));
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, go.transform);
			return go;
		}

		internal static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				Invoke(mb, m, null);
		}

		// SendMessage: the method of that name, with 0 or 1 parameter, on every MonoBehaviour.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour))
					continue;
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == method && m.GetParameters().Length <= 1)
					{
						Invoke((MonoBehaviour)c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
						received = true;
						break;
					}
			}
			return received;
		}

		// As the engine does, an exception in a script is logged and the frame goes on.
		static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Debug.LogError(cause.GetType().Name + ": " + cause.Message);
			}
		}
	}
}
