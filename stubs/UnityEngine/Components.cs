// Stand-in of the Unity engine, not the engine: the built-in components the scripts use, at the level
// below the engine's: no gravity, no contacts (the host delivers collisions and triggers), no navmesh.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	// Mass 1: an impulse adds to the velocity, a force adds for one 0.02 s physics step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * 0.02f);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	// A sphere about the object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The nearest active collider whose sphere the ray meets within maxDistance; as in the engine,
		// one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 dir = direction * (1 / direction.magnitude);
			float nearest = maxDistance;
			foreach (GameObject go in Engine.scene)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !go.activeInHierarchy)
					continue;
				Vector3 toCentre = go.transform.position - origin;
				float along = Vector3.Dot(toCentre, dir);
				float off = Vector3.Dot(toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= c.radius || along < 0 || off > c.radius * c.radius)
					continue;
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if (distance <= nearest)
				{
					nearest = distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8;
		public Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}
