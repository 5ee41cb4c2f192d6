/*
 * Switches the main screen's menu panels, shows a Facebook popup on every ninth start, and shares
 * a screenshot with a link. The public methods are entry points for other code and UI.
 * chnageScreen hides every panel before it shows one, and the static instance lets other scripts
 * reach these methods.
 */
using UnityEngine;
using System.Collections;
using UnionAssets.FLE;

public class GameScreenManager : MonoBehaviour {
	public static GameScreenManager instance;
	public GameObject MainMenu,LifePopup,PowerUp,coinPurchshe,unsuficiantcoin;
	public GameObject FBPopUpScreen,AvoidPanel;
	public Texture2D tex;
	string SharingLink = "http://app-link.example/game";
	/// <summary>
	/// The last Awake to run wins; other scripts reach this object through instance.
	/// </summary>
	void Awake(){
		instance = this;
	}
	void Start () {

		// GOFB counts starts and rises by 1 each time. Once it holds 8, the next start sees 8 > 7,
		// opens the popup and resets it to 0, so the popup comes every ninth start.
		if (PlayerPrefs.GetInt ("GOFB", 0) > 7) {
			OpenFBPopUp ();
			PlayerPrefs.SetInt ("GOFB",0);
		} else
			PlayerPrefs.SetInt ("GOFB", PlayerPrefs.GetInt ("GOFB") + 1);
		VTAdManager.Init();
	}

	public void OpenFBPopUp(){
		AvoidPanel.SetActive (true);
		FBPopUpScreen.SetActive (true);
	}
	
	public void CloseFBPopUP(){
		FBPopUpScreen.SetActive (false);
		AvoidPanel.SetActive (false);
	}

	public void OpenStore(){
		chnageScreen(1);
	}
	
	public void OpenHome(){
		chnageScreen(0);
	}
	
	public void OpenInapp(){
		chnageScreen(2);
	}
	
	public void OpenUnsuficiantScreen(){
		unsuficiantcoin.SetActive(true);
	}
	
	public void CloseUnsuficiantScreen(){
		unsuficiantcoin.SetActive(false);
	}

	public void chnageScreen (int i)
	{
		// Every panel, LifePopup included, is hidden first, so only the one chosen below is shown.
		// An index outside 0 to 3 leaves all of them hidden.
		DeactiveAll ();
		GameSoundHandler.ButtonSound ();
		switch (i) {
		case 0:
			MainMenu.SetActive (true);
			break;
		case 1:
			PowerUp.SetActive (true);
			break;
		case 2:
			coinPurchshe.SetActive (true);
			break;
		case 3:
			unsuficiantcoin.SetActive (true);
			break;
		default:
			break;
			}

	}
	
	void DeactiveAll ()
	{
		MainMenu.SetActive (false);
		LifePopup.SetActive (false);
		PowerUp.SetActive (false);
		coinPurchshe.SetActive (false);
		unsuficiantcoin.SetActive (false);

	}

	public void Share(){
		StartCoroutine("PostScreenshot");
	}
	
	IEnumerator PostScreenshot() {
		// Waiting for the end of the frame lets rendering finish, so ReadPixels copies the
		// completed screen.
		yield return new WaitForEndOfFrame();
		// The previous share's texture is freed before a new one is made.
		Destroy(tex);
		tex = null;
		int width = Screen.width;
		int height = Screen.height;
		// The texture is RGB24, screen-sized and without mipmaps; Apply uploads the copied pixels
		// before it is shared.
		tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.ShareMedia("go birdies", "Beat me on Go Birdies, Download Now " + SharingLink, tex);
	}

	public void RateUs(){
		Application.OpenURL(SharingLink);
	}
}
