/*
 * Switches a block between a fixed kinematic body and a dynamic one the player can shove, looping
 * its audio while the player touches it.
 */
using UnityEngine;

public class HeavyBlockScript : MonoBehaviour {
	private bool heavy;

	public bool Heavy {
		private get { return heavy; }
		// Applies the change at once, so setting it from MainScript takes effect without waiting
		// for Start.
		set { heavy = value; MakePushableIfHeavy(); }
	}

    
    void OnCollisionEnter2D(Collision2D collision){
		if(collision.gameObject.tag == "Player")
		{
			audio.Play();
		}
    }

	void OnCollisionExit2D(Collision2D collision){
        if(collision.gameObject.tag == "Player"){
			audio.Stop();
        }
    }

	// Use this for initialization
	void Start () {
        MakePushableIfHeavy();
	}

	void MakePushableIfHeavy() {
        if (heavy) {
            rigidbody2D.isKinematic = false;
        } else {
            rigidbody2D.isKinematic = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
