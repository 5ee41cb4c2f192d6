/*
 * Shows the coin and life counts stored in PlayerPrefs. Its static methods add coins and refresh
 * the label through the first started instance.
 */
using UnityEngine;

public class HUD_Manager : MonoBehaviour {
	public UILabel coinCount_label,LifeCount_Label;
	public GameObject unsufuciantScreen;


	public static HUD_Manager instance;
	void Start () {
		if(instance == null){
			instance = this;
		}
		// Missing keys show 0 coins and 10 lives, the same life default Life_Time_Handler uses.
		coinCount_label.text = PlayerPrefs.GetInt("GameCoins",0).ToString();
		LifeCount_Label.text = PlayerPrefs.GetInt("Game_lifes",10).ToString();
	}

	public static void UpdateCoinLabel(){
		int temp = PlayerPrefs.GetInt("GameCoins",0) + 1;
		PlayerPrefs.SetInt("GameCoins",temp);
		instance.coinCount_label.text = temp.ToString();
		
	}

	public static void Update_BigCoinLabel(){
		// Adds 5 coins, so 12 stored becomes 17, and saves it before the label is updated.
		int temp = PlayerPrefs.GetInt("GameCoins",0) + 5;
		PlayerPrefs.SetInt("GameCoins",temp);
		instance.coinCount_label.text = temp.ToString();
		
	}

}
