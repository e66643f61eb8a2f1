// The start: plays the host (Unity) for one screen. It builds the screen as its scene would hold it,
// stores each Key=Value in PlayerPrefs, runs Start, then calls or taps each word, and prints the
// texts that the screen set.
//   dotnet run -- SCREEN [Key=Value]... [WORD]...
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Play(Build(args[0]), args.Skip(1).ToArray());
		foreach (var o in GameObject.scene) {
			var text = o.GetComponent<TextMesh>();
			if (text != null && text.text != null) Console.WriteLine(o.name + " text:" + text.text);
		}
	}

	// A GameObject carrying the script, one for each of its public fields, and the main camera.
	public static MonoBehaviour Build(string screen) {
		GameObject.scene.Clear();
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		var script = (MonoBehaviour)new GameObject(screen).AddComponent(Type.GetType(screen));
		int spot = 0;
		foreach (var field in script.GetType().GetFields()) {
			if (field.FieldType == typeof(GameObject)) {
				var o = new GameObject(field.Name);
				o.AddComponent<TextMesh>();
				o.AddComponent<Collider>();
				o.transform.position = new Vector3(++spot, 1, 0);
				field.SetValue(script, o);
			} else if (field.FieldType == typeof(Camera)) {
				field.SetValue(script, new GameObject(field.Name).AddComponent<Camera>());
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip { name = field.Name });
			}
		}
		return script;
	}

	public static void Play(MonoBehaviour script, params string[] args) {
		foreach (var pair in args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2))) {
			if (int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
			else PlayerPrefs.SetString(pair[0], pair[1]);
		}
		Call(script, "Start");
		foreach (var word in args.Where(a => !a.Contains('='))) {
			if (script.GetType().GetMethod(word, BindingFlags.Public | BindingFlags.Instance) != null) {
				Call(script, word);
				continue;
			}
			// The mouse button is released over the object, and the frame's Update sees it.
			Input.mousePosition = GameObject.scene.Find(o => o.name == word).transform.position;
			Input.released = true;
			Call(script, "Update");
			Input.released = false;
		}
	}

	static void Call(MonoBehaviour script, string method) {
		script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);
	}
}
