// A small working replacement for iTween, an outside tweening library that no registry serves:
// MoveTo puts the object's y where the tween ends, and prints the move.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		target.transform.position.y = (float)args["y"];
		Console.WriteLine("iTween " + target.name + " moves to y " + args["y"]);
	}
}
