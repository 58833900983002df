/*
 * Animates the title screen: the title drops in, the play and rate buttons grow from zero scale
 * after 1.5 s, and looping coroutines flash the signal and battery cell sprites and repeat a
 * battery sound. The buttons stay disabled until the rate button's scale tween calls Start_action,
 * so neither can be pressed while still growing. Play loads scene index 2, and rate opens a store
 * page through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		GameObject.Find ("battery_cell2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("battery_cell3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("battery_cell4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("wifi_signal1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("wifi_signal2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		
		// Both buttons are disabled and scaled to zero here, and both come back when the entrance
		// tween completes.
		GameObject.Find ("play_button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("rate_us_button").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find ("play_button").transform.localScale = new Vector2 (0f, 0f);
		GameObject.Find ("rate_us_button").transform.localScale = new Vector2 (0f, 0f);
		
		// signals, battery_sound and battery_cells each restart themselves by name at the end, so
		// they keep looping. sound runs only once.
		StartCoroutine ("signals");
		StartCoroutine ("battery_sound");
		StartCoroutine ("battery_cells");
		StartCoroutine ("sound");
		
		iTween.MoveTo (GameObject.Find ("title"), iTween.Hash ("y", 2.095644f, "delay", 0.25f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (GameObject.Find ("play_button"), iTween.Hash ("x", 1f, "y", 1f, "delay", 1.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (GameObject.Find ("rate_us_button"), iTween.Hash ("x", 1f, "y", 1f, "delay", 1.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Start_action", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// One cycle lasts 0.75 s: signal 1 appears at 0.25 s, signal 2 at 0.5 s, both are hidden at
	/// 0.75 s, and then a fresh run starts.
	/// </summary>
	IEnumerator signals () {
		yield return new WaitForSeconds (0.25f);
		GameObject.Find ("wifi_signal1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.25f);
		GameObject.Find ("wifi_signal2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.25f);
		GameObject.Find ("wifi_signal1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("wifi_signal2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		StartCoroutine ("signals");
	}
	
	/// <summary>
	/// Plays the battery sound 0.5 s into every 3 s cycle.
	/// </summary>
	IEnumerator battery_sound () {
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("battery_sound").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.5f);
		StartCoroutine ("battery_sound");
	}
	
	/// <summary>
	/// Fills cells 2, 3 and 4 at 0.75, 1.5 and 2.25 s and empties them at 3 s, giving a repeating 3
	/// s charge pattern. Cell 1 is never changed here.
	/// </summary>
	IEnumerator battery_cells () {
		yield return new WaitForSeconds (0.75f);
		GameObject.Find ("battery_cell2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.75f);
		GameObject.Find ("battery_cell3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.75f);
		GameObject.Find ("battery_cell4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.75f);
		GameObject.Find ("battery_cell2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("battery_cell3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("battery_cell4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		StartCoroutine ("battery_cells");
	}
	/// <summary>
	/// Timed to the entrance tweens: the title sound at 0.25 s matches the title's delay, and the
	/// buttons sound at 1.5 s matches the buttons' delay.
	/// </summary>
	IEnumerator sound () {
		
		yield return new WaitForSeconds (0.25f);
		GameObject.Find ("title_sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (1.25f);
		GameObject.Find ("buttons_sound").GetComponent<AudioSource>().Play ();
	}
	
	void Start_action () {
		GameObject.Find ("play_button").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("rate_us_button").GetComponent<tk2dButton>().enabled = true;
	}
	
	void play_button () {
		Application.LoadLevel (2);
	}
	
	void rate_us_button () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.daltalix.mobile.phone.factory");
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
