/*
 * Raises the static level-start event in Start and runs the optional per-frame thisUpdate
 * delegate.
 */
using UnityEngine;

public class Level_manager : MonoBehaviour 
{

	public delegate void LevelStart ();
	public static event LevelStart _levelStart;
	ThisUpdate thisUpdate;
	delegate void ThisUpdate ();
	void Start ()
	{
		if(_levelStart != null)
			_levelStart();
	}

	void Update ()
	{
		if(thisUpdate != null)
			thisUpdate();
	}

	void Getinput ()
	{
		// Fires the event on the first click, then clears itself so it runs once.
		if (Input.GetMouseButtonDown(0))
		{
			if(_levelStart != null)
				_levelStart();
			thisUpdate = null;
		}
	}
	

}
