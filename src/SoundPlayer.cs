using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour {
	public static bool Enabled = true;
	static SoundPlayer Instance;

	public AudioClip[] clips;

	void Awake () {
		Instance = this;
	}

	// Plays the clip of that name through the level's SoundPlayer, when sound is on and the level has one.
	public static void PlaySound(string soundName) {
		if(!Enabled || !Instance) return;
		foreach(AudioClip clip in Instance.clips) {
			if(clip && clip.name == soundName) Instance.audio.PlayOneShot(clip);
		}
	}
}
