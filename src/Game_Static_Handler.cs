/*
 * Holds game-wide state in static fields shared across scenes. Awake resets the round flags and
 * sets the 25-level cap, the speed factor and the shop prices. It also loads coins, power counts
 * and lives from PlayerPrefs.
 */
using UnityEngine;

public class Game_Static_Handler:MonoBehaviour
{
	public static bool CanPlay;
	public static bool isGameOver;
	public static bool isWin;
	public static bool CantakeInput;
	public static float SpeedFactor;
	public static int maxLevelCount;
	public static int Coins;
	
	public static int smallpowerCount;
	public static int shieldPowerCount;
	public static int slowMotionCount;
	public static int LifeCount;
	
	
	public static int smallpower_Price;
	public static int shieldPower_Price;
	public static int SlowMotion_Price;
	public static int Life_Price;
	
	
	void Awake()
	{
		
		
		CanPlay = false;
		isGameOver = false;
		isWin = false;
		CantakeInput = false;
		maxLevelCount = 25;
		SpeedFactor = 1;
		
		// Defaults apply only when the key was never saved: 0 coins, as the HUD and menu count
		// them, 1 of each power, 10 lives.
		Coins = PlayerPrefs.GetInt ("GameCoins",0);
		
		smallpowerCount = PlayerPrefs.GetInt ("Game_smallPower_Count",1);
		slowMotionCount = PlayerPrefs.GetInt ("Game_slowMotionPower_Count",1);
		shieldPowerCount = PlayerPrefs.GetInt ("Game_shieldPower_Count",1);
		// LifeCount is a snapshot taken in Awake; the loss path in GameOver_Handler decrements
		// "Game_lifes" in PlayerPrefs without touching it.
		LifeCount = PlayerPrefs.GetInt ("Game_lifes",10);
		
		
		smallpower_Price = 40;
		SlowMotion_Price = 60;
		shieldPower_Price = 80;
		Life_Price = 10;
	}
}
