/*
 * Location-select button that shows a lock overlay and ignores clicks on locations beyond the
 * unlocked range.
 */
using UnityEngine;

public class LocationButton : MonoBehaviour {
	bool isDisable;
	// Use this for initialization
	void Start () {
		isDisable = false;
		// "Back" has no numeric name, so it skips setImages.
		if (transform.name != "Back") {
			setImages ();
		}
		transform.GetComponent<UIButtonMessage> ().target = gameObject;
	}
	
	public void LocationOnClick() {
        GameSoundHandler.ButtonSound();
		if (!isDisable) {
			
			transform.parent.parent.parent.GetComponent<LocationScreen> ().Setlocation (transform.name);
			
		}
	}

	public void LocationOnBack() {
        GameSoundHandler.ButtonSound();
        transform.parent.parent.parent.GetComponent<LocationScreen> ().GoBack ();
	}
	
	void setImages() {
		int LocationName = int.Parse (transform.name);
		// Dividing by 5.1 keeps level 5 in location 1: a max level of 5 gives 1, 6 and 10 give 2,
		// and 11 gives 3.
		int currentUnlockedLocationName = (int)(PlayerPrefs.GetInt ("maxUnlockedLevel", 1) / 5.1f) + 1;
		
		if (LocationName <= currentUnlockedLocationName) {
			transform.GetChild(0).gameObject.SetActive(false);
		}
		else {
			transform.GetChild(0).gameObject.SetActive(true);
			isDisable = true;
		}
		
	}
}
