using UnityEngine;

/// <summary>
/// Plays each game sound on the AudioSource of the scene's AudioManager.
/// </summary>
public class AudioManager : MonoBehaviour {

	static AudioManager instance;

	void Start () {
		if(instance == null){
			instance = this;
		}
	}

	public static void PlaySingleSound(AudioClip _clip){
		AudioSource _source = instance.GetComponent<AudioSource>();
		_source.clip = _clip;
		_source.Play();
	}
}
