/*
 * Drives a step-by-step assembly sequence in which the player picks a colour, places a motherboard
 * and three parts, then a wire and two nuts, screws both nuts, and finally adds case, screen and
 * keypad before scene index 1 loads. Almost every step is an iTween move whose oncomplete callback
 * is named as a string and sent to this GameObject, and that callback adds Drag and ScaleBtnEffect
 * to the next piece or enables its button, so each piece becomes usable only after the previous
 * animation ends. The public methods (motherboard, chip, wire, Case and others) snap a piece into
 * its slot, and their *_action callbacks finish the placement and raise count1 or count2. Update
 * polls those counters and starts the celebration and next stage when either reaches three. Flags
 * on GameManager.Instance record the chosen colour and which nut the screwdriver works on.
 */
using UnityEngine;
using System.Collections;

public class making_scene : MonoBehaviour {
	/// <summary>
	/// Re-read from the "colors" tag each time it is used, so it holds whichever tagged objects
	/// exist at that moment.
	/// </summary>
	private GameObject[] colors;
	/// <summary>
	/// count1 counts chip, cell and jeck placements, and count2 counts wire, nut1 and nut2
	/// placements. Update resets each one to 0 when it reaches 3.
	/// </summary>
	private int count1,count2;
	/// <summary>
	/// Assigned in the Inspector. It is hidden in Start and shown once the motherboard reaches its
	/// slot.
	/// </summary>
	public GameObject shades;
	/// <summary>
	/// Cached in Start before it is deactivated, because GameObject.Find cannot locate inactive
	/// objects. keypad_action1 turns it back on.
	/// </summary>
	private GameObject taskparticles;

