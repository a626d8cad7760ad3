// The scenes that the Unity editor would hold, built in code from the project's classes: the
// objects the scripts look up, with the values the inspector would give them. Art and sound are
// blank placeholders.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Layer 8 is named before any level is built, so the ground at 405 gets layer 8 through
		// NameToLayer.
		Host.SetLayer("Ground", 8);
		// Builders are passed as delegates, so each scene's objects are created by calling its
		// builder rather than here; index 1 is the tutorial and indices 2 to 31 are thirty maps
		// sharing Level(false).
		Host.Register(0, "Menu", Menu);
		Host.Register(1, "Tutorial", () => Level(true));
		for (int i = 2; i <= 31; i++) Host.Register(i, "Map" + i, () => Level(false));
	}

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		// Without a parent the object stays at the top level.
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// Each texture is a 1×1 blank that differs from the others only by name, which is what shows
	/// up in the GUI and in hover swaps such as name + "Pressed".
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
	static Sprite Art(string name) { return new Sprite { name = name }; }
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

	/// <summary>A GUITexture whose rect is given in pixels from the screen's lower left.</summary>
	static GUITexture Gui(string name, float x, float y, float width, float height, Transform parent = null)
	{
		// The object's position stays at the origin, so by screenRect the element covers exactly
		// pixelInset; btnPlayBt at (300, 300, 200, 50) is tapped at its centre (400, 325).
		GUITexture t = Make(name, parent).AddComponent<GUITexture>();
		t.texture = Tex(name);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	static GUIText Text(string name, float x, float y)
	{
		GameObject g = Make(name);
		// Unlike Gui, the position here is a fraction of the screen, so (0.5, 0.95) is top centre.
		g.transform.position = new Vector3(x, y, 0f);
		return g.AddComponent<GUIText>();
	}

	static GUISkin Skin()
	{
		// Twenty-five custom styles named style0 to style24, so a script indexing customStyles
		// finds a style at indices 0 to 24.
		GUISkin skin = new GUISkin { name = "customSkin", customStyles = new GUIStyle[25] };
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle { name = "style" + i };
		return skin;
	}

	static void Menu()
	{
		// One ChartboostExample is shared by every menu entry and by MainMenu.
		ChartboostExample chartboost = Make("Chartboost").AddComponent<ChartboostExample>();
		Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();

		Transform menu = Make("Menu").transform;
		// Entries are stacked 60 px apart from y 300 down to 60, with slide-in delays growing by
		// 0.1 s from the top; only the play button is set to bounce.
		MenuEntry(menu, "btnPlayBt", 4, 300f, 0.1f, chartboost, "").GetComponent<MenuButton>().bounce = true;
		MenuEntry(menu, "btnEducation", 5, 240f, 0.2f, chartboost, "");
		MenuEntry(menu, "btnAchive", 2, 180f, 0.3f, chartboost, "");
		// A label text adds a GUIText to the button; "" adds an empty one, while the null given to
		// btnMoreApps adds none.
		MenuEntry(menu, "btnLogin", 555, 120f, 0.4f, chartboost, "Sign in");
		MenuEntry(menu, "btnMoreApps", 10, 60f, 0.5f, chartboost, null);
		// The sound and music toggles are 50 px squares along the bottom at x 20 and 80.
		Toggle(menu, "btnSound", 21, 20f);
		Toggle(menu, "btnMusic", 22, 80f);

		GUITexture removeAds = Gui("removeAds", 700f, 400f, 80f, 60f);
		removeAds.gameObject.AddComponent<MenuButtonClick>().hover = Tex("removeAdsPressed");
		Gui("Top", 700f, 320f, 80f, 60f).gameObject.AddComponent<MenuButtonClick>().hover = Tex("TopPressed");
		GUITexture adsBack = Gui("adsBack", 240f, 0f, 320f, 50f);
		// The ads strip (250 to 550) sits 10 px inside adsBack (240 to 560) on each side and 5 px
		// above its bottom.
		GUITexture ads = Gui("ads", 250f, 5f, 300f, 40f);

		GameObject main = Make("MainMenu");
		main.AddComponent<AudioSource>();
		MainMenu m = main.AddComponent<MainMenu>();
		m.skin = new GUISkin();
		m.customSkin = Skin();
		m.fadeTexture = Tex("fade");
		m.panelAchievementsPadding = 20f;
		m.starCooper = Tex("starBronze");
		m.starSilver = Tex("starSilver");
		m.starGold = Tex("starGold");
		m.boxTitle = Tex("boxTitle");
		m.boxClose = Tex("boxClose");
		// Six map textures, one per area, in this order.
		m.levelTextures = new Texture[] { Tex("mapCity"), Tex("mapJungle"), Tex("mapDesert"), Tex("mapGraveyard"), Tex("mapWinter"), Tex("mapVolcano") };
		m.introClip = Clip("menuIntro", 5f);
		m.loopClip = Clip("menuMusic", 90f);
		m.cb = chartboost;
		m.removeAds = removeAds.gameObject;
		m.ads = ads.gameObject;
		m.adsBack = adsBack.gameObject;

		Make("Language").AddComponent<PopupExample>();
		Make("LoadingScreen").AddComponent<LoadingScreen>().texture = Tex("loading");
	}

	/// <summary>A menu button that slides in from the left after its delay and acts by its menu type.</summary>
	static GameObject MenuEntry(Transform menu, string name, int type, float y, float delay, ChartboostExample chartboost, string text)
	{
		GUITexture t = Gui(name, 300f, y, 200f, 50f, menu);
		if (text != null) t.gameObject.AddComponent<GUIText>().text = text;
		MenuButton slide = t.gameObject.AddComponent<MenuButton>();
		slide.moveIn = true;
		// The slide runs from x -200, where the 200 px wide button lies fully off the left edge,
		// to its resting x 300.
		slide.start = -200f;
		slide.end = 300f;
		slide.moveTimeout = delay;
		MenuBtnClick click = t.gameObject.AddComponent<MenuBtnClick>();
		click.menuType = type;
		// The cast holds because Gui always assigns a Texture2D made by Tex.
		click.normalTex = (Texture2D)t.texture;
		click.hoverTex = Tex(name + "Pressed");
		click.cbm = chartboost;
		return t.gameObject;
	}

	static void Toggle(Transform menu, string name, int type, float x)
	{
		MenuBtnClick click = Gui(name, x, 20f, 50f, 50f, menu).gameObject.AddComponent<MenuBtnClick>();
		click.menuType = type;
		// For toggles the On texture serves as normal and the Off texture as hover.
		click.normalTex = Tex(name + "On");
		click.hoverTex = Tex(name + "Off");
	}

	/// <summary>
	/// The base shared by the rocket, the pickups and the enemies: a body, a collider of the
	/// default 1×1 size and an audio source.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<Collider2D>();
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Placeholder(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<SpriteRenderer>();
		// Whatever Host.Prefab returns is what the scene uses as the prefab.
		return Host.Prefab(g);
	}

	static GameObject Pickup<T>(string name, Action<T> setup) where T : Component
	{
		GameObject g = Prefab(name);
		// Pickups are triggers, so they are collected on contact rather than blocking.
		g.GetComponent<Collider2D>().isTrigger = true;
		g.AddComponent<Animator>();
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		// The setup delegate receives the added component, so each pickup fills its own field:
		// pickupClip for bombs and speed, collect for health.
		setup(g.AddComponent<T>());
		return Host.Prefab(g);
	}

	static GameObject Enemy(string name, int type, GameObject explosion)
	{
		GameObject g = Prefab(name, "Enemy");
		// Enemies get the same 1×2 box as the player.
		g.GetComponent<Collider2D>().size = new Vector2(1f, 2f);
		g.AddComponent<Animator>();
		Enemy e = g.AddComponent<Enemy>();
		e.enemyType = type;
		e.deadEnemy = Art(name + "Dead");
		e.damagedEnemy = Art(name + "Damaged");
		e.deathClips = new[] { Clip("death") };
		e.screamAudio = Clip("scream");
		e.explosion = explosion;
		Make("Blood", g.transform).AddComponent<ParticleSystem>();
		Make("Body", g.transform).AddComponent<SpriteRenderer>().sprite = Art(name);
		// frontCheck lies 0.7 to the left of the centre, outside the 1-wide box whose edge is at
		// -0.5.
		Make("frontCheck", g.transform).transform.localPosition = new Vector3(-0.7f, 0f, 0f);
		return Host.Prefab(g);
	}

	static void Level(bool tutorial)
	{
		GUISkin skin = Skin();
		Texture2D boxTitle = Tex("boxTitle"), boxClose = Tex("boxClose");
		// One explosion placeholder is shared by the rocket, every enemy and the water splash.
		GameObject explosion = Placeholder("explosion");
		GameObject rocket = Prefab("rocket");
		rocket.GetComponent<Collider2D>().isTrigger = true;
		rocket.AddComponent<Rocket>().explosion = explosion;
		Host.Prefab(rocket);
		GameObject[] pickups = {
			Pickup<BombPickup>("bombPickup", p => p.pickupClip = Clip("pickup")),
			Pickup<HealthPickup>("healthPickup", p => p.collect = Clip("pickup")),
			Pickup<SpeedPickup>("speedPickup", p => p.pickupClip = Clip("pickup"))
		};

		GameObject camera = Make("mainCamera");
		// The MainCamera tag lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		InGameMenu pause = camera.AddComponent<InGameMenu>();
		pause.customSkin = skin;
		pause.starCooper = Tex("starBronze");
		pause.starSilver = Tex("starSilver");
		pause.starGold = Tex("starGold");
		pause.boxTitle = boxTitle;
		pause.boxClose = boxClose;
		pause.pickups = pickups;
		// The z offset of -10 keeps the camera behind the 2D scene it follows.
		camera.AddComponent<FollowPlayer>().offset = new Vector3(0f, 1f, -10f);

		GameObject music = Make("music");
		AudioSource musicSource = music.AddComponent<AudioSource>();
		musicSource.clip = Clip("levelMusic", 120f);
		musicSource.loop = true;
		music.AddComponent<musicOff>();
		GameObject ambience = Make("ambience");
		AudioSource ambienceSource = ambience.AddComponent<AudioSource>();
		ambienceSource.clip = Clip("officeAmbience", 60f);
		ambienceSource.loop = true;
		ambience.AddComponent<soundOff>();

		// Each level gets its own Chartboost object, used here by the end-of-level menu.
		ChartboostExample chartboost = Make("Chartboost").AddComponent<ChartboostExample>();
		GameObject endLevel = Make("EndLevel");
		endLevel.AddComponent<AudioSource>();
		EndLevelMenu end = endLevel.AddComponent<EndLevelMenu>();
		end.customSkin = skin;
		end.boxTitle = boxTitle;
		end.boxClose = boxClose;
		end.fadeTexture = Tex("fade");
		end.winClip = Clip("win", 3f);
		end.looseClip = Clip("loose", 3f);
		end.cb = chartboost;

		GameObject over = Make("GameOverText");
		over.AddComponent<ParticleSystem>();
		over.AddComponent<Renderer>();
		over.AddComponent<SetParticleSortingLayer>().sortingLayerName = "UI";
		GameObject healthBar = Make("HealthBar");
		healthBar.tag = "HealthBar";
		healthBar.AddComponent<SpriteRenderer>().sprite = Art("healthBar");
		// The health bar follows the player 1.5 units above it.
		healthBar.AddComponent<FollowPlayer>().offset = new Vector3(0f, 1.5f, 0f);

		// Score and its shadow share the top-centre point, and ScoreShadow reads the text of the
		// object given as guiCopy.
		GUIText score = Text("Score", 0.5f, 0.95f);
		score.gameObject.AddComponent<Score>();
		Text("ScoreShadow", 0.5f, 0.95f).gameObject.AddComponent<ScoreShadow>().guiCopy = score.gameObject;
		Text("Timer", 0.1f, 0.95f).gameObject.AddComponent<Timer>();
		// Ten objects named +1 to +10, each with a particle system.
		for (int i = 1; i <= 10; i++) Make("+" + i).AddComponent<ParticleSystem>();

		GameObject player = Make("Zombie");
		player.tag = "Player";
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.jumpClips = new[] { Clip("jump") };
		control.taunts = new[] { Clip("taunt") };
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.ouchClips = new[] { Clip("ouch") };
		health.damageAmount = 20f;
		LayBombs bombs = player.AddComponent<LayBombs>();
		bombs.bomb = Placeholder("bomb");
		bombs.bombsAway = Clip("bombsAway");
		bombs.speedHead = Art("speedHead");
		bombs.healthBonus = 50f;
		bombs.speedBoostTime = 5;
		player.AddComponent<Rigidbody2D>();
		// The 1×2 box centred on the player reaches down to y -1, so groundCheck at -1.1 lies just
		// below the feet.
		player.AddComponent<Collider2D>().size = new Vector2(1f, 2f);
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		Make("Header", player.transform).AddComponent<SpriteRenderer>().sprite = Art("head");
		// With the player at the origin, groundCheck at y -1.1 falls inside the ground box set at
		// 406 and 407, which spans y -1.4 to -1.0.
		Make("groundCheck", player.transform).transform.localPosition = new Vector3(0f, -1.1f, 0f);
		GameObject gunObject = Make("Gun", player.transform);
		gunObject.tag = "Gun";
		gunObject.transform.localPosition = new Vector3(0.6f, 0.2f, 0f);
		Gun gun = gunObject.AddComponent<Gun>();
		gun.rocket = rocket.GetComponent<Rigidbody2D>();
		gun.normalHead = Art("head");
		gunObject.AddComponent<AudioSource>().clip = Clip("shot", 0.3f);
		// legs is a top-level object, not a child of the player.
		Make("legs").AddComponent<Animator>();

		GameObject ground = Make("ground");
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.transform.position = new Vector3(0f, -1.2f, 0f);
		ground.AddComponent<Collider2D>().size = new Vector2(40f, 0.4f);
		// The walls at x ±15 are 1 wide and 10 tall, tagged Obstacle, and stand inside the 40-wide
		// ground, which runs from -20 to 20.
		foreach (float x in new[] { -15f, 15f })
		{
			GameObject wall = Make(x < 0 ? "wallLeft" : "wallRight");
			wall.tag = "Obstacle";
			wall.transform.position = new Vector3(x, 0f, 0f);
			wall.AddComponent<Collider2D>().size = new Vector2(1f, 10f);
		}
		GameObject water = Make("water");
		water.transform.position = new Vector3(0f, -6f, 0f);
		Collider2D waterCollider = water.AddComponent<Collider2D>();
		waterCollider.isTrigger = true;
		// The water trigger spans y -7 to -5, below the ground, and its Remover uses the shared
		// explosion as its splash.
		waterCollider.size = new Vector2(40f, 2f);
		water.AddComponent<Remover>().splash = explosion;

		Transform backgrounds = Make("background").transform;
		BackgroundParallax parallax = backgrounds.gameObject.AddComponent<BackgroundParallax>();
		parallax.smoothing = 2f;
		parallax.backgrounds = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			parallax.backgrounds[i] = Make("backgroundLayer" + (i + 1), backgrounds).transform;
			// Sprite names are built from PlayerPrefs' coreId when the level is built, so coreId 3
			// gives "map3Layer1" to "map3Layer3".
			parallax.backgrounds[i].gameObject.AddComponent<SpriteRenderer>().sprite = Art("map" + PlayerPrefs.GetInt("coreId") + "Layer" + (i + 1));
		}

		GameObject rig = Make("Mobile Dual Stick Control Rig");
		SelectControlType select = rig.AddComponent<SelectControlType>();
		select.bLeft = Tex("btnMoveLeft");
		select.bLeftActive = Tex("btnMoveLeftActive");
		select.bRight = Tex("btnMoveRight");
		select.bRightActive = Tex("btnMoveRightActive");
		select.bFireLeft = Tex("btnFireLeft");
		select.bFireActiveLeft = Tex("btnFireLeftActive");
		select.bFireRight = Tex("btnFireRight");
		select.bFireActiveRight = Tex("btnFireRightActive");
		select.bJump = Tex("btnJump");
		select.bJumpActive = Tex("btnJumpActive");
		tutorialControl tips = rig.AddComponent<tutorialControl>();
		// The left pad at x 20 and the right pad at x 580 are each 200×180; the right pad feeds
		// the Mouse X and Mouse Y axes.
		Pad(rig.transform, "LeftJoystick", 20f, "Horizontal", "Vertical");
		Pad(rig.transform, "RightJoystick", 580f, "Mouse X", "Mouse Y");
		Transform buttons = Make("Buttons", rig.transform).transform;
		Gui("btnMoveLeft", 20f, 20f, 80f, 80f, buttons);
		Gui("btnMoveRight", 110f, 20f, 80f, 80f, buttons);
		Gui("btnJump", 20f, 110f, 80f, 80f, buttons);
		Gui("btnFireLeft", 610f, 20f, 80f, 80f, buttons);
		Gui("btnFireRight", 700f, 20f, 80f, 80f, buttons);
		Make("ui_controls");
		MenuButtonClick toggle = Gui("toggleControls", 720f, 400f, 60f, 60f).gameObject.AddComponent<MenuButtonClick>();
		toggle.on = Tex("controlsButtons");
		toggle.off = Tex("controlsJoystick");
		// The tutorial overlay covers an 800×480 screen, and both tip images are its children.
		tips.tut = Gui("tutorial", 0f, 0f, 800f, 480f).gameObject;
		tips.tut.AddComponent<fullScreen>();
		tips.bt = Gui("tipButtons", 200f, 150f, 400f, 200f, tips.tut.transform).gameObject;
		tips.jt = Gui("tipJoystick", 200f, 150f, 400f, 200f, tips.tut.transform).gameObject;
		// It is deactivated after its children exist, so they are inactive in the hierarchy too
		// and fail HitTest.
		tips.tut.SetActive(false);

		string[] bonuses = { "Bomb", "Medic", "Speed" };
		for (int i = 0; i < 3; i++)
		{
			// The bonus slots are 80 px apart, starting at x 250 (250, 330, 410), each with a 60
			// px button above a green strip.
			Gui("greenBack" + (i + 1), 250f + 80f * i, 20f, 60f, 20f);
			Gui("btn" + bonuses[i], 250f + 80f * i, 45f, 60f, 60f).gameObject.AddComponent<BonusTouch>();
			// The counter's x is the button's centre as a screen fraction: for i = 0, (250 + 30) /
			// 800 = 0.35.
			Text("counter" + bonuses[i], (280f + 80f * i) / 800f, 0.25f);
		}

		GameObject spawner = Make("spawner");
		spawner.transform.position = new Vector3(10f, 0f, 0f);
		// The spawner at x 10 picks from seven enemy prefabs, each built with its own type number.
		spawner.AddComponent<Spawner>().enemies = new[] {
			Enemy("worker", 4, explosion), Enemy("manager", 5, explosion), Enemy("boss", 7, explosion), Enemy("secretary", 6, explosion),
			Enemy("security", 8, explosion), Enemy("viking", 12, explosion), Enemy("fired", 13, explosion)
		};

		// Only the tutorial scene adds the tip menu with its four tip textures.
		if (tutorial)
		{
			TutorialMenu menu = Make("Tutorial").AddComponent<TutorialMenu>();
			menu.customSkin = skin;
			menu.textures = new Texture[] { Tex("tipMove"), Tex("tipWorker"), Tex("tipFire"), Tex("tipBoss") };
			menu.panelWidth = 420f;
			menu.panelHeight = 220f;
			menu.boxTitle = boxTitle;
			menu.boxClose = boxClose;
		}
	}

	/// <summary>A swipe pad feeding two virtual axes; a swipe to the right or up reads positive.</summary>
	static void Pad(Transform rig, string name, float x, string horizontal, string vertical)
	{
		TouchPadSwipe pad = Gui(name, x, 20f, 200f, 180f, rig).gameObject.AddComponent<TouchPadSwipe>();
		pad.horizontalAxisName = horizontal;
		pad.verticalAxisName = vertical;
		pad.sensitivity = -1f;
	}
}
