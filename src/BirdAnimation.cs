/*
 * Plays a caged bird's escape: Cage's static events first start the wing-flap sprite cycle through
 * EnableFly, then BirdFree detaches the bird, raises this class's own static event and starts
 * upward impulses. Each BirdFly schedules itself again 0.3 s later along with DarkScreen, which
 * enables the overlay's color tween and loads the "Video" scene a second after that.
 */
using UnityEngine;

public class BirdAnimation : MonoBehaviour {
	
	private SpriteRenderer _spriteRenderer;
	public Sprite [] BirdSheet;
	private int spriteCounter;
	private bool isCollided;
	private bool canFly;
	public GameObject Dark;
	public static event isBirdFree _isBirdFree;
	
	// Use this for initialization
	void Start () {
		isCollided = false;
		canFly = false;
		_spriteRenderer = transform.GetComponent<SpriteRenderer>();
	}
	
	void OnEnable () {
		// Handlers are added here and removed in OnDisable; a newly built delegate removes the
		// matching one because delegate equality compares target and method.
		Cage._cageMovement += new Cage.CageMove(EnableFly);
		Cage._cageDestroy += new Cage.CageDestroy(BirdFree);
	}
	
	void OnDisable () {
		Cage._cageMovement -= new Cage.CageMove(EnableFly);
		Cage._cageDestroy -= new Cage.CageDestroy(BirdFree);
	}
	
	// Update is called once per frame
	void Update () {
		
		changeRotation();
		
		if(canFly)
			BirdFlyAnimation();
	}
	
	void EnableFly () {
		canFly = true;
	}
	
	void BirdFree () {
		// Unparenting lets the bird move apart from the cage, with gravityScale set before the
		// first impulse.
		transform.parent = null;
		GetComponent<Rigidbody2D>().gravityScale = 1;
		if(_isBirdFree!=null)
			_isBirdFree();
		BirdFly();
	}
	
	void BirdFly () {
		GetComponent<Rigidbody2D>().AddForce(new Vector2(3.5f , 4f), ForceMode2D.Impulse);
		Invoke("BirdFly" , 0.3f);
		Invoke("DarkScreen" , 1f);
	}
	
	void DarkScreen () {
		Dark.GetComponent<TweenColor>().enabled = true;
		Invoke("VideoStart" , 1f);
	}
	
	void VideoStart () {
		Application.LoadLevel("Video");
	}
	
	void BirdFlyAnimation () {
		if(spriteCounter++ >= BirdSheet.Length - 1)
		{
			spriteCounter = 0;
		}
		
		_spriteRenderer.sprite = BirdSheet[spriteCounter];
	}
	
	void changeRotation () {
		
		float local_rotation = transform.localEulerAngles.z;
		
		if(local_rotation < 180f)
		{
			local_rotation -= Time.deltaTime*200f;
			
			if(local_rotation < 0)
				local_rotation = 0;		
		}
		if(local_rotation >= 180f)
		{
			local_rotation += Time.deltaTime*200f;
			
			if(local_rotation >= 360)
				local_rotation = 0;
		}
		
		transform.localEulerAngles = new Vector3(0 , 0 , local_rotation);
	}
	
	
	void OnCollisionEnter2D(Collision2D col){
		isCollided = true;
	}	
	
	public delegate void isBirdFree();
}
