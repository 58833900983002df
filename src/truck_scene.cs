/*
 * Plays a timed truck-loading sequence. The truck drives in with spinning tyres, then the shutter
 * button is enabled and its first press raises the shutter and makes box1 draggable. Each box drop
 * shows that box on the truck and, after half a second, unlocks the next box. After box3 the
 * shutter is enabled again, and the second press closes it, celebrates, drives the truck off and
 * loads scene 6. Each step is started by an iTween oncomplete, an Invoke or a button re-enable, so
 * the order cannot be skipped.
 */
using UnityEngine;

public class truck_scene : MonoBehaviour {

    /// <summary>
    /// Counts shutter presses: 1 opens the shutter and 2 closes it.
    /// </summary>
    int shutterTaps=0;
    void Start()
    {
        shutterTaps = 0;
        #region Hidden list
        //Stop indication
        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        //Check box open with right size indication
        GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        //Close box indication
        GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // The on-truck boxes stay invisible (alpha 0) until the matching box is dropped.
        GameObject.Find("box1_on_truck").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("box2_on_truck").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("box3_on_truck").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		#endregion

        // Kept disabled until the truck stops, so the shutter cannot be pressed while the truck is
        // moving.
        GameObject.Find("shutter").GetComponent<tk2dButton>().enabled = false;
        iTween.RotateTo(GameObject.Find("tyre1"), iTween.Hash("z", 720f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.RotateTo(GameObject.Find("tyre2"), iTween.Hash("z", 720f, "time", 3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        // The oncomplete callback is looked up by name as a string, so renaming Start_action would
        // silently break the sequence.
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 3.535867f, "time", 3f, "easetype", iTween.EaseType.linear,"oncomplete", "Start_action", "oncompletetarget", this.gameObject));
    }
    void Start_action()
    {
        GameObject.Find("truck_sound").GetComponent<AudioSource>().Stop();
        // Stops the looping tyre rotations that Start began.
        iTween.Stop(GameObject.Find("tyre1"));
        iTween.Stop(GameObject.Find("tyre2"));

        GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("shutter").GetComponent<tk2dButton>().enabled = true;
    }
        
	void shutter()
	{
		shutterTaps++;
		// Disabled on every press so each count matches one finished shutter move. Only
		// Start_action and box3_action enable it again, so a third press never happens after the
		// shutter closes.
		GameObject.Find("shutter").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("shutter_sound").GetComponent<AudioSource>().Play();
        // Shutter opens the first time
        if (shutterTaps == 1)
        {
            GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            // With islocal set, y is measured relative to the shutter's parent.
            iTween.MoveTo(GameObject.Find("shutter"), iTween.Hash("y", -1.344271f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shutter_action1", "oncompletetarget", this.gameObject));
        }
        // Shutter closes the second time
        if (shutterTaps == 2)
        {
            GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.MoveTo(GameObject.Find("shutter"), iTween.Hash("y", .14f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shutter_action2", "oncompletetarget", this.gameObject));
        }
	}
	void shutter_action1()
	{
		GameObject.Find("shutter_sound").GetComponent<AudioSource>().Stop();
		// Loading starts here, and only box1 can be dragged at this point.
		GameObject.Find("box1").AddComponent<Drag>();
        GameObject.Find("box1").AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// box1, box2 and box3 each show their box on the truck and then, after 0.5 seconds, unlock the
	/// next box, which fixes the order as box1, box2, box3.
	/// </summary>
	public void box1()
	{
		GameObject.Find("box_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("box1_on_truck").GetComponent<tk2dSprite> ().color= new Color (1,1,1,1);
		// Invoke finds the method by its string name.
		Invoke("box1_action",.5f);
	}
	
	void box1_action()
    {
        GameObject.Find("box2").AddComponent<Drag>();
        GameObject.Find("box2").AddComponent<ScaleBtnEffect>();
	}
	public void box2()
	{
		GameObject.Find("box_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("box2_on_truck").GetComponent<tk2dSprite> ().color= new Color (1,1,1,1);
		Invoke ("box2_action", .5f);
	}
	
	void box2_action()
    {
        GameObject.Find("box3").AddComponent<Drag>();
        GameObject.Find("box3").AddComponent<ScaleBtnEffect>();
	}
	public void box3()
	{
		GameObject.Find("box_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("box3_on_truck").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        Invoke("box3_action", .5f);
	}
	
	void box3_action()
	{
        // With all three boxes loaded, the close prompt appears and the shutter becomes available
        // for its second press.
        GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("shutter").GetComponent<tk2dButton>().enabled = true;
	}
	
	void shutter_action2()
	{
		GameObject.Find("shutter_sound").GetComponent<AudioSource>().Stop();
        //Audio played. Particles appear. Truck moved away
        celebrations();

        GameObject.Find("truck_sound").GetComponent<AudioSource>().Play();
		// Negative z makes the tyres spin in the opposite direction to their spin on arrival.
		iTween.RotateTo(GameObject.Find("tyre1"), iTween.Hash("z",-720f,"time",3f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre2"), iTween.Hash("z",-720f,"time",3f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 9.540f, "time", 3f, "easetype", iTween.EaseType.linear,"oncomplete","next","oncompletetarget",this.gameObject));
	}
	
	void next()
	{
		GameObject.Find("truck_sound").GetComponent<AudioSource>().Stop();
		// Scene 6 is chosen by build index, so changing the build order changes which scene comes
		// next.
		Application.LoadLevel(6);
	}

    //Audio and celebration animation
    void celebrations()
    {
        GameObject.Find("excellent").GetComponent<AudioSource>().Play();
        GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
    }
	
	void Update()
	{
		
	}
}
