// Scene 0 built in code, as the scene file would build it: every object Refs names, with the
// components, tags, children and inspector values the scripts read. Textures, sprites and clips are
// blank placeholders.
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build makes every object first and fills the Refs fields last, so the fields only point at
/// finished objects; a Refs field not set there keeps its default.
/// </summary>
public static class SceneZero
{
	/// <summary>
	/// The order is shared: index i gives the hero models, the Refs field suffix i + 1 (h1 is
	/// ironpants) and the select sprite, so index 0 is the hero shown first.
	/// </summary>
	public static readonly string[] Heroes = { "ironpants", "chickenpants", "bananapants", "cutiepants", "discopants", "exterminator" };
	// PostWindowsSetup.windows, by the index the scripts use.
	public static readonly string[] Windows = { "opponent_scores", "player2_scores", "player1_scores", "you_score", "player1_wins", "player2_wins", "you_lose", "you_win", "overtime", "draw", "world_champion" };

	/// <summary>
	/// Build runs when the engine loads scene 0, not here.
	/// </summary>
	public static void Register() { Engine.RegisterScene(0, Build); }

	public static void Build()
	{
		// The camera sits 12.5 up and 7.7 back, pitched 65 degrees down over the pitch, and its
		// MainCamera tag is what Camera.main finds.
		GameObject cam = Obj("Main Camera", null, new Vector3(0, 12.5f, -7.7f), "MainCamera");
		cam.transform.rotation = Quaternion.Euler(65, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraLerp>();

		Refs refs = Obj("Refs", null, Vector3.zero).AddComponent<Refs>();
		refs.selectHeroes = new List<Sprite>();
		foreach (string hero in Heroes) refs.selectHeroes.Add(new Sprite { name = hero });

		// Both strings have the same "name@" form as the clip names Models builds for ironpants
		// and chickenpants.
		Tags tags = Obj("Tags", null, Vector3.zero, "Tags").AddComponent<Tags>();
		tags.whichHero = "ironpants@";
		tags.whichHero1 = "chickenpants@";
		tags.salut = Prefab("Salut", "Particles");

		GameObject sounds = Obj("Sounds", null, Vector3.zero);
		sounds.AddComponent<Sounds>();
		// Five one-second blank clips on one object, added in this order.
		foreach (string clip in new[] { "click", "goal", "whistle", "fans", "boo" }) Audio(sounds, clip, 1f);

		// The music clip is 600 seconds long and starts playing as soon as it is built.
		GameObject music = Obj("Music", null, Vector3.zero, "CB");
		music.AddComponent<NoDestroyCB>();
		Audio(music, "minia", 600f).Play();
		Obj("Cross", null, Vector3.zero).AddComponent<NoDestroyCross>();
		foreach (string holder in new[] { "IABManager", "GameServicesManager", "AnalyticsManager" })
			Obj(holder, null, Vector3.zero).AddComponent<NoDestroy>();

		GameObject ads = Obj("AdsManager", null, Vector3.zero);
		ads.AddComponent<AdsManager>();
		ads.AddComponent<GoogleIABEventListener>();

		// Height 0.25 equals the ball's radius, so it rests on the ground; the ball itself carries
		// the trigger sphere, and BallBody, child 1 after BallMesh, carries the solid one of the
		// same size.
		GameObject ball = Obj("Ball", null, new Vector3(0, 0.25f, 0));
		ball.AddComponent<Ball>();
		Rigidbody ballBody = ball.AddComponent<Rigidbody>();
		ballBody.mass = 0.05f;
		ballBody.drag = 1f;
		Sphere(ball, 0.25f, true);
		ball.AddComponent<TrailRenderer>();
		Obj("BallMesh", ball, ball.transform.position);
		Sphere(Obj("BallBody", ball, ball.transform.position), 0.25f, false);

		// Yaw 90 faces +x, toward the opponent at x 5; the opponent at 270 faces back. Both
		// footballers end inactive, their scripts disabled.
		GameObject player = Footballer("Player", new Vector3(-5, 0.5f, 0), 90, "1", "h", refs);
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.enabled = false;
		GameObject opponent = Footballer("Opponent", new Vector3(5, 0.5f, 0), 270, "2", "oh", refs);
		// This overrides Footballer's 10000, so the player is 100 times heavier than the opponent.
		opponent.GetComponent<Rigidbody>().mass = 100f;
		opponent.AddComponent<OpponentMovement>().enabled = false;
		opponent.AddComponent<PlayerTwo>().enabled = false;
		GameObject spyris = Obj("Spyris", opponent, Vector3.zero);
		// Local z 1.5 puts the trigger 1.5 ahead of wherever the opponent faces; its 1.5 radius
		// starts switched off.
		spyris.transform.localPosition = new Vector3(0, 0, 1.5f);
		Sphere(spyris, 1.5f, true).enabled = false;
		spyris.AddComponent<TrukdymoTrajektorija>();
		refs.spyrisOBJ = spyris;
		// Indices 1 and 3 are Ring and Arrow only because Footballer creates Shadow, Ring, Body
		// and Arrow in that order.
		refs.ziedas1OBJ = player.transform.GetChild(1).gameObject;
		refs.ziedas2OBJ = opponent.transform.GetChild(1).gameObject;
		refs.rodykle1OBJ = player.transform.GetChild(3).gameObject;
		refs.rodykle2OBJ = opponent.transform.GetChild(3).gameObject;

		// Keepers stand at x ±8, facing into the pitch like the footballers; both get the same
		// tuning values below.
		GameObject keeper1 = Keeper("Keeper1", -8, 90, "kh", refs);
		GameObject keeper2 = Keeper("Keeper2", 8, 270, "okh", refs);
		GameObject control = Obj("GameController", null, Vector3.zero);
		KeepersMove keepers = control.AddComponent<KeepersMove>();
		keepers.enabled = false;
		keepers.Keeper1 = keeper1;
		keepers.Keeper2 = keeper2;
		keepers.dummyKeeper1Posibility = keepers.dummyKeeper2Posibility = 20;
		keepers.calcTime1 = keepers.calcTime2 = 1f;
		keepers.stageLength = 0.5f;
		keepers.keeperSpeed1 = keepers.keeperSpeed2 = 0.2f;
		keepers.dummySpeed1 = keepers.dummySpeed2 = 0.1f;
		keepers.maxDest1 = keepers.maxDest2 = 3;

		// Each goal's trigger fills the mouth behind its keeper's line (x 8.6..10.5, z within the
		// keeper's reach of 1.7 plus its half width); solid boards stand beside it and behind it,
		// tall enough for a lofted ball.
		GameObject vartai1 = Box(Obj("Vartai1", null, new Vector3(-9.55f, 5, 0)), new Vector3(1.9f, 20, 4.4f), true).gameObject;
		// The mouth spans x 8.6..10.5 and z ±2.2. The end boards below, centred at z ±4.6 and 4.8
		// wide, run from z 2.2 to 7.0, flush with it; the back board at x ±11, 1 thick and 14
		// wide, covers x 10.5..11.5 and z ±7.
		GameObject vartai2 = Box(Obj("Vartai2", null, new Vector3(9.55f, 5, 0)), new Vector3(1.9f, 20, 4.4f), true).gameObject;
		foreach (float end in new[] { -1f, 1f })
		{
			Box(Obj("BackBoard", null, new Vector3(11 * end, 5, 0)), new Vector3(1, 20, 14), false);
			foreach (float side in new[] { -1f, 1f })
				Box(Obj("EndBoard", null, new Vector3(9.55f * end, 5, 4.6f * side)), new Vector3(1.9f, 20, 4.8f), false);
		}

		// Markers 2.2 above each footballer's start, built switched off.
		GameObject p1 = Obj("P1", null, new Vector3(-5, 2.2f, 0.2f));
		p1.AddComponent<Renderer>();
		p1.SetActive(false);
		GameObject p2 = Obj("P2", null, new Vector3(5, 2.2f, 0.2f));
		p2.AddComponent<Renderer>();
		p2.SetActive(false);

		GameObject joystick1 = Obj("Joystick1", null, Vector3.zero);
		Player1Joystick stick1 = joystick1.AddComponent<Player1Joystick>();
		stick1.enabled = false;
		stick1.joystick2D = Tex("joystick"); stick1.joystick2D1 = Tex("joystick_duel"); stick1.background2D = Tex("joystick_back");
		stick1.kickButton = Tex("kick"); stick1.kickButtonDown = Tex("kick_down"); stick1.kickButton1 = Tex("kick_duel"); stick1.kickButtonDown1 = Tex("kick_duel_down");
		joystick1.SetActive(false);
		GameObject joystick2 = Obj("Joystick2", null, Vector3.zero);
		Player2Joystick stick2 = joystick2.AddComponent<Player2Joystick>();
		stick2.enabled = false;
		stick2.joystick2D1 = Tex("joystick2"); stick2.background2D1 = Tex("joystick2_back");
		stick2.kickButton = Tex("kick2"); stick2.kickButtonDown = Tex("kick2_down");
		joystick2.SetActive(false);
		GameObject b1 = Obj("B1", null, Vector3.zero, "B1"); b1.SetActive(false);
		GameObject b2 = Obj("B2", null, Vector3.zero, "B2"); b2.SetActive(false);
		GameObject js1 = Obj("Js1", null, Vector3.zero, "Bg1"); js1.AddComponent<ScaleJoystick>(); js1.SetActive(false);
		GameObject js2 = Obj("Js2", null, Vector3.zero, "Bg2"); js2.AddComponent<ScaleJoystick>(); js2.SetActive(false);
		// Both joystick backgrounds get the same scale; B1, B2, Js1 and Js2 carry tags so they can
		// be found by tag.
		js1.transform.localScale = js2.transform.localScale = new Vector3(0.232f, 0.232f, 1);

		// Show reads the clock text through this object's Laikas tag; the clock script starts
		// disabled.
		GameObject laikas = Obj("Laikas", null, new Vector3(0, 0.95f, 0), "Laikas");
		laikas.AddComponent<TextMesh>();
		laikas.AddComponent<HandleTime>().enabled = false;
		GameObject laikrodis = Obj("Laikrodis", null, Vector3.zero);
		laikrodis.AddComponent<Renderer>();
		laikrodis.SetActive(false);
		// WorldSchema finds HandleScore through the ScoreHandle tag, and Show reads the two score
		// texts through their tags.
		Obj("ScoreHandle", null, Vector3.zero, "ScoreHandle").AddComponent<HandleScore>().enabled = false;
		Obj("Score1", null, Vector3.zero, "Score1").AddComponent<TextMesh>();
		Obj("Score2", null, Vector3.zero, "Score2").AddComponent<TextMesh>();

		GameObject perejimasObj = Obj("Perejimas", null, Vector3.zero);
		// A 3 second countdown, the same as the script's default.
		perejimasObj.AddComponent<perejimas>().laikas = 3f;
		perejimasObj.SetActive(false);

		GameObject postWindow = Obj("PostWindow", null, Vector3.zero);
		PostWindowsSetup windows = postWindow.AddComponent<PostWindowsSetup>();
		windows.windows = new List<Sprite>();
		// Sprites go in Windows order, so a window index picks the same name in both lists.
		foreach (string w in Windows) windows.windows.Add(new Sprite { name = w });
		postWindow.AddComponent<Animator>();
		GameObject resultImage = Obj("ResultImage", postWindow, Vector3.zero);
		resultImage.AddComponent<Image>();
		// ResultImage is PostWindow's only child, the child 0 Show reads, and starts hidden.
		resultImage.SetActive(false);

		GameObject scheme = Obj("Scheme", null, Vector3.zero);
		scheme.SetActive(false);
		GameObject world = Obj("World", null, Vector3.zero);
		world.AddComponent<WorldSchema>();
		world.SetActive(false);

		GameObject kickBar = Obj("KickBar", null, Vector3.zero);
		GameObject frame = Obj("Frame", kickBar, Vector3.zero);
		Obj("BarBack", frame, Vector3.zero).AddComponent<Image>();
		GameObject fill = Obj("Fill", frame, Vector3.zero);
		fill.AddComponent<Image>();
		fill.AddComponent<blinkKickBar>();
		// The fill starts empty at x scale 0; blinkKickBar blinks it once the scale reaches 1.
		fill.transform.localScale = new Vector3(0, 1, 1);
		kickBar.SetActive(false);

		GameObject pause = Obj("PauseBtn", null, Vector3.zero);
		pause.AddComponent<GUITexture>().texture = Tex("pause");
		Audio(pause, "click", 1f);
		pause.AddComponent<PauseScript>();
		pause.SetActive(false);

		GameObject mainMenu = Obj("MainMenu", null, Vector3.zero);
		mainMenu.AddComponent<Animator>();
		mainMenu.AddComponent<MenuAnimationsController>();
		blinkPrevention titles = mainMenu.AddComponent<blinkPrevention>();
		// Main is left on while SelectMenu1, SelectMenu2, PauseMenu and MoreMenu are built off, so
		// the scene opens on the main menu over the active MenuBackground.
		GameObject main = Obj("Main", mainMenu, Vector3.zero);
		Obj("btn_twoplayers", main, Vector3.zero).AddComponent<btn_twoplayers>();
		Obj("btn_worldcup", main, Vector3.zero).AddComponent<btn_worldcup>();
		Obj("btn_noads", main, Vector3.zero).AddComponent<BuyInApp>();
		titles.secondTitle = Obj("SecondTitle", main, Vector3.zero).AddComponent<Image>();
		titles.secondTitle.sprite = new Sprite { name = "title_worldcup" };
		titles.player2 = new Sprite { name = "title_player2" };
		GameObject select1 = Obj("SelectMenu1", mainMenu, Vector3.zero);
		Image heroImage = Obj("HeroImage", select1, Vector3.zero).AddComponent<Image>();
		// The hero image starts on selectHeroes[0], ironpants.
		heroImage.sprite = refs.selectHeroes[0];
		Obj("btn_toggleHeroOne", select1, Vector3.zero).AddComponent<btn_toggleHeroOne>().hero = heroImage;
		Obj("btn_play", select1, Vector3.zero).AddComponent<playNext>();
		select1.SetActive(false);
		GameObject select2 = Obj("SelectMenu2", mainMenu, Vector3.zero); select2.SetActive(false);
		GameObject pauseMenu = Obj("PauseMenu", mainMenu, Vector3.zero); pauseMenu.SetActive(false);
		GameObject moreMenu = Obj("MoreMenu", mainMenu, Vector3.zero); moreMenu.SetActive(false);
		GameObject background = Obj("MenuBackground", null, Vector3.zero);

		for (int i = 0; i < 4; i++)
		{
			// Crowds stand at x -6, -2, 2 and 6 along z 8; Crowd1 and Crowd3 get PlayAnimation,
			// Crowd2 and Crowd4 PlayAnimation1.
			GameObject fan = Obj("Crowd" + (i + 1), null, new Vector3(-6 + 4 * i, 0, 8));
			fan.AddComponent<Animation>();
			if (i % 2 == 0) fan.AddComponent<PlayAnimation>(); else fan.AddComponent<PlayAnimation1>();
		}
		for (int i = 0; i < 2; i++)
		{
			GameObject photographer = Obj("Fotografas" + (i + 1), null, new Vector3(i == 0 ? -3 : 3, 0, -7));
			photographer.AddComponent<FotografasLook>();
			// The flash is placed 1.5 above its photographer at x ∓3, z -7; the billboards at x
			// ∓4, z 7.5 are given the main camera.
			GameObject flash = Obj("Blic" + (i + 1), photographer, new Vector3(i == 0 ? -3 : 3, 1.5f, -7));
			flash.AddComponent<Animation>().clip = "blic";
			flash.AddComponent<Fotografija>();
			Obj("Billboard" + (i + 1), null, new Vector3(i == 0 ? -4 : 4, 1, 7.5f)).AddComponent<CameraFacingBillboard>().m_Camera = cam.GetComponent<Camera>();
		}
		Obj("Instant", null, Vector3.zero).AddComponent<Instant>().salut = Prefab("Fireworks", "Untagged");

		refs.KickBar = kickBar; refs.MainMenu = mainMenu; refs.Main = main; refs.MenuBackground = background;
		refs.SelectMenu1 = select1; refs.SelectMenu2 = select2; refs.PauseMenu = pauseMenu; refs.MoreMenu = moreMenu;
		refs.playerOBJ = player; refs.opponentOBJ = opponent; refs.ballOBJ = ball; refs.keeper1OBJ = keeper1; refs.keeper2OBJ = keeper2;
		refs.p1OBJ = p1; refs.p2OBJ = p2; refs.vartai1OBJ = vartai1; refs.vartai2OBJ = vartai2;
		refs.joystick1OBJ = joystick1; refs.joystick2OBJ = joystick2; refs.laikasOBJ = laikas; refs.perejimasOBJ = perejimasObj;
		refs.gameControllerOBJ = control; refs.b1OBJ = b1; refs.b2OBJ = b2; refs.js1OBJ = js1; refs.js2OBJ = js2;
		refs.postWindowOBJ = postWindow; refs.schemeOBJ = scheme; refs.worldOBJ = world; refs.laikrodisOBJ = laikrodis; refs.pauseBtnOBJ = pause;
	}

	/// <summary>
	/// Position is set after parenting, so it is a world position: a child given its parent's
	/// position sits at local zero, and Blic1 at (-3, 1.5, -7) under a photographer at (-3, 0, -7)
	/// ends 1.5 above it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, Vector3 position, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	// A player: Rigidbody, four sounds (kick, shout, whiff, tackle), then the children Shadow (0),
	// Ring (1), Body (2, the collider the interference trigger watches), Arrow (3) and the hero models.
	static GameObject Footballer(string name, Vector3 position, float facing, string number, string heroField, Refs refs)
	{
		GameObject go = Obj(name, null, position);
		go.transform.localEulerAngles = new Vector3(0, facing, 0);
		go.AddComponent<Rigidbody>().mass = 10000f;
		foreach (string clip in new[] { "kick", "shout", "whiff", "tackle" }) Audio(go, clip, 0.5f);
		// With the footballer at y 0.5, the shadow lands at y 0.05, just above the ground and
		// offset by 0.2 on x and z.
		Obj("Shadow" + number, go, position + new Vector3(0.2f, -0.45f, -0.2f)).AddComponent<Seselis>();
		Obj("Ring" + number, go, position).AddComponent<Renderer>();
		Sphere(Obj("Body" + number, go, position), 0.5f, false);
		GameObject arrow = Obj("Arrow" + number, go, position);
		arrow.AddComponent<Renderer>();
		arrow.transform.localScale = new Vector3(195, 195, 195);
		// Models come after Arrow, so hero models start at child 4.
		Models(go, heroField, refs, "");
		go.SetActive(false);
		return go;
	}

	static GameObject Keeper(string name, float x, float facing, string heroField, Refs refs)
	{
		GameObject go = Obj(name, null, new Vector3(x, 0.1f, 0));
		go.transform.localEulerAngles = new Vector3(0, facing, 0);
		Audio(go, "bump", 0.5f);
		// The solid body the ball bounces off: 1 wide, 0.6 deep, from the ground to 2.
		Box(go, new Vector3(1, 2, 0.6f), false).center = new Vector3(0, 0.9f, 0);
		// The "v_" prefix gives keeper clips like "ironpants@v_stovi1".
		Models(go, heroField, refs, "v_");
		// Substring(6) takes what follows "Keeper", so Keeper1 gives Bump1; this needs a name that
		// starts with "Keeper".
		GameObject bump = Obj("Bump" + name.Substring(6), go, new Vector3(x, 0.5f, 0));
		Sphere(bump, 0.6f, true);
		bump.AddComponent<KeeperBump>();
		go.SetActive(false);
		return go;
	}

	// The hero models h1..h6 (or oh, kh, okh) under go, each with its Animation, switched off.
	static void Models(GameObject go, string heroField, Refs refs, string prefix)
	{
		for (int i = 0; i < Heroes.Length; i++)
		{
			// Each model is placed at its owner's world position, so it sits at local zero.
			GameObject model = Obj(Heroes[i], go, go.transform.position);
			model.AddComponent<Animation>().clip = Heroes[i] + "@" + prefix + "stovi1";
			model.SetActive(false);
			// The field is named heroField plus i + 1, so "kh" with i = 2 fills Refs.kh3 with the
			// bananapants model; Refs needs public fields with suffixes 1 to 6, or GetField gives
			// null and SetValue throws.
			typeof(Refs).GetField(heroField + (i + 1)).SetValue(refs, model);
		}
	}

	static SphereCollider Sphere(GameObject go, float radius, bool trigger)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static AudioSource Audio(GameObject go, string clip, float length)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// A blank clip, length in seconds, named after the sound.
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	static Texture2D Tex(string name) { return new Texture2D(8, 8) { name = name }; }

	static GameObject Prefab(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<ParticleSystem>();
		// The prefab object is built and tagged here, and what Engine.MakeAsset returns is what is
		// kept.
		return Engine.MakeAsset(go);
	}
}
