/*
 * Provides global audio helpers through the static manager set in Awake. Each helper does nothing
 * while the PlayerPrefs key mute is above zero; an unset key reads as 0, so sound is on.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	public static GameObject manager;
	void Awake() {
		manager = gameObject;
	}
	public void StopAllSounds ()
	{
			if (PlayerPrefs.GetInt ("mute") <= 0) { 
					// Pausing and muting each playing source marks it, so ResumeAllSounds can find
					// it later by its mute flag.
					AudioSource[] sources = UnityEngine.Object.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
					foreach (AudioSource src in sources) {
							if (src.isPlaying) {
									src.Pause ();								
									src.mute = true;
							}
					}
			}
	}
	public void ResumeAllSounds(){
		if (PlayerPrefs.GetInt ("mute") <= 0) { 
			AudioSource[] sources = UnityEngine.Object.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
			foreach (AudioSource src in sources) {
				// These sources play again but keep mute set; only ResumeMiniaSound clears mute,
				// and only for clips named minia.
				if (src.mute == true)
					src.Play ();
			}
		}
}
	public void ResumeMiniaSound(){
		if (PlayerPrefs.GetInt ("mute") <= 0) { 
			AudioSource[] sources = UnityEngine.Object.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
			foreach (AudioSource src in sources) {
				if (src.mute == true && (src.clip.name == "minia"))
					src.mute = false;
			}
		}
	}
	public void PlayOnce(AudioSource audio){
		if (PlayerPrefs.GetInt ("mute") <= 0) { 
			audio.PlayOneShot (audio.clip);
		}
	}
	public void PlayOncePitch(AudioSource audio){
		if (PlayerPrefs.GetInt ("mute") <= 0) { 	
			// Pitch varies by up to 5 percent on each play, and Play restarts the source instead
			// of layering sounds the way PlayOneShot does.
			audio.pitch = Random.Range (0.95f, 1.05f);
			audio.Play ();
		}
	}
}
