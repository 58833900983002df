// Replacement for iTween, not the original library: written from the calls in the game's
// scripts. Each tween is a component on the object it moves, scales or turns, driven by the
// engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float elapsed;
	bool began, paused;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	public static void Pause (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) tween.paused = true;
	}

	public static void Resume (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) tween.paused = false;
	}

	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			tween.enabled = false;
			Destroy (tween);
		}
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	bool Local { get { return args.ContainsKey ("islocal") && (bool)args["islocal"]; } }

	Vector3 Value {
		get {
			if (kind == "scale") return transform.localScale;
			// Rotation is always local here, whatever islocal says; iTween's RotateTo turns the
			// world rotation unless islocal is set.
			if (kind == "rotate") return transform.localRotation.eulerAngles;
			return Local ? transform.localPosition : transform.position;
		}
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	static float Ease (EaseType ease, float t) {
		if (ease == EaseType.easeOutBack) {
			t -= 1f;
			return t * t * (2.70158f * t + 1.70158f) + 1f;
		}
		if (ease == EaseType.easeOutBounce) {
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
		return t;
	}

	void Update () {
		if (paused) return;
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0f);
		if (elapsed < delay) return;
		if (!began) {
			began = true;
			from = Value;
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		}
		float progress = (elapsed - delay) / Number ("time", 1f);
		LoopType loop = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none && progress >= 1f) {
			Value = to;
			enabled = false;
			Destroy (this);
			if (args.ContainsKey ("oncomplete")) {
				GameObject target = args.ContainsKey ("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				target.SendMessage ((string)args["oncomplete"]);
			}
			return;
		}
		if (loop == LoopType.loop) progress %= 1f;
		if (loop == LoopType.pingPong) {
			progress %= 2f;
			if (progress > 1f) progress = 2f - progress;
		}
		EaseType ease = args.ContainsKey ("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		Value = from + (to - from) * Ease (ease, progress);
	}
}
