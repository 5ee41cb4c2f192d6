using UnityEngine;
using Xunit;

/// <summary>
/// With deltaTime fixed at timeScale / 60, "frames 60" is one second at normal speed and half a
/// second at timeScale 0.5.
/// </summary>
public class IntroAndLevelTests : Play
{
	[Fact]
	public void IntroFreesTheBirdAndPlaysTheVideo()
	{
		Start("IntroLevel");
		Run("frames 1");
		Assert.Contains("sound: leaves", Output);
		Assert.True(Get<ParticleSystem>("Leaf_Particle_Manager/Leaves").loop);
		Run("frames 125");
		Assert.True(Get<TweenPosition>("EnemyGroup").enabled);
		Assert.True(Get<TweenRotation>("EnemyGroup/Enemy/Wing").enabled);
		float cageX = Position("Cage").x;
		Run("frames 60");
		Assert.True(Position("Cage").x > cageX);
		Run("frames 30");
		Assert.False(Active("Cage"));
		Assert.True(Position("Bird").y > 0);
		Run("frames 100");
		Assert.True(Get<TweenColor>("Dark").enabled);
		Run("frames 100");
		Assert.Contains("scene: Video", Output);
	}

	[Fact]
	public void VideoPlaysByTheSoundSettingThenTheTutorial()
	{
		PlayerPrefs.SetInt("Sound", 0);
		Start("Video");
		Run("frames 1");
		Assert.Contains("movie: WithOutSound.mp4", Output);
		Assert.Equal("Level_01_1", Application.loadedLevelName);
	}

	[Fact]
	public void FirstTapLaunchesTheBirdWakesTheEnemyAndRecords()
	{
		Start("Level_01");
		Run("frames 5");
		// The bird starts at x 0 and stays there until the first tap.
		Assert.Equal(0, Position("Bird").x);
		Run("tap");
		Assert.True(Position("Bird").x > 0);
		Assert.True(Get<EnemyAnimationOnGame>("Enemy").IsWake);
		Assert.Contains("everyplay: recording started", Output);
	}

	[Fact]
	public void HoldingClimbsAndPushesAndReleasingGlides()
	{
		Start("Level_01");
		Run("tap", "frames 60", "press", "frames 10");
		Rigidbody2D body = Get<Rigidbody2D>("Bird");
		Assert.Equal(-2, body.gravityScale);
		Assert.True(body.velocity.y > 0);
		Assert.InRange(body.velocity.x, 4f, 4.8f);
		Run("release");
		Assert.Equal(2, body.gravityScale);
	}

	[Fact]
	public void AWallAheadStopsThePushAndAHardBumpSounds()
	{
		Start("Level_01");
		Run("tap", "frames 60", "press", "frames 10");
		Rigidbody2D body = Get<Rigidbody2D>("Bird");
		body.velocity = new Vector2(0, body.velocity.y);
		Run("touch Wall");
		Assert.Equal(0, body.velocity.x);
		Assert.Contains("sound: bird collide", Output);
		Run("frames 1", "release");
		Assert.True(body.velocity.x > 0);
	}

	[Fact]
	public void CameraFollowsTheBirdAndABirdLeftBehindLoses()
	{
		Start("Level_01");
		Run("tap", "frames 120");
		Assert.InRange(Position("Main Camera").x - Position("Bird").x, -2f, 1f);
		// Orthographic size 5 on a 1920 x 1080 screen shows about 8.9 units either side of the
		// camera, so 11 units to the left is off screen.
		Find("Bird").transform.position = Position("Main Camera") - new Vector3(11, 0, 0);
		Run("frames 1");
		Assert.True(Game_Static_Handler.isGameOver);
	}

	[Fact]
	public void EggsAreCountedSavedAndShown()
	{
		Start("Level_01");
		Run("tap", "touch COIN1");
		Assert.Equal("1", Text("HUD/Coins"));
		Assert.True(Active("NumberFlotter/One"));
		Assert.Contains("sound: coin", Output);
		Assert.True(Get<ParticleSystem>("Leaf_Particle_Manager/Collectible").isPlaying);
		Run("touch COIN2");
		// COIN1 gives 1 and COIN2 gives 5, for 6 in all, and the total is saved at once.
		Assert.Equal("6", Text("HUD/Coins"));
		Assert.Equal(6, PlayerPrefs.GetInt("GameCoins"));
		Run("frames 60");
		Assert.False(Active("NumberFlotter/Five"));
		Assert.Equal(Position("Main Camera/CoinMoveFinalePos").x, Position("COIN2").x, 3);
	}

