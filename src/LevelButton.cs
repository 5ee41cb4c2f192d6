/*
 * Level-select button that targets its own clicks and passes its object name to LevelScreen as a
 * slot number, or goes back to the location list.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	void Start () {
		transform.GetComponent<UIButtonMessage> ().target = gameObject;
	}
	
	public void LevelOnClick() {
        GameSoundHandler.ButtonSound();
		transform.parent.GetComponent<LevelScreen> ().SetLevel (transform.name);
	}
	
	public void LevelOnBack() {
        GameSoundHandler.ButtonSound();
		transform.parent.parent.parent.FindChild ("Levels").GetComponent<LevelScreen> ().Goback ();
	}
	
}
