// The build list. Each builder makes a scene the way its scene file would hold it: only the
// objects, components and serialized field values that the scripts of that scene read. Sprites,
// clips and colours are named blanks. A template (prefab) is an inactive object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside EngineHost.Load while building is set, so the objects it makes get
/// Awake and OnEnable only after the whole scene exists, in creation order.
/// </summary>
public static class Scenes
{
	/// <summary>0 Menu, 1 to 30 the levels, then the screens that the code loads by name.</summary>
	public static (string name, Action build)[] BuildList()
	{
		// Menu goes first because Launch loads index 0 of this list.
		var list = new List<(string name, Action build)> { ("Menu", Menu) };
		// Levels take indices 1 to 30, so "Level 7" sits at index 7 and a level's number is also
		// its build index.
		for (int level = 1; level <= 30; level++)
		{
			// A fresh copy per pass: all the lambdas would otherwise share the one loop variable
			// and build level 31, its value once the loop ends.
			int n = level;
			list.Add(("Level " + n, () => Level(n)));
		}
		// The named screens follow at indices 31 to 34, in this order.
		list.Add(("MapChose", MapChose));
		list.Add(("Setting", Setting));
		list.Add(("Shop", Shop));
		list.Add(("BuyMoney", BuyMoney));
		return list.ToArray();
	}

	/// <summary>Starts the game anew, as a launch of the app does; saved PlayerPrefs stay.</summary>
	public static void Launch()
	{
		// EngineHost.Launch clears every object and the game's static fields, then loads index 0,
		// the Menu.
		EngineHost.Launch(BuildList());
	}

	static void Menu()
	{
		MainCamera();
		AdsController ads = Add<AdsController>(Obj("Ads"));
		// Built inactive as a template, so its AudioSource and GameManagerController get no Awake
		// or OnEnable at load.
		GameObject manager = Obj("GameManager", active: false);
		Add<AudioSource>(manager);
		Add<GameManagerController>(manager, "spriteCharacters", Characters(), "audioJump", Blank<AudioClip>("jump"),
			"audioWin", Blank<AudioClip>("win"), "audioClick", Blank<AudioClip>("click"), "audioDead", Blank<AudioClip>("dead"));
		Add<MenuController>(Obj("Menu"), "gamemanager", manager, "ads", ads);
		Add<AnalysisController>(Obj("Analysis"));
		// CurrentLevelDisplay goes on the same root object as an empty Text.
		Add<CurrentLevelDisplay>(Label(null, "").gameObject);
		// Three bricks two units apart, at x = -1, 1 and 3.
		GameObject[] bricks = { Obj("Brick", -1, 0), Obj("Brick", 1, 0), Obj("Brick", 3, 0) };
		// The Square starts at the Left marker's x of -4; the Right marker is at x = 5.
		Add<AnimationPlayerMenu>(Obj("Square", -4, 0), "arrBricks", bricks, "left", Obj("Left", -4, 0), "right", Obj("Right", 5, 0),
			"fVelocityX", 3f, "fAcelerationY", -40f, "fRotationSpeed", 540f, "angleRotate", 90, "fMaxV", 12f);
		Add<Rotate>(Obj("Sun", 6, 3));
		Music();
		GameObject reporter = Obj("Reporter");
		Add<Reporter>(reporter);
		Add<ReporterGUI>(reporter);
	}

