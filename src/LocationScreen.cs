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
		// Shows the levels panel before filling it, since FindChild does not find inactive
		// children.
		LevelScreenObj.transform.parent.gameObject.SetActive (true);
		gameObject.SetActive (false);
		int _int = int.Parse(_name);
		
		LevelScreenObj.GetComponent<LevelScreen> ().SetLevels (_int);
	}
	
	public void GoBack() {
        GameSoundHandler.ButtonSound();
        MainMenuObj.SetActive (true);
		gameObject.SetActive (false);
	}
}
