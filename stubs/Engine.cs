// Stand-in for the Unity engine, which is not on these machines: the objects, components and
// frame loop that the scripts in src/ use, and the few members the host program calls to load
// scenes, run a frame and deliver input. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Stand-in only: the host's side of the engine (scenes, frames, prefabs).</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		public static void Register (string name, Action build) => scenes[name] = build;

		/// <summary>Clears the loaded scene and builds the named one.</summary>
		public static void Load (string name)
		{
			scene.Clear ();
			scenes[name] ();
		}

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab (GameObject asset)
		{
			Remove (asset);
			return asset;
		}

		/// <summary>Start for new scripts, then Update for the started ones, then the frame's destroys.</summary>
		public static void Frame ()
		{
			foreach (var script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
			foreach (var script in Scripts ().Where (s => s.started))
				Send (script, "Update");
			destroyed.ForEach (Remove);
			destroyed.Clear ();
			Input.down.Clear ();
		}

		static List<MonoBehaviour> Scripts () => scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Remove (GameObject gameObject)
		{
			scene.Remove (gameObject);
			gameObject.children.ForEach (Remove);
		}

		/// <summary>Calls the named method, private included; like the engine, logs what it throws and goes on.</summary>
		internal static void Send (Component target, string method, params object[] args)
		{
			var found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				found?.Invoke (target, found.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}

		/// <summary>Copies the object, its children and its components' public fields into the scene;
		/// references to parts of the copied object point at their copies.</summary>
		internal static GameObject Clone (GameObject original)
		{
			var copies = new Dictionary<Object, Object> ();
			var clone = Copy (original, copies);
			clone.name = original.name + "(Clone)";
			foreach (var pair in copies.Where (p => p.Key is Component))
				foreach (var field in pair.Key.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					var value = field.GetValue (pair.Key);
					field.SetValue (pair.Value, value is Object part && copies.TryGetValue (part, out var copy) ? copy : value);
				}
			return clone;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject (original.name);
			copies[original] = copy;
			foreach (var component in original.components)
				copies[component] = component is Transform ? copy.transform : copy.AddComponent (component.GetType ());
			foreach (var child in original.children)
				copy.children.Add (Copy (child, copies));
			return copy;
		}
	}

	public class Object
	{
		public string name;

		public static GameObject Instantiate (GameObject original) => Engine.Clone (original);

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = Engine.Clone (original);
			clone.transform.position = position;
			return clone;
		}

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.destroyed.Add (gameObject);
		}

		/// <summary>The scene's objects and components of the type, as an array of that type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			var found = Engine.scene.SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();
			var result = (Object[]) Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal readonly List<GameObject> children = new List<GameObject> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform => (Transform) components[0];

		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));

		public Component AddComponent (Type type)
		{
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string method, object value = null)
		{
			foreach (var component in components.ToList ())
				Engine.Send (component, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void SetParent (Transform parent) => parent.gameObject.children.Add (gameObject);

		/// <summary>Nothing is rotated here, so local directions are world directions.</summary>
		public Vector3 TransformDirection (Vector3 direction) => direction;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>A unit box around the object's position.</summary>
	public class Collider : Component
	{
	}

	/// <summary>Plain physics: a flat ground at y = 0, and trigger entries into other colliders.</summary>
	public class CharacterController : Collider
	{
		readonly List<Collider> touching = new List<Collider> ();

		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			var p = transform.position;
			p = new Vector3 (p.x + motion.x, Math.Max (0, p.y + motion.y), p.z + motion.z);
			transform.position = p;
			isGrounded = p.y <= 0;
			foreach (Collider other in FindObjectsOfType (typeof (Collider))) {
				var o = other.transform.position;
				bool inside = other != this && Math.Abs (o.x - p.x) <= .5f && Math.Abs (o.y - p.y) <= .5f && Math.Abs (o.z - p.z) <= .5f;
				if (!inside)
					touching.Remove (other);
				else if (!touching.Contains (other)) {
					touching.Add (other);
					gameObject.SendMessage ("OnTriggerEnter", other);
				}
			}
		}
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float aspect = 16 / 9f;

		public static Camera main => Engine.scene.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			var c = transform.position;
			return new Vector3 (c.x + (v.x - .5f) * 2 * orthographicSize * aspect, c.y + (v.y - .5f) * 2 * orthographicSize, c.z + v.z);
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

		public static Vector3 zero => new Vector3 (0, 0, 0);

		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);

		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color (0, 0, 0, 1);
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly HashSet<string> down = new HashSet<string> ();

		public static float GetAxis (string axis) => axes.GetValueOrDefault (axis);

		public static bool GetKeyDown (string key) => down.Contains (key);

		/// <summary>Stand-in only: the host holds an axis at a value until it sets another.</summary>
		public static void SetAxis (string axis, float value) => axes[axis] = value;

		/// <summary>Stand-in only: the key goes down for the next frame.</summary>
		public static void PressKey (string key) => down.Add (key);
	}

	public static class Time
	{
		public static float deltaTime = 1 / 60f;
	}

	public static class Application
	{
		public static string streamingAssetsPath => System.IO.Path.Combine (AppContext.BaseDirectory, "StreamingAssets");
	}
}
