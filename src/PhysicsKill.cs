/*
 * When a platform or heavy block hits this character, every exit opens as the evil exit, tinted
 * red, and the character is removed.
 */
using UnityEngine;

public class PhysicsKill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.tag == "PhysPlatform" || collision.gameObject.tag == "Heavy Block"){
            Debug.Log("You killed Greg");  
            ChangeLevel[] exits = FindObjectsOfType<ChangeLevel>();
			foreach (ChangeLevel c in exits) {
				c.exitEnabled = true;
				c.goodExit = false;
				c.renderer.material.color = new Color32(212, 44, 44, 255);
			}
            Destroy (this.gameObject);
        
        }
    }
}
