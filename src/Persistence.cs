using UnityEngine;

public class Persistence : MonoBehaviour
{
	public bool strength = false;
	public bool horns;
	public bool wings = false;
	public bool fly = false;
	public bool updatePlayer;
	
	// Use this for initialization
	void Start () {
		// I love this guy! Make sure he's here to stay!
		DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update () {
		// If we have goen back to the main menu we need to reset the powers
		if (Application.loadedLevelName == "Title") {
				strength = false;
                horns = false;
				wings = false;
				fly = false;
 		}
}
}
