using UnityEngine;

public class CreditsScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any key returns to the title screen.
		if(Input.anyKeyDown){
			Application.LoadLevel("Title");
		}
	}
}
