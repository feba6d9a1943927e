using UnityEngine;

public class BGMScript : MonoBehaviour {
	
	/// <summary>
	/// Starts the music unless it is already playing, and always restarts it when Level0 loads;
	/// DontDestroyOnLoad keeps it across scenes.
	/// </summary>
	void Awake(){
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
