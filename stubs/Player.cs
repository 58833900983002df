// Stand-in for the Unity player: the scenes' wiring (the build list, with only the objects that
// a blank placeholder can't stand for) and the phone's touch screen, driven by typed commands.
// It is the program's start.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Player {

	public static void Main () {
		Start (Console.Out);
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	/// <summary>Loads level 0 and runs its first frame.</summary>
	public static void Start (TextWriter output) {
		Engine.output = output;
		Engine.buildLevel = Build;
		Engine.Load (0);
		Engine.Frame ();
	}

	/// <summary>tap NAME, drag NAME TARGET, drag NAME X Y, or wait SECONDS.</summary>
	public static void Run (string command) {
		string[] words = command.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if (words.Length == 0) return;
		if (words[0] == "wait" && words.Length == 2 && Number (words[1], out x)) {
			for (int frame = (int)Math.Round (x / Time.deltaTime); frame > 0; frame--) Engine.Frame ();
		} else if (words[0] == "tap" && words.Length == 2) {
			Touch (words[1], null);
		} else if (words[0] == "drag" && words.Length == 3) {
			GameObject target = GameObject.Find (words[2]);
			if (target == null) Engine.Print ("no " + words[2] + " to drag onto");
			else Touch (words[1], target.transform.position);
		} else if (words[0] == "drag" && words.Length == 4 && Number (words[2], out x) && Number (words[3], out y)) {
			Touch (words[1], new Vector3 (x, y, 0f));
		} else {
			Engine.Print ("unknown command: " + command);
		}
	}

	static bool Number (string word, out float value) {
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>A finger touches the object, moves to the point if one is given, and lifts: a frame each.</summary>
	static void Touch (string name, Vector3? to) {
		GameObject touched = GameObject.Find (name);
		if (touched == null) {
			Engine.Print ("no " + name + " to touch");
			return;
		}
		Input.mousePosition = touched.transform.position;
		Engine.pressed = touched;
		Engine.Frame ();
		if (to != null) {
			Input.mousePosition = to.Value;
			Engine.held = touched;
			Engine.Frame ();
		}
		Engine.released = touched;
		Engine.Frame ();
		Vector3 at = touched.transform.position;
		Engine.Print (touched.destroyed ? name + " is gone" : string.Format (CultureInfo.InvariantCulture, "{0} at ({1:F2}, {2:F2})", name, at.x, at.y));
	}

	/// <summary>
	/// The build list: each level gets an object named after its script, with that script on it,
	/// and the buttons; everything else the scripts look up comes as a blank placeholder.
	/// </summary>
	static void Build (int level) {
		if (level == 0) {
			GameObject menu = Script<main_menu> ("main_menu");
			Button ("play_button", menu, "play_button");
			Button ("rate_us_button", menu, "rate_us_button");
		} else if (level == 1) {
			Script<loading_scene> ("loading_scene");
		} else if (level == 2) {
			GameObject making = Script<making_scene> ("making_scene");
			Button ("wire", making, "Wire");
			foreach (string colour in new[] { "green", "feroza", "yellow", "red", "purple" }) Button (colour, making, colour).tag = "colors";
			making.GetComponent<making_scene> ().shades = GameObject.Find ("shades");
		} else if (level == 3) {
			Script<fixing_scene> ("fixing_scene");
		} else if (level == 4) {
			Script<packing_scene> ("packing_scene");
		} else if (level == 5) {
			Button ("shutter", Script<truck_scene> ("truck_scene"), "shutter");
		}
	}

	static GameObject Script<T> (string name) where T : MonoBehaviour {
		GameObject scene = GameObject.Find (name);
		scene.AddComponent<T> ();
		return scene;
	}

	static GameObject Button (string name, GameObject target, string message) {
		GameObject button = GameObject.Find (name);
		button.AddComponent<BoxCollider> ();
		tk2dButton tk = button.AddComponent<tk2dButton> ();
		tk.targetObject = target;
		tk.messageName = message;
		return button;
	}
}
