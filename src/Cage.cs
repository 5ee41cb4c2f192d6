using UnityEngine;

/// <summary>
/// The intro's cage around the bird: after the level starts it moves (the bird starts flapping),
/// then breaks (the bird is freed) and hides itself.
/// </summary>
public class Cage : MonoBehaviour {

	public delegate void CageMove ();
	public delegate void CageDestroy ();
	public static event CageMove _cageMovement;
	public static event CageDestroy _cageDestroy;

	// The cage moves as the enemy wakes, 2 s after the level starts, and breaks at 3.5 s.
	public float moveDelay = 2f;
	public float destroyDelay = 3.5f;
	private bool isMoving;

	void OnEnable () {
		Level_manager._levelStart += LevelStart;
	}

	void OnDisable () {
		Level_manager._levelStart -= LevelStart;
	}

	void LevelStart () {
		Invoke("MoveCage" , moveDelay);
		Invoke("BreakCage" , destroyDelay);
	}

	void Update () {
		if(isMoving)
			transform.Translate(Vector3.right * Time.deltaTime);
	}

	void MoveCage () {
		isMoving = true;
		if(_cageMovement != null)
			_cageMovement();
	}

	void BreakCage () {
		if(_cageDestroy != null)
			_cageDestroy();
		gameObject.SetActive(false);
	}
}
