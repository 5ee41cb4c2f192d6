/*
 * Drives the chasing enemy during play. Bird._isBirdFree triggers BirdFly, which wakes the enemy
 * and flaps its wings. Outside "Level_01_1", IsWake then lets Update chase target. While the enemy
 * is far behind, a pointer near the left screen edge follows its height and flashes as it closes
 * in. Game over stops the chase.
 */
using UnityEngine;

public class EnemyAnimationOnGame : MonoBehaviour {
	
	private ParticleSystem _SleepParticle;
	public GameObject target;
	public bool IsWake;
	public float Speed;
	private float baseSpeed;
	public GameObject enimiPointer;
	public TweenColor TC;

	private float Edge;

	
	void Start () {
		// Negative half-width of the orthographic view in world units; for example, size 5 at
		// 1920x1080 gives about -8.89.
		Edge = -Camera.main.orthographicSize*Screen.width / Screen.height;
		_SleepParticle = transform.FindChild("SleepParticle").GetComponent<ParticleSystem>();
		if (target == null) {
			target = GameObject.Find("Bird");
		}
		baseSpeed = Speed;
		enimiPointer.transform.position = new Vector3(Edge+1.31f,gameObject.transform.position.y,enimiPointer.transform.position.z);
	}
	
	void OnEnable() {
		Bird._isBirdFree += BirdFly;
	}
	
	
	void OnDisable() {
		Bird._isBirdFree -= BirdFly;
		IsWake = false;
	}
	
	void WakeUp(){

	
		_SleepParticle.Stop();
		GetComponent<TweenColor>().enabled = true;

		if (Application.loadedLevelName != "Level_01_1") {
			IsWake = true;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if (IsWake) {
			// The pointer hides once the enemy comes within 3 units of it and shows while the
			// enemy lies further left. Its x is left as set in Start; only its y tracks the enemy.
			if(enimiPointer.transform.position.x - 3 < gameObject.transform.position.x && enimiPointer.activeInHierarchy){
				enimiPointer.SetActive(false);
			}
			else if(enimiPointer.transform.position.x - 3 > gameObject.transform.position.x){
				if(!enimiPointer.activeInHierarchy){
					enimiPointer.SetActive(true);
				}
				enimiPointer.transform.position = new Vector3(enimiPointer.transform.position.x,gameObject.transform.position.y,enimiPointer.transform.position.z);
				// The pointer flashes when the gap is under 8 units and returns to white beyond 8;
				// for example, a gap of 6 flashes and 10 does not.
				if(enimiPointer.transform.position.x -gameObject.transform.position.x < 8 && !TC.enabled){
					TC.enabled = true;
				}else if(enimiPointer.transform.position.x -gameObject.transform.position.x >8 && TC.enabled){
					TC.enabled = false;
					enimiPointer.GetComponent<SpriteRenderer>().color = Color.white;
				}
			}

			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, Time.deltaTime * Speed);
			// More than 20 units behind, the speed becomes 15, otherwise it reverts to the
			// inspector value; the change applies on the next frame's move.
			if(target.transform.position.x - transform.position.x > 20){
				Speed = 15;
			}else{
				Speed = baseSpeed;
			}
		}
		
		// Runs even while asleep, and consuming the flag moves the enemy only once, to 10 units
		// behind the bird.
		if (target.GetComponent<Bird> ().FromCheckPoint) {
			target.GetComponent<Bird> ().FromCheckPoint = false;
			transform.position = target.transform.position - new Vector3 (10, 0, 0);
		}
		
		// isGameOver is set by GameOver_Handler, and clearing IsWake makes this run once; the
		// wings stop 2 s later.
		if (Game_Static_Handler.isGameOver & IsWake) {
			IsWake = false;
			enimiPointer.SetActive(false);
			Invoke("StopFlying",2);
		
		}
	}

	void BirdFly(){

		WakeUp();		
		
		transform.FindChild("Wing").GetComponent<TweenRotation>().enabled = true;
	}

	void StopFlying(){
		transform.FindChild("Wing").GetComponent<TweenRotation>().enabled = false;
	}

	void OnTriggerEnter(Collider colid) {
		Debug.Log (colid.name);
	}

}
