/*
 * Two-item title menu: any direction key toggles between Start and credits, Jump loads the
 * highlighted scene, and Menu quits. play records which item is highlighted.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour
{
	
	bool play;
	Vector3 front;
	Vector3 back;
	   
	// Use this for initialization
	void Start ()
	{
		// Highlighting moves each sprite to the origin at z = -1 (front) or z = 1 (back), so the
		// chosen item's hover sprite covers its plain one.
		back = new Vector3 ( 0, 0, 1);
        front = new Vector3 ( 0, 0, -1); 
		HighlightStart();
	}
	
	void HighlightStart(){
		GameObject.Find("credits").renderer.transform.position = front;
		GameObject.Find("creditsHover").renderer.transform.position = back;
		
		GameObject.Find("Start").renderer.transform.position = back;
		GameObject.Find("StartHover").renderer.transform.position = front;
		
		play = true;
	}
	
	void HighlightCredits() {
		GameObject.Find("credits").renderer.transform.position = back;
		GameObject.Find("creditsHover").renderer.transform.position = front;
		
		GameObject.Find("Start").renderer.transform.position = front;
		GameObject.Find("StartHover").renderer.transform.position = back;
		
		play = false;
    }
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetButtonDown("Up") || Input.GetButtonDown("Down") || Input.GetButtonDown("Left") || Input.GetButtonDown("Right")) {
			if(play){
				HighlightCredits();
			} else{
				HighlightStart();
			}
        }
        if (Input.GetButtonDown("Jump")) {
            if (play) {
				Application.LoadLevel("Level0");
			} else {
				Application.LoadLevel("Credits");
			}
        }
		if (Input.GetButtonDown("Menu")) {
			Application.Quit();
		}
	}
}
