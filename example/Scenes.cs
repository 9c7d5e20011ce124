// The host's part: the scenes as the game's build holds them, built from code on the engine
// stand-in, with blank placeholders for the art and sounds.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Register fills the engine's scene table and build order; each builder runs when its scene loads
/// and makes the scene's objects from code, setting on each component the fields an inspector would
/// hold.
/// </summary>
public static class Scenes
{
	/// <summary>Level rows whose scene has its own name in the build; the others are "level" + row.</summary>
	public static readonly Dictionary<int, string> NamedLevels = new Dictionary<int, string>
	{
		{ 2, "level0_lesson2c" },
		{ 5, "level0_lesson3c" },
		{ 20, "level3_0061_Tibbitappa" },
		{ 87, "level3_0087_gigagluddle" },
		{ 108, "g3_reis_omhoog" },
	};

	/// <summary>
	/// LevelOffset + r is the build index of level row r: Register puts six scenes first, so level
	/// 1 sits at index 6 and level 108 at 113.
	/// </summary>
	public const int LevelCount = 108;
	public const int LevelOffset = 5;

	/// <summary>
	/// Row 2 gives "level0_lesson2c", row 3 gives "level3".
	/// </summary>
	public static string LevelName(int row) { return NamedLevels.TryGetValue(row, out string name) ? name : "level" + row; }

	/// <summary>Registers every scene, the build order (index 5 + r is level r) and the end menu
	/// that levels load from Resources.</summary>
	public static void Register()
	{
		List<string> order = new List<string> { "o", "theintro", "startmenu", "levelselect_final", "transfer_olddevice", "intro" };
		for (int r = 1; r <= LevelCount; r++)
		{
			order.Add(LevelName(r));
			// Every level row is registered with the same Level builder.
			Engine.RegisterScene(LevelName(r), Level);
		}
		// The gen3 scenes follow the 108 levels, at indices 114, 115 and 116.
		order.AddRange(new[] { "theintro_gen3", "startmenu_gen3", "levelselect_final_gen3" });
		Engine.SetBuildOrder(order);
		Engine.RegisterScene("o", Quality);
		Engine.RegisterScene("theintro", Intro);
		Engine.RegisterScene("theintro_gen3", Intro);
		Engine.RegisterScene("startmenu", StartMenu);
		Engine.RegisterScene("startmenu_gen3", StartMenu);
		Engine.RegisterScene("levelselect_final", LevelSelect);
		Engine.RegisterScene("levelselect_final_gen3", LevelSelect);
		Engine.RegisterScene("transfer_olddevice", () => new GameObject("Transfer").AddComponent<TransferOldDeviceScript>());
		// The end menu is built once here from a prefab, with the same components as the
		// level-select list; ScoreMenu hands back the object it got, so it can be registered
		// directly.
		Engine.RegisterResource("GUITouchScroll", ScoreMenu(Engine.Prefab("GUITouchScroll")));
	}

	static AudioClip Sound(string name) { return new AudioClip(name); }

	static AudioClip[] Sounds(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		// Numbered from 1: Sounds("crack", 2) gives "crack1" and "crack2".
		for (int i = 0; i < count; i++) clips[i] = Sound(name + (i + 1));
		return clips;
	}

	static Material Skin(string name) { return new Material(name); }

	static Material[] Skins(string name, int count)
	{
		Material[] skins = new Material[count];
		// Numbered from 0, unlike Sounds: Skins("breakable", 3) gives "breakable0" to
		// "breakable2".
		for (int i = 0; i < count; i++) skins[i] = Skin(name + i);
		return skins;
	}

	static GUISkin GuiSkin(string name) { return new GUISkin { name = name }; }

	static void Quality()
	{
		o screen = new GameObject("QualityScreen").AddComponent<o>();
		screen.gameObject.AddComponent<AudioSource>();
		screen.PauseSkin = GuiSkin("PauseSkin");
		screen.Font2 = new Font { name = "font2" };
		screen.menumusic = Sound("menumusic");
		screen.selectsound = Sound("select");
		screen.oisound = Sound("oi");
	}

	static void Intro()
	{
		// The dice object is made first so the intro component can be handed its reference.
		GameObject dice = new GameObject("diceImage");
		dice.AddComponent<GUITexture>();
		TheIntroScript intro = new GameObject("TheIntro").AddComponent<TheIntroScript>();
		intro.diceImage = dice;
		intro.BG = new Texture[] { new Texture2D("intro_bg0"), new Texture2D("intro_bg1") };
		intro.MenuSkin = GuiSkin("MenuSkin");
		intro.Logo = new Texture2D("logo");
		intro.LogoLoading = new Texture2D("logo_loading");
		intro.menumusic = Sound("menumusic");
		// Unity's serializer gives a string field "", not null.
		intro.siteData = "";
	}

