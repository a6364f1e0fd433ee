// Stand-in for the Unity engine: the members of UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement
// that the scripts call, and the player loop that the host (example/) runs frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var part in prefab.components.Skip (1)) {
				var clone = (Component)part.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be passed here; a Component fails the cast, unlike Unity, which
		/// destroys just that component. A second call keeps the earlier due time.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			var target = (GameObject)obj;
			if (target.dueTime == null)
				target.dueTime = PlayerLoop.time + t;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal double? dueTime;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		/// <summary>
		/// This stub has no parent hierarchy, so this equals activeSelf, unlike Unity, where an
		/// inactive parent makes it false.
		/// </summary>
		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type componentType)
		{
			var part = (Component)Activator.CreateInstance (componentType);
			part.gameObject = this;
			components.Add (part);
			return part;
		}

		public static GameObject Find (string name)
		{
			return PlayerLoop.Active ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return PlayerLoop.Active ().Where (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void Call (string method)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke (this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			var flat = MathF.Sqrt (d.x * d.x + d.z * d.z);
			rotation = new Quaternion (System.Numerics.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (d.x, d.z), -MathF.Atan2 (d.y, flat), 0));
		}

		public Vector3 TransformPoint (float x, float y, float z)
		{
			return position + rotation * new Vector3 (x, y, z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public Quaternion (System.Numerics.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (System.Numerics.Quaternion.Identity); } }

		public static Vector3 operator * (Quaternion r, Vector3 v)
		{
			var turned = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), r.q);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color red { get { return new Color (1, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Floor (float f) { return MathF.Floor (f); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random source = new System.Random ();

		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public class HideInInspectorAttribute : Attribute { }

	public static class PlayerPrefs
	{
		public static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { return values.GetValueOrDefault (key) is int i ? i : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { return values.GetValueOrDefault (key) as string ?? ""; }
		public static void SetString (string key, string value) { values [key] = value; }
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		public static void Add (GameObject prefab)
		{
			PlayerLoop.objects.Remove (prefab);
			prefabs [prefab.name] = prefab;
		}

		/// <summary>
		/// The type argument is ignored, unlike Unity, which returns only an asset of that type.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			return prefabs.GetValueOrDefault (path);
		}
	}

	public class Animator : Component
	{
		public float speed = 1;
		Dictionary<string, bool> bools;

		public static int StringToHash (string name)
		{
			var hash = 2166136261;
			foreach (var c in name)
				hash = (hash ^ c) * 16777619;
			return (int)hash;
		}

		public void SetBool (string name, bool value)
		{
			bools = bools ?? new Dictionary<string, bool> ();
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools != null && bools.GetValueOrDefault (name);
		}
	}

	public class NavMeshAgent : Component
	{
		public float speed;
		Vector3? destination;

		public void SetDestination (Vector3 target)
		{
			destination = target;
		}

		/// <summary>
		/// Moves in a straight line toward the destination with no path finding or obstacles,
		/// unlike Unity's navigation mesh agent.
		/// </summary>
		internal void Move ()
		{
			if (destination == null)
				return;
			var left = Vector3.Distance (transform.position, destination.Value);
			if (left > 0)
				transform.position = Vector3.Lerp (transform.position, destination.Value, speed * Time.deltaTime / left);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		/// <summary>
		/// Empty body: no sound plays, unlike Unity.
		/// </summary>
		public void Play () { }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius)
		{
			Console.WriteLine ("gizmo: sphere at {0}, radius {1}, {2}", center, radius, color);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}
	}

	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject> ();
		internal static double time;

		public static IEnumerable<GameObject> Active ()
		{
			return objects.Where (o => o.activeSelf);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Active ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			SceneManager.Load ();
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours ().Where (b => !b.started).ToList ()).Count > 0) {
				fresh.ForEach (b => b.Call ("Awake"));
				foreach (var b in fresh) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (var phase in new [] { "Update", "LateUpdate" })
				foreach (var b in Behaviours ().Where (b => b.started))
					if (b.gameObject.activeSelf)
						b.Call (phase);
			foreach (var agent in Active ().SelectMany (o => o.GetComponents<NavMeshAgent> ()).ToList ())
				agent.Move ();
			objects.RemoveAll (o => o.dueTime <= time);
		}

		public static void DrawGizmos ()
		{
			Behaviours ().ForEach (b => b.Call ("OnDrawGizmos"));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color (0, 0, 0, 1);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string active, requested;

		public static void LoadScene (string sceneName)
		{
			if (builders.ContainsKey (sceneName))
				requested = sceneName;
			else
				Console.WriteLine ("no scene named " + sceneName);
		}

		/// <summary>
		/// Returns nothing, unlike Unity, which returns an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync (string sceneName)
		{
			LoadScene (sceneName);
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = active };
		}

		internal static void Load ()
		{
			if (requested == null)
				return;
			PlayerLoop.objects.Clear ();
			active = requested;
			requested = null;
			builders [active] ();
		}
	}
}
