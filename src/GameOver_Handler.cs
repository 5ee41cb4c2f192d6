/*
 * Handles the end of a level. Start hands this component to the Bird object.
 * Enable_GameOver_Screen sets the static game-over flags, then unlocks the next level on a win or
 * takes a life on a loss. About 1.5 s later it shows the win or lose panel together with an
 * interstitial ad. The panel's buttons reload, advance, return to "Menu" or share, and they send
 * the player to "Menu" once no lives remain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using Facebook.Unity;

public class GameOver_Handler : MonoBehaviour {

	public GameObject Lose_Obj;
	public GameObject Win_Obj;


	private Texture2D tex;
    private string SharingLink = "https://link.example/share";
	
	void Start() {
		GameObject.Find ("Bird").GetComponent<Bird> ()._gameoverHandler = this;
	}
	
	public void Enable_GameOver_Screen(bool _isWin) {
		
		Life_Time_Handler.UpdateLife();
		
		if (_isWin) {
			Game_Static_Handler.CanPlay = false;
			Game_Static_Handler.isGameOver = true;
			Game_Static_Handler.isWin = true;
			
			
			int maxUnlockedLevel = PlayerPrefs.GetInt("maxUnlockedLevel",1);
			
			// Unlocks the next level at most up to maxLevelCount (25), and only when the level won
			// ("Level_07", or the tutorial "Level_01_1") is the highest unlocked one.
			if(maxUnlockedLevel < Game_Static_Handler.maxLevelCount && int.Parse(Application.loadedLevelName.Split('_')[1]) == maxUnlockedLevel) {
				
				PlayerPrefs.SetInt("maxUnlockedLevel" , PlayerPrefs.GetInt("maxUnlockedLevel",1) + 1);
				
				
			}
			
			
			Invoke("EnableWinScreen" , 1.5f);
			
		}
		else {
            // Lives live only in PlayerPrefs here, with a default of 10; a loss at 1 leaves 0,
            // after which retry and next load "Menu".
            PlayerPrefs.SetInt("Game_lifes", PlayerPrefs.GetInt("Game_lifes",10) - 1);
			Game_Static_Handler.CanPlay = false;
			Game_Static_Handler.isGameOver = true;
			// The tutorial scene "Level_01_1" skips the checkpoint check.
			if (Application.loadedLevelName != "Level_01_1") {
                
				CheckPoint_Handler.CheckForCheckPoint();
			}


			
			// Child 3 of Lose_Obj is the checkpoint-retry button. It is clickable and white when
			// CheckPointRetrive is 1, and disabled and grayed otherwise. This file only ever
			// writes 0 to that key.
			if (PlayerPrefs.GetInt ("CheckPointRetrive") == 1) {
				
				
				Lose_Obj.transform.GetChild (3).GetComponent<UIButton> ().enabled = true;
				Lose_Obj.transform.GetChild (3).GetComponent<BoxCollider> ().enabled = true;
				
				Lose_Obj.transform.GetChild (3).GetComponent<UITexture> ().color = Color.white;
			} else {
				
				
				Lose_Obj.transform.GetChild (3).GetComponent<UIButton> ().enabled = false;
				Lose_Obj.transform.GetChild (3).GetComponent<BoxCollider> ().enabled = false;
				
				Lose_Obj.transform.GetChild (3).GetComponent<UITexture> ().color = Color.gray;
				
			}
			
			// Both branches wait 1.5 s before showing their panel.
			Invoke("EnableLoseScreen" , 1.5f);	
		}
		
	}
	
	/// <summary>
	/// Reached through Invoke by method name, so renaming it silently breaks the delayed call.
	/// </summary>
	void EnableWinScreen() {
		
        Everyplay.StopRecording();
		GoogleAnalytics.Client.SendScreenHit("Interstitial Ad Show");
		Win_Obj.SetActive(true);
        VTAdManager.ShowInterstitialAd();
	}
	
	void EnableLoseScreen() {
        Everyplay.StopRecording();
		GoogleAnalytics.Client.SendScreenHit("Interstitial Ad Show");
		Lose_Obj.SetActive(true);
        VTAdManager.ShowInterstitialAd();
	}
	
	public void Level_Retry() {
        if(PlayerPrefs.GetInt("Game_lifes",10) <=0)
        {
            Application.LoadLevel("Menu");
        }
        else {
            // Clearing CheckPointRetrive makes this a full restart, unlike Checkpoint_Retry, which
            // reloads the scene and keeps the flag.
            PlayerPrefs.SetInt("CheckPointRetrive", 0);
            GoogleAnalytics.Client.SendScreenHit("Scene_Retry" + Application.loadedLevelName);
            Application.LoadLevel(Application.loadedLevelName);
        }
		
	}
	
	
	public void Checkpoint_Retry() {
        if (PlayerPrefs.GetInt("Game_lifes",10) <= 0)
        {
            Application.LoadLevel("Menu");
        }
        else
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
		
		
	}
	
	
	public void MainMenu() {
		PlayerPrefs.SetInt("CheckPointRetrive", 0);
		Application.LoadLevel("Menu");
	}
	
	public void NextLevel() {
		if (PlayerPrefs.GetInt ("Game_lifes", 10) <= 0) {
			Application.LoadLevel ("Menu");
		} else {
			PlayerPrefs.SetInt ("CheckPointRetrive", 0);
			int currentLevel = Application.loadedLevel;
			
			// Advances by build index; on the last scene in the build, it reloads the current
			// scene.
			if((currentLevel+1) < Application.levelCount) {
				Application.LoadLevel(currentLevel+1);
			}
			else {
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
	}
	
	
	public void Share() {
		
		StartCoroutine("PostScreenshot");
		
	}
	
	private IEnumerator PostScreenshot() {
		// ReadPixels needs the finished frame, so the capture waits for the end of the frame;
		// Apply then uploads the pixels before sharing.
		yield return new WaitForEndOfFrame();
		// Each share allocates a new full-screen texture and frees the previous one.
		Destroy(tex);
		tex = null;
		int width = Screen.width;
		int height = Screen.height;
		tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		
		tex.Apply();
		// maxUnlockedLevel defaults to 0 here, unlike the default of 1 used when unlocking.
		UM_ShareUtility.ShareMedia("go birdies", "Beat me on Go Birdies, i unlocked " + PlayerPrefs.GetInt("maxUnlockedLevel") + " Level, Download Now " + SharingLink, tex);
	}
	
	public void FBShare() {
		FacebookDelegate<IAppInviteResult> appInviteCallback = HandleInviteResult;
		FB.Mobile.AppInvite(
			new System.Uri("https://fb.me/YOUR_APP_LINK_ID"),
			null,
			appInviteCallback);
	}

    protected void HandleInviteResult(IResult result)
    {
        if (result == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
           
        }
        else if (result.Cancelled)
        {
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
        }
    }


	public void Button_PlayLastRecording() {
		// The level tag is the second part of the scene name split on '_', for example "07" from
		// "Level_07"; lives default to 0 here.
		Everyplay.SetMetadata ("Level", Application.loadedLevelName.Split ('_') [1]);
		Everyplay.SetMetadata ("Life", PlayerPrefs.GetInt ("Game_lifes").ToString ());
		Everyplay.PlayLastRecording ();
	}
	public void Button_ShowShareModel() {

		Everyplay.SetMetadata ("Level", Application.loadedLevelName.Split ('_') [1]);
		Everyplay.SetMetadata ("Life", PlayerPrefs.GetInt ("Game_lifes").ToString ());
		Everyplay.ShowSharingModal ();
	}
	
}
