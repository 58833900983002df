/*
 * Runs a step-by-step phone assembly: memory card and SIM, then battery, battery cover and two
 * nuts, then a screwdriver that tightens each nut before the scene celebrates and loads scene
 * index 4. Each stage tweens its parts into view with iTween, and an oncomplete callback on this
 * object adds Drag and ScaleBtnEffect so the part can be dragged. The public methods then tween a
 * dropped part to its fixed local slot. The paired steps count finished placements in count1 and
 * count2, which Update polls to start the next stage. The GameManager screw1 and screw2 flags
 * choose which nut the screwdriver works on.
 */
using UnityEngine;
using System.Collections;

public class fixing_scene : MonoBehaviour {
	
	/// <summary>
	/// Number of memory card and SIM placements finished; when it reaches 2, Update starts the
	/// battery stage and resets it.
	/// </summary>
	int count1;
	/// <summary>
	/// Number of nuts seated; when it reaches 2, Update slides in the screwdriver and resets it.
	/// </summary>
	int count2;
	
	// Use this for initialization
	void Start () {
	
		// The screw flags live on GameManager rather than on this object, so they are cleared here
		// before the screwdriver stage reads them.
		count1 = count2 = 0;
		
		GameManager.Instance.screw1 = GameManager.Instance.screw2 = false;
		
		GameObject.Find ("indication1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("indication2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("indication3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
	    GameObject.Find ("indication6").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find ("indication7").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		
		
		// Picks the phone body and matching battery cover sprites from the colour flag on
		// GameManager. The blocks are independent ifs, so if several flags are true, the last one
		// in the order green, feroza, yellow, red, purple wins. With none true, the scene's own
		// sprites stay.
		if(GameManager.Instance.green)
		{
		    GameObject.Find ("mobile").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName ("4"));	
		    GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().GetSpriteIdByName ("d 1"));
		}
		
		if(GameManager.Instance.feroza)
		{
		    GameObject.Find ("mobile").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName ("5"));
		    GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().GetSpriteIdByName ("f"));
		}
		
		if(GameManager.Instance.yellow)
		{
		    GameObject.Find ("mobile").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName ("3 1"));
		    GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().GetSpriteIdByName ("c 1"));
		}
		
		if(GameManager.Instance.red)
		{
		    GameObject.Find ("mobile").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName ("mobile-1-stage-copy 1"));
		    GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().GetSpriteIdByName ("a 1"));
		}
		
		if(GameManager.Instance.purple)
		{
		    GameObject.Find ("mobile").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName ("2 1"));
		    GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("battery_cover").GetComponent<tk2dSprite>().GetSpriteIdByName ("b 1"));
		}
		
		// All three slides share a 0.5 s duration and a 0.25 s delay, so they land together. Only
		// the SIM tween carries the callback, which makes both parts draggable.
		iTween.MoveTo (GameObject.Find ("text1"), iTween.Hash ("y", -0.007476799f, "time", 0.5f, "delay", 0.25f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("memory_card"), iTween.Hash ("y", -1.13f, "time", 0.5f, "delay", 0.25f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("sim"), iTween.Hash ("y", -1.13f, "time", 0.5f, "delay", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// The memory card and SIM become draggable only after they finish sliding in, so they cannot
	/// be grabbed in mid-tween.
	/// </summary>
	void Start_action () {
		GameObject.Find ("memory_card").AddComponent <Drag> ();
		GameObject.Find ("memory_card").AddComponent <ScaleBtnEffect> ();
		GameObject.Find ("sim").AddComponent <Drag> ();
		GameObject.Find ("sim").AddComponent <ScaleBtnEffect> ();
	}
	
	/// <summary>
	/// Public entry point called from outside this class. It snaps the memory card to its slot, and
	/// count1 rises only when the tween completes.
	/// </summary>
	public void memory_card () {
		iTween.MoveTo (GameObject.Find ("memory_card"), iTween.Hash ("x", -0.9776835f, "y", -0.5862256f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "memory_card_action", "oncompletetarget", gameObject));
	}
	
	void memory_card_action () {
		// Together with sim_action, this brings count1 to 2, which Update turns into the battery
		// stage.
		count1++;
		// Sorting order 2 draws the placed part above the phone. Later parts use 3, 4 and 5, so
		// each layer covers the one beneath it.
		GameObject.Find ("memory_card").GetComponent<Renderer>().sortingOrder = 2;
	}
	
	public void sim () {
		iTween.MoveTo (GameObject.Find ("sim"), iTween.Hash ("x", -0.1525625f, "y", -0.61f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "sim_action", "oncompletetarget", gameObject));
	}
	
	void sim_action () {
		count1++;
		GameObject.Find ("sim").GetComponent<Renderer>().sortingOrder = 2;
	}
	
	/// <summary>
	/// Invoked by name from Update 0.25 s after both the card and the SIM are in place.
	/// </summary>
	void next1 () {
		iTween.MoveTo (GameObject.Find ("text2"), iTween.Hash ("y", -0.007476799f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("battery"), iTween.Hash ("x", 2.38f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "next1_action", "oncompletetarget", gameObject));
	}
	
	void next1_action () {
		GameObject.Find ("battery").AddComponent <Drag> ();
		GameObject.Find ("battery").AddComponent <ScaleBtnEffect> ();
	}
	
	public void battery () {
		// The battery instruction text is hidden as soon as the battery is dropped, before its
		// tween finishes.
		GameObject.Find ("text2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		iTween.MoveTo (GameObject.Find ("battery"), iTween.Hash ("x", -0.6206232f, "y", -0.8354099f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "battery_action1", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Chains the next part. The cover starts sliding in only 0.25 s after the battery is seated,
	/// and it becomes draggable in battery_action2 once it arrives.
	/// </summary>
	void battery_action1 () {
		GameObject.Find ("battery").GetComponent<Renderer>().sortingOrder = 3;
		iTween.MoveTo (GameObject.Find ("battery_cover"), iTween.Hash ("x", 2.38f, "delay", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "battery_action2", "oncompletetarget", gameObject));
	}
	
	void battery_action2 () {
		GameObject.Find ("battery_cover").AddComponent <Drag> ();
		GameObject.Find ("battery_cover").AddComponent <ScaleBtnEffect> ();
	}
	
	public void battery_cover () {
		iTween.MoveTo (GameObject.Find ("battery_cover"), iTween.Hash ("x", -0.5628299f, "y", -0.8424934f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "battery_cover_action1", "oncompletetarget", gameObject));
	}
	
	void battery_cover_action1 () {
		GameObject.Find ("battery_cover").GetComponent<Renderer>().sortingOrder = 4;
		// The nuts parent slides in as one object, but nut1 and nut2 are made draggable
		// separately, so each can be placed on its own.
		iTween.MoveTo (GameObject.Find ("nuts"), iTween.Hash ("x", 0f, "delay", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "battery_cover_action2", "oncompletetarget", gameObject));
	}
	
	void battery_cover_action2 () {
		GameObject.Find ("nut1").AddComponent <Drag> ();
		GameObject.Find ("nut1").AddComponent <ScaleBtnEffect> ();
		GameObject.Find ("nut2").AddComponent <Drag> ();
		GameObject.Find ("nut2").AddComponent <ScaleBtnEffect> ();
	}
	
	public void nut1 () {
		iTween.MoveTo (GameObject.Find ("nut1"), iTween.Hash ("x", -1.3465f, "y", -1.186929f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "nut1_action", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Each seated nut raises count2 and switches to the nuts-copy-3 sprite. After both are seated,
	/// Update calls next2.
	/// </summary>
	void nut1_action () {
		count2++;
		GameObject.Find ("nut1").GetComponent<Renderer>().sortingOrder = 5;
		GameObject.Find ("nut1").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("nut1").GetComponent<tk2dSprite>().GetSpriteIdByName ("nuts-copy-3"));
	}
	
	public void nut2 () {
		iTween.MoveTo (GameObject.Find ("nut2"), iTween.Hash ("x", 0.197595f, "y", -1.2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "nut2_action", "oncompletetarget", gameObject));
	}
	
	void nut2_action () {
		count2++;
		GameObject.Find ("nut2").GetComponent<Renderer>().sortingOrder = 5;
		GameObject.Find ("nut2").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("nut2").GetComponent<tk2dSprite>().GetSpriteIdByName ("nuts-copy-3"));
	}
	
	void next2 () {
		iTween.MoveTo (GameObject.Find ("screw_driver"), iTween.Hash ("x", 1.82f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "next2_action", "oncompletetarget", gameObject));
	}
	
	void next2_action () {
		GameObject.Find ("screw_driver").AddComponent <Drag> ();
		GameObject.Find ("screw_driver").AddComponent <ScaleBtnEffect> ();
		// Setting screw1 makes nut1 the screwdriver's first target.
		GameManager.Instance.screw1 = true;
	}
	
	
	/// <summary>
	/// Sends the screwdriver to nut1 while screw1 is set and to nut2 while screw2 is set. With
	/// neither set, as before next2 has run, the call does nothing. Both moves finish in
	/// screwdriver_action1.
	/// </summary>
	public void screwdriver () {
		if (GameManager.Instance.screw1)
		iTween.MoveTo (GameObject.Find ("screw_driver"), iTween.Hash ("x", -1.31322f, "y", -1.205866f, "islocal", true, "time", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "screwdriver_action1", "oncompletetarget", gameObject));
		
		if (GameManager.Instance.screw2)
		iTween.MoveTo (GameObject.Find ("screw_driver"), iTween.Hash ("x", 0.2406196f, "y", -1.210574f, "islocal", true, "time", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "screwdriver_action1", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Plays the tightening animation on whichever nut the flags select, then advances the flags.
	/// On the first pass (screw1 true), nut1 tilts to 40 degrees. After 0.35 s, it and the driver
	/// wobble with 0.025 s ping-pong rotations (nut 40 to 46 degrees, driver -3 to 3) for 3 s while
	/// the sound plays.
	/// </summary>
	IEnumerator screwdriver_action1 () {
		yield return new WaitForSeconds (0.1f);
		
		if (GameManager.Instance.screw1)
		GameObject.Find ("nut1").transform.localRotation = Quaternion.Euler (0, 0, 40);
		
		if (GameManager.Instance.screw2)
		GameObject.Find ("nut2").transform.localRotation = Quaternion.Euler (0, 0, 40);
		
		GameObject.Find ("screw_driver").transform.localRotation = Quaternion.Euler (0, 0, -3);
		
		yield return new WaitForSeconds (0.25f);
		
		GameObject.Find ("screw_sound").GetComponent <AudioSource> ().Play ();
		
		if (GameManager.Instance.screw1)
		iTween.RotateTo (GameObject.Find ("nut1"), iTween.Hash ("z", 46f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		if (GameManager.Instance.screw2)
		iTween.RotateTo (GameObject.Find ("nut2"), iTween.Hash ("z", 46f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		iTween.RotateTo (GameObject.Find ("screw_driver"), iTween.Hash ("z", 3f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds (3f);
		
		GameObject.Find ("screw_sound").GetComponent <AudioSource> ().Stop ();
		
		// iTween.Stop is needed because ping-pong loops never end on their own. The fixed 43
		// degree angle then leaves the nut between its two wobble extremes.
		if (GameManager.Instance.screw1)
		{
			iTween.Stop (GameObject.Find ("nut1"));
			GameObject.Find ("nut1").transform.localRotation = Quaternion.Euler (0,0, 43);
		}
		
		if (GameManager.Instance.screw2)
		{
			iTween.Stop (GameObject.Find ("nut2"));
			GameObject.Find ("nut2").transform.localRotation = Quaternion.Euler (0,0, 43);
		}
		
		iTween.Stop (GameObject.Find ("screw_driver"));
		GameObject.Find ("screw_driver").transform.localRotation = Quaternion.Euler (0, 0, 0);
		
		// On the first pass, the driver moves back to its waiting spot. On the second pass, screw2
		// is cleared before the final check below, and the driver leaves the screen with
		// screwdriver_action2 as its completion.
		if (GameManager.Instance.screw1)
		iTween.MoveTo (GameObject.Find ("screw_driver"), iTween.Hash ("x", 2.76f, "y", -0.4584488f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		
		if (GameManager.Instance.screw2)
		{
			GameManager.Instance.screw2 = false;
			iTween.MoveTo (GameObject.Find ("screw_driver"), iTween.Hash ("x", 5.31f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "screwdriver_action2", "oncompletetarget", gameObject));
		}
		
		yield return new WaitForSeconds (0.5f);
		
		// The driver becomes draggable again only after the 0.5 s return, and the flags switch
		// from nut1 to nut2, so the next screwdriver call targets the second nut. On the second
		// pass, screw1 is already false and this block is skipped.
		if (GameManager.Instance.screw1)
		{
		    GameObject.Find ("screw_driver").AddComponent <ScaleBtnEffect> ();
		    GameObject.Find ("screw_driver").AddComponent <Drag> ();
		    GameManager.Instance.screw1 = false;
		    GameManager.Instance.screw2 = true;
		}
	}
	
	/// <summary>
	/// Final step: plays the celebration sound and particles, then loads scene index 4 after 2.5 s.
	/// </summary>
	IEnumerator screwdriver_action2 () {
		yield return new WaitForSeconds (0.01f);
		celebrations ();
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel (4);
	}
	
	void celebrations () {
		GameObject.Find ("excellent").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("task_particles").GetComponent <ParticleSystem> ().Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Resetting each counter to 0 when it reaches 2 makes each stage start only once from this
		// polling.
		if (count1 == 2) {
			count1 = 0;
			// text1 is hidden at once, while next1 waits 0.25 s.
			GameObject.Find ("text1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			Invoke ("next1", 0.25f);
		}
		
		if (count2 == 2) {
			count2 = 0;
			Invoke ("next2", 0.25f);
		}
	}
}