	/// <summary>The camera gives screen edges at x = -8 and 8; the tracks are at y = 0.5 and -3.5.</summary>
	static void Level(int level)
	{
		MainCamera();
		// Each track lies half a unit above its land: 0 + 0.5 = 0.5 and -4 + 0.5 = -3.5.
		GameObject landTop = Obj("LandTop", 0, 0), landBot = Obj("LandBot", 0, -4);
		Add<SpriteRenderer>(landTop, "color", new Color(0, 0.6f, 1));
		Add<SpriteRenderer>(landBot, "color", new Color(1, 0.4f, 0));
		AdsInterstitialController adsInter = Add<AdsInterstitialController>(Obj("AdsInterstitial"));

		// The player starts on the top track at x = -8.5, half a unit past the left screen edge.
		GameObject player = Obj("Player", -8.5f, 0.5f, tag: "Player");
		Add<SpriteRenderer>(player);
		Add<Collider2D>(player);
		GameObject pieces = Obj("Pieces", parent: player);
		Add<SpriteRenderer>(pieces);
		// EffectJump starts inactive, so its components do not wake at load.
		GameObject effectJump = Obj("EffectJump", active: false);
		Add<SpriteRenderer>(effectJump);
		Add<DisableGameobjectController>(effectJump);
		// All 30 barrier templates go into every level; index i holds level i + 1, so level 4's
		// set is prefabsBigBarrier[3].
		var prefabsBigBarrier = new GameObject[30];
		for (int i = 0; i < 30; i++) prefabsBigBarrier[i] = Barriers(i + 1);
		// fPosYOnLand and fPosYLandBot equal the two track heights, 0.5 and -3.5; the two effect
		// heights equal the land heights, 0 and -4.
		Add<PlayerController>(player, "fAcelerationY", -40f, "angleRotate", 90, "fMaxV", 15f, "fPosYOnLand", 0.5f, "fPosYLandBot", -3.5f,
			"effectJump", effectJump, "child", pieces, "fPosEffectLandTop", 0f, "fPosEffectLandBot", -4f, "LandTop", landTop, "LandBot", landBot,
			"prefabsBigBarrier", prefabsBigBarrier, "adsInter", adsInter);

		GameObject topBar = Obj("TopBar");
		Add<UITopBarController>(topBar, "txtLife", Label(topBar, ""), "txtLevel", Label(topBar, ""), "txtGameMoney", Label(topBar, ""));
		// One overlay is shared by the pause panel, the game over bar and the won bar.
		GameObject black = Black();
		// CountDown starts inactive; its controller activates the object in ActiveThis and
		// switches it off once its time runs out.
		GameObject countDown = Obj("CountDown", active: false);
		CountDownResumeController countDownController = Add<CountDownResumeController>(countDown, "txtCount", Label(countDown, ""));
		GameObject pausePanel = Obj("PausePanel", active: false);
		Label(pausePanel, "PAUSED");
		PauseController pause = Add<PauseController>(pausePanel, "countDown", countDownController, "black", black);
		Add<CheckApplicationPause>(Obj("CheckPause"), "scriptPause", pause);
		// Both bars are active from the start; Program.Screen reports a bar as down only while its
		// Animator's Down flag is set.
		GameObject gameOver = Obj("GameOverBar");
		Add<Animator>(gameOver);
		Add<GameoverController>(gameOver, "black", black);
		GameObject won = Obj("WonBar");
		Add<Animator>(won);
		Add<BarWonController>(won, "black", black);
		Music();
	}

	/// <summary>
	/// One level's barriers: one on each track at x = 0. Even levels add an activator at x = -4 on
	/// the top track with its bricks; levels divisible by 3 add a teleporter on the bottom track.
	/// </summary>
	static GameObject Barriers(int level)
	{
		// The root is inactive, so nothing under it wakes in the level itself; it is a template
		// for a copy.
		GameObject root = Obj("Barriers " + level, active: false);
		Barrier(root, 0, 0.5f);
		Barrier(root, 0, -3.5f);
		// Even levels, 2, 4, ..., 30, get the activator set.
		if (level % 2 == 0)
		{
			// Two barriers at x = 4: one on the top track and one three units above it at y = 3.5.
			GameObject onTrack = Barrier(root, 4, 0.5f), aboveTrack = Barrier(root, 4, 3.5f);
			Add<BrickDisappearController>(onTrack);
			Add<BrickDisappearController>(aboveTrack);
			// Deactivated after its components were added; since the scene is still being built,
			// none of them has woken yet.
			aboveTrack.SetActive(false);
			GameObject moving = Obj("MovingBrick", 0, 4, parent: root);
			Add<BrickMoveController>(moving, "speed", 2f, "left", -3f, "right", 3f);
			GameObject scaling = Obj("ScalingBrick", -3, 4, parent: root);
			Add<BrickScaleController>(scaling, "speed", 1f, "min", 0.5f, "max", 1.5f, "bIsLoop", true);
			// The pair's two children sit at x = 2.5 and 3.5, from 2.5 + i, and the
			// BrickScaleManager on the parent gets both.
			GameObject pair = Obj("ScalingPair", 3, 4, parent: root);
			var children = new BrickScaleController[2];
			for (int i = 0; i < 2; i++)
				children[i] = Add<BrickScaleController>(Obj("PairBrick", 2.5f + i, 4, parent: pair), "speed", 1f, "min", 0.5f, "max", 1.5f,
					"bIsLoop", true, "bIsHasParent", true);
			Add<BrickScaleManager>(pair, "brickScaleControllers", children);
			// The activator at (-4, 2), half a unit wide and four high, receives the five objects
			// above as its bricks.
			GameObject activator = Obj("Activator", -4, 2, parent: root);
			Add<Collider2D>(activator, "size", new Vector3(0.5f, 4, 1));
			Add<ActivatorController>(activator, "bricks", new[] { onTrack, aboveTrack, moving, scaling, pair });
		}
		// Multiples of 3 get a teleporter, so levels 6, 12, 18, 24 and 30 have both sets.
		if (level % 3 == 0)
		{
			// The teleporter sits on the bottom track at x = 4; its target is at (-5, -2.5).
			GameObject teleporter = Obj("Teleporter", 4, -3.5f, parent: root);
			Add<Collider2D>(teleporter, "size", new Vector3(0.5f, 0.5f, 1));
			Add<TeleporterController>(teleporter, "targetTele", Obj("Target", -5, -2.5f, parent: root).transform);
		}
		return root;
	}

