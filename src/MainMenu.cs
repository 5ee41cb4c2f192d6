/*
 * Runs the main menu. Awake applies the saved sound setting and publishes the instance, and Start
 * sends players without lives to the life popup. OnEnable refreshes the coin and life header and
 * shows the video button only when an ad is ready. The buttons switch panels, toggle sound, share
 * an image through an Android intent, and play a rewarded ad worth 10 coins.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.IO;

public class MainMenu : MonoBehaviour {

	
	public GameObject LocationObj;
	public GameObject _SoundObj;
	public GameObject inAppObj;
	public GameObject lifePopupObj;
    public GameObject VideoAdObj;


	public GameObject Title;
	public UILabel Eggs;
	public UILabel BirdsLife;
	public GameObject FreeEggPopup;

	public GameObject referPopup;

    private int rewardPoint;
	public Texture2D shareImageTexture;
	
	public static MainMenu instance;
	void Awake() {
		SetSound ();
		
		
		instance = this;
	}
	
	void Start() {
		Application.targetFrameRate = 60;
		PlayerPrefs.SetInt ("maxLevel", Game_Static_Handler.maxLevelCount);
		PlayerPrefs.SetInt ("CheckPointRetrive", 0);
		// Uses the LifeCount snapshot; deactivating this object runs OnDisable, which hides Title.
		if (Game_Static_Handler.LifeCount <= 0) {
			lifePopupObj.SetActive(true);
			gameObject.SetActive(false);
		}
		
		UpdateHeaderData ();
	}
	
	public void UpdateHeaderData() {
		Eggs.text = PlayerPrefs.GetInt ("GameCoins", 0).ToString ();
		BirdsLife.text = PlayerPrefs.GetInt ("Game_lifes", 10).ToString ();

	}

	void OnEnable() {
		
		UpdateHeaderData ();
		Title.SetActive (true);
        // Checked each time the menu appears, so the button shows only while UnityAdsHelper
        // reports an ad ready.
        if(UnityAdsHelper.IsReady())
        {
            VideoAdObj.SetActive(true);
        }
        else {
            VideoAdObj.SetActive(false);
        }
	}
	
	void OnDisable() {
		// Unity's null test is also true for a destroyed Title, as during scene unload.
		if (Title != null) {
			Title.SetActive (false);
		}
		
	}
	
	public void Play() {
		PlayerPrefs.SetInt ("CheckPointRetrive", 0);
        GameSoundHandler.ButtonSound();
		// Reads PlayerPrefs rather than the static LifeCount, so lives lost since the scene loaded
		// are counted.
		if (PlayerPrefs.GetInt ("Game_lifes", 10) <= 0) {
			lifePopupObj.SetActive(true);
			gameObject.SetActive(false);
		}
		else {
            
			LocationObj.SetActive (true);
			gameObject.SetActive (false);
		}
	}
	
	public void Sound() {
		// A missing key counts as on, so the first press turns sound off.
		if (PlayerPrefs.GetInt ("Sound", 1) == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
            GameSoundHandler.ButtonSound();
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
		}
		SetSound ();
	}

	public void gotoInAppScreen () {
        GameSoundHandler.ButtonSound();
		inAppObj.SetActive (true);
		gameObject.SetActive (false);
	}
	
	void SetSound() {
		// AudioListener.volume mutes or restores all audio; setting normalSprite as well keeps the
		// icon after hover or press.
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
            AudioListener.volume = 1;
            _SoundObj.GetComponent<UISprite>().spriteName = "sound on";
            _SoundObj.GetComponent<UIButton>().normalSprite = "sound on";
        } else {
            AudioListener.volume = 0;
            _SoundObj.GetComponent<UISprite>().spriteName = "sound off";
            _SoundObj.GetComponent<UIButton>().normalSprite = "sound off";
        }
	}
	
	public void facebookPage() {
		Application.OpenURL ("https://www.facebook.com/examplegame");
	}
	
	public void TwitterPage() {
		Application.OpenURL ("https://twitter.com/examplegame");
	}
	
	public void googlePage() {
		Application.OpenURL ("https://plus.google.com/examplegame");
	}
	
	public void Rate() {
	}

	public void Share() {

		byte[] pngShot = shareImageTexture.EncodeToPNG()	;
		string path = Application.persistentDataPath + "/ShareNormal.png";
		File.WriteAllBytes (path, pngShot);
		
		string message = "I'm on Level " + (PlayerPrefs.GetInt ("CurrentLevel", 0) + 1).ToString () + " #GoBirdies ";
		message += "http://share.example/game";
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
						
		intentObject.Call<AndroidJavaObject> ("setType", "image/*");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "GoBirdies");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), "GoBirdies");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), message);
		
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
		AndroidJavaObject fileObject = new AndroidJavaObject ("java.io.File", path);
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("fromFile", fileObject);

        if(fileObject.Call<bool>("exists"))
        {
            Debug.Log("File Existing.");
        }

		// Without the file, the intent still goes out with text only.
		if (File.Exists (path)) {
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic< string>("EXTRA_STREAM"), uriObject);
			Debug.Log("Sharing with iamges");
		}
		
		// Android-only: the share sheet is started from Unity's current activity.
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

		currentActivity.Call ("startActivity", intentObject);
	}

    public void ShowRewardVideoAd()
    {
        string gamePlacement = string.Empty;
        // The button hides at once, and didFinishRewardedVideoEvent runs as the callback.
        UnityAdsHelper.ShowAd(gamePlacement, didFinishRewardedVideoEvent);
        VideoAdObj.SetActive(false);
    }

    public void OpenFreeEgg() {
        Title.SetActive(false);
		FreeEggPopup.SetActive (true);
		referPopup.SetActive (true);
		
	}

	public void CloseFreeEgg() {
		
		UpdateHeaderData ();
		Title.SetActive(true);
		FreeEggPopup.SetActive (false);
		referPopup.SetActive (false);
	}

    private void didFinishRewardedVideoEvent()
    {
        // Adds 10 coins directly in PlayerPrefs, leaving Game_Static_Handler.Coins unchanged.
        PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins", 0) + 10);
        UpdateHeaderData();
    }
}