	static void StartMenu()
	{
		// The same skin, font and sounds as the o scene's screen, plus a logo.
		startmenuscript menu = new GameObject("StartMenu").AddComponent<startmenuscript>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.PauseSkin = GuiSkin("PauseSkin");
		menu.Logo = new Texture2D("logo");
		menu.Font2 = new Font { name = "font2" };
		menu.menumusic = Sound("menumusic");
		menu.selectsound = Sound("select");
		menu.oisound = Sound("oi");
	}

	/// <summary>The list starts at rest (TouchMoved set), so a first tap opens a row.</summary>
	static void LevelSelect() { ((GUITouchScroll)ScoreMenu(new GameObject("GUITouchScroll")).GetComponent(typeof(GUITouchScroll))).TouchMoved = true; }

	/// <summary>The scrolling level list; in a level scene the same object is the end-of-level
	/// screen.</summary>
	static GameObject ScoreMenu(GameObject menu)
	{
		// Used by LevelSelect on a new object and by Register on the prefab, so both get the same
		// components and fields.
		menu.AddComponent<AudioSource>();
		menu.AddComponent<LevelTitles>();
		GUITouchScroll scroll = menu.AddComponent<GUITouchScroll>();
		scroll.optionsSkin = GuiSkin("optionsSkin");
		scroll.selectsound = Sound("select");
		scroll.oisound = Sound("oi");
		scroll.menumusic = Sound("menumusic");
		scroll.BadgeHiScoreTexture = new Texture2D("badge_hiscore");
		scroll.BadgeTexture1 = new Texture2D("badge_blue");
		scroll.BadgeTexture2 = new Texture2D("badge_pink");
		scroll.BadgeTexture3 = new Texture2D("badge_green");
		scroll.BadgeTextureEmpty = new Texture2D("badge_empty");
		return menu;
	}

