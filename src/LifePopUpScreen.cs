/*
 * Popup shown when the player is out of lives. Update counts down to the next life, due 5.05
 * minutes after the time saved under "LIFE_UPDATE_TIME". When that time passes, it calls
 * Life_Time_Handler.UpdateLife and returns to the main menu. A rewarded video is also offered: the
 * completion event stores the reward, and a later "close" finish event turns it into 20 coins.
 */
using UnityEngine;

public class LifePopUpScreen : MonoBehaviour {
	public GameObject inAppMainObj;
	public GameObject MainMenuObj;
    public GameObject VideoAdObj;

	public UILabel timeLabel;


    private int rewardPoint;

    void OnEnable() {
        VTAdManager.didCompleteRewardedVideoEvent += didCompleteRewardedVideoEvent;
        VTAdManager.didFinishRewardedVideoEvent += didFinishRewardedVideoEvent;
    }

    void OnDisable(){
        VTAdManager.didCompleteRewardedVideoEvent -= didCompleteRewardedVideoEvent;
        VTAdManager.didFinishRewardedVideoEvent -= didFinishRewardedVideoEvent;
    }

    void CheckForVideoAd()
    {

    }

    public void ShowRewardVideoAd()
    {
        VTAdManager.ShowRewardedVideoAd();
        VideoAdObj.SetActive(false);
    }
	// Use this for initialization
	void Start () {

	}
	
	public void Back() {
        GameSoundHandler.ButtonSound();
		gameObject.SetActive (false);
		MainMenuObj.SetActive (true);
	}
	
	public void goto_inAppScreen() {
        GameSoundHandler.ButtonSound();
		gameObject.SetActive (false);
		inAppMainObj.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
		// With no saved time, the default is the current time, so the label stays at 00:05:03.
		string time = PlayerPrefs.GetString ("LIFE_UPDATE_TIME", System.DateTime.Now.ToString());
		System.DateTime currTime = System.DateTime.Now;
		
		System.DateTime nextLifeTime = System.DateTime.Parse (time);
		// 5.05 minutes is 5 min 3 s, so a saved 10:00:00 gives 10:05:03, and at 10:02:00 the label
		// reads 00:03:03.
		nextLifeTime = nextLifeTime.AddMinutes (5.05f);
		
		if (currTime < nextLifeTime) {
			System.TimeSpan ts = nextLifeTime - currTime;
			timeLabel.text = (((int) ts.TotalHours).ToString ("D2") +":"+ ts.Minutes.ToString("D2")+":"+ts.Seconds.ToString("D2"));
		}else {
			Life_Time_Handler.UpdateLife();
			Back();
		}
	}

    private void didFinishRewardedVideoEvent(string location, string reason)
    {
        Debug.Log("didFinishRewardedVideoEvent. Location: " + location + ", reason: " + reason);

        if (reason == "close" && rewardPoint > 0)
        {
            // Zeroing the reward means a repeated finish event grants nothing without a new
            // completion.
            rewardPoint = 0;
            PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins", 0) + 20);
        }
    }

    private void didCompleteRewardedVideoEvent(int reward)
    {
        Debug.Log("didCompleteRewardedVideoEvent. Reward: " + reward);

        this.rewardPoint = reward;
    }

}
