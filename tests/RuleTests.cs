/*
 * Loads scenes through the Play base, drives them with typed commands, and checks stored
 * PlayerPrefs, label text, object activity, positions and static flags. Stored values a scene must
 * see on load are set before Start.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void LivesComeBackOneACallFromTheOldStampAndAtMostTen()
	{
		// Lives are already at 10 and the stamp is 17 minutes old. One frame should move the stamp
		// exactly 5 minutes forward, to 12 minutes old, and leave lives at the cap of 10.
		DateTime stamp = DateTime.Now.AddMinutes(-17);
		PlayerPrefs.SetInt("Game_lifes", 10);
		PlayerPrefs.SetInt("TimeSetted", 1);
		PlayerPrefs.SetString("LIFE_UPDATE_TIME", stamp.ToString());
		Start("Menu");
		Run("frames 1");
		Assert.Equal(10, PlayerPrefs.GetInt("Game_lifes"));
		Assert.Equal(stamp.AddMinutes(5).ToString(), PlayerPrefs.GetString("LIFE_UPDATE_TIME"));
	}

	[Fact]
	public void CountdownShowsHoursPastADay()
	{
		// The stamp is a day ahead, so the hours field should read 24 rather than wrap to 00.
		NoLives(DateTime.Now.AddDays(1));
		Start("Menu");
		Run("frames 2");
		Assert.Matches(@"^24:0[45]:\d\d$", Text("LifePopup/Time"));
	}

	[Fact]
	public void PlayWithNoLivesLeftOpensTheLifePopup()
	{
		Start("Menu");
		// Lives are zeroed after the menu loads, so the click sees zero whatever the scene read at
		// start.
		PlayerPrefs.SetInt("Game_lifes", 0);
		Run("click MainMenu/Play");
		Assert.True(Active("LifePopup"));
		Assert.False(Active("Location"));
	}

	[Fact]
	public void TheSecondLocationOpensAtLevelSix()
	{
		// With 5 levels unlocked, the second location stays locked. Raising it to 6 unlocks it
		// while the third stays locked.
		PlayerPrefs.SetInt("maxUnlockedLevel", 5);
		Start("Menu");
		Run("click MainMenu/Play", "frames 1");
		Assert.True(Active("Location/Map/Grid/2/Lock"));
		PlayerPrefs.SetInt("maxUnlockedLevel", 6);
		Start("Menu");
		Run("click MainMenu/Play", "frames 1");
		Assert.False(Active("Location/Map/Grid/2/Lock"));
		Assert.True(Active("Location/Map/Grid/3/Lock"));
	}

	[Fact]
	public void WinningTheLastLevelUnlocksNoMore()
	{
		// Level 25 is the last in the list, so winning it must leave the maximum at 25.
		PlayerPrefs.SetInt("maxUnlockedLevel", 25);
		Start("Level_25");
		Run("tap", "touch LEVEL_END", "frames 120");
		Assert.Equal(25, PlayerPrefs.GetInt("maxUnlockedLevel"));
	}

	[Fact]
	public void NextLevelGoesUpTheBuildListAndReplaysTheLastLevel()
	{
		Start("Level_21");
		Run("tap", "touch LEVEL_END", "frames 120", "click GameOver/Win/NextLevel");
		Assert.Equal("Level_22", Application.loadedLevelName);
		Start("Level_25");
		Run("tap", "touch LEVEL_END", "frames 120", "click GameOver/Win/NextLevel");
		Assert.Equal("Level_25", Application.loadedLevelName);
		// Two logged loads of Level_25 mean the first Start and the NextLevel click each loaded
		// it.
		Assert.Equal(2, Output.Split("scene: Level_25").Length - 1);
	}

	[Fact]
	public void CheckpointRetryStartsAtTheFurthestPassedCheckpoint()
	{
		Start("Level_01");
		Run("tap");
		// The bird is placed at x 45 before dying. The retry later expects it at 40, the furthest
		// checkpoint it passed.
		Find("Bird").transform.position = new Vector3(45, 0, 0);
		Run("touch Enemy", "frames 100");
		Assert.True(Get<BoxCollider>("GameOver/Lose/Checkpoint_Retry").enabled);
		Assert.Equal(Color.white, Get<UITexture>("GameOver/Lose/Checkpoint_Retry").color);
		Run("click GameOver/Lose/Checkpoint_Retry", "frames 1");
		Assert.Equal("Level_01", Application.loadedLevelName);
		Assert.Equal(40, Position("Bird").x);
		Run("tap");
		Assert.Equal(3.6f, Get<Rigidbody2D>("Bird").velocity.x, 3);
		Assert.InRange(Position("Enemy").x, 29.9f, 30.5f);
		// After the retry, the tap's run speed, the enemy's new place and the cleared
		// CheckPointRetrive flag are all checked.
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPointRetrive"));
	}

	[Fact]
	public void TheShieldStopsSpikesButNotTheEnemy()
	{
		Start("Level_01");
		// The shield is applied before both spikes are touched, so only the enemy may end the
		// game.
		Run("tap", "click HUD/Apply_Shield_Power", "touch Obstacles/OBSTACLE_GENERATE", "touch Obstacles/SPIKE");
		Assert.False(Game_Static_Handler.isGameOver);
		Run("touch Enemy");
		Assert.True(Game_Static_Handler.isGameOver);
	}

	[Fact]
	public void PowerUpsDoNotCarryIntoTheNextLevel()
	{
		Start("Level_01");
		Run("tap", "click HUD/Apply_Shield_Power", "touch LEVEL_END", "frames 120", "click GameOver/Win/NextLevel");
		Assert.False(PowerUp_Handler.isShieldPower);
	}

	[Fact]
	public void AnEggCountsOnce()
	{
		Start("Level_01");
		// The same coin touched twice must add one to both the label and the stored total.
		Run("tap", "touch COIN1", "touch COIN1");
		Assert.Equal("1", Text("HUD/Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameCoins"));
	}

	[Fact]
	public void TheBirdLosesOnlyPastTheLosingDistanceAndRightOfTheStart()
	{
		Start("Level_01");
		Run("tap", "frames 120");
		Transform bird = Find("Bird").transform;
		// Standing 9 units behind the camera must not lose, and neither must x -6 with the camera
		// at 10. Standing 10.5 units behind must lose.
		bird.position = Position("Main Camera") - new Vector3(9, 0, 0);
		Run("frames 1");
		Assert.False(Game_Static_Handler.isGameOver);
		Find("Main Camera").transform.position = new Vector3(10, 0, -10);
		bird.position = new Vector3(-6, 0, 0);
		Run("frames 1");
		Assert.False(Game_Static_Handler.isGameOver);
		bird.position = Position("Main Camera") - new Vector3(10.5f, 0, 0);
		Run("frames 1");
		Assert.True(Game_Static_Handler.isGameOver);
	}

	[Fact]
	public void TheLifePopupRewardIsPaidOnceAfterTheMenuIsLoadedAgain()
	{
		// Starting from no coins, loading the menu twice and clicking the reward once must give
		// exactly 20.
		NoLives(DateTime.Now);
		Start("Menu");
		Start("Menu");
		Run("click LifePopup/ShowRewardVideoAd");
		Assert.Equal(20, PlayerPrefs.GetInt("GameCoins"));
	}
}
