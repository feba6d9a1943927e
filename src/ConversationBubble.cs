using UnityEngine;

/// <summary>
/// NPC dialogue that shows lines one at a time, then lets the player choose between two options
/// that set the exit.
/// </summary>
public class ConversationBubble : MonoBehaviour {
	public string[] text = {"Initial Entry"};
	public string topOption = "I am the top option";
	public string bottomOption = "I am the bottom option";
	private int currentLine;
	private GameObject wordBubble;
	private TextMesh textMesh;
	private bool firstOption;
	
	// Use this for initialization
	void Start () {
		wordBubble = Instantiate (Resources.Load("TextBubble")) as GameObject;
		textMesh = wordBubble.GetComponent<TextMesh>();
		textMesh.text = text[currentLine];
		
		wordBubble.transform.position = new Vector3(
			transform.position.x, 
			transform.position.y + renderer.bounds.size.y + wordBubble.renderer.bounds.size.y,
			transform.position.z
			);
		
		wordBubble.SetActive(false);
	}
	
	void LateUpdate () {
		if (wordBubble.activeSelf) {
			// Go through all the sentences in the character's text
			if (currentLine <= text.Length) {
				// Press a button to move to the next sentence
				if (Input.anyKeyDown) {
					// Increment which line we are on
					currentLine++;
					// If we are still in text bounds, update our text with the next line
					if (currentLine < text.Length) {
						textMesh.text = text[currentLine];
					}
					// If not go into our options
					else {
						ChangeOptions();
					}
				}
			}
			// If we are showing our options to the player
			else {
				// When the player changes options, update accordingly
				if (Input.GetButtonDown("Up") || Input.GetButtonDown("Down") || Input.GetButtonDown("Left") || Input.GetButtonDown("Right")) {
					ChangeOptions();
				}
				// When the player chooses an option checks what option, perform actions and restore player movement
				if (Input.GetButtonDown("Jump")) {
					EndConversation();
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles between the two options; the first call, with firstOption false and the text not yet
	/// bottomOption, only flips the flag so topOption state is entered next.
	/// </summary>
	void ChangeOptions() {
		if (firstOption) {
			textMesh.text = bottomOption;
			textMesh.color = Color.red;
		}
		else if (textMesh.text == bottomOption) {
			textMesh.text = topOption;
			textMesh.color = Color.blue;
		}
		firstOption = !firstOption;
	}
	
	/// <summary>
	/// firstOption true means the top, good option was chosen; every exit in the scene is enabled
	/// and recoloured to match.
	/// </summary>
	void EndConversation () {
		ControllerScript[] controllers = FindObjectsOfType<ControllerScript>();
		foreach (ControllerScript controller in controllers) { 
			controller.InputEnabled = true; 
		}
		
		// If the player chose the top options
		if (firstOption) {
			Debug.Log("You chose the Good Option");
			
			ChangeLevel[] exits = FindObjectsOfType<ChangeLevel>();
			foreach (ChangeLevel c in exits) {
				c.exitEnabled = true;
				c.goodExit = true;
				c.renderer.material.color = new Color32(152, 170, 255, 255);
			}
		} else {
			Debug.Log("You chose the Evil Option");	
			
			ChangeLevel[] exits = FindObjectsOfType<ChangeLevel>();
			foreach (ChangeLevel c in exits) {
				c.exitEnabled = true;
				c.goodExit = false;
				c.renderer.material.color = new Color32(212, 44, 44, 255);
			}
		}
		// Get rid of the TextBubble
		Destroy(wordBubble);
		// Get rid of own object so player can go on with his/her life.
		Destroy(this);

	}
	
	void FixedUpdate () {
	}
	
	void BeginConversation() {
		// Stop Player movement       
        ControllerScript[] controllers = FindObjectsOfType<ControllerScript>();
        foreach (ControllerScript controller in controllers) { 
			controller.InputEnabled = false; 
		}
    }
	
	void OnCollisionEnter2D(Collision2D col) {
	}
	
    /// <summary>
    /// Fires only when the player enters.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player") {
            wordBubble.SetActive(true);
            BeginConversation();
        }
    }
	
}
