// Stand-in for the Unity engine, the host that loads these screens: not rebuilt, only the members
// that src/ and example/ call. PlayerPrefs stores in memory, Physics.Raycast finds the object under
// the ray, and what a player would see or hear (objects shown, levels loaded, sounds) is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class GameObject {
		// The objects of the screen that is loaded.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}
		public GameObject gameObject { get { return this; } }
		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public void SetActive(bool value) {
			activeSelf = value;
			Console.WriteLine(name + (value ? " shown" : " hidden"));
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.WriteLine(message); }
	}

	// A box one unit wide around its object's position.
	public class Collider : Component { }

	public class TextMesh : Component {
		public string text;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { Console.WriteLine("Play " + clip.name); }
	}

	public class Camera : Component {
		public static Camera main;
		// A screen point maps straight onto the world's x and y.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (var o in GameObject.scene) {
				var p = o.transform.position;
				if (o.activeSelf && Math.Abs(p.x - ray.origin.x) < 0.5f && Math.Abs(p.y - ray.origin.y) < 0.5f)
					hit.collider = o.GetComponent<Collider>();
				if (hit.collider != null) return true;
			}
			return false;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Set by the host while the mouse button is released.
		public static bool released;
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") {
			return values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { values.Clear(); }
		static void Set(string key, object value) {
			values[key] = value;
			Console.WriteLine("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// No Android device here: each call to Java is printed.
	public class AndroidJavaObject {
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string method, params object[] args) { Print(method, args); }
		public T CallStatic<T>(string method, params object[] args) {
			Print("static " + method, args);
			return (T)(object)new AndroidJavaObject(className);
		}
		void Print(string method, object[] args) {
			Console.WriteLine("Android " + className + "." + method + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
