/*
 * Drives the player bird through per-frame states held in the thisUpdate delegate:
 * Get_Initial_Input waits for the first tap and launches the bird, getInput turns taps into upward
 * gravity and forward impulses, and GameOver_initial then GameOver_update move a kinematic bird
 * along scene waypoints once the run ends. Trigger and collision callbacks collect coins, start
 * timed power-ups through Invoke and end the run, setting static flags on Game_Static_Handler and
 * PowerUp_Handler that other scripts read. BirdGravitySign is multiplied into every gravityScale
 * write, so a reversal only takes effect at the next write.
 */
using UnityEngine;

public class Bird : MonoBehaviour {
	private Transform WaypointParent ;
	private Vector3 [] waypoints ;
	private int waypointCounter;
	private float waypointTimer;
	public GameOver_Handler _gameoverHandler;	
	public Sprite [] BirdSheet;
	private int spriteCounter;
	private SpriteRenderer _spriteRenderer;
	public Leaf_Particle_Manager _leafParticle;
	private TweenScale _birdScale;

	/// <summary>
	/// Raised on the first tap, only when a listener is attached.
	/// </summary>
	public static event isBirdFree _isBirdFree;
	
	private float xForce;
	private delegate void ThisUpdate();
	
	/// <summary>
	/// Handler run by Update each frame; null while paused, which freezes all input handling.
	/// </summary>
	private ThisUpdate thisUpdate;
	private bool isCollided;
	private bool CanMove;
	private float rotationTimer;	
	private int BirdGravitySign;
	public bool introduceEnimy;
	public bool FromCheckPoint;
	
	private GameObject Enemy;
	private GameObject HUD;
		
	private bool moveForward;
		
