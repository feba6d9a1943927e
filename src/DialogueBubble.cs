using UnityEngine;

public class DialogueBubble : MonoBehaviour
{
	public string text;
	private GameObject wordBubble;
	/// <summary>
	/// Found in Start, as the engine allows no scene lookup while the component is being created.
	/// </summary>
	private GameObject player;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// Create a text bubble object
		wordBubble = Instantiate (Resources.Load("TextBubble")) as GameObject;
		// Input NPC's text into text bubble
		TextMesh textMesh = wordBubble.GetComponent<TextMesh>();
		textMesh.text = text;
		
		// Direct text bubble to be above the character
		wordBubble.transform.position = new Vector3(
			transform.position.x, 
			transform.position.y + renderer.bounds.size.y + wordBubble.renderer.bounds.size.y,
            -5
			);
		
		// Hide the text
		wordBubble.SetActive(false);
	}
	
	void LateUpdate ()
	{

	}
	
	//For those physics engines
	void FixedUpdate ()
	{

	}
	
	/// <summary>
	/// Shows the bubble on entry and hides it on exit; the bubble is created once in Start and only
	/// toggled afterwards.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		// See if the Player is near.
		if(col.gameObject.tag == "Player"){
			// If so show the message box.
			wordBubble.SetActive(true);
		}
	}
	
	void OnTriggerExit2D(Collider2D col) {
		// See if the player left.
		if(col.gameObject.tag == "Player"){
			// Let's use the active part of word bubble, that way we don't have to Instantiate memory 
			// over and over if the player happens to decide to stand on the trigger area.
			wordBubble.SetActive(false);
		}
	}     
}
