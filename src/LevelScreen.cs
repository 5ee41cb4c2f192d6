/*
 * Shows the level grid for one location, five levels per location. SetLevels labels each slot,
 * picks an unlocked or "_b" locked sprite from maxUnlockedLevel, and stores the location. SetLevel
 * later uses that stored location, so SetLevels must run first.
 */
using UnityEngine;

public class LevelScreen : MonoBehaviour {

	int CurrentLocationName;
	public GameObject LocationObj;
	// Use this for initialization
	void Start () {

	}
	void SetInitialPosition() {
		transform.parent.localPosition = new Vector3 (5000, 0, 0);
	}

	public void Goback() {
        GameSoundHandler.ButtonSound();
        transform.parent.gameObject.SetActive(false);
		LocationObj.SetActive (true);
	}
	
	public void SetLevels(int LocationName) {
		CurrentLocationName = LocationName;
		int maxUnlockedLevel = PlayerPrefs.GetInt ("maxUnlockedLevel", 1);
		for(int i=1;i<=5;i++) {
			Transform _transform = transform.FindChild(i.ToString());
			// Slot i of location L is level i+(L-1)*5; for example, slot 2 of location 3 is level
			// 12.
			if(i + (LocationName-1) * 5 <= maxUnlockedLevel) {
				_transform.GetComponent<UISprite>().spriteName = "level_"+ (i+((LocationName-1) * 5)).ToString();
			}
			else {
				
				_transform.GetComponent<UISprite>().spriteName = "level_"+ (i+((LocationName-1) * 5)).ToString()+"_b";

			}
			
			transform.FindChild(i.ToString()).FindChild("Label").GetComponent<UILabel>().text = "Level - " + (i+((LocationName-1) * 5)).ToString();
			
		}
	}
	
	
	public void SetLevel(string _name) {
	
		int LevelName = int.Parse(_name) + ((CurrentLocationName-1) * 5);
		int maxUnlockedLevel = PlayerPrefs.GetInt ("maxUnlockedLevel", 1);
		if(LevelName <= maxUnlockedLevel) {
			// Clicks on locked levels are ignored; D2 pads the number, so level 3 loads
			// "Level_03".
			Application.LoadLevel("Level_"+LevelName.ToString("D2"));
		}
	}
}
