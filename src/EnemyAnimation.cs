/*
 * Animates a sleeping enemy that wakes after the level starts. OnEnable subscribes EnableEffect to
 * Level_manager._levelStart. Two seconds after that event, WakeUp stops the sleep particle and
 * enables the parent's position tween, the color tween and the wing rotation. About 1.5 s later it
 * sets IsFly, so Update moves the object toward target.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {

	public GameObject target;
	/// <summary>
	/// World units per second; MoveTowards never overshoots the target's position.
	/// </summary>
	public float Speed;

	private ParticleSystem _SleepParticle;
	private float timer;
	
	void Start () {
		_SleepParticle = transform.FindChild("SleepParticle").GetComponent<ParticleSystem>();
	}

	void OnEnable() {
		Level_manager._levelStart += EnableEffect;
		BirdAnimation._isBirdFree += BirdFly;
	}

	
	/// <summary>
	/// Unsubscribing here keeps the static events from calling into a disabled component.
	/// </summary>
	void OnDisable() {
		Level_manager._levelStart -= EnableEffect;
		BirdAnimation._isBirdFree -= BirdFly;
	}
	
	void EnableEffect() {
		Invoke("WakeUp", 2);
	}

	void WakeUp(){
		transform.parent.GetComponent<TweenPosition>().enabled = true;
		Invoke("BirdFlyNew" , 1.5f);

		_SleepParticle.Stop();
		GetComponent<TweenColor>().enabled = true;


        transform.FindChild("Wing").GetComponent<TweenRotation>().enabled = true;
    }

	void BirdFly() {

	}

    void BirdFlyNew()
    {
        IsFly = true;
    }



    bool IsFly;
	// Update is called once per frame
	void Update () {
        if (IsFly)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * Speed);

        }
    }
}
