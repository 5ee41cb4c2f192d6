/*
 * Plays the level-start effect and positioned particles. While enabled, PlayEffect is subscribed
 * to Level_manager's static level-start event. The unsubscribe in OnDisable stops that static
 * event from calling a disabled object.
 */
using UnityEngine;

public class Leaf_Particle_Manager : MonoBehaviour 
{

	public ParticleSystem[] particlesArray;
	public ParticleSystem CollectibleParticle,FatPower_Particle,bird_Particle;
	void Start ()
	{
	
	}
	
	void OnEnable (){
		Level_manager._levelStart += PlayEffect;
	}

	void OnDisable (){
		Level_manager._levelStart -= PlayEffect;
	}

	public void PlayEffect (){
		// Needs an AudioSource on this object. Particles loop only in the scene named IntroLevel
		// and play once elsewhere.
		GetComponent<AudioSource> ().Play ();
		for(int i = 0;i < particlesArray.Length ;i++ ){
			if(Application.loadedLevelName == "IntroLevel"){
				particlesArray[i].loop = true;
			}
			else{
				particlesArray[i].loop = false;
			}
			particlesArray[i].Play ();
		}
	}


	/// <summary>
	/// Each of these methods moves a single shared system, so a new call relocates it.
	/// </summary>
	public void Play_CollectibleParticle(Vector3 _pos){
		CollectibleParticle.transform.position =_pos;
		CollectibleParticle.Play ();
	}
	public void Play_FatPower_Particle(Vector3 _pos){
		FatPower_Particle.transform.position = _pos;
		FatPower_Particle.Play ();
		
	}
	public void Play_Bird_Particle(Vector3 _pos){
		bird_Particle.transform.position = _pos;
		bird_Particle.Play ();
		
	}


}
