/*
 * Regenerates lives over time. While enabled it checks every 10 seconds and grants one life per 5
 * elapsed minutes, capped at 10, using a timestamp kept in PlayerPrefs.
 */
using UnityEngine;

public class Life_Time_Handler : MonoBehaviour {

	void Awake () {

		
	}
	void Start () {
		UpdateLife();
		// On first run the timestamp is created. The UpdateLife call above reads a missing key as
		// now, so it adds nothing.
		if(PlayerPrefs.GetInt("TimeSetted",0) ==0 ){
			PlayerPrefs.SetString("LIFE_UPDATE_TIME", System.DateTime.Now.ToString());
			PlayerPrefs.SetInt("TimeSetted",1);
		}
		}

	void OnEnable() {
	
		Invoke("UpdateLife_Invoke",10);
	}

	void OnDisable() {
		CancelInvoke ("UpdateLife_Invoke");
	}
	
	public static void UpdateLife (){
		Debug.Log ("UpdateLifeCalled");
		string prevTime = PlayerPrefs.GetString ("LIFE_UPDATE_TIME", System.DateTime.Now.ToString ()); 
		System.DateTime now = System.DateTime.Now;
		System.DateTime prev = System.DateTime.Parse (prevTime);
		System.TimeSpan diff = now.Subtract (prev);

		if (diff.TotalMinutes >= 5) {
			// The stamp moves forward by exactly 5 minutes, not to now, so missed intervals are
			// caught up one per call. A stamp of 10:00 checked at 10:12 gives a life and 10:05,
			// then 10:10 on the next call, then nothing.
			System.DateTime UpdatedLifeTime = prev.AddMinutes (5);
			PlayerPrefs.SetInt ("Game_lifes", PlayerPrefs.GetInt ("Game_lifes", 10) + 1);
			if (PlayerPrefs.GetInt ("Game_lifes", 10) > 10)
				PlayerPrefs.SetInt ("Game_lifes", 10);
			PlayerPrefs.SetString ("LIFE_UPDATE_TIME", UpdatedLifeTime.ToString ());
			Debug.Log ("prevTime :  " + PlayerPrefs.GetString ("LIFE_UPDATE_TIME"));
		}
	}

	void UpdateLife_Invoke ()
	{
		UpdateLife ();
		// Rescheduling itself makes a 10-second loop that OnDisable cancels.
		Invoke("UpdateLife_Invoke",10);
	}
}
