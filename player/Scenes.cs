// Stands in for the Unity scene and prefab files: each scene the scripts load, and each Resource, built in code with blank placeholder art.
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds every scene and prefab in code; Register stores the builders, and the private helpers
	/// below supply the shared defaults of position, size and tag.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			// Only delegates are stored here, so a scene's objects are made when Engine calls its
			// builder; changing a key breaks any load by the old name.
			Engine.Scenes["Loading"] = LoadingScene;
			Engine.Scenes["menuIntro"] = IntroScene;
			Engine.Scenes["Menu"] = MenuScene;
			Engine.Scenes["Settings"] = SettingsScene;
			Engine.Scenes["Store"] = StoreScene;
			Engine.Scenes["carSelection"] = CarShopScene;
			Engine.Scenes["ModeSlection"] = ModeScene;
			Engine.Scenes["ThemeSelection"] = ThemeScene;
			Engine.Scenes["Ingame"] = RaceScene;
			Engine.Scenes["Gameover"] = GameOverScene;
			Engine.Scenes["GameWin"] = GameWinScene;
			// Prefab entries are factories, so every call builds a new object; AI4 gets an 8-unit
			// box, twice the 4 units of AI2 and AI3.
			Engine.Prefabs["AI2"] = () => Car<AICar2>(4f);
			Engine.Prefabs["AI3"] = () => Car<AICar3>(4f);
			Engine.Prefabs["AI4"] = () => Car<AICar4>(8f);
			Engine.Prefabs["AI5"] = () => Animal();
			// All four effect names share the one Effect builder, so each gives the same
			// short-lived object.
			foreach (string effect in new[] { "carDash", "dust", "coinEffect", "OTPopUp" }) Engine.Prefabs[effect] = Effect;
			// The prefab coin has an empty row name and no positions; the race scene's coins get
			// theirs in RaceScene.
			Engine.Prefabs["Coin"] = () => Coin("Coin", "", new Transform[0]).gameObject;
			// Each countdown texture is an empty placeholder named after its key.
			foreach (string count in new[] { "Count_3", "Count_2", "Count_1" }) Engine.Assets[count] = new Texture2D(count);
		}

		// Helpers for the repeated kinds of object: positions are world units, or viewport units for GUI elements.
		static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, string tag = "Untagged")
		{
			// The parent is set before localPosition so x, y, z count from the parent; with no
			// parent they are world coordinates. Every object gets a tag, Untagged by default.
			GameObject g = new GameObject(name);
			g.tag = tag;
			if (parent != null) g.transform.parent = parent.transform;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		static GUITexture Tex(string name, float x, float y, GameObject parent = null, float width = 160f, float height = 80f, string tag = "Untagged")
		{
			GameObject g = Obj(name, x, y, 0f, parent, tag);
			// Zero scale makes GetScreenRect take no size from the screen, so the pixel size is
			// only the inset: at the default 160 by 80 and x 0.5 on an 800-pixel screen, the rect
			// runs from 320 to 480.
			g.transform.localScale = new Vector3(0f, 0f, 1f);
			GUITexture t = g.AddComponent<GUITexture>();
			t.pixelInset = new Rect(-width / 2f, -height / 2f, width, height);
			return t;
		}

		// A full-screen texture: at the corner where its script sets its inset from (0, 0), else centred.
		static GUITexture Full(string name, GameObject parent = null, bool corner = false)
		{
			// Width and height are read from Screen once, when the scene is built, and every
			// full-screen texture is tagged bg.
			return Tex(name, corner ? 0f : 0.5f, corner ? 0f : 0.5f, parent, Screen.width, Screen.height, "bg");
		}

		static GUIText Txt(string name, float x, float y, GameObject parent = null, string text = "")
		{
			GUIText t = Obj(name, x, y, 0f, parent).AddComponent<GUIText>();
			t.text = text;
			return t;
		}

		static GameObject Box(GameObject g, float width, float height, float length, bool trigger = false)
		{
			// Returns the same object so a call can wrap Obj; the box is solid unless trigger is
			// set.
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.size = new Vector3(width, height, length);
			box.isTrigger = trigger;
			return g;
		}

		static void MainCamera(float x = 0f, float y = 0f, float z = -10f, bool shake = false)
		{
			// The MainCamera tag lets Camera.main find this camera; its default z of -10 puts it
			// behind the scene, where its rays start along +z.
			GameObject cam = Obj("Main Camera", x, y, z, null, "MainCamera");
			cam.AddComponent<Camera>();
			if (shake) cam.AddComponent<CameraShake>();
		}

		static void Fade()
		{
			GUITexture fade = Full("BgFade", null, true);
			// Alpha 1 makes the fade start as a fully black cover over the scene.
			fade.color = new Color(0f, 0f, 0f, 1f);
			fade.gameObject.AddComponent<BgFade>();
		}

		static Transform[] Points(GameObject parent, float z, params float[] xs)
		{
			// ToArray makes each point at once and only once; left lazy, every enumeration of the
			// result would create new objects. Points(p, 160, -7, -4.2) gives children at (-7, 0,
			// 160) and (-4.2, 0, 160).
			return xs.Select(x => Obj("point", x, 0f, z, parent).transform).ToArray();
		}

		static void LoadingScene()
		{
			// The Loading script and its full-screen background are the only objects; no camera is
			// made.
			Obj("Loading").AddComponent<Loading>().bg = Full("bg", null, true);
		}

		static void IntroScene()
		{
			MenuIntro intro = Obj("menuIntro").AddComponent<MenuIntro>();
			intro.BgTexture = Full("BgTexture", null, true);
			// The two titles start 12 units to either side of the centre.
			intro.titleFreeway = Obj("titleFreeway", -12f, 3.61f, -2.57f);
			intro.titleTR = Obj("titleTR", 12f, 2.52f, -3f);
			intro.titleStrip = Obj("titleStrip", 0f, 1.5f, 1f);
			intro.Bg = Obj("Bg");
			// The box is what a tap hits: with the camera at (0, 0, -10), a ray along +z hits it
			// when the touch lands within world x 4.8..7.2 and y -3.18..-2.58, at 100 screen
			// pixels a unit.
			intro.tapTopContinue = Box(Obj("taptocontinue", 6f, -2.88f, -1.98f), 2.4f, 0.6f, 0.2f);
			MainCamera();
		}

		static void MenuScene()
		{
			Menu menu = Obj("Menu").AddComponent<Menu>();
			menu.BgTexture = Full("BgTexture", null, true);
			menu.blackStripTexture = Full("blackStripTexture", null, true);
			menu.Bg = Obj("Bg");
			menu.titleStrip = Obj("titleStrip", -12f, 2.24f, -0.83f);
			menu.blackStrip = Obj("blackStrip");
			// Lb, Ach and Mg get 1-unit boxes so a screen tap can find them with Physics.Raycast
			// from the camera at z -10.
			menu.Lb = Box(Obj("Lb", -2.4f, -3f, -8f), 1f, 1f, 1f);
			menu.Ach = Box(Obj("Ach", -1.2f, -3f, -8f), 1f, 1f, 1f);
			menu.Mg = Box(Obj("Mg", -8f, 0.8f, -8.13f), 1f, 1f, 1f);
			menu.bar = Obj("bar");
			ScreenResolution buttons = Obj("ScreenResolution").AddComponent<ScreenResolution>();
			// x -0.3 and 1.3 lie outside the 0..1 viewport, so these buttons are built off-screen
			// to the left and right.
			buttons.playBtn = Tex("playBtn", -0.3f, 0.564f, buttons.gameObject);
			buttons.settingsBtn = Tex("settingsBtn", 1.3f, 0.425f, buttons.gameObject);
			buttons.storeBtn = Tex("storeBtn", 1.3f, 0.285f, buttons.gameObject);
			Obj("BgSounds").AddComponent<BgSounds>().vol = 1f;
			Obj("RotateObjectMenu").AddComponent<RotateObjectMenu>().speed = 30f;
			MainCamera();
		}

		static void SettingsScene()
		{
			Settings settings = Obj("Settings").AddComponent<Settings>();
			// The board sits 1.15 viewport heights up, and its children add that offset: closeBtn
			// ends at y 1.95, above the screen.
			GameObject board = settings.board = Obj("board", 0f, 1.15f, 0f, settings.gameObject);
			// bg and shade are centred full-screen textures, unlike the corner ones of several
			// other scenes.
			settings.bg = Full("bg", settings.gameObject);
			settings.shade = Full("shade", settings.gameObject);
			settings.closeBtn = Tex("closeBtn", 0.75f, 0.8f, board, 80f, 80f);
			settings.mg = Tex("mg", 0.4f, 0.45f, board);
			settings.fb = Tex("fb", 0.6f, 0.45f, board);
			Fade();
			MainCamera();
		}

		static void StoreScene()
		{
			StorePage store = Obj("Store").AddComponent<StorePage>();
			// The screen size is copied once at build time; no camera is made in this scene.
			store.ScreenWidth = Screen.width;
			store.ScreenHeight = Screen.height;
			store.bg = Full("bg", store.gameObject, true);
			store.shade = Full("shade", store.gameObject, true);
			store.closeBtn = Tex("closeBtn", 0.85f, 0.85f, store.gameObject, 80f, 80f);
			store.mg = Tex("mg", 0.5f, 0.2f, store.gameObject);
			Fade();
		}

		static void CarShopScene()
		{
			CarSelection shop = Obj("carSelection").AddComponent<CarSelection>();
			GameObject ui = shop.gameObject;
			shop.carsParent = Obj("carsParent", 0f, 12.75f, 0f);
			// The four arrays and the price table all hold ten entries, indexed by the loop, so
			// index i is car i + 1.
			shop.allCars = new GameObject[10];
			shop.carRates = new GUIText[10];
			shop.carRatesTexture = new GUITexture[10];
			shop.carStrengths = new GUITexture[10];
			int[] prices = { 0, 25000, 50000, 100000, 150000, 200000, 250000, 300000, 350000, 400000 };
			for (int i = 0; i < 10; i++)
			{
				shop.allCars[i] = Obj("car" + (i + 1), 0f, 0f, 0f, shop.carsParent);
				shop.allCars[i].AddComponent<RotateCar>().ySpeed = 30f;
				// Each price shows as its plain number: car 1 reads 0, car 2 reads 25000.
				shop.carRates[i] = Txt("carRate" + (i + 1), 0.45f, 0.38f, ui, prices[i].ToString());
				shop.carRatesTexture[i] = Tex("carRateTexture" + (i + 1), 0.42f, 0.33f, ui);
				shop.carStrengths[i] = Tex("carStrength" + (i + 1), 0.05f, 0.7f, ui);
			}
			shop.plusBar = Tex("plusBar", 0.75f, 0.9f, ui);
			shop.plusAdd = Tex("plusAdd", 0.92f, 0.9f, ui);
			shop.plusBtn = Tex("plusBtn", 0.96f, 0.75f, ui, 60f, 60f);
			shop.moneyTxt = Obj("moneyTxt").AddComponent<TextMesh>();
			shop.coinsTxt = Obj("coinsTxt").AddComponent<TextMesh>();
			shop.moneyGui = Txt("moneyGui", 0.78f, 0.94f, ui);
			// y -0.2 places the bottom buttons just below the visible screen.
			shop.backBtn = Tex("backBtn", 0.18f, -0.2f, ui);
			shop.storeBtn = Tex("storeBtn", 0.495f, -0.2f, ui);
			shop.ContinueBtn = Tex("ContinueBtn", 0.81f, -0.2f, ui);
			shop.nextBtn = Tex("nextBtn", 0.93f, 0.5f, ui, 100f, 100f);
			shop.prevBtn = Tex("prevBtn", 0.07f, 0.5f, ui, 100f, 100f);
			shop.buyBtn = Tex("buyBtn", 0.5f, 0.22f, ui);
			shop.lifeBar = Tex("lifeBar", 0.05f, 0.45f, ui);
			shop.rateStrip = Tex("rateStrip", 0.5f, 0.3f, ui);
			Fade();
			MainCamera();
		}

		static void ModeScene()
		{
			ModeSelection modes = Obj("ModeSlection").AddComponent<ModeSelection>();
			GameObject ui = modes.gameObject;
			modes.bg = Full("bg", ui);
			modes.shade = Full("shade", ui);
			// The endlessTwBtn starts off the right edge at x 1.3, the others off the left at
			// -0.3.
			modes.endlessOwBtn = Tex("endlessOwBtn", -0.3f, 0.62f, ui, 200f, 100f);
			modes.endlessTwBtn = Tex("endlessTwBtn", 1.3f, 0.62f, ui, 200f, 100f);
			modes.animalModeBtn = Tex("animalModeBtn", -0.3f, 0.455f, ui, 200f, 100f);
			modes.onOnOneBtn = Tex("onOnOneBtn", -0.3f, 0.29f, ui, 200f, 100f);
			modes.backBtn = Tex("backBtn", 0.08f, 0.08f, ui, 100f, 80f);
			Fade();
		}

		static void ThemeScene()
		{
			ThemeSelction themes = Obj("ThemeSelection").AddComponent<ThemeSelction>();
			GameObject ui = themes.gameObject;
			themes.ScreenWidth = Screen.width;
			themes.ScreenHeight = Screen.height;
			themes.bg = Full("bg", ui, true);
			themes.shade = Full("shade", ui, true);
			themes.desertTheme = Tex("desertTheme", 0.3f, 0.65f, ui, 240f, 150f);
			themes.snowTheme = Tex("snowTheme", 0.7f, 0.65f, ui, 240f, 150f);
			themes.cityTheme = Tex("cityTheme", 0.3f, 0.35f, ui, 240f, 150f);
			themes.forestTheme = Tex("forestTheme", 0.7f, 0.35f, ui, 240f, 150f);
			themes.backBtn = Tex("backBtn", 0.08f, 0.08f, ui, 100f, 80f);
			Fade();
		}

		// The race. Road: the player at z 0 steering within x -8.1..2.52; lanes at x -7, -4.2, -1.4 and 1.4, the last one
		// only for oncoming-road traffic, animals and the chase car; spawn points ahead past z 155, targetFront ahead of
		// them, targetBack behind the player.
		// Objects are made in the order their Start must run: Timer before PlayArea, PlayerCar before CameraShake.
		static void RaceScene()
		{
			Timer timer = Obj("Timer").AddComponent<Timer>();
			// The race clock starts at 2 minutes 0 seconds.
			timer.minute = 2;
			timer.seconds = 0;
			timer.timerGui = Txt("timerGui", 0.01f, 0.92f);
			timer.timerBar = Tex("timerBar", 0.01f, 0.9f);

			GameManager manager = Obj("GameManager").AddComponent<GameManager>();
			manager.timeBar = Tex("timeBar", 0.01f, 0.9f);
			manager.scoreBar = Tex("scoreBar", 0.25f, 0.9f);
			manager.speedBar = Tex("speedBar", 0.45f, 0.9f);
			manager.distanceBar = Tex("distanceBar", 0.65f, 0.9f);
			manager.overTakeBar = Tex("overTakeBar", 0.35f, 0.78f);

			// A solid 2 by 1.5 by 4 box tagged PlayerCar, starting in the -1.4 lane.
			GameObject car = Box(Obj("PlayerCar", -1.4f, 0f, 0f, null, "PlayerCar"), 2f, 1.5f, 4f);
			PlayerCar player = car.AddComponent<PlayerCar>();
			// Range(1, 10) yields 1 to 10, so the ten models match the shop's ten cars; all are
			// children at the car's centre.
			car.AddComponent<CurrentCarSlection>().allCars = Enumerable.Range(1, 10).Select(i => Obj("carModel" + i, 0f, 0f, 0f, car)).ToArray();
			player.car_body = Obj("car_body", 0f, 0f, 0f, car);
			player.carLights = Obj("carLights", 0f, 0f, 0f, car);
			player.camPos1 = Obj("camPos1", 0f, 2f, -6f, car);
			player.camPos2 = Obj("camPos2", 0f, 1.2f, 0.5f, car);
			player.camPos3 = Obj("camPos3", 0f, 4f, -10f, car);
			// Four wheels at the corners, x ±0.9 and z ±1.3, each with its own RotateObject.
			foreach (float x in new[] { -0.9f, 0.9f }) foreach (float z in new[] { -1.3f, 1.3f }) Obj("wheel", x, -0.5f, z, car).AddComponent<RotateObject>();
			player.leftGui = Tex("leftGui", 0.03f, 0.05f);
			player.rightGui = Tex("rightGui", 0.15f, 0.05f);
			player.accelerationBtn = Tex("accelerationBtn", 0.88f, 0.05f);
			player.brake = Tex("brake", 0.67f, 0.3f);
			player.mobileTilt = Tex("mobileTilt", 0.86f, 0.6f);
			player.buttons = Tex("buttons", 0.72f, 0.6f);
			player.camView = Tex("camView", 0.62f, 0.88f);
			// x -0.5 puts the overtake texture off the left edge of the screen.
			player.otTexture = Tex("otTexture", -0.5f, 0.6f);

			GameObject road = Obj("PlayArea");
			road.AddComponent<Animator>();
			PlayArea area = road.AddComponent<PlayArea>();
			area.minSpeed = 1f;
			// The four themed areas are children of the road in the order desert, forest, city,
			// snow.
			area.allAreas = new[] { Obj("desert", 0f, 0f, 0f, road), Obj("forest", 0f, 0f, 0f, road), Obj("city", 0f, 0f, 0f, road), Obj("snow", 0f, 0f, 0f, road) };
			area.forestTheme = Obj("forestTheme", 0f, 0f, 0f, road);
			area.countingTexture = Tex("countingTexture", 0.44f, 0.4f);
			area.HelpPage = Obj("HelpPage");
			area.helpBg = Full("helpBg", area.HelpPage, true);
			area.helpOk = Tex("helpOk", 0.45f, 0.2f, area.HelpPage);

			// The camera starts where camPos3 puts it: car (-1.4, 0, 0) plus (0, 4, -10) gives
			// (-1.4, 4, -10).
			MainCamera(-1.4f, 4f, -10f, true);

			HudText hud = Obj("HudText").AddComponent<HudText>();
			hud.scoreGui = Txt("scoreGui", 0.25f, 0.95f);
			hud.distanceGui = Txt("distanceGui", 0.65f, 0.95f);
			hud.speedGui = Txt("speedGui", 0.45f, 0.95f);
			hud.coinsGui = Txt("coinsGui", 0.8f, 0.95f);
			hud.OverTextGui = Txt("OverTextGui", 0.35f, 0.8f);
			// The overtake count and health bar are world objects 5 units ahead of the player's
			// start.
			hud.overTakesTxt = Obj("overTakesTxt", 0f, 3f, 5f).AddComponent<TextMesh>();
			hud.healthBar = Obj("healthBar", 0f, 3.5f, 5f);
			Obj("healthBarFill", 0f, 0f, 0f, hud.healthBar).AddComponent<Renderer>();

			GamePause pause = Obj("GamePause").AddComponent<GamePause>();
			pause.blackScreen = Full("blackScreen", null, true);
			pause.menuBtn = Tex("menuBtn", 0.02f, 0.9f);
			pause.pauseBtn = Tex("pauseBtn", 0.93f, 0.9f);
			GameObject page = pause.pausePage = Obj("pausePage");
			pause.pauseShader = Full("pauseShader", page, true);
			pause.pauseBg = Tex("pauseBg", 0.17f, 0.17f, page);
			pause.pauseTitle = Tex("pauseTitle", 0.33f, 0.8f, page);
			pause.closeBtn = Tex("closeBtn", 0.8f, 0.75f, page);
			pause.tiltOptionBtn = Tex("tiltOptionBtn", 0.2f, 0.25f, page);
			pause.arrowOptionBtn = Tex("arrowOptionBtn", 0.55f, 0.25f, page);
			// selectedBtn starts on top of dot1, at the same 0.15, 0.27.
			pause.dot1 = Tex("dot1", 0.15f, 0.27f, page);
			pause.dot2 = Tex("dot2", 0.5f, 0.27f, page);
			pause.selectedBtn = Tex("selectedBtn", 0.15f, 0.27f, page);
			pause.tiltBtn = Tex("tiltBtn", 0.25f, 0.27f, page);
			pause.arrowBtn = Tex("arrowBtn", 0.6f, 0.27f, page);
			pause.restartBtn = Tex("restartBtn", 0.2f, 0.4f, page);
			pause.homeBtn = Tex("homeBtn", 0.6f, 0.45f, page);
			pause.resumeBtn = Tex("resumeBtn", 0.35f, 0.6f, page);

			AiSpawner spawner = Obj("AiSpawner").AddComponent<AiSpawner>();
			GameObject points = spawner.gameObject;
			// Each list is built by Points and Concat in lane order, z 160 first: posTwoWay holds
			// (-1.4, 160), (1.4, 160) and (-1.4, 190).
			spawner.pos = Points(points, 160f, -7f, -4.2f, -1.4f);
			spawner.posTwoWay = Points(points, 160f, -1.4f, 1.4f).Concat(Points(points, 190f, -1.4f)).ToArray();
			spawner.posTwoWayOpp = Points(points, 160f, -7f, -4.2f).Concat(Points(points, 190f, -7f)).ToArray();
			spawner.posHeavyTraffic = Points(points, 200f, -7f, -4.2f, -1.4f).Concat(Points(points, 230f, -4.2f)).ToArray();
			spawner.posBus = Points(points, 240f, -7f, -4.2f);
			spawner.posAnimal = Points(points, 160f, -7f, -4.2f, -1.4f, 1.4f);
			spawner.filledPos = new bool[16];
			// Eleven intervals, from 2 to 22 in steps of 2.
			spawner.enemyTimerIntervals = new[] { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22 };

			GameObject chase = Box(Obj("ChaseCar", 1.4f, 0f, 0f, null, "ChaseCar"), 2f, 1.5f, 4f);
			// The Rigidbody is what AIChash sets each frame; Physics.Step then moves the car by
			// velocity times deltaTime, so a speed of 20 at 0.02 s a frame moves it 0.4 units.
			chase.AddComponent<Rigidbody>();
			chase.AddComponent<AIChash>();

			CoinSpawner coins = Obj("CoinSpawner").AddComponent<CoinSpawner>();
			// A single coin position at (-5.6, 0, 0.5).
			coins.pos = Points(coins.gameObject, 0.5f, -5.6f);
			// Three rows of points at z -1, 0 and 1: the first holds (-6.2, 0, -1) and (-5, 0,
			// -1).
			Transform[][] rows = { Points(coins.gameObject, -1f, -6.2f, -5f), Points(coins.gameObject, 0f, 0.1f, 0.3f), Points(coins.gameObject, 1f, -3f, -3.2f) };
			for (int r = 0; r < 3; r++)
			{
				// All three coins R1, R2 and R3 share the same three arrays; only their names and
				// row strings differ.
				Coin coin = Coin("R" + (r + 1), "R" + (r + 1), rows[0]);
				coin.poses2 = rows[1];
				coin.poses3 = rows[2];
			}

			ObstaclesSpawn obstacles = Obj("ObstaclesSpawn").AddComponent<ObstaclesSpawn>();
			// Both obstacles start 60 units ahead, at x -12 and 6, outside the borders at -10.5
			// and 5.
			obstacles.allItems = new[] { Obj("obstacle1", -12f, 0f, 60f, obstacles.gameObject), Obj("obstacle2", 6f, 0f, 60f, obstacles.gameObject) };
			Obj("BgSoundPlayarea").AddComponent<BGOtherH>().bgLoop = true;
			Obj("BgSoundPlayareaJungle").AddComponent<BGOtherH>().bgLoop = true;
			// The target boxes are 40 wide around x -2.8, covering x -22.8..17.2 and so every
			// lane; targetFront spans z 415..425.
			Box(Obj("targetFront", -2.8f, 0f, 420f), 40f, 10f, 10f, true);
			Box(Obj("targetBack", -2.8f, 0f, -40f), 40f, 10f, 10f, true);
			// The border triggers are 1000 long around z 0, so they run from -500 to 500 beside
			// the road.
			Box(Obj("borderLeft", -10.5f, 0f, 0f, null, "border"), 1f, 10f, 1000f, true);
			Box(Obj("borderRight", 5f, 0f, 0f, null, "border"), 1f, 10f, 1000f, true);
			Fade();
		}

		static Coin Coin(string name, string row, Transform[] poses)
		{
			Coin coin = Box(Obj(name), 1f, 1f, 1f, true).AddComponent<Coin>();
			coin.currntRow = row;
			coin.poses = poses;
			// poses2 and poses3 start as the same array as poses, so none is null; RaceScene then
			// replaces them with its second and third rows.
			coin.poses2 = coin.poses3 = poses;
			return coin;
		}

		// An AI car prefab: its script, a box the length of the car, and a trigger wider than a lane for overtakes.
		static GameObject Car<T>(float length) where T : Component, new()
		{
			GameObject car = Box(Obj("AI", 0f, 0f, 0f, null, "AI"), 2f, 1.5f, length);
			car.AddComponent<Rigidbody>();
			car.AddComponent<T>();
			car.AddComponent<SelectRandomCar>().cars = new[] { Obj("model1", 0f, 0f, 0f, car), Obj("model2", 0f, 0f, 0f, car), Obj("model3", 0f, 0f, 0f, car) };
			// The trigger is 8 wide, reaching 4 to each side, past the centre of a neighbouring
			// lane 2.8 away, and 1 deep.
			Box(Obj("OverTakeTrigger", 0f, 0f, 0f, car, "OverTakeTrigger"), 8f, 2f, 1f, true);
			return car;
		}

		static GameObject Effect()
		{
			GameObject effect = Obj("effect");
			// Each effect is a bare object; only DestroyGameObject, with time 1, is added.
			effect.AddComponent<DestroyGameObject>().time = 1f;
			return effect;
		}

		static GameObject Animal()
		{
			// The animal reuses the car build with a 3-unit box, so it is also tagged AI and has a
			// Rigidbody, overtake trigger and three models.
			GameObject animal = Car<AICar5>(3f);
			animal.GetComponent<AICar5>().animalHit = new AudioClip { name = "animalHit" };
			Obj("animal", 0f, 0f, 0f, animal).AddComponent<Animator>();
			return animal;
		}

		static void GameOverScene()
		{
			GameObject ui = Obj("Gameover");
			GameOver result = ui.AddComponent<GameOver>();
			GameOverUI screen = ui.AddComponent<GameOverUI>();
			screen.ScreenWidth = Screen.width;
			screen.ScreenHeight = Screen.height;
			screen.bg = Full("bg", ui, true);
			screen.title = Tex("title", -0.3f, 0.82f, ui);
			screen.b1 = Tex("b1", -0.3f, 0.72f, ui);
			screen.b2 = Tex("b2", -0.3f, 0.625f, ui);
			screen.b3 = Tex("b3", -0.3f, 0.48f, ui);
			screen.b4 = Tex("b4", -0.3f, 0.36f, ui);
			screen.b5 = Tex("b5", -0.3f, 0.24f, ui);
			screen.retry = Tex("retry", -0.3f, 0.077f, ui);
			screen.homeBtn = Tex("homeBtn", 1.3f, 0.077f, ui);
			screen.mg = Tex("mg", 1.3f, 0.6f, ui);
			screen.share = Tex("share", 1.3f, 0.4f, ui);
			screen.leader = Tex("leader", 0.81f, 0.8f, ui);
			screen.ach = Tex("ach", 0.81f, 0.25f, ui);
			// Each chained assignment gives GameOver and GameOverUI the same GUIText, so both hold
			// one text object.
			result.distTxt = screen.distTxt = Txt("distTxt", 0.6f, 0.72f, ui);
			result.overTakesTxt = screen.overTakesTxt = Txt("overTakesTxt", 0.6f, 0.625f, ui);
			result.coinTxt = screen.coinTxt = Txt("coinTxt", 0.6f, 0.48f, ui);
			result.scoreTxt = screen.scoreTxt = Txt("scoreTxt", 0.6f, 0.36f, ui);
			result.moneyTxt = screen.moneyTxt = Txt("moneyTxt", 0.6f, 0.24f, ui);
			Fade();
		}

		static void GameWinScene()
		{
			GameWin win = Obj("GameWin").AddComponent<GameWin>();
			GameObject ui = win.gameObject;
			win.bg = Full("bg", ui);
			win.shade = Full("shade", ui);
			win.distTxt = Txt("distTxt", 0.5f, 0.7f, ui);
			win.overTakesTxt = Txt("overTakesTxt", 0.5f, 0.6f, ui);
			win.coinTxt = Txt("coinTxt", 0.5f, 0.5f, ui);
			win.scoreTxt = Txt("scoreTxt", 0.5f, 0.4f, ui);
			win.retry = Tex("retry", 0.25f, 0.1f, ui);
			win.homeBtn = Tex("homeBtn", 0.5f, 0.1f, ui);
			win.upgradeBtn = Tex("upgradeBtn", 0.75f, 0.1f, ui);
			Fade();
		}
	}
}
