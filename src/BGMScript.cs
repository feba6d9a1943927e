using UnityEngine;

public class BGMScript : MonoBehaviour {
	
	/// <summary>
	/// Starts the music unless it is already playing, or when it is created in Level0;
	/// DontDestroyOnLoad keeps it across scenes, and a copy that a scene brings again removes itself.
	/// </summary>
	void Awake(){
		if (FindObjectsOfType<BGMScript>().Length > 1) {
			Destroy(gameObject);
			return;
		}
		if (!audio.isPlaying || Application.loadedLevelName == "Level0") {
			audio.Play();
		}
		DontDestroyOnLoad(this);
	}
	
	void Update(){
		// Music is silenced on the credits screen and resumes once Level0 is loaded again.
		if (Application.loadedLevelName == "Credits") {
			audio.Stop();
		}
		if (!audio.isPlaying && Application.loadedLevelName == "Level0"){
			audio.Play();
		}
	}
}