	// Use this for initialization
	void Start () {
		// The wire button stays disabled until next1_action, so it cannot be pressed before the
		// first three parts are in.
		GameObject.Find("wire").GetComponent<tk2dButton>().enabled = false;
		taskparticles = GameObject.Find("taskparticles");
		taskparticles.SetActive(false);

		// The colour buttons stay disabled while the clouds slide in, and Start_action re-enables
		// them.
		colors = GameObject.FindGameObjectsWithTag("colors");
		foreach(GameObject i in colors) {
			i.GetComponent<tk2dButton>().enabled = false;
		}

		// These flags live on GameManager.Instance, outside this component, so they are cleared
		// here at scene start.
		GameManager.Instance.green = GameManager.Instance.feroza = GameManager.Instance.yellow = GameManager.Instance.red = GameManager.Instance.purple = false;
		
		count1 = count2 = 0;
		// With both flags false, screwdriver() does nothing until next2_action sets screw1.
		GameManager.Instance.screw1 = GameManager.Instance.screw2 = false;

		shades.SetActive(false);

		// Alpha 0 hides all eight indication sprites, and no method in this class makes them
		// visible again.
		GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication5").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication6").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication7").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication8").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

		// The five clouds move to x = 2.718215 at 0.25 s intervals, and each move lasts 1 s.
		// cloud5, delayed 1.25 s, arrives at 2.25 s, and its oncomplete then calls Start_action.
		iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", 2.718215f, "delay", 0.25f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", 2.718215f, "delay", 0.50f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", 2.718215f, "delay", 0.75f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud4"), iTween.Hash("x", 2.718215f, "delay", 1.00f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud5"), iTween.Hash("x", 2.718215f, "delay", 1.25f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Start_action", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Runs only after the last cloud arrives, so no colour can be chosen while the clouds are
	/// still moving.
	/// </summary>
	void Start_action() {
		colors = GameObject.FindGameObjectsWithTag("colors");
		foreach(GameObject i in colors) {
			i.GetComponent<tk2dButton>().enabled = true;
		}
	}

	/// <summary>
	/// Each colour handler sets its own GameManager flag and swaps the "mobile" sprite to a named
	/// sprite. It then calls colors_out, which disables every colour button, so only the first
	/// colour chosen takes effect.
	/// </summary>
	void green() {
		GameManager.Instance.green = true;

		GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("mobile-1-stage-copy"));

		colors_out();
	}

	void feroza() {
		GameManager.Instance.feroza = true;

		GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("x"));

		colors_out();
	}
	
	void yellow() {
		GameManager.Instance.yellow = true;

		GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("s"));

		colors_out();
	}
	
	void red() {
		GameManager.Instance.red = true;

		GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("dsd"));

		colors_out();
	}
	
	void purple() {
		GameManager.Instance.purple = true;

		GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("swd"));

		colors_out();
	}

	/// <summary>
	/// Disabling the buttons first blocks a second pick. The clouds then leave to x = 5.94 over 0.5
	/// s. The motherboard starts after 0.75 s and arrives at 1.75 s, when colors_out_action makes
	/// it draggable.
	/// </summary>
	void colors_out() {
		colors = GameObject.FindGameObjectsWithTag("colors");
		foreach(GameObject i in colors) {
			i.GetComponent<tk2dButton>().enabled = false;
		}

		iTween.MoveTo(GameObject.Find("cloud1"), iTween.Hash("x", 5.94f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("cloud2"), iTween.Hash("x", 5.94f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("cloud3"), iTween.Hash("x", 5.94f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("cloud4"), iTween.Hash("x", 5.94f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("cloud5"), iTween.Hash("x", 5.94f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("motherboard"), iTween.Hash("x", 2.407843F, "delay", 0.75f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "colors_out_action", "oncompletetarget", this.gameObject));
	}

	void colors_out_action() {
		// Drag and ScaleBtnEffect are added only now, so the motherboard cannot be handled while
		// it is still sliding in.
		GameObject.Find("motherboard").AddComponent<ScaleBtnEffect>();
		GameObject.Find("motherboard").AddComponent<Drag>();
	}

	public void motherboard() {
		// Without "islocal" the target is a world position. On arrival, motherboard_action1
		// continues the sequence.
		iTween.MoveTo(GameObject.Find("motherboard"), iTween.Hash("x", -0.5788516f, "y", 0.04715192f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "motherboard_action1", "oncompletetarget", this.gameObject));
	}

	void motherboard_action1() {
		// sortingOrder climbs with each layer: motherboard 2, parts 3, wire and nuts 4, case 5,
		// screen and keypad 6. Each new piece therefore draws above the ones beneath it.
		GameObject.Find("motherboard").GetComponent<Renderer>().sortingOrder = 2;
		GameObject.Find("motherboard").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("motherboard").GetComponent<tk2dSprite>().GetSpriteIdByName("motherboardd"));

		shades.SetActive(true);

		// cloud8, delayed 0.75 s, ends at 1.75 s, and motherboard_action2 then makes chip, cell
		// and jeck draggable at once, so they can be placed in any order.
		iTween.MoveTo(GameObject.Find("cloud6"), iTween.Hash("x", 2.562807f, "delay", 0.25f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud7"), iTween.Hash("x", 2.562807f, "delay", 0.50f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("cloud8"), iTween.Hash("x", 2.562807f, "delay", 0.75f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "motherboard_action2", "oncompletetarget", this.gameObject));
	}

	void motherboard_action2() {
		GameObject.Find("chip").AddComponent<Drag>();
		GameObject.Find("cell").AddComponent<Drag>();
		GameObject.Find("jeck").AddComponent<Drag>();
	}

	public void chip() {
		// The chip, cell and jeck targets are local to each piece's current parent. The action
		// callback then reparents the piece under "clouds". Assigning transform.parent keeps the
		// world position, so the piece stays where it landed.
		iTween.MoveTo(GameObject.Find("chip"), iTween.Hash("x", -3.095986f, "y", -1.319825f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "chip_action", "oncompletetarget", this.gameObject));
	}
	void chip_action() {
		// Placing the third of chip, cell and jeck brings count1 to 3, which Update picks up on
		// the next frame.
		count1++;

		GameObject.Find("chip").GetComponent<Renderer>().sortingOrder = 3;
		GameObject.Find("chip").transform.parent = GameObject.Find("clouds").transform;
		GameObject.Find("chip").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("chip").GetComponent<tk2dSprite>().GetSpriteIdByName("cpu"));
	}

	public void cell() {
		iTween.MoveTo(GameObject.Find("cell"), iTween.Hash("x", -3.655181f, "y", -0.9801588f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "cell_action", "oncompletetarget", this.gameObject));
	}
	void cell_action() {
		count1++;

		GameObject.Find("cell").GetComponent<Renderer>().sortingOrder = 3;
		GameObject.Find("cell").transform.parent = GameObject.Find("clouds").transform;
		GameObject.Find("cell").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cell").GetComponent<tk2dSprite>().GetSpriteIdByName("Vector-Smart-Object-copy-19"));
	}

	public void jeck() {
		iTween.MoveTo(GameObject.Find("jeck"), iTween.Hash("x", -3.776900f, "y", 2.000133f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "jeck_action", "oncompletetarget", this.gameObject));
	}
	void jeck_action() {
		count1++;

		GameObject.Find("jeck").GetComponent<Renderer>().sortingOrder = 3;
		GameObject.Find("jeck").transform.parent = GameObject.Find("clouds").transform;
		GameObject.Find("jeck").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("jeck").GetComponent<tk2dSprite>().GetSpriteIdByName("Vector-Smart-Object-copy-18"));
	}

	void next1() {
		// Invoked by Update 2.75 s after the third part lands. The wire and its label slide in,
		// and next1_action then enables the wire button.
		iTween.MoveTo(GameObject.Find("wire_text"), iTween.Hash("x", -2.46f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("wire"), iTween.Hash("x", 1.26418f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "next1_action", "oncompletetarget", this.gameObject));
	}

	void next1_action() {
		GameObject.Find("wire").AddComponent<ScaleBtnEffect>();
		GameObject.Find("wire").GetComponent<tk2dButton>().enabled = true;
	}

	void Wire() {
		// The wire's running tween is stopped and its scale reset to 1. The button is disabled and
		// the BoxCollider destroyed, so this press handler can fire only once.
		iTween.Stop(GameObject.Find("wire"));
		GameObject.Find("wire").transform.localScale = new Vector2(1.0f, 1.0f);

		GameObject.Find("wire").GetComponent<tk2dButton>().enabled = false;
		Destroy(GameObject.Find("wire").GetComponent<BoxCollider>());
		GameObject.Find("wire_text").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

		GameObject.Find("wire").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("wire").GetComponent<tk2dSprite>().GetSpriteIdByName("Vector-Smart-Object6"));

		// Both moves wait 0.5 s and last 0.5 s. When the nuts arrive at 1 s, Wire_action makes the
		// wire and both nuts draggable.
		iTween.MoveTo(GameObject.Find("text"), iTween.Hash("x", -2.46f, "islocal", true, "delay", 0.50f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("nuts"), iTween.Hash("x", 0.0f, "islocal", true, "delay", 0.50f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Wire_action", "oncompletetarget", this.gameObject));
	}

	void Wire_action() {
		GameObject.Find("wire").AddComponent<Drag>();
		GameObject.Find("wire").AddComponent<ScaleBtnEffect>();

		GameObject.Find("nut1").AddComponent<Drag>();
		GameObject.Find("nut1").AddComponent<ScaleBtnEffect>();

		GameObject.Find("nut2").AddComponent<Drag>();
		GameObject.Find("nut2").AddComponent<ScaleBtnEffect>();
	}

	public void wire() {
		// Unlike the chip group, wire, nut1 and nut2 snap to local targets and are not reparented.
		// Each callback raises count2 and sets sortingOrder 4.
		iTween.MoveTo(GameObject.Find("wire"), iTween.Hash("x", -0.6013573f, "y", 0.4524496f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "wire_action", "oncompletetarget", this.gameObject));
	}
	void wire_action() {
		count2++;

		GameObject.Find("wire").GetComponent<Renderer>().sortingOrder = 4;
		GameObject.Find("wire").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("wire").GetComponent<tk2dSprite>().GetSpriteIdByName("Hue_Saturation-132 1"));
	}

	public void nut1() {
		iTween.MoveTo(GameObject.Find("nut1"), iTween.Hash("x", -1.3149540f, "y", -1.243440f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "nut1_action", "oncompletetarget", this.gameObject));
	}
	void nut1_action() {
		count2++;

		GameObject.Find("nut1").GetComponent<Renderer>().sortingOrder = 4;
		GameObject.Find("nut1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("nut1").GetComponent<tk2dSprite>().GetSpriteIdByName("nuts-copy-3"));
	}

	public void nut2() {
		iTween.MoveTo(GameObject.Find("nut2"), iTween.Hash("x", 0.2232792f, "y", -1.174306f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "nut2_action", "oncompletetarget", this.gameObject));
	}
	void nut2_action() {
		count2++;

		GameObject.Find("nut2").GetComponent<Renderer>().sortingOrder = 4;
		GameObject.Find("nut2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("nut2").GetComponent<tk2dSprite>().GetSpriteIdByName("nuts-copy-3"));
	}

	void next2() {
		// Invoked by Update 2.75 s after count2 reaches 3. next2_action makes the screwdriver
		// draggable and sets screw1, so nut1 is worked on first.
		iTween.MoveTo(GameObject.Find("screw_driver"), iTween.Hash("x", 2.76f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "next2_action", "oncompletetarget", this.gameObject));
	}

	void next2_action() {
		GameObject.Find("screw_driver").AddComponent<Drag>();
		GameObject.Find("screw_driver").AddComponent<ScaleBtnEffect>();
		
		GameManager.Instance.screw1 = true;
	}

	public void screwdriver() {
		// screw1 sends the driver to nut1 and screw2 sends it to nut2. Within this class they are
		// never both true, because screw1 is cleared in the same step that sets screw2.
		if(GameManager.Instance.screw1)
			iTween.MoveTo(GameObject.Find("screw_driver"), iTween.Hash("x",-1.285355f, "y",-1.262039f, "time",0.25f, "easetype",iTween.EaseType.linear, "oncomplete","screwdriver_action1", "oncompletetarget",this.gameObject));

		if(GameManager.Instance.screw2)
			iTween.MoveTo(GameObject.Find("screw_driver"), iTween.Hash("x",0.253524f, "y",-1.201607f, "time",0.25f, "easetype",iTween.EaseType.linear, "oncomplete","screwdriver_action1", "oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Timeline after the driver lands: after 0.1 s the nut tilts to 40° and the driver to -3°.
	/// After 0.25 s more the sound plays and both ping-pong (nut toward 46°, driver toward 3°,
	/// 0.025 s per swing). After 3 s the tweens stop, leaving the nut at 43° and the driver at 0°.
	/// </summary>
	IEnumerator screwdriver_action1(){
		yield return new WaitForSeconds(0.1f);
		if(GameManager.Instance.screw1) 
			GameObject.Find("nut1").transform.localRotation = Quaternion.Euler(0, 0, 40);

		if(GameManager.Instance.screw2) 
			GameObject.Find("nut2").transform.localRotation = Quaternion.Euler(0, 0, 40);

		GameObject.Find("screw_driver").transform.localRotation = Quaternion.Euler(0, 0, -3);

		yield return new WaitForSeconds(0.25f);
		GameObject.Find("screw_sound").GetComponent<AudioSource>().Play();

		if(GameManager.Instance.screw1)
			iTween.RotateTo(GameObject.Find("nut1"), iTween.Hash("z", 46f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		if(GameManager.Instance.screw2)
			iTween.RotateTo(GameObject.Find("nut2"), iTween.Hash("z", 46f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		iTween.RotateTo(GameObject.Find("screw_driver"), iTween.Hash("z", 3f, "time", 0.025f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(3.0f);
		GameObject.Find("screw_sound").GetComponent<AudioSource>().Stop();

		if(GameManager.Instance.screw1) {
			iTween.Stop(GameObject.Find("nut1"));
			GameObject.Find("nut1").transform.localRotation = Quaternion.Euler(0, 0, 43);
		}
		
		if(GameManager.Instance.screw2) {
			iTween.Stop(GameObject.Find("nut2"));
			GameObject.Find("nut2").transform.localRotation = Quaternion.Euler(0, 0, 43);
		}

		iTween.Stop(GameObject.Find("screw_driver"));
		GameObject.Find("screw_driver").transform.localRotation = Quaternion.Euler(0, 0, 0);
		
		// On the first pass the driver returns to x = 2.76 to be dragged again. On the second pass
		// screw2 is cleared and the driver leaves to x = 5.31, which triggers screwdriver_action2.
		if(GameManager.Instance.screw1)
			iTween.MoveTo(GameObject.Find("screw_driver"), iTween.Hash("x", 2.7600f, "y", -0.4584488f, "time", 0.5f, "easetype", iTween.EaseType.linear));

		if(GameManager.Instance.screw2) {
			GameManager.Instance.screw2 = false;
			iTween.MoveTo(GameObject.Find("screw_driver"), iTween.Hash("x", 5.31f, "y", -0.4584488f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "screwdriver_action2", "oncompletetarget",this.gameObject));
		}

		yield return new WaitForSeconds(0.5f);
		// The flags switch only after this 0.5 s wait, so every screw1 check above still refers to
		// nut1. The driver gets fresh Drag and ScaleBtnEffect components for the nut2 pass.
		if(GameManager.Instance.screw1) {
			GameObject.Find("screw_driver").AddComponent<ScaleBtnEffect>();
			GameObject.Find("screw_driver").AddComponent<Drag>();

			GameManager.Instance.screw1 = false;
			GameManager.Instance.screw2 = true;
		}
	}

	/// <summary>
	/// Runs after both nuts are done: a celebration plays, and 2.5 s later the case slides in over
	/// 0.5 s before becoming draggable.
	/// </summary>
	IEnumerator screwdriver_action2() {
		yield return new WaitForSeconds(0.05f);

		celebrations();
		yield return new WaitForSeconds(2.50f);

		iTween.MoveTo(GameObject.Find("case"), iTween.Hash("x", 2.777832f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.50f);

		GameObject.Find("case").AddComponent<Drag>();
		GameObject.Find("case").AddComponent<ScaleBtnEffect>();
	}

	public void Case() {
		// case_action1 raises the case to sortingOrder 5 and swaps its sprite. It then brings the
		// screen in after 0.25 s, and case_action2 makes the screen draggable.
		iTween.MoveTo(GameObject.Find("case"), iTween.Hash("x", -0.5822346f, "y", 0.04673776f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "case_action1", "oncompletetarget", this.gameObject));
	}

	void case_action1() {
		GameObject.Find("case").GetComponent<Renderer>().sortingOrder = 5;
		GameObject.Find("case").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("case").GetComponent<tk2dSprite>().GetSpriteIdByName("white-case"));

		iTween.MoveTo(GameObject.Find("screen"), iTween.Hash("x", 2.7778325f, "delay", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","case_action2","oncompletetarget",this.gameObject));
	}

	void case_action2() {
		GameObject.Find("screen").AddComponent<Drag>();
		GameObject.Find("screen").AddComponent<ScaleBtnEffect>();
	}

	public void screen() {
		iTween.MoveTo(GameObject.Find("screen"), iTween.Hash("x", -0.575f, "y", 0.6142716f, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","screen_action1","oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// The screen and keypad both use sortingOrder 6. Once the screen is placed the keypad slides
	/// in, and screen_action2 makes it draggable.
	/// </summary>
	void screen_action1() {
		GameObject.Find("screen").GetComponent<Renderer>().sortingOrder = 6;

		iTween.MoveTo(GameObject.Find("keypad"), iTween.Hash("x", 2.7778325f, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","screen_action2","oncompletetarget",this.gameObject));
	}

	void screen_action2() {
		GameObject.Find("keypad").AddComponent<Drag>();
		GameObject.Find("keypad").AddComponent<ScaleBtnEffect>();
	}

	public void keypad() {
		iTween.MoveTo(GameObject.Find("keypad"), iTween.Hash("x", -0.5922694f, "y", -0.7920778f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "keypad_action1", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Final step: the "great" sound plays at 0.5 s, the cached particles turn on, and great_text
	/// bounces in. next3 loads scene index 1 at 3.5 s.
	/// </summary>
	void keypad_action1() {
		GameObject.Find("keypad").GetComponent<Renderer>().sortingOrder = 6;
		
		Invoke("great",0.5f);
		taskparticles.SetActive(true);
		iTween.MoveTo(GameObject.Find("great_text"), iTween.Hash("y",0.24f, "delay",0.25f, "time",0.5f, "easetype",iTween.EaseType.easeOutBounce));

		Invoke("next3",3.5f);
	}

	void next3() {
		// Application.LoadLevel takes a build index, so the scene at position 1 in the build
		// settings is loaded.
		Application.LoadLevel(1);
	}

	void great() {
		GameObject.Find("great").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Shared by both counter stages in Update and by screwdriver_action2. It plays
	/// "task_particles", an object found by name each time and separate from the cached
	/// taskparticles.
	/// </summary>
	void celebrations() {
		GameObject.Find("excellent").GetComponent<AudioSource>().Play();
		GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
	}

	// Update is called once per frame
	void Update () {
		// The counter is reset before scheduling so the Invoke calls run only once per stage. For
		// example, placing the third part sets count1 to 3; the next frame resets it to 0, runs
		// celebrations at 0.25 s and next1 at 2.75 s.
		if(count1 == 3) {
			count1 = 0;
			
			Invoke("celebrations",0.25f);
			Invoke("next1",2.75f);
		}

		if(count2 == 3) {
			count2 = 0;

			// The "text" label slid in by Wire is hidden once the wire and both nuts are in place.
			GameObject.Find("text").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

			Invoke("celebrations",0.25f);
			Invoke("next2",2.75f);
		}
	}
}
