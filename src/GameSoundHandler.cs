/*
 * Holds the game's sound clips and exposes each through a static method that passes it to
 * AudioManager.PlaySingleSound.
 */
using UnityEngine;

public class GameSoundHandler : MonoBehaviour {

	public AudioClip birdDeath,birdCollide,coinSound,buttonSound,stoneDropSound,spikedropSound;
	static GameSoundHandler instance;
	void Start () {
		// The first instance to run Start is kept. The static methods read instance, so they need
		// a started handler in the scene.
		if(instance == null){
			instance = this;
		}
	}
	
	
	public static void BirdCollide_Sound(){
		AudioManager.PlaySingleSound(instance.birdCollide);
	}
	public static void BirdDeath_Sound(){
		AudioManager.PlaySingleSound(instance.birdDeath);
	}
	public static void coin_Sound(){
		AudioManager.PlaySingleSound(instance.coinSound);
	}


	public static void ButtonSound(){
		AudioManager.PlaySingleSound(instance.buttonSound);
	}

	public static void StoneDrop_Sound(){
		AudioManager.PlaySingleSound(instance.stoneDropSound);
	}
	
	public static void SpikeDrop_Sound(){
		AudioManager.PlaySingleSound(instance.spikedropSound);
	}

}
