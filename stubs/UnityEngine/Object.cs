// Stand-in of the Unity engine, not the engine: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members these scripts use. Engine runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject joins Engine.scene when it is constructed. AddComponent, SetActive and
	/// Instantiate call Awake at once, and Engine.Frame later starts and updates the scripts.
	/// </summary>
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object is also false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Takes only a GameObject, and a component passed in throws InvalidCastException.
			// Unity instead clones the component's GameObject and returns the copied component.
			GameObject clone = Engine.Clone((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.eulerAngles = rotation.eulerAngles;
			Engine.Wake(clone);
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.scene)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public Component GetComponent(string type)
		{
			foreach (Component c in gameObject.components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		internal virtual Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine(routine);
			routines.Add(r);
			r.Step(this);
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, double>(methodName, Time.now + time));
		}

		// Due Invokes, then due coroutines; run by Engine once a frame.
		internal void Tick()
		{
			foreach (KeyValuePair<string, double> invoke in invokes.ToArray())
				if (Time.now >= invoke.Value - 0.0001)
				{
					invokes.Remove(invoke);
					Engine.Call(this, invoke.Key);
				}
			foreach (Routine r in routines.ToArray())
				if (r.Due)
					r.Step(this);
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			copy.invokes = new List<KeyValuePair<string, double>>();
			return copy;
		}
	}

	// A running coroutine: waits a frame on null, game time on WaitForSeconds.
	internal class Routine
	{
		IEnumerator steps;
		double wakeAt = -1;
		int frame;

		public Routine(IEnumerator steps) { this.steps = steps; }

		public bool Due { get { return wakeAt >= 0 ? Time.now >= wakeAt - 0.0001 : Engine.frameCount > frame; } }

		public void Step(MonoBehaviour owner)
		{
			if (!steps.MoveNext())
			{
				owner.routines.Remove(this);
				return;
			}
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			wakeAt = wait == null ? -1 : Time.now + wait.seconds;
			frame = Engine.frameCount;
		}
	}

	public sealed class Transform : Component
	{
		Vector3 pos, angles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return pos; }
			set
			{
				Vector3 moved = value - pos;
				pos = value;
				foreach (Transform child in children)
					child.position = child.pos + moved;
			}
		}

		/// <summary>
		/// Adds only the parent's position, not the parent's rotation or scale as Unity does;
		/// localEulerAngles likewise gives the world angles.
		/// </summary>
		public Vector3 localPosition
		{
			get { return parentTransform == null ? pos : pos - parentTransform.pos; }
			set { position = parentTransform == null ? value : parentTransform.pos + value; }
		}

		/// <summary>
		/// Turning a parent here neither turns nor moves its children, unlike in Unity.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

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

		public void Rotate(float x, float y, float z) { eulerAngles = angles + new Vector3(x, y, z); }
		public void Rotate(Vector3 angles) { eulerAngles = this.angles + angles; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Quaternion.Euler(axis * angle) * (pos - point);
			Rotate(axis * angle);
		}

		public Vector3 TransformDirection(Vector3 direction) { return Quaternion.Euler(angles) * direction; }
		public Vector3 TransformPoint(Vector3 point) { return pos + TransformDirection(point); }

		static float Wrap(float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}
}
