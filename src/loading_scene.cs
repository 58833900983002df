using UnityEngine;

public class loading_scene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// The interstitial is shown at once; after 5 s a new one is prepared before scene 3 loads.
		ShowAds.Instance.ShowAdmobInterstitial();	
		
		Invoke ("Start_action", 5f);
	}
	
	void Start_action () {
		ShowAds.Instance.InitializeAdmobInterstitial();	
	     Application.LoadLevel (3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