	[Fact]
	public void PickUpsChangeTheBirdForAWhile()
	{
		Start("Level_01");
		Run("tap", "touch FAT_POWER", "frames 60");
		// 1.35 is the normal 0.9 times 1.5.
		Assert.Equal(1.35f, Find("Bird").transform.localScale.x, 3);
		Assert.Null(Find("FAT_POWER"));
		// 900 frames are 15 seconds at normal speed, long enough for the power to end.
		Run("frames 900");
		Assert.Equal(0.9f, Find("Bird").transform.localScale.x, 3);
		Run("touch SLOWMOTION", "touch LightOff", "touch ReverseGravity", "press");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Active("Bird/black"));
		Assert.Equal(2, Get<Rigidbody2D>("Bird").gravityScale);
		// At timeScale 0.5, these 900 frames are 7.5 seconds of game time.
		Run("release", "frames 900", "press");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Bird/black"));
		Assert.Equal(-2, Get<Rigidbody2D>("Bird").gravityScale);
		Run("release");
	}

	[Fact]
	public void PowerButtonsShieldShrinkAndSlowTheGame()
	{
		Start("Level_01");
		Run("tap", "click HUD/Apply_Shield_Power");
		Assert.True(Get<SpriteRenderer>("Bird/Shield").enabled);
		// The default of 1 makes this fail if the count was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("Game_shieldPower_Count", 1));
		Run("touch Obstacles/OBSTACLE_GENERATE", "touch Obstacles/SPIKE", "touch Obstacles/THRON");
		Assert.False(Game_Static_Handler.isGameOver);
		Run("click HUD/smallBird", "frames 60");
		// 0.45 is half the normal 0.9.
		Assert.Equal(0.45f, Find("Bird").transform.localScale.x, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("Game_smallPower_Count", 1));
		Run("click HUD/Apply_SlowMotion_Power");
		Assert.Equal(0.5f, Time.timeScale);
		// At timeScale 0.5, 1200 frames are 10 seconds of game time.
		Run("frames 1200");
		Assert.False(Get<SpriteRenderer>("Bird/Shield").enabled);
		Run("touch Obstacles/SPIKE");
		Assert.True(Game_Static_Handler.isGameOver);
	}

	[Fact]
	public void ObstacleTriggersBringAndHideTheirGroup()
	{
		Start("Level_01");
		Run("tap", "touch Obstacles/OBSTACLE_GENERATE");
		Assert.True(Active("Obstacles/SPIKE"));
		Assert.True(Active("Obstacles/THRON"));
		Assert.Contains("sound: spike drop", Output);
		Assert.Contains("sound: stone drop", Output);
		Run("touch Obstacles/OBSTACLE_DESTROY");
		Assert.False(Active("Obstacles"));
	}

	[Fact]
	public void EnemyPointerFollowsAndFlashesAndTheEnemyCatchesTheBird()
	{
		Start("Level_01");
		Run("tap", "frames 30");
		Transform enemy = Find("Enemy").transform;
		// Six units behind the pointer makes it flash; twelve units behind stops the flash.
		enemy.position = new Vector3(Position("Main Camera/EnemyPointer").x - 6, 2, 0);
		Run("frames 1");
		Assert.True(Active("Main Camera/EnemyPointer"));
		Assert.Equal(enemy.position.y, Position("Main Camera/EnemyPointer").y, 1);
		Assert.True(Get<TweenColor>("Main Camera/EnemyPointer").enabled);
		enemy.position = new Vector3(Position("Main Camera/EnemyPointer").x - 12, 2, 0);
		Run("frames 1");
		Assert.False(Get<TweenColor>("Main Camera/EnemyPointer").enabled);
		Run("touch Enemy");
		Assert.True(Game_Static_Handler.isGameOver);
		Assert.False(Get<EnemyAnimationOnGame>("Enemy").IsWake);
		Assert.False(Active("Main Camera/EnemyPointer"));
	}

	[Fact]
	public void LosingSpendsALifeAndShowsTheLoseScreenAfterAMoment()
	{
		Start("Level_01");
		// The lose screen appears between 80 and 90 frames after the catch.
		Run("tap", "touch Enemy", "frames 80");
		Assert.False(Active("GameOver/Lose"));
		Assert.Equal(9, PlayerPrefs.GetInt("Game_lifes"));
		Run("frames 10");
		Assert.True(Active("GameOver/Lose"));
		// The bird is caught before the first checkpoint at x 20, so the checkpoint button is
		// greyed and cannot be pressed.
		Assert.False(Get<BoxCollider>("GameOver/Lose/Checkpoint_Retry").enabled);
		Assert.Equal(Color.gray, Get<UITexture>("GameOver/Lose/Checkpoint_Retry").color);
		Assert.Contains("everyplay: recording stopped", Output);
		Assert.Contains("ads: interstitial", Output);
		// The bird is put back at the last waypoint, at x 8.
		Assert.Equal(Position("WayPointParent/4").x, Position("Bird").x, 3);
	}

	[Fact]
	public void ReachingTheEndWinsAndUnlocksTheNextLevel()
	{
		Start("Level_01");
		Run("tap", "touch LEVEL_END", "frames 120");
		Assert.True(Active("GameOver/Win"));
		Assert.Equal(2, PlayerPrefs.GetInt("maxUnlockedLevel"));
		// A second win of the same level leaves the value at 2.
		Start("Level_01");
		Run("tap", "touch LEVEL_END", "frames 120");
		Assert.Equal(2, PlayerPrefs.GetInt("maxUnlockedLevel"));
	}

	[Fact]
	public void GameOverButtonsRetryGoToTheMenuOrTheNextLevel()
	{
		Start("Level_01");
		Run("tap", "touch LEVEL_END", "frames 120", "click GameOver/Win/NextLevel");
		Assert.Equal("Level_02", Application.loadedLevelName);
		Run("tap", "touch Enemy", "frames 100", "click GameOver/Lose/Level_Retry");
		Assert.Equal("Level_02", Application.loadedLevelName);
		Run("tap", "touch Enemy", "frames 100", "click GameOver/Lose/MainMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
		// With one life left, the loss uses it up, and retry leads to the menu instead of the
		// level.
		PlayerPrefs.SetInt("Game_lifes", 1);
		Start("Level_03");
		Run("tap", "touch Enemy", "frames 100", "click GameOver/Lose/Level_Retry");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverSharesTheScreenshotInviteAndReplay()
	{
		Start("Level_01");
		Run("tap", "touch Enemy", "frames 100", "click GameOver/Lose/Share", "click GameOver/Lose/FBShare");
		Run("click GameOver/Lose/Button_PlayLastRecording", "click GameOver/Lose/Button_ShowShareModel");
		// The screenshot size follows the stub screen, 1920 x 1080.
		Assert.Contains("Download Now https://link.example/share | image 1920x1080", Output);
		Assert.Contains("facebook: app invite", Output);
		Assert.Contains("everyplay: play last recording Level=01 Life=9", Output);
		Assert.Contains("everyplay: sharing modal Level=01 Life=9", Output);
	}

	[Fact]
	public void TutorialShowsItsHintsAndHidesAllAtTheEnd()
	{
		Start("Level_01_1");
		Run("frames 1");
		Assert.True(Active("TutorialManager/Hand"));
		Run("tap");
		Assert.False(Active("TutorialManager/Hand"));
		Run("touch EnemyStart");
		Assert.True(Active("TutorialManager/TextForEnemy"));
		Assert.False(Game_Static_Handler.CanPlay);
		Assert.Equal(1, Position("Enemy").x);
		Run("frames 120");
		Assert.True(Get<EnemyAnimationOnGame>("Enemy").IsWake);
		Assert.False(Active("TutorialManager/TextForEnemy"));
		Assert.True(Game_Static_Handler.CanPlay);
		Run("touch UsePower", "touch CollectEgg");
		Assert.True(Active("HUD/smallBird"));
		Assert.True(Active("TutorialManager/UsePowers"));
		Assert.True(Active("TutorialManager/CollectEggText"));
		Run("frames 130");
		Assert.False(Active("TutorialManager/UsePowers"));
		Assert.False(Active("TutorialManager/CollectEggText"));
		Run("touch HideMyImg");
		Assert.False(Get<SpriteRenderer>("Bird").enabled);
		Assert.False(Active("Enemy"));
		Assert.False(Active("HUD"));
	}

	[Fact]
	public void LevelBackgroundScrollsOnlyWhilePlaying()
	{
		Start("Level_01");
		Run("frames 10");
		Material near = Get<Renderer>("Background/BG1").sharedMaterial;
		Assert.Equal("bg_near", near.mainTexture.name);
		// The near layer has not scrolled before the first tap.
		Assert.Equal(0, near.mainTextureOffset.x);
		Run("tap", "frames 10");
		Assert.True(near.mainTextureOffset.x > 0);
	}
}
