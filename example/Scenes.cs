// The build list and the objects of each scene, made in code with the names, tags, children,
// components and wired fields that the game's scripts look up. Each button is named after the
// handler it calls. Art and sounds are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The builders share one lookup-or-create path through Obj, so when several calls name the same
/// path they add components to one object rather than making copies: Add on "Bird" five times gives
/// one Bird with five components.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("IntroLevel", Intro);
		Engine.AddScene("Video", () => Add<VideoScreen>("VideoScreen"));
		Engine.AddScene("Level_01_1", Tutorial);
		Engine.AddScene("Menu", Menu);
		// The names are padded to two digits, so i = 7 gives "Level_07". All 25 scenes use the
		// same Level builder and differ only in name.
		for (int i = 1; i <= 25; i++)
			Engine.AddScene("Level_" + i.ToString("D2"), Level);
	}

	// The object at a path such as "MainMenu/Play", active or not.
	public static GameObject Find(string path)
	{
		// The first name must match a root object, one with no parent. Each later name is looked
		// up with FindChild under the previous one.
		string[] names = path.Split('/');
		Transform t = Engine.Objects.FirstOrDefault(g => g.transform.parent == null && g.name == names[0])?.transform;
		// Once a step finds nothing, t stays null through the remaining steps, so
		// "MainMenu/Nope/Play" returns null instead of throwing.
		foreach (string childName in names.Skip(1))
			t = t?.FindChild(childName);
		return t?.gameObject;
	}

	/// <summary>
	/// Builds the path by walking up the parents, so Play under MainMenu gives "MainMenu/Play". The
	/// result can be passed back to Find.
	/// </summary>
	public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

	/// <summary>
	/// Returns the object at the path, creating it and any missing ancestors. For
	/// "Location/Map/Grid/1" with nothing built yet, the last slash is at index 17, so the object
	/// is named "1" and its parent comes from Obj("Location/Map/Grid"). That call recurses until
	/// "Location" is made as a root.
	/// </summary>
	static GameObject Obj(string path)
	{
		GameObject g = Find(path);
		if (g != null)
			return g;
		int slash = path.LastIndexOf('/');
		g = new GameObject(path.Substring(slash + 1));
		// A path with no slash gives -1 here and becomes a root object.
		if (slash > 0)
			g.transform.parent = Obj(path.Substring(0, slash)).transform;
		return g;
	}

	/// <summary>
	/// set runs after the component is attached, so a set lambda can itself call Obj or Add to
	/// build related objects, as Leaves and the Menu panels do.
	/// </summary>
	static T Add<T>(string path, Action<T> set = null) where T : Component, new()
	{
		T c = Obj(path).AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// Sets the position in world coordinates with z at 0.
	/// </summary>
	static GameObject At(string path, float x, float y)
	{
		GameObject g = Obj(path);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Each builder calls this last, after all components are added. Find still reaches hidden
	/// objects, because Find does not check whether an object is active.
	/// </summary>
	static void Hide(params string[] paths)
	{
		foreach (string path in paths)
			Obj(path).SetActive(false);
	}

	/// <summary>
	/// The sprite name is the last part of the path, so "MainMenu/Title" shows as [Title].
	/// </summary>
	static GameObject Sprite(string path) => Add<UISprite>(path, s => s.spriteName = Obj(path).name).gameObject;

	static GameObject Label(string path, string text) => Add<UILabel>(path, l => l.text = text).gameObject;

	/// <summary>
	/// With a null target, the NGUI UIButtonMessage sends the function to the button's own object.
	/// The Location and Level buttons rely on this to reach the LocationButton or LevelButton added
	/// beside them.
	/// </summary>
	static void Button(string path, string target, string function)
	{
		Sprite(path);
		Add<UIButtonMessage>(path, b => { b.target = target == null ? null : Obj(target); b.functionName = function; });
	}

	/// <summary>
	/// Each function name is also the child's name. For example, Buttons("MainMenu", "MainMenu",
	/// "Play") makes MainMenu/Play, which sends Play to MainMenu.
	/// </summary>
	static void Buttons(string panel, string target, params string[] functions)
	{
		foreach (string function in functions)
			Button(panel + "/" + function, target, function);
	}

	// A level object with its collider, a trigger or not, tagged for the bird's contact.
	static GameObject Thing(string path, string tag, float x, float y, bool trigger = true)
	{
		GameObject g = At(path, x, y);
		g.tag = tag;
		Sprite(path);
		// Pickups and zones are triggers. SPIKE, THRON and Wall pass false and get solid
		// colliders.
		Add<Collider2D>(path, c => c.isTrigger = trigger);
		return g;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static Texture2D Texture(string name) => new Texture2D(1, 1, TextureFormat.RGB24, false) { name = name };

	static Transform Layer(string path) => Add<Renderer>(path).transform;

	/// <summary>
	/// Makes a new four-frame array, bird_1 to bird_4, on every call, so no two birds share one
	/// array.
	/// </summary>
	static Sprite[] Sheet() => Enumerable.Range(1, 4).Select(i => new Sprite { name = "bird_" + i }).ToArray();

	/// <summary>
	/// The AudioSource goes on the same object as AudioManager, because PlaySingleSound gets its
	/// source with GetComponent on that object. Menu and Level both call this.
	/// </summary>
	static void Sounds()
	{
		Add<AudioSource>("GameSoundHandler");
		Add<AudioManager>("GameSoundHandler");
		Add<GameSoundHandler>("GameSoundHandler", s =>
		{
			s.birdDeath = Clip("bird death");
			s.birdCollide = Clip("bird collide");
			s.coinSound = Clip("coin");
			s.buttonSound = Clip("button");
			s.stoneDropSound = Clip("stone drop");
			s.spikedropSound = Clip("spike drop");
		});
	}

	/// <summary>
	/// Returns the manager so that Level can give the same instance to Bird's _leafParticle.
	/// </summary>
	static Leaf_Particle_Manager Leaves() => Add<Leaf_Particle_Manager>("Leaf_Particle_Manager", p =>
	{
		// This AudioSource sits on the manager's own object and carries the "leaves" clip.
		Add<AudioSource>("Leaf_Particle_Manager", a => a.clip = Clip("leaves"));
		p.particlesArray = new[] { Add<ParticleSystem>("Leaf_Particle_Manager/Leaves") };
		p.CollectibleParticle = Add<ParticleSystem>("Leaf_Particle_Manager/Collectible");
		p.FatPower_Particle = Add<ParticleSystem>("Leaf_Particle_Manager/FatPower");
		p.bird_Particle = Add<ParticleSystem>("Leaf_Particle_Manager/Feathers");
	});

	static void Intro()
	{
		Add<Level_manager>("Level_manager");
		Leaves();
		Add<Cage>("Cage");
		// Gravity is off, so the caged bird does not fall while it waits.
		Add<Rigidbody2D>("Cage/Bird", r => r.gravityScale = 0);
		Add<SpriteRenderer>("Cage/Bird");
		// Obj("Dark") creates Dark here, inside the lambda; the next line adds its TweenColor to
		// that same object.
		Add<BirdAnimation>("Cage/Bird", b => { b.BirdSheet = Sheet(); b.Dark = Obj("Dark"); });
		// Tweens start disabled so that their tweenFactor stays at 0 until a script enables them.
		Add<TweenColor>("Dark", t => t.enabled = false);
		At("EnemyGroup", -6, 1);
		Add<TweenPosition>("EnemyGroup", t => t.enabled = false);
		Add<TweenColor>("EnemyGroup/Enemy", t => t.enabled = false);
		// The enemy targets the same Cage/Bird object built just above.
		Add<EnemyAnimation>("EnemyGroup/Enemy", e => { e.target = Obj("Cage/Bird"); e.Speed = 4; });
		Add<ParticleSystem>("EnemyGroup/Enemy/SleepParticle");
		Add<TweenRotation>("EnemyGroup/Enemy/Wing", t => t.enabled = false);
	}

	static void Menu()
	{
		Add<Game_Static_Handler>("Game_Static_Handler");
		Sounds();
		Add<Life_Time_Handler>("Life_Time_Handler");
		Add<FacebookHandler>("FacebookHandler");
		// PowerUp points at "Store", coinPurchshe at "InApp" and unsuficiantcoin at
		// "NotEnoughCoins". The field names do not match the object names.
		Add<GameScreenManager>("GameScreenManager", s =>
		{
			s.MainMenu = Obj("MainMenu");
			s.LifePopup = Obj("LifePopup");
			s.PowerUp = Obj("Store");
			s.coinPurchshe = Obj("InApp");
			s.unsuficiantcoin = Obj("NotEnoughCoins");
			s.FBPopUpScreen = Obj("FBPopUp");
			s.AvoidPanel = Obj("AvoidPanel");
		});
		Add<MainMenu>("MainMenu", m =>
		{
			m.LocationObj = Obj("Location");
			// Obj creates MainMenu/Sound here, and the Button and UIButton calls below add their
			// components to it.
			m._SoundObj = Obj("MainMenu/Sound");
			m.inAppObj = Obj("InApp");
			m.lifePopupObj = Obj("LifePopup");
			m.VideoAdObj = Obj("MainMenu/ShowRewardVideoAd");
			m.Title = Sprite("MainMenu/Title");
			m.Eggs = Add<UILabel>("MainMenu/Eggs");
			m.BirdsLife = Add<UILabel>("MainMenu/BirdsLife");
			m.FreeEggPopup = Sprite("MainMenu/FreeEggPopup");
			m.referPopup = Sprite("MainMenu/referPopup");
			m.shareImageTexture = Texture("share");
		});
		Buttons("MainMenu", "MainMenu", "Play", "gotoInAppScreen", "facebookPage", "TwitterPage", "googlePage", "Share", "ShowRewardVideoAd", "OpenFreeEgg");
		Button("MainMenu/Sound", "MainMenu", "Sound");
		Add<UIButton>("MainMenu/Sound");
		// CloseFreeEgg is a child of FreeEggPopup, so it is hidden with the popup.
		Button("MainMenu/FreeEggPopup/CloseFreeEgg", "MainMenu", "CloseFreeEgg");
		Buttons("MainMenu", "GameScreenManager", "OpenStore", "RateUs");
		Buttons("MainMenu", "FacebookHandler", "Login", "Logout", "AppInvite");
		Buttons("Store", "GameScreenManager", "OpenHome", "OpenInapp", "OpenUnsuficiantScreen");
		Buttons("InApp", "GameScreenManager", "OpenHome");
		Buttons("NotEnoughCoins", "GameScreenManager", "CloseUnsuficiantScreen");
		Buttons("FBPopUp", "GameScreenManager", "Share", "CloseFBPopUP");
		Obj("AvoidPanel");

		Add<LocationScreen>("Location", l => { l.LevelScreenObj = Obj("LevelPanel/Levels"); l.MainMenuObj = Obj("MainMenu"); });
		foreach (string location in new[] { "1", "2", "3", "4", "5", "Back" })
		{
			// "Back" sends LocationOnBack, while the five numbered locations send LocationOnClick.
			// Only the numbered ones get a Lock sprite.
			Button("Location/Map/Grid/" + location, null, location == "Back" ? "LocationOnBack" : "LocationOnClick");
			Add<LocationButton>("Location/Map/Grid/" + location);
			if (location != "Back")
				Sprite("Location/Map/Grid/" + location + "/Lock");
		}
		// Obj("Location") finds the object Location built a few lines above.
		Add<LevelScreen>("LevelPanel/Levels", l => l.LocationObj = Obj("Location"));
		foreach (string level in new[] { "1", "2", "3", "4", "5" })
		{
			Button("LevelPanel/Levels/" + level, null, "LevelOnClick");
			Add<LevelButton>("LevelPanel/Levels/" + level);
			Add<UILabel>("LevelPanel/Levels/" + level + "/Label");
		}
		// The back button sits three levels down, at LevelPanel/Bar/Nav.
		Button("LevelPanel/Bar/Nav/Back", null, "LevelOnBack");
		Add<LevelButton>("LevelPanel/Bar/Nav/Back");

		Add<LifePopUpScreen>("LifePopup", p =>
		{
			p.inAppMainObj = Obj("InApp");
			p.MainMenuObj = Obj("MainMenu");
			p.VideoAdObj = Obj("LifePopup/ShowRewardVideoAd");
			p.timeLabel = Add<UILabel>("LifePopup/Time");
		});
		Buttons("LifePopup", "LifePopup", "Back", "goto_inAppScreen", "ShowRewardVideoAd");

		Add<ParallelScroll_BG_MENU>("Background", b =>
		{
			b.BG1 = Layer("Background/BG1");
			b.BG2 = Layer("Background/BG2");
			b.BG3 = Layer("Background/BG3");
			b.speedFactor = 1;
			// Makes 15 textures, named menu_bg_1 to menu_bg_15.
			b.BGList = Enumerable.Range(1, 15).Select(i => Texture("menu_bg_" + i)).ToList();
		});
		// MainMenu stays visible while every panel and popup is hidden.
		Hide("Location", "LevelPanel", "LifePopup", "InApp", "Store", "NotEnoughCoins", "FBPopUp", "AvoidPanel", "MainMenu/FreeEggPopup", "MainMenu/referPopup");
	}

	static void Level()
	{
		Obj("Main Camera").tag = "MainCamera";
		// The camera sits at z -10, behind the level's objects, which are all at z 0.
		Obj("Main Camera").transform.position = new Vector3(0, 0, -10);
		Add<Camera>("Main Camera");
		// Obj("Bird") creates Bird here, before the camera's target is set. The At("Bird", 0, 0)
		// call below reuses that object.
		Add<CameraLerp>("Main Camera", c => c.target = Obj("Bird").transform);
		Add<Game_Static_Handler>("Game_Static_Handler");
		Add<PowerUp_Handler>("PowerUp_Handler");
		Sounds();
		Add<startrecording>("startrecording");
		Leaf_Particle_Manager leaves = Leaves();
		Add<ParallelScroll_BG>("Background", b =>
		{
			b.BG1 = Layer("Background/BG1");
			b.BG2 = Layer("Background/BG2");
			b.BG3 = Layer("Background/BG3");
			b.BG1_Image = Texture("bg_near");
			b.BG2_Image = Texture("bg_middle");
			b.BG3_Image = Texture("bg_far");
		});
		Add<NumberFlotter>("NumberFlotter", n => { n.One = Label("NumberFlotter/One", "+1"); n.Five = Label("NumberFlotter/Five", "+5"); });
		// There are two checkpoints, at x 20 and x 40. With CheckPoint_Handler, a bird lost at x
		// 30 stores index 0, a bird lost at x 45 stores index 1, and a bird lost below 20 clears
		// the retry flag.
		Add<CheckPoint_Handler>("CheckPoint_Handler", c => c.checkPoints = new[] { At("CheckPoint_Handler/1", 20, 0).transform, At("CheckPoint_Handler/2", 40, 0).transform });

		At("Bird", 0, 0).transform.localScale = new Vector3(0.9f, 1, 1);
		Add<Rigidbody2D>("Bird", r => r.gravityScale = 0);
		Add<SpriteRenderer>("Bird");
		Add<AudioSource>("Bird", a => a.clip = Clip("flap"));
		Add<Collider2D>("Bird");
		Add<TweenScale>("Bird", t => t.enabled = false);
		// The bird gets the manager that Leaves returned above.
		Add<Bird>("Bird", b => { b._leafParticle = leaves; b.BirdSheet = Sheet(); });
		Sprite("Bird/black");
		Add<SpriteRenderer>("Bird/Shield", r => r.enabled = false);
		Add<TweenScale>("Bird/Shield", t => t.enabled = false);
		Obj("WayPointParent").tag = "WayPointParent";
		// Places waypoints 1 to 4 at (2,3), (4,3), (6,3) and (8,3).
		for (int i = 1; i <= 4; i++)
			At("WayPointParent/" + i, 2 * i, 3);

		// The enemy's pointer and the eggs' goal at the HUD move with the camera.
		At("Enemy", -8, 0).tag = "Enemy";
		Add<Collider2D>("Enemy", c => c.isTrigger = true);
		Add<TweenColor>("Enemy", t => t.enabled = false);
		Add<EnemyAnimationOnGame>("Enemy", e =>
		{
			e.Speed = 4;
			e.enimiPointer = Obj("Main Camera/EnemyPointer");
			// The pointer's TweenColor is created inside this lambda. The pointer is a child of
			// Main Camera.
			e.TC = Add<TweenColor>("Main Camera/EnemyPointer", t => t.enabled = false);
		});
		Add<SpriteRenderer>("Main Camera/EnemyPointer");
		Sprite("Main Camera/EnemyPointer");
		Add<ParticleSystem>("Enemy/SleepParticle");
		Add<TweenRotation>("Enemy/Wing", t => t.enabled = false);

		Add<HUD_Manager>("HUD", h => { h.coinCount_label = Add<UILabel>("HUD/Coins"); h.LifeCount_Label = Add<UILabel>("HUD/Lives"); });
		// These HUD buttons send their power functions to the Bird object.
		Buttons("HUD", "Bird", "Apply_Shield_Power", "smallBird", "Apply_SlowMotion_Power");
		At("Main Camera/CoinMoveFinalePos", -7, 4);

		Add<GameOver_Handler>("GameOver", g => { g.Lose_Obj = Obj("GameOver/Lose"); g.Win_Obj = Obj("GameOver/Win"); });
		// Child 3 of the lose screen is the checkpoint button.
		Buttons("GameOver/Lose", "GameOver", "Level_Retry", "MainMenu", "Share", "Checkpoint_Retry", "FBShare", "Button_PlayLastRecording", "Button_ShowShareModel");
		// The extra components go on the Checkpoint_Retry button made by the line above.
		Add<UIButton>("GameOver/Lose/Checkpoint_Retry");
		Add<BoxCollider>("GameOver/Lose/Checkpoint_Retry");
		Add<UITexture>("GameOver/Lose/Checkpoint_Retry");
		Buttons("GameOver/Win", "GameOver", "NextLevel", "Level_Retry", "MainMenu", "Share");

		string[] pickUps = { "COIN1", "COIN2", "FAT_POWER", "SLOWMOTION", "LightOff", "ReverseGravity" };
		// Each pickup is tagged with its own name and placed at x = 5 + 2i: COIN1 at 5, COIN2 at
		// 7, FAT_POWER at 9, SLOWMOTION at 11, LightOff at 13 and ReverseGravity at 15.
		for (int i = 0; i < pickUps.Length; i++)
			Thing(pickUps[i], pickUps[i], 5 + 2 * i, 0);
		Add<TweenTransform>("COIN1", t => t.enabled = false);
		Add<TweenTransform>("COIN2", t => t.enabled = false);
		Thing("Obstacles/OBSTACLE_GENERATE", "OBSTACLE_GENERATE", 18, 0);
		// SPIKE and THRON start hidden. ObstacleHandler.EnableObstacles activates them: the SPIKE
		// tag plays the spike drop sound, and any other tag plays the stone drop sound.
		Add<ObstacleHandler>("Obstacles", o => o.obstacles = new[] { Thing("Obstacles/SPIKE", "SPIKE", 20, 2, false), Thing("Obstacles/THRON", "THRON", 21, -2, false) });
		Thing("Obstacles/OBSTACLE_DESTROY", "OBSTACLE_DESTROY", 24, 0);
		// Solid at x 30 and carries no gameplay tag.
		Thing("Wall", "Untagged", 30, 0, false);
		Thing("LEVEL_END", "LEVEL_END", 60, 0);
		// Every object named here already exists, so Hide only deactivates them.
		Hide("Bird/black", "Main Camera/EnemyPointer", "NumberFlotter/One", "NumberFlotter/Five", "GameOver/Lose", "GameOver/Win", "Obstacles/SPIKE", "Obstacles/THRON");
	}

	static void Tutorial()
	{
		// Builds a full level first. The tutorial's fields then reuse its Bird, Enemy, camera and
		// HUD buttons through Obj.
		Level();
		Add<TutorialManager>("TutorialManager", t =>
		{
			// Reads the CameraLerp that Level attached to Main Camera.
			t.BirdCamera = Obj("Main Camera").GetComponent<CameraLerp>();
			t.PauseHandlerObj = Add<PauseHandler>("PauseHandler");
			t.Bird = Obj("Bird");
			t.Enemy = Obj("Enemy");
			t.Hand = Sprite("TutorialManager/Hand");
			t.TextForEnemy = Sprite("TutorialManager/TextForEnemy");
			t.UsePowers = Sprite("TutorialManager/UsePowers");
			t.CollectEggText = Sprite("TutorialManager/CollectEggText");
			t.SmallPower = Obj("HUD/smallBird");
			t.ShieldPower = Obj("HUD/Apply_Shield_Power");
		});
		// The tutorial triggers sit at x 3, 4, 7 and 58.
		Thing("EnemyStart", "EnemyStart", 3, 0);
		Thing("CollectEgg", "\u0010CollectEgg", 4, 0);
		Thing("UsePower", "UsePower", 7, 0);
		Thing("HideMyImg", "HideMyImg", 58, 0);
		// Hides the tutorial hints and the small-bird and shield buttons that Level created.
		Hide("TutorialManager/TextForEnemy", "TutorialManager/UsePowers", "TutorialManager/CollectEggText", "HUD/smallBird", "HUD/Apply_Shield_Power");
	}
}
