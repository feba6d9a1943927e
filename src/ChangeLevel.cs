using UnityEngine;

/// <summary>
/// Exit that reports whether the good or evil path was taken; it stays inert until exitEnabled is
/// set by a dialogue choice or PhysicsKill.
/// </summary>
public class ChangeLevel : MonoBehaviour {
	public bool goodExit;
	public bool exitEnabled;
	private MainScript mainScript;

	// Use this for initialization
	void Start () {
                mainScript = FindObjectOfType<MainScript>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

        void OnCollisionEnter2D(Collision2D collision){
            // Without exitEnabled, touching the exit does nothing, so the level cannot be left
            // before a choice is made.
            if(exitEnabled && collision.gameObject.tag == "Player"){
                mainScript.IncrementLevel(goodExit);
            }
        }
}
