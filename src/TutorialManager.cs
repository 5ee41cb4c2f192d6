/*
 * Drives tutorial prompts: timed text and hand hints, plus an enemy introduction that pauses play.
 * ShowEnemy pauses the bird and clears the Game_Static_Handler play and input flags. StartGameNew
 * then wakes the enemy and restores those flags after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour {


	public CameraLerp BirdCamera;
	public PauseHandler PauseHandlerObj;

	[Header("Character")]
	public GameObject Bird;
	public GameObject Enemy;
	
	[Header("Tutrial Asset")]
	public GameObject Hand;
	public GameObject TextForEnemy;
	public GameObject UsePowers;
	public GameObject CollectEggText;

	[Header("Power")]
	public GameObject SmallPower;
	public GameObject ShieldPower;
	float PrevTimeScale;

	bool IsenemyMove = false;


	public void StopStartHand()
	{

		Hand.SetActive(false);
		
		
	}
	void StartHand()
	{
		
		
		Hand.SetActive(true);
		
		// The hand hides itself after 3 seconds; StopStartHand hides it at once.
		Invoke("StopHand",3);
		
		
	}
	
	void StopHand()
	{
		Hand.SetActive(false);
	}

	public void ShowEnemy(){

		TextForEnemy.SetActive(true);

		//Camera Control
		Enemy.transform.position = new Vector3(1,-1,0);
		// The camera is centered on the enemy at (1, -1) with z kept at -10.
		BirdCamera.gameObject.transform.position = new Vector3(Enemy.transform.position.x,Enemy.transform.position.y,-10);
		PauseforTut();
		StartCoroutine("StartGameNew");

	}


	IEnumerator StartGameNew()
	{   
		
		// The pause leaves Time.timeScale unchanged, so this 2-second wait still elapses.
		yield return new WaitForSeconds(2f);

		Enemy.GetComponent<EnemyAnimationOnGame>().IsWake =true;
		TextForEnemy.SetActive(false);
		
		ResumeAfterTut();
		
	}

	public void ShowPowerUp(){

		SmallPower.SetActive(true);
		ShieldPower.SetActive(true);
		UsePowers.SetActive(true);
		Invoke("HidePowerText",2);

	}

	public void HidePowerText(){
		UsePowers.SetActive(false);
		
	}

	public void CollectEgg(){
		CollectEggText.SetActive(true);
		Invoke("HideCollectEgg",2);
	}
	
	
	public void HideCollectEgg(){
		CollectEggText.SetActive(false);
	}

	void PauseforTut()
	{
		
		Bird.GetComponent<Bird>().pauseBird();

		Game_Static_Handler.CanPlay = false;
		Game_Static_Handler.CantakeInput = false; 

	}

	void ResumeAfterTut()
	{
		Bird.GetComponent<Bird>().unPauseBird();

		Game_Static_Handler.CanPlay = true;
		Game_Static_Handler.CantakeInput = true; 
		
	}

	/// <summary>
	/// Hides both texts now; pending Invoke calls still run later and simply hide them again.
	/// </summary>
	public void HideAll()
	{
		HideCollectEgg();
		HidePowerText();
	}

}