	static GameObject Barrier(GameObject root, float x, float y)
	{
		GameObject barrier = Obj("Barrier", x, y, parent: root, tag: "Barrier");
		Add<Collider2D>(barrier, "size", new Vector3(0.5f, 0.5f, 1));
		return barrier;
	}

	static void MapChose()
	{
		// Index i holds the label with text i + 1 and its own lock picture; all are root objects.
		var txtMap = new GameObject[30];
		var mapLock = new GameObject[30];
		for (int i = 0; i < 30; i++)
		{
			txtMap[i] = Label(null, (i + 1).ToString()).gameObject;
			mapLock[i] = Picture("lock").gameObject;
		}
		Add<MapchoseController>(Obj("MapChose"), "MapLock", mapLock, "txtMap", txtMap);
	}

	static void Setting()
	{
		// The three images start with no sprite; each sprite pair is ordered on, then off.
		Add<SettingController>(Obj("Setting"), "sound", Picture(null), "music", Picture(null), "vibra", Picture(null),
			"spriteSound", OnOff("sound"), "spriteMusic", OnOff("music"), "spriteVibra", OnOff("vibration"));
	}

	static void Shop()
	{
		GameObject black = Black();
		GameObject barSuggest = Obj("BarSuggest", active: false);
		Label(barSuggest, "Not enough coins. Get more?");
		// The shop gets the same 22 character sprites as the game manager.
		Add<ShopController>(Obj("Shop"), "iconPlayer", Picture(null).gameObject, "instancePlayer", Picture(null).gameObject,
			"arrSpritePlayer", Characters(), "btnBuy", Label(null, "BUY").gameObject, "btnChose", Label(null, "CHOOSE").gameObject,
			"moneyToBuy", 100, "txtMoney", Label(null, ""), "txtMoneyToBuy", Label(null, ""), "black", black, "BarSuggest", barSuggest);
	}

	static void BuyMoney()
	{
		Add<CoinShopController>(Obj("CoinShop"), "txtMoney_2", Label(null, ""), "txtMoney_3", Label(null, ""), "txtMoney_4", Label(null, ""),
			"txtGameMoney", Label(null, ""));
	}

	static void MainCamera()
	{
		// An orthographic size of 5 with aspect 1.6 gives a half-width of 5 × 1.6 = 8, which puts
		// the screen edges at x = -8 and 8.
		Add<Camera>(Obj("Main Camera", tag: "MainCamera"), "orthographicSize", 5f, "aspect", 1.6f);
	}

	static void Music()
	{
		GameObject music = Obj("Music");
		Add<AudioSource>(music, "clip", Blank<AudioClip>("music"));
		Add<BackgroundMusicController>(music);
	}

	static Sprite[] Characters()
	{
		var sprites = new Sprite[22];
		// 22 sprites, named SQ_0 to SQ_21.
		for (int i = 0; i < sprites.Length; i++) sprites[i] = Blank<Sprite>("SQ_" + i);
		return sprites;
	}

	static Sprite[] OnOff(string name)
	{
		return new[] { Blank<Sprite>(name + " on"), Blank<Sprite>(name + " off") };
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// The tag defaults to Untagged, and the object is set active or inactive last.
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static Text Label(GameObject parent, string text)
	{
		return Add<Text>(Obj("Text", parent: parent), "text", text);
	}

	static Image Picture(string sprite)
	{
		// A null name gives an Image with no sprite, which Program.Screen prints as [].
		return Add<Image>(Obj("Image"), "sprite", sprite == null ? null : Blank<Sprite>(sprite));
	}

	/// <summary>The black overlay behind a panel, hidden until the panel opens.</summary>
	static GameObject Black()
	{
		GameObject black = Picture("black").gameObject;
		black.SetActive(false);
		return black;
	}

	/// <summary>Adds a component and sets its serialized fields by name, as Unity's loader does.</summary>
	static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
	{
		// While Load builds, EngineHost.Refresh returns at once, so these field values are in
		// place before Awake and OnEnable run.
		T component = go.AddComponent<T>();
		// Arguments pair as name, value: ("speed", 2f) sets speed to 2. An odd count throws on the
		// missing value, and a name that is neither declared by T nor a non-private inherited
		// field gives null from GetField, so the call throws.
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
		return component;
	}
}
