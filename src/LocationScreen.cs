/*
 * Location screen: Setlocation swaps to the level screen's container and fills it for the chosen
 * location number, and GoBack returns to the main menu.
 */
using UnityEngine;

public class LocationScreen : MonoBehaviour {

	public GameObject LevelScreenObj;
	public GameObject MainMenuObj;
	// Use this for initialization
	void Start () {
	
	}
	
	void SetInitialPosition() {
		transform.localPosition = new Vector3 (5000, 0, 0);
	}
	
	public void Setlocation(string _name) {
		LevelScreenObj.transform.parent.gameObject.SetActive (true);
		gameObject.SetActive (false);
		LevelScreenObj.GetComponent<LevelScreen> ().SetLevels (int.Parse(_name));
	}
	
	public void GoBack() {
        GameSoundHandler.ButtonSound();
        MainMenuObj.SetActive (true);
		gameObject.SetActive (false);
	}
}
