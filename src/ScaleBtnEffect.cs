using UnityEngine;

/// <summary>
/// Makes a part or button pulse while it waits to be used: an endless scale tween, which Drag
/// pauses while the part is held and resumes after a miss.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
