using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the packing scene as a chain of steps. Each iTween move names the next method in
/// "oncomplete", and a Drag component is added only when the player is meant to act.
/// </summary>
public class packing_scene : MonoBehaviour 
{
    void Start()
    {
        // Showing sponsor sound/video ad at the start of game
        ShowAds.Instance.ShowUnityAd();
        
        // Packing machine will be in small size initially
        GameManager.Instance.mobile = false;

		//Hiding game elements
		GameObject.Find ("box_close").GetComponent<tk2dSprite> ().color= new Color (1,1,1,0);
		GameObject.Find ("box_layer").GetComponent<tk2dSprite> ().color= new Color (1,1,1,0);
		GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color= new Color (1,1,1,0);
		GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color= new Color (1,1,1,0);

        /*------------Mobile Box setting----------------
         --Picks up the current mobile to animate --*/

        if (GameManager.Instance.green)
        {
            // These checks are not exclusive. If more than one colour flag is true, each later
            // match replaces the sprite, so purple wins over the rest.
            GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("4"));
        }

        if (GameManager.Instance.feroza)
        {
            GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("5"));
        }

        if (GameManager.Instance.yellow)
        {
            GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("3"));
        }

        if (GameManager.Instance.red)
        {
            GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("6"));
        }

        if (GameManager.Instance.purple)
        {
            GameObject.Find("mobile").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mobile").GetComponent<tk2dSprite>().GetSpriteIdByName("2"));
        }

        //Conveyor belt animation started with arrival of mobile box
        iTween.MoveTo(GameObject.Find("red_box"), iTween.Hash("x", 2.802537f, "delay", .25f, "time", 1.0f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", this.gameObject));
    }

    //scripts attached to mobile object to drag according to force (drag and move physics)
    void Start_action()
    {
        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        // Drag is added only after the conveyor move ends, so the box can't be grabbed while it is
        // still arriving.
        GameObject.Find("red_box").AddComponent<Drag>();
    }

    //script to change the size of machine from mobile size to large box size
    public void large_box()
    {
        // The first call runs with mobile still false from Start. large_box_action2 sets it true,
        // so any later call takes the large-box branch.
        if (!GameManager.Instance.mobile)
        {
            //Mobile in small size box moved to center
            iTween.MoveTo(GameObject.Find("red_box"), iTween.Hash("x", -0.79f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "large_box_action1", "oncompletetarget", this.gameObject));
        }
        else
        {
            //Mobile in large size box moved to center
            iTween.MoveTo(GameObject.Find("red_box"), iTween.Hash("x", 3.090f, "y", -0.07f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "large_box_action3", "oncompletetarget", this.gameObject));
        }

    }

    // Closing the box to convert it to large sized box
    void large_box_action1()
    {
        GameObject.Find("box_open").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("box_close").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        //Hiding mobile box under the large box
        GameObject.Find("mobile").transform.parent = GameObject.Find("red_box").transform;
        // Assigning parent keeps the world scale and recomputes localScale, so the scale is set
        // again after reparenting.
        GameObject.Find("mobile").transform.localScale = new Vector2(1, .975f);

            // Drag is added again only when this slide finishes.
            iTween.MoveTo(GameObject.Find("box"), iTween.Hash("x", 3.124391f, "delay", .25f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "large_box_action2", "oncompletetarget", this.gameObject));
    }

    //scripts attached to mobile object to drag according to force (drag and move physics)
    void large_box_action2()
    {
        // Packing machine is fixed for further changes
        GameManager.Instance.mobile = true;

        // Script attached to drag
        GameObject.Find("red_box").AddComponent<Drag>();

        // Script attached to scale the object on dragging
        GameObject.Find("red_box").AddComponent<ScaleBtnEffect>();

    }

    /// <summary>
    /// From here to the level load is 0.1 + 0.5 + 0.75 + 0.25 + 0.5 + 2.5 = 4.6 s. Each wait is
    /// timed to match a tween or an animation.
    /// </summary>
    IEnumerator large_box_action3()
    {
        yield return new WaitForSeconds(.1f);

        //White patch showing entry
        GameObject.Find("box_layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        //Conveyor lift up into the box
        iTween.MoveTo(GameObject.Find("red_box"), iTween.Hash("y", -1.840f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        //Box animation over conveyor
        yield return new WaitForSeconds(.5f);
        // The 0.5 s wait matches the 0.5 s lift, so the box animation starts once the conveyor is
        // inside.
        GameObject.Find("box").GetComponent<tk2dSpriteAnimator>().Play();

        //Conveyor and mobile are getting hide and a layer is getting hiding
        GameObject.Find("red_box").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("box_layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        //Open box is moved and stop animation
        yield return new WaitForSeconds(.75f);
        GameObject.Find("box").GetComponent<tk2dSpriteAnimator>().Stop();
        yield return new WaitForSeconds(.25f);
        // This 0.5 s move ends as the next 0.5 s wait ends, so the celebration starts when the box
        // stops.
        iTween.MoveTo(GameObject.Find("box"), iTween.Hash("x", 6.470f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        //Audio played. Particles appear. Box moved away
        yield return new WaitForSeconds(.5f);
        celebrations();
        yield return new WaitForSeconds(2.5f);

        // Loads by build index, so the next scene must stay at position 5 in the build list.
        Application.LoadLevel(5);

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