	void Awake () {
		WaypointParent = GameObject.FindGameObjectWithTag("WayPointParent").transform;
		Enemy = GameObject.Find("Enemy");
		HUD = GameObject.Find("HUD");
	}
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		CanMove = true;
		// Starting at the last index makes the first held frame wrap to sprite 0 (see the wrap
		// test in getInput).
		spriteCounter = 6;	
		// Base forward impulse; getInput ramps it up and both collision callbacks reset it to this
		// value.
		xForce = 3.6f;	
		_birdScale = transform.GetComponent<TweenScale>();
		_spriteRenderer = transform.GetComponent<SpriteRenderer>();
		thisUpdate = Get_Initial_Input;
		BirdGravitySign = 1;
	}
	
	
	void Update () {
		if(thisUpdate != null)
			thisUpdate();
	}
	
	
	void Get_Initial_Input () {
		if(Input.GetMouseButtonDown(0))
		{	
			if(Application.loadedLevelName == "Level_01_1")
				GameObject.Find("TutorialManager").GetComponent<TutorialManager>().StopStartHand();
			
			Game_Static_Handler.CanPlay = true;
			
			GetComponent<Rigidbody2D>().gravityScale = 2f * BirdGravitySign;

			// A stored 1 marks a restart from a checkpoint: the bird gets a smaller launch and the
			// flag is cleared so only this launch uses it; a value other than 0 or 1 skips both
			// branches and applies no launch impulse.
			if(PlayerPrefs.GetInt("CheckPointRetrive" , 0) == 0)
			{	
				FromCheckPoint = false;
				GetComponent<Rigidbody2D>().AddForce(new Vector2(12f , 6.5f), ForceMode2D.Impulse);
				_leafParticle.PlayEffect();
			}
			else
			if(PlayerPrefs.GetInt("CheckPointRetrive" , 0) == 1)
			{
				FromCheckPoint = true;
				GetComponent<Rigidbody2D>().AddForce(new Vector2(3.6f , 1.5f), ForceMode2D.Impulse);
				PlayerPrefs.SetInt("CheckPointRetrive" , 0);
			}	
			
			// getInput ignores taps until EnableUserControl sets CantakeInput 0.95 s later, so the
			// launch plays out first.
			Invoke("EnableUserControl" , 0.95f);	
			thisUpdate = getInput;

			if(_isBirdFree!=null)
				_isBirdFree();
			
			if(Everyplay.IsReadyForRecording())
				Everyplay.StartRecording();
			
			Everyplay.SetMetadata("Level" , Application.loadedLevelName);
		}
	}
	
	public void pauseBird() {
		// Sound and motion stop only when CanPlay is already false; either way the handler is
		// cleared until unPauseBird, which resumes getInput whatever state ran before.
		if(!Game_Static_Handler.CanPlay){		
			GetComponent<AudioSource>().Stop();
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		thisUpdate = null;
	}
	
	public void unPauseBird(){
		thisUpdate = getInput;
	}
	
	void GameOver_initial () {
		
		GetComponent<Rigidbody2D>().isKinematic = true;		
		int total_childCount = WaypointParent.childCount;	
		waypointCounter = 0;
		waypointTimer = 0f;
		// Index 0 is the bird's current spot and slot i takes the child named i+1, one unit back
		// in z; with 5 children the array has 6 slots, slots 1-4 take children "2" to "5", and the
		// last slot stays zero.
		waypoints = new Vector3[total_childCount + 1];		
		waypoints[0] = transform.position;
		
		for(int i = 1 ; i < total_childCount ; i ++)
			waypoints[i] = WaypointParent.FindChild( (i + 1).ToString() ).position + new Vector3(0 , 0 , 1);
		
		thisUpdate = GameOver_update;		
	}
	
	void GameOver_update () {
		waypointTimer += 0.1f;		
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		transform.position = Vector3.Lerp(waypoints[waypointCounter] , waypoints[waypointCounter + 1] , waypointTimer);
		
		// Each leg lasts ten frames at 0.1 per frame; the counter stops at Length-3, so the final
		// leg runs from waypoints[Length-3] to waypoints[Length-2] (slots 3 to 4 with 5 children),
		// and since Vector3.Lerp clamps t to 1 the bird then rests there.
		if(waypointTimer >= 1 && waypointCounter < waypoints.Length - 3 )
		{
			waypointTimer = 0f;	
			waypointCounter ++;
		}
	}
	
	void getInput () {		
		if(Input.GetMouseButtonDown(0))
		{					
			if(Game_Static_Handler.CantakeInput)
			{
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				// On the press frame the held branch below also runs when CanPlay is set,
				// replacing this -500 scale with -2 in the same frame.
				GetComponent<Rigidbody2D>().gravityScale = -500f * BirdGravitySign;
			}
			
			GetComponent<AudioSource>().Play();
		}
		
		if(Input.GetMouseButton(0) && Game_Static_Handler.CantakeInput && Game_Static_Handler.CanPlay)
		{			
			// Post-increment compares the old value: with 7 sprites a counter of 6 wraps to 0 and
			// shows sprite 0, while lower values advance by one.
			if(spriteCounter++ >= BirdSheet.Length - 1)
			{
				spriteCounter = 0;
			}
			_spriteRenderer.sprite = BirdSheet[spriteCounter];
			
			if(CanMove)
			{
				// The impulse grows 0.05 per held frame from 3.6 and stops ramping at 4.8 after 24
				// frames; horizontal velocity is zeroed first so speed follows xForce instead of
				// accumulating.
				if(xForce < 4.8f)
					xForce += 0.05f;
				GetComponent<Rigidbody2D>().velocity = new Vector2(0 , GetComponent<Rigidbody2D>().velocity.y);
				GetComponent<Rigidbody2D>().AddForce(new Vector2(xForce , 0f), ForceMode2D.Impulse);
			}
			// A negative scale times the sign pulls the bird up while held; release restores +2.
			GetComponent<Rigidbody2D>().gravityScale = -2f * BirdGravitySign;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			_spriteRenderer.sprite = BirdSheet[BirdSheet.Length - 1];
			GetComponent<Rigidbody2D>().gravityScale = 2f * BirdGravitySign;
			GetComponent<AudioSource>().Stop();
			rotationTimer = 0f;
		}
		
		// Rotation eases back to level only while the bird touches no collider.
		if(!isCollided)
			changeRotation();
	}
	
	
	void EnableUserControl () {		
		Game_Static_Handler.CantakeInput = true;
	}
	
	void changeRotation () {
		
		// localEulerAngles.z lies in [0, 360): angles under 180 drop toward 0 and angles from 180
		// climb toward 360, both at 200 degrees per second, so the bird tips back to level either
		// way; with a 0.02 s frame 30 becomes 26 and 350 becomes 354, wrapping to 0 at 360.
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
		
		// The sound needs xForce above 4, which takes roughly nine held frames of ramping (3.6 + 9
		// × 0.05 = 4.05).
		if(xForce > 4f)
			GameSoundHandler.BirdCollide_Sound();
		
		xForce = 3.6f;
		// A contact normal pointing mostly backward (x below -0.6) means a surface ahead of the
		// bird, so forward impulses stop until OnCollisionExit2D sets CanMove again.
		if(col.contacts[0].normal.x < -0.6f)
			CanMove = false;
		
		switch(col.transform.tag)
		{
			case "SPIKE" :
					// The shield flag makes spikes and thorns harmless; an "Enemy" trigger ends
					// the run regardless.
					if(!PowerUp_Handler.isShieldPower)
							GameOver("lose");
					break;
			
			case "THRON" :
					if(!PowerUp_Handler.isShieldPower)
							GameOver("lose");
					break;
		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
		switch(col.transform.tag)
		{
			case "Enemy":
					GameOver("lose");
					break;
			
			case "COIN1" :
						NumberFlotter.Generate_One(col.transform.position);
						GameSoundHandler.coin_Sound();
						_leafParticle.Play_CollectibleParticle(col.transform.position);
						TweenTransform _coinTween = col.gameObject.GetComponent<TweenTransform>();
						_coinTween.enabled = true;
						// Disabling the trigger stops the coin being collected twice while its
						// tween carries it to CoinMoveFinalePos.
						col.enabled = false;
						_coinTween.to = GameObject.Find("CoinMoveFinalePos").transform;		
						HUD_Manager.UpdateCoinLabel();
						break;
				
			case "COIN2" : 
						NumberFlotter.Generate_Five(col.transform.position);
						GameSoundHandler.coin_Sound();					
						_leafParticle.Play_CollectibleParticle(col.transform.position);
						TweenTransform _coinTweenBig = col.gameObject.GetComponent<TweenTransform>();
						_coinTweenBig.enabled = true;
						col.enabled = false;
						_coinTweenBig.to = GameObject.Find("CoinMoveFinalePos").transform;			
						HUD_Manager.Update_BigCoinLabel();
						break;
			
			case "FAT_POWER" :
						Destroy(col.gameObject);
						// ScaleBird also sets mass 2 and SpeedFactor 0.5; ScaleDownBird undoes
						// both 15 s later.
						ScaleBird(transform.localScale , new Vector3(1.35f , 1.5f , 1.5f));
						Invoke("ScaleDownBird" , 15f);
						break;
						
			case "SLOWMOTION" :
						Destroy(col.gameObject);
						// Invoke counts scaled time, so at timeScale 0.5 the 7.5 s delay lasts 15
						// real seconds.
						Time.timeScale = 0.5f;
						Invoke("SlowMotionOff" , 7.5f);
						break;
			
			case "LightOff" :
						Destroy(col.gameObject);
						transform.FindChild("black").gameObject.SetActive(true);
						Invoke("Disable_LightOff_Power" , 7.5f);
						break;
				
			case "ReverseGravity" :
						Destroy(col.gameObject);
						// Only the sign changes here; gravityScale follows at the next press, hold
						// or release in getInput.
						BirdGravitySign = -1;
						Invoke("Apply_StraightGravity" , 7.5f);
						break;
				
			case "LEVEL_END" :
					col.gameObject.SetActive(false);
					_leafParticle.PlayEffect();
					// The trigger is hidden first so it cannot fire again before GameOver("Win")
					// runs 0.3 s later.
					Invoke("LevelComplete_Win" , 0.3f);
					break;
			
			case "OBSTACLE_DESTROY" :
					col.transform.parent.gameObject.SetActive(false);
					break;
				
			case "OBSTACLE_GENERATE" :
					col.transform.parent.GetComponent<ObstacleHandler>().EnableObstacles();
					break;
				
			case "EnemyStart":
					col.gameObject.SetActive(false);
					introduceEnimy = true;
					GameObject.Find("TutorialManager").GetComponent<TutorialManager>().ShowEnemy();
					break;
				
			case "UsePower":
					col.gameObject.SetActive(false);
					GameObject.Find("TutorialManager").GetComponent<TutorialManager>().ShowPowerUp();
					break;
				
			case "\u0010CollectEgg":
					col.gameObject.SetActive(false);
					GameObject.Find("TutorialManager").GetComponent<TutorialManager>().CollectEgg();
					break;
				
			case "HideMyImg":
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
					Enemy.SetActive(false);
					HUD.SetActive(false);
					GetComponent<Collider2D>().enabled = false;
					break;
		}
	}
	
	void LevelComplete_Win () {
		GameOver("Win");
	}
	
	public void Apply_Shield_Power () {
		if(!PowerUp_Handler.isShieldPower)
		{
			PowerUp_Handler.isShieldPower = true;
			// The flag guard keeps one activation from decrementing twice; a missing count key
			// reads as 1 and is stored as 0.
			PlayerPrefs.SetInt("Game_shieldPower_Count" , PlayerPrefs.GetInt("Game_shieldPower_Count" , 1) - 1);
			transform.FindChild("Shield").GetComponent<SpriteRenderer>().enabled = true;
			transform.FindChild("Shield").GetComponent<TweenScale>().enabled = true;
			Invoke("Disable_Shield_Power" , 10f);	
		}
	}
	
	void Disable_Shield_Power () {
		PowerUp_Handler.isShieldPower = false;
		transform.FindChild("Shield").GetComponent<SpriteRenderer>().enabled = false;
		transform.FindChild("Shield").GetComponent<TweenScale>().enabled = false;	
	}
	
	public void Apply_StraightGravity () {
		BirdGravitySign = 1;
	}
	
	public void Apply_SlowMotion_Power () {
		Time.timeScale = 0.5f;
		Invoke("SlowMotionOff" , 7.5f);
	}
	
	public void smallBird() {
		if(transform.localScale.x > 0.45f)
		{
			PowerUp_Handler.smallpower = true;
			PlayerPrefs.SetInt("Game_smallPower_Count" , PlayerPrefs.GetInt("Game_smallPower_Count" , 1) - 1);
			ScaleBird(transform.localScale , new Vector3(0.45f , 0.5f , 0.5f));
			Invoke("ScaleDownBird" , 15f);
			// ScaleBird sets mass 2 and SpeedFactor 0.5, so these two assignments must follow it
			// to leave the small bird at mass 0.5 and SpeedFactor 2.
			GetComponent<Rigidbody2D>().mass = 0.5f;
			Game_Static_Handler.SpeedFactor = 2f;
		}
	}
	
	void ScaleBird (Vector3 _from, Vector3 _to) {
		_leafParticle.Play_FatPower_Particle(transform.position - new Vector3(0 , 0 , 1));
		GetComponent<Rigidbody2D>().mass = 2f;
		Game_Static_Handler.SpeedFactor = 0.5f;
		_birdScale.from = _from;
		_birdScale.to = _to;
		// Restarting from tweenFactor 0 replays the tween from the given start scale on each call;
		// callers needing other mass or speed overwrite the values above afterwards.
		_birdScale.tweenFactor = 0f;
		_birdScale.enabled = true;
	}
	
	void ScaleDownBird () {
		PowerUp_Handler.smallpower = false;
		ScaleBird(transform.localScale , new Vector3(0.9f , 1f, 1));
		// These run after ScaleBird so the restored bird ends at mass 1 and SpeedFactor 1, not 2
		// and 0.5.
		GetComponent<Rigidbody2D>().mass = 1f;
		Game_Static_Handler.SpeedFactor = 1f;
	}
	
	void SlowMotionOff () {
		Time.timeScale = 1f;
	}
	
	void Disable_LightOff_Power () {
		transform.FindChild("black").gameObject.SetActive(false);
	}
	
	public void GameOver (string result) {		
		// GameOver_initial runs once on the next Update, builds the waypoint path and then hands
		// over to GameOver_update.
		thisUpdate = GameOver_initial;
		GetComponent<AudioSource>().Stop();
		
		// The lookups of "black" and "Shield" run only when the bird has children.
		if(transform.childCount > 0)
		{
			transform.FindChild("black").gameObject.SetActive(false);
			transform.FindChild("Shield").gameObject.SetActive(false);
		}
				
		if(result == "Win")
			_gameoverHandler.Enable_GameOver_Screen(true);
		else
		{	
			GameSoundHandler.BirdDeath_Sound();
			GetComponent<Collider2D>().enabled = false;
			_gameoverHandler.Enable_GameOver_Screen(false);
			_leafParticle.Play_Bird_Particle(transform.position);
			GetComponent<Renderer>().enabled = false;
		}
	}
	
	void OnCollisionExit2D(Collision2D col){
		// Leaving a contact ends the collision state, resets the impulse ramp and restores forward
		// movement.
		isCollided = false;
		xForce = 3.6f;
		CanMove = true;
	}
	
	public delegate void isBirdFree();
}
