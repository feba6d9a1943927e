using UnityEngine;

public class HornsObject : MonoBehaviour
{
	private Persistence persistence;
	
	// Use this before Start ie: use this for variables that depend on other variables
	void Awake() {
		persistence = FindObjectOfType<Persistence>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		// Horn-breakable object; it is destroyed on contact only when the hero has horns.
		if (persistence.horns && collision.gameObject.tag == "Player") {
			Destroy (this.gameObject);
		}
	}
}
