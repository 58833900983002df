// Stand-in for 2D Toolkit (tk2dSprite, tk2dButton, tk2dSpriteAnimator), not the real library: the
// members that the game's scripts call, working on blank placeholder art, and printing what they
// show.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	// The sprite collection: blank placeholders, one id for each name asked for.
	static readonly List<string> spriteNames = new List<string> ();
	Color spriteColor = new Color (1f, 1f, 1f, 1f);
	int spriteId = -1;

	public Color color {
		get { return spriteColor; }
		set {
			if ((spriteColor.a > 0f) != (value.a > 0f)) Engine.Print (name + (value.a > 0f ? " shown" : " hidden"));
			spriteColor = value;
		}
	}

	public int GetSpriteIdByName (string spriteName) {
		if (!spriteNames.Contains (spriteName)) spriteNames.Add (spriteName);
		return spriteNames.IndexOf (spriteName);
	}

	public void SetSprite (int newSpriteId) {
		if (newSpriteId != spriteId) Engine.Print (name + " sprite " + spriteNames[newSpriteId]);
		spriteId = newSpriteId;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public void Play () { Engine.Print (name + " animation plays"); }
	public void Stop () { Engine.Print (name + " animation stops"); }
}

/// <summary>A click (press and release while enabled) sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;
	bool pressed;

	void OnMouseDown () { pressed = enabled; }

	void OnMouseUp () {
		if (pressed && enabled) targetObject.SendMessage (messageName);
		pressed = false;
	}
}
