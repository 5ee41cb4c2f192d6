using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the Menu scene and checks PlayerPrefs, which objects are active, label texts
/// and the lines collected in Output.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void MenuHeaderShowsSavedEggsAndLives()
	{
		PlayerPrefs.SetInt("GameCoins", 7);
		PlayerPrefs.SetInt("Game_lifes", 3);
		Start("Menu");
		Run("frames 1");
		Assert.Equal("7", Text("MainMenu/Eggs"));
		Assert.Equal("3", Text("MainMenu/BirdsLife"));
	}

	[Fact]
	public void WithNoLivesTheMenuOpensTheLifePopupAndItsButtons()
	{
		NoLives(DateTime.Now);
		Start("Menu");
		Run("frames 1");
		Assert.True(Active("LifePopup"));
		Assert.False(Active("MainMenu"));
		Run("click LifePopup/Back");
		Assert.True(Active("MainMenu"));
		// Lives are still zero, so Play opens the life popup again, which makes its in-app button
		// reachable.
		Run("click MainMenu/Play", "click LifePopup/goto_inAppScreen");
		Assert.True(Active("InApp"));
		Assert.False(Active("LifePopup"));
	}

	[Fact]
	public void PlayOpensTheLocations()
	{
		Start("Menu");
		Run("click MainMenu/Play");
		Assert.True(Active("Location"));
		Assert.False(Active("MainMenu"));
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOnAndIsKept()
	{
		Start("Menu");
		Run("click MainMenu/Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound off", Get<UIButton>("MainMenu/Sound").normalSprite);
		// Loading the menu a second time shows that the sound choice is kept between loads.
		Start("Menu");
		Assert.Equal("sound off", Get<UISprite>("MainMenu/Sound").spriteName);
		Run("click MainMenu/Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound on", Get<UISprite>("MainMenu/Sound").spriteName);
	}

	[Fact]
	public void LocationsPastTheUnlockedLevelAreLockedAndOthersShowTheirLevels()
	{
		// With maxUnlockedLevel 7, location 2 holds levels 6 and up and location 3 is locked.
		PlayerPrefs.SetInt("maxUnlockedLevel", 7);
		Start("Menu");
		// Clicking a locked location only shows its lock; the location screen stays open.
		Run("click MainMenu/Play", "click Location/Map/Grid/3");
		Assert.True(Active("Location/Map/Grid/3/Lock"));
		Assert.True(Active("Location"));
		Run("click Location/Map/Grid/2");
		// In location 2, slot n shows level 5 + n. Slot 2 is level 7, the highest unlocked, so it
		// has the plain sprite. Slot 3 is level 8, which is locked, so it has the "_b" sprite.
		Assert.Equal("level_7", Get<UISprite>("LevelPanel/Levels/2").spriteName);
		Assert.Equal("level_8_b", Get<UISprite>("LevelPanel/Levels/3").spriteName);
		Assert.Equal("Level - 6", Text("LevelPanel/Levels/1/Label"));
		Run("click LevelPanel/Bar/Nav/Back", "click Location/Map/Grid/Back");
		Assert.True(Active("MainMenu"));
		Assert.False(Active("Location"));
	}

	[Fact]
	public void AnUnlockedLevelLoadsAndALockedOneDoesNothing()
	{
		PlayerPrefs.SetInt("maxUnlockedLevel", 7);
		Start("Menu");
		Run("click MainMenu/Play", "click Location/Map/Grid/2", "click LevelPanel/Bar/Nav/Back");
		Assert.True(Active("Location"));
		Assert.False(Active("LevelPanel"));
		// Level 8 is locked, so clicking it leaves Menu loaded. Level 7 loads the zero-padded
		// scene "Level_07".
		Run("click Location/Map/Grid/2", "click LevelPanel/Levels/3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("click LevelPanel/Levels/2");
		Assert.Equal("Level_07", Application.loadedLevelName);
	}

	[Fact]
	public void LifePopupCountsDownAndAddsALifeWhenItRunsOut()
	{
		NoLives(DateTime.Now);
		Start("Menu");
		Run("frames 2");
		// The countdown reads hh:mm:ss. With the stamp just set, it shows 04 or 05 minutes,
		// depending on the seconds passed over two frames.
		Assert.Matches(@"^00:0[45]:\d\d$", Text("LifePopup/Time"));
		// Moving the stamp back past five minutes ends the countdown. One life is added and the
		// popup gives way to the menu.
		PlayerPrefs.SetString("LIFE_UPDATE_TIME", DateTime.Now.AddMinutes(-5.1).ToString());
		Run("frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Game_lifes"));
		Assert.True(Active("MainMenu"));
		Assert.Equal("1", Text("MainMenu/BirdsLife"));
	}

	[Fact]
	public void LivesComeBackOnePerFiveMinutesAtStartAndEveryTenSeconds()
	{
		PlayerPrefs.SetInt("Game_lifes", 5);
		PlayerPrefs.SetInt("TimeSetted", 1);
		// The stamp is 17 minutes old, yet starting the menu adds only one life (5 to 6). Another
		// comes ten seconds later, not three at once.
		PlayerPrefs.SetString("LIFE_UPDATE_TIME", DateTime.Now.AddMinutes(-17).ToString());
		Start("Menu");
		Run("frames 1");
		Assert.Equal(6, PlayerPrefs.GetInt("Game_lifes"));
		Run("frames 600");
		Assert.Equal(7, PlayerPrefs.GetInt("Game_lifes"));
	}

	[Fact]
	public void StoreHomeInAppAndNotEnoughCoinsScreensOpen()
	{
		Start("Menu");
		Run("click MainMenu/OpenStore");
		Assert.True(Active("Store"));
		Assert.False(Active("MainMenu"));
		Run("click Store/OpenUnsuficiantScreen");
		Assert.True(Active("NotEnoughCoins"));
		Run("click NotEnoughCoins/CloseUnsuficiantScreen", "click Store/OpenInapp");
		Assert.False(Active("NotEnoughCoins"));
		Assert.True(Active("InApp"));
		Run("click InApp/OpenHome");
		Assert.True(Active("MainMenu"));
		Assert.False(Active("InApp"));
	}

	[Fact]
	public void FacebookPopupOpensOnEveryNinthStart()
	{
		// The start count is kept across loads, so only the ninth start shows the popup.
		for (int start = 1; start <= 9; start++)
		{
			Start("Menu");
			Run("frames 1");
			Assert.Equal(start == 9, Active("FBPopUp"));
		}
		Run("click FBPopUp/CloseFBPopUP");
		Assert.False(Active("FBPopUp"));
		// Closing the popup also hides AvoidPanel.
		Assert.False(Active("AvoidPanel"));
	}

	[Fact]
	public void FreeEggPopupOpensAndClosesRefreshingTheHeader()
	{
		Start("Menu");
		Run("click MainMenu/OpenFreeEgg");
		Assert.True(Active("MainMenu/FreeEggPopup"));
		Assert.False(Active("MainMenu/Title"));
		// Coins change while the popup is open; closing it must read GameCoins again for the
		// header.
		PlayerPrefs.SetInt("GameCoins", 30);
		Run("click MainMenu/FreeEggPopup/CloseFreeEgg");
		Assert.False(Active("MainMenu/FreeEggPopup"));
		Assert.True(Active("MainMenu/Title"));
		Assert.Equal("30", Text("MainMenu/Eggs"));
	}

	[Fact]
	public void RewardVideoGivesTenEggs()
	{
		Start("Menu");
		Assert.True(Active("MainMenu/ShowRewardVideoAd"));
		Run("click MainMenu/ShowRewardVideoAd");
		Assert.Equal("10", Text("MainMenu/Eggs"));
		Assert.False(Active("MainMenu/ShowRewardVideoAd"));
	}

	[Fact]
	public void LifePopupVideoPaysTwentyEggsShownBackInTheMenu()
	{
		NoLives(DateTime.Now);
		Start("Menu");
		Run("click LifePopup/ShowRewardVideoAd");
		Assert.Contains("ads: rewarded video", Output);
		Assert.False(Active("LifePopup/ShowRewardVideoAd"));
		// The header only shows the 20 eggs after Back returns to the menu.
		Assert.Equal(20, PlayerPrefs.GetInt("GameCoins"));
		Run("click LifePopup/Back");
		Assert.Equal("20", Text("MainMenu/Eggs"));
	}

	[Fact]
	public void ShareSendsTheScreenshotOrTheImageIntent()
	{
		// Setting GOFB to 8 makes this the ninth start, so the popup and its Share button are
		// present.
		PlayerPrefs.SetInt("GOFB", 8);
		Start("Menu");
		Run("click FBPopUp/Share", "click MainMenu/Share");
		Assert.Contains("Download Now http://app-link.example/game | image 1920x1080", Output);
		string image = Path.Combine(Application.persistentDataPath, "ShareNormal.png");
		Assert.Contains("setAction=ACTION_SEND setType=image/*", Output);
		Assert.Contains("EXTRA_STREAM=file://" + image, Output);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(image)[..4]);
	}

	[Fact]
	public void LinkButtonsOpenTheirPages()
	{
		Start("Menu");
		Run("click MainMenu/facebookPage", "click MainMenu/TwitterPage", "click MainMenu/googlePage", "click MainMenu/RateUs");
		Assert.Contains("open url: https://www.facebook.com/examplegame", Output);
		Assert.Contains("open url: https://twitter.com/examplegame", Output);
		Assert.Contains("open url: https://plus.google.com/examplegame", Output);
		Assert.Contains("open url: http://app-link.example/game", Output);
	}

	[Fact]
	public void FacebookLogsInAndOutAndInvites()
	{
		Start("Menu");
		Run("click MainMenu/Login", "click MainMenu/Logout", "click MainMenu/AppInvite");
		Assert.Contains("facebook: login public_profile,email,user_friends", Output);
		Assert.Contains("Login Success", Output);
		Assert.Contains("facebook: logout", Output);
		Assert.Contains("facebook: app invite https://fb.me/YOUR_APP_LINK_ID", Output);
	}

	[Fact]
	public void MenuBackgroundFitsTheUnlockedLevelsAndScrolls()
	{
		PlayerPrefs.SetInt("maxUnlockedLevel", 7);
		Start("Menu");
		Run("frames 10");
		Renderer near = Get<Renderer>("Background/BG1");
		Assert.Equal("menu_bg_4", near.material.mainTexture.name);
		Assert.True(near.sharedMaterial.mainTextureOffset.x > 0);
		Assert.True(Get<Renderer>("Background/BG2").sharedMaterial.mainTextureOffset.x < 0);
	}

	[Fact]
	public void SoundEffectsPlayThroughTheScenesAudioManager()
	{
		Start("Menu");
		Run("click MainMenu/Play");
		Assert.Contains("sound: button", Output);
		// Sounds play on the GameSoundHandler source, which keeps the last clip played.
		Assert.Equal("button", Get<AudioSource>("GameSoundHandler").clip.name);
	}
}