	/// <summary>
	/// The skin is named after the object, so Thing("BullsEye", ...) gets a material called
	/// "BullsEye"; the scale is the same on all three axes.
	/// </summary>
	static GameObject Thing(string name, string tag, Vector3 position, float scale)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		go.transform.localScale = new Vector3(scale, scale, scale);
		go.AddComponent<Renderer>().sharedMaterial = Skin(name);
		return go;
	}

	/// <summary>
	/// Adds a collider and a rigidbody with the given gravity and kinematic flags, and returns the
	/// object so calls can nest around Thing.
	/// </summary>
	static GameObject Body(GameObject go, bool gravity, bool kinematic)
	{
		go.AddComponent<Collider>();
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		body.isKinematic = kinematic;
		return go;
	}

	static GameObject PrefabThing(string name)
	{
		GameObject go = Engine.Prefab(name);
		go.AddComponent<Renderer>().sharedMaterial = Skin(name);
		return go;
	}

	/// <summary>
	/// Returns the new component, not the object, for fields typed as a component such as
	/// ParticleAnimator.
	/// </summary>
	static T PrefabWith<T>(string name) where T : Component { return PrefabThing(name).AddComponent<T>(); }

	/// <summary>The sample level that every level scene is built from: the launchpad with the level
	/// controller, the camera with the music, two bullseyes, a breakable, a black hole, a birth ball,
	/// two switch balls, a gravity-shift ball and the border box around them.</summary>
	public static void Level()
	{
		// The camera, tagged MainCamera, comes first: backgroundcamscript's Awake reads
		// Camera.main's orthographicSize, here 10, as the size at which the background keeps its
		// full scale.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>().orthographicSize = 10f;
		cam.AddComponent<AudioSource>();
		MusicScript music = cam.AddComponent<MusicScript>();
		music.BlockClips = Sounds("block", 4);
		music.EndClip = Sound("endlevel");
		// At 120 beats a minute MusicScript's beat lasts 60 / 120 = 0.5 s, so a block of 4 beats
		// lasts 2 s.
		music.Tempo = 120f;
		music.BlockBeats = 4;

		// This must stay ahead of Launchpad: made after it, MainLevelScript's Awake would read the
		// pause-button static before backgroundcamscript copies PauseButtonImage (0 here) into it.
		GameObject background = Thing("Background", "Untagged", new Vector3(0f, 0f, 50f), 40f);
		background.layer = 10;
		background.AddComponent<backgroundcamscript>();

		GameObject arrow = Thing("Arrow", "Untagged", new Vector3(-10f, -5f, 11f), 10f);
		// Flat, as the arrow is: the scripts set only its x and y scale.
		arrow.transform.localScale = new Vector3(10f, 10f, 1f);
		arrow.AddComponent<Collider>();

		GameObject border = new GameObject("BorderBox");
		border.layer = 10;
		border.transform.position = new Vector3(0f, 0f, 10f);
		border.transform.localScale = new Vector3(40f, 30f, 30f);
		// A trigger, so objects pass through its bounds rather than bounce off them;
		// BorderBoxScript gets two fall-off sounds.
		border.AddComponent<Collider>().isTrigger = true;
		border.AddComponent<BorderBoxScript>().FalloffSounds = Sounds("falloff", 2);

		// Its presence turns the level's gravity shift on.
		Thing("GravityshiftBall", "Untagged", new Vector3(-14f, 8f, 10f), 1f);

		// The other scripts find the level controller with GameObject.Find("Launchpad") in their
		// Start, so this name must stay as it is.
		GameObject launchpad = Thing("Launchpad", "Untagged", new Vector3(-10f, -5f, 10f), 1f);
		launchpad.AddComponent<LevelTitles>();
		MainLevelScript level = launchpad.AddComponent<MainLevelScript>();
		Settings(level);

		float[][] bulls = { new[] { -1f, -2f }, new[] { -1f, 4.5f } };
		foreach (float[] p in bulls)
		{
			// No gravity and not kinematic: BullsEyeScript reads gravity off as not hit yet, and
			// turns gravity on when a creature first touches the bullseye.
			GameObject bull = Body(Thing("BullsEye", "bullseye", new Vector3(p[0], p[1], 10f), 2f), false, false);
			BullsEyeScript script = bull.AddComponent<BullsEyeScript>();
			script.PositiveSkin = Skin("bull_positive");
			script.NegativeSkin = Skin("bull_negative");
		}

		// Kinematic and without gravity, so the breakable stays where it is put; oriSize repeats
		// its scale of 1.5.
		GameObject breakable = Body(Thing("Breakable", "Untagged", new Vector3(4f, -5.6f, 10f), 1.5f), false, true);
		BreakableScript breaks = breakable.AddComponent<BreakableScript>();
		breaks.Breakskins = Skins("breakable", 3);
		breaks.CrackSounds = Sounds("crack", 2);
		breaks.BreakSounds = Sounds("break", 1);
		breaks.BreakableBurst = PrefabWith<ParticleAnimator>("BreakableBurst");
		breaks.BreakableDust = PrefabWith<ParticleAnimator>("BreakableDust");
		breaks.oriSize = 1.5f;

		GameObject hole = Thing("BlackHole", "Untagged", new Vector3(12f, -1.9f, 10f), 1f);
		hole.AddComponent<AudioSource>();
		BlackHoleScript holeScript = hole.AddComponent<BlackHoleScript>();
		holeScript.noGoRange = 2f;
		holeScript.suckRange = 4f;
		holeScript.suckPower = 30f;
		holeScript.thisSounds = Sounds("blackhole", 2);
		holeScript.GluddleSounds = Sounds("gluddle_gone", 2);

		// The prefab's BirthBall field points at itself and the placed ball's at the prefab;
		// BirthBall tags both "birthball", which the prefab would otherwise lack, since only Thing
		// sets a tag.
		BirthBallScript birthPrefab = BirthBall(Body(PrefabThing("BirthBall"), false, false));
		birthPrefab.BirthBall = birthPrefab.gameObject;
		BirthBall(Body(Thing("BirthBall", "birthball", new Vector3(-6f, 5.6f, 10f), 1f), false, false)).BirthBall = birthPrefab.gameObject;

		float[][] switches = { new[] { 1.7f, -8f }, new[] { 8f, -12f } };
		for (int i = 0; i < switches.Length; i++)
		{
			// i = 0 gives "SwitchBall" and i = 1 gives "SwitchBall2"; Thing also names each one's
			// skin after it.
			GameObject ball = Body(Thing(i == 0 ? "SwitchBall" : "SwitchBall" + (i + 1), "switchball", new Vector3(switches[i][0], switches[i][1], 10f), 1.5f), false, true);
			ball.AddComponent<AudioSource>();
			SwitchBallScript switchScript = ball.AddComponent<SwitchBallScript>();
			switchScript.OnSkin = Skin("switchball_on");
			switchScript.SwitchBallOffSound = Sound("switchball_off");
			switchScript.PuffBurst = PrefabWith<ParticleAnimator>("Puff");
		}
	}

	/// <summary>
	/// Shared by the prefab and the placed ball; it returns the script so the caller can set its
	/// BirthBall field.
	/// </summary>
	static BirthBallScript BirthBall(GameObject ball)
	{
		ball.tag = "birthball";
		BirthBallScript script = ball.AddComponent<BirthBallScript>();
		script.ThisSounds = Sounds("birthball", 2);
		return script;
	}

	/// <summary>What the inspector would hold for the level controller.</summary>
	static void Settings(MainLevelScript level)
	{
		level.CamFollowX = true;
		level.CamFollowY = true;
		level.CamCanZoomBig = true;
		level.CamZoomDepthBig = 3f;
		level.DramaticZoomInAllowed = true;
		level.DramaticZoomInDepth = 2f;
		level.DramaticZoomInReturnTime = 1f;
		level.ManualPinchModifier = 4f;
		level.CamZoomSpeed = 2f;
		level.CamXYFollowSpeed = 2f;
		level.CamZoomBackTime = 10f;
		level.CamZoomDepth = 2f;
		level.CamWaitTime = 1f;
		level.EndMenuDelay = 1;
		level.CamEndZoomin = 8;
		level.Gravity = new Vector3(0f, -9.81f, 0f);
		level.GluddlePower = 750f;
		level.startAngle = 45f;
		level.numVertices = 64;

		// level.gluddle holds the prefab's Rigidbody, not the object; the GluddleScript is added
		// beside it, and gluddletypes gets "gluddle0" and "gluddle1".
		GameObject gluddle = Engine.Prefab("Gluddle");
		gluddle.transform.localScale = new Vector3(2f, 2f, 2f);
		gluddle.AddComponent<Renderer>();
		gluddle.AddComponent<Collider>();
		level.gluddle = gluddle.AddComponent<Rigidbody>();
		gluddle.AddComponent<GluddleScript>();
		level.gluddletypes = Skins("gluddle", 2);

		GameObject selection = Engine.Prefab("GluddleSelection");
		selection.transform.localScale = new Vector3(2.5f, 2.5f, 1f);
		// The selection marker starts hidden.
		selection.AddComponent<Renderer>().enabled = false;
		selection.AddComponent<Collider>();
		level.gluddleSelection = selection;

		level.Line = Engine.Prefab("Line").AddComponent<LineRenderer>();
		level.Dot = PrefabThing("Dot");
		level.Dots = new GameObject[10];
		level.ArrowSkins = Skins("arrow", 2);
		level.freezeburst = PrefabWith<ParticleAnimator>("FreezeBurst");
		level.disappear = PrefabWith<ParticleAnimator>("Disappear");
		level.BullBadge = PrefabWith<BullBadgeScript>("BullBadge").gameObject;
		((BullBadgeScript)level.BullBadge.GetComponent(typeof(BullBadgeScript))).BadgeSkins = Skins("bullbadge", 4);
		level.BestNewGluddle = Engine.Prefab("BestNewGluddle");
		level.BestNewTime = Engine.Prefab("BestNewTime");
		level.GluddleChallenge = Engine.Prefab("GluddleChallenge");
		level.TimeChallenge = Engine.Prefab("TimeChallenge");
		GameObject bullet = Engine.Prefab("BullDestroy");
		bullet.tag = "BullDestroy";
		bullet.AddComponent<Collider>();
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<BullDestroyScript>();
		level.Bullet = bullet;

		level.FreezeSounds = Sounds("freeze", 2);
		level.FreezeVoiceSounds = Sounds("freezevoice", 2);
		level.LaunchSounds = Sounds("launch", 2);
		level.ImpatientSounds = Sounds("impatient", 2);
		level.TouchGluddleSounds = Sounds("touchgluddle", 2);
		level.EasterEgg = Sounds("easteregg", 1);
		level.BullTouchSounds = Sounds("bulltouch", 2);
		level.ExcitedSounds2 = new AudioClip[2];
		level.PauseSkin = GuiSkin("PauseSkin");
		level.EmptyTexture = new Texture2D("empty");
		level.Font2 = new Font { name = "font2" };
	}
}
