using UnityEngine;

public class DestroyKilledDuck : MonoBehaviour {
	AudioSource audioSource;
		// Use this for initialization
		void Start ()
		{
		audioSource=GetComponent<AudioSource>();
		// Sound setting: 1 means on, and any other value mutes.
		if (StartGame.dataLevels.sound == 1) {
						audio.volume = 1;
				} else {
						audio.volume = 0;				
				}
				audio.Play ();
				// The killed duck and its sound are removed three seconds after spawning.
				Destroy (gameObject, 3);
		}
	void Update()
	{
		// Muted while paused, heard again after resuming.
		if (PauseGame._paused) {
			if (!audioSource.mute)
				audioSource.mute = true;
				}
		else if (audioSource.mute)
			audioSource.mute = false;
	}
}
