using UnityEngine;

public class EnvironmentDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Touching a hazard reloads the current scene, restarting the level.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.tag == "Player"){
            Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
