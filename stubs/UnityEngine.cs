// A plain stand-in for the Unity engine: the members the game's scripts call,
// and what Program.cs needs to build the scenes and run them frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;

		// a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject can be destroyed here: passing a component fails the cast, where
			// Unity removes just that component.
			var g = (GameObject)obj;
			g.due = Math.Min(g.due, SceneManager.frame + (int)Math.Round(t / Time.deltaTime));
		}

		// a field of a copied script that pointed at the original's component points at the copy's
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name) { tag = source.tag };
			var map = new Dictionary<object, object> { [source] = copy };
			copy.components = source.components.Select(c => map[c] = c.MemberwiseClone()).Cast<Component>().ToList();
			foreach(var c in copy.components)
				foreach(var field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if(field.GetValue(c) is object value && map.TryGetValue(value, out var mine))
						field.SetValue(c, mine);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		/// <summary>
		/// Tags start empty and accept any string, where Unity starts at Untagged and rejects
		/// undefined tags.
		/// </summary>
		public string tag = "";
		public bool activeSelf = true;
		internal int due = int.MaxValue;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only the flag changes; Unity would also call OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// nothing in the game rotates
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 forward => Vector3.forward;
	}

	// mass 1, no gravity or drag
	public class Rigidbody : Component
	{
		internal Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
		public void AddRelativeForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CharacterController : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step, where Unity's deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public enum KeyCode
	{
		Space, Q, Escape
	}

	public static class Input
	{
		// the keys held in this frame, and in the one before
		public static KeyCode[] held = { };
		internal static KeyCode[] before = { };

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	}

	public static class Application
	{
		public static bool quit;
		/// <summary>
		/// Only sets a flag for the input loop, where Unity closes the player.
		/// </summary>
		public static void Quit() => quit = true;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspectorAttribute : Attribute
	{
	}

	public class RequireComponentAttribute : Attribute
	{
		/// <summary>
		/// Ignored here; Unity would add the named component along with the script.
		/// </summary>
		public RequireComponentAttribute(Type type)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new();
		public static List<GameObject> objects = new();
		internal static int frame;
		static HashSet<(MonoBehaviour, string)> done = new();

		public static void LoadScene(string name)
		{
			objects.ToList().ForEach(Remove);
			// The new scene is built at once, where Unity finishes loading on the next frame.
			scenes[name]();
		}

		// one frame of 0.02 s
		public static void Frame()
		{
			foreach(var phase in new[] { "Awake", "Start", "FixedUpdate" })
				foreach(var g in Active())
					Send(g, phase);
			foreach(var g in Active().Where(g => g.GetComponent<Rigidbody>() != null))
				g.transform.position += g.GetComponent<Rigidbody>().velocity * Time.deltaTime;
			Contacts();
			foreach(var g in Active())
				Send(g, "Update");
			frame++;
			objects.Where(g => g.due <= frame).ToList().ForEach(Remove);
			Input.before = Input.held;
		}

		internal static GameObject[] Active() => objects.Where(g => g.activeSelf).ToArray();

		static void Remove(GameObject g)
		{
			objects.Remove(g);
			g.dead = true;
			g.components.ForEach(c => c.dead = true);
		}

		// colliders less than 1 unit apart, one of them with a Rigidbody, touch
		static void Contacts()
		{
			var bodies = Active().Where(g => g.GetComponent<Collider>() != null).ToArray();
			for(int i = 0; i < bodies.Length; i++)
			{
				for(int j = i + 1; j < bodies.Length; j++)
				{
					GameObject a = bodies[i], b = bodies[j];
					Vector3 d = a.transform.position + b.transform.position * -1f;
					if(d.x * d.x + d.y * d.y + d.z * d.z >= 1 || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
						continue;
					Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
					if(ca.isTrigger || cb.isTrigger)
					{
						Send(a, "OnTriggerEnter", cb);
						Send(b, "OnTriggerEnter", ca);
					}
					else
					{
						Send(a, "OnCollisionEnter", new Collision { gameObject = b });
						Send(b, "OnCollisionEnter", new Collision { gameObject = a });
					}
				}
			}
		}

		// calls a method of each script by name, with its parameter or none; Awake and Start once
		static void Send(GameObject g, string method, object arg = null)
		{
			foreach(var m in g.components.OfType<MonoBehaviour>().ToArray())
			{
				var info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(info != null && (method != "Awake" && method != "Start" || done.Add((m, method))))
					info.Invoke(m, info.GetParameters().Length == 0 ? null : new[] { arg });
			}
		}
	}
}
