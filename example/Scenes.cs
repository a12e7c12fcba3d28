// The scenes that Unity would load from the game's scene files, built in code from the game's classes:
// 1 Menu, 2 to 6 Level1 to Level5, 7 level6. Each object is named after the field that holds it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	// Rings per level, as RingShow counts them.
	internal static readonly int[] rings = { 10, 10, 8, 21, 12, 9 };
	static readonly string[] levelNames = { "Level1", "Level2", "Level3", "Level4", "Level5", "level6" };

	internal static void Register()
	{
		Runtime.Register(1, "Menu", Menu);
		for (int i = 0; i < levelNames.Length; i++)
		{
			// A copy per pass: the for variable is shared by all passes, so the lambdas would
			// otherwise all see 6 and index past the end.
			int level = i;
			// For example, i = 3 registers build index 5 as "Level4" with 21 rings.
			Runtime.Register(level + 2, levelNames[level], () => Level(level + 2, rings[level]));
		}
	}

	/// <summary>
	/// Parent is set before SetActive, so activeInHierarchy already reflects the parent;
	/// Runtime.Load wakes the scene only after the whole build returns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Names get a suffix 0 to count - 1, as "fuel0" to "fuel10".
	/// </summary>
	static GameObject[] MakeAll(string name, int count, GameObject parent, bool active = true) =>
		Enumerable.Range(0, count).Select(i => Make(name + i, parent, active)).ToArray();

	static Text MakeText(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	static GameObject Animated(GameObject o)
	{
		o.AddComponent<Animation>();
		return o;
	}

	/// <summary>
	/// on = false leaves a disabled collider, which the host's hit command refuses.
	/// </summary>
	static void Solid(GameObject o, string tag = "Untagged", bool on = true)
	{
		o.tag = tag;
		o.AddComponent<BoxCollider>().enabled = on;
	}

	// In every scene: the billing listener, the sounds and the loader.
	static void Shared()
	{
		Make("Purchaser").AddComponent<Purchaser>();
		var sound = Make("PlaySound").AddComponent<PlaySound>();
		// Every public AudioSource field of PlaySound gets its own child object, named after the
		// field.
		foreach (var field in typeof(PlaySound).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			field.SetValue(sound, Make(field.Name, sound.gameObject).AddComponent<AudioSource>());
		var loader = Make("SliderMgr").AddComponent<sliderMgr>();
		// The loading slider starts inactive.
		loader.slider = Make("slider", loader.gameObject, false);
		loader.slider.AddComponent<Slider>();
	}

	static void Menu()
	{
		Shared();
		var store = Make("Store_Manager").AddComponent<Store_Manager>();
		var canvas = Make("Canvas");
		var m = Make("Menu_Manager").AddComponent<Menu_Manager>();
		m.store_manager_ = store.gameObject;
		m.static_plane = Make("static_plane");
		m.bg_Menu_Sprite = Make("bg_Menu_Sprite");
		m.bg_Store_Sprite = Make("bg_Store_Sprite", null, false);
		m.menu = Animated(Make("menu", canvas));

		m.quitDialogue = Animated(Make("quitDialogue", canvas, false));

		var levels = m.levelsDialogue = Animated(Make("levelsDialogue", canvas, false));
		// Six level buttons and six disabled ones, one pair for each entry of rings.
		m.levels_buttons = MakeAll("levels_buttons", 6, levels);
		m.levels_disable_buttons = MakeAll("levels_disable_buttons", 6, levels);
		m.plane_images = MakeAll("plane_images", 3, levels);
		m.level_Number_Text = MakeText("level_Number_Text", levels);
		m.missions_Text = MakeText("missions_Text", levels);
		m.mission = Enumerable.Range(0, rings.Length).Select(i => MakeText("mission" + i, levels)).ToArray();
		// One objective per level from rings, so the fourth reads "Fly through 21 rings, then
		// land."
		m.all_objective_text = rings.Select(n => "Fly through " + n + " rings, then land.").ToArray();
		m.start = Make("start", levels);
		m.start_disable = Make("start_disable", levels, false);
		m.locked_levels = Make("locked_levels", levels);
		m.video_panel = Make("video_panel", levels, false);

		var settings = m.settingDialogue = Animated(Make("settingDialogue", canvas, false));
		m.soundOn = Make("soundOn", settings);
		m.soundOff = Make("soundOff", settings);
		m.musicOn = Make("musicOn", settings);
		m.musicOff = Make("musicOff", settings);

		m.store_obj = Animated(Make("store_obj", canvas, false));
		m.container_Slider = Make("container_Slider", m.store_obj);
		// Five planes with prices at the same indexes; only planes0, priced 0, starts active.
		store.planes = MakeAll("planes", 5, store.gameObject, false);
		store.planes[0].SetActive(true);
		store.price_texts = Enumerable.Range(0, 5).Select(i => MakeText("price_texts" + i, m.container_Slider)).ToArray();
		store.prices = new[] { 0, 20000, 40000, 60000, 80000 };
		store.coinBundle3 = Make("coinBundle3", m.store_obj);

		m.loading = Make("loading", canvas, false);
		m.temploading = Make("temploading", canvas, false);
		m.health_dialogue = Make("health_dialogue", canvas, false);
		m.inapp_cash_dialogue = Make("inapp_cash_dialogue", canvas, false);
		m.ad_life_dialogue = Make("ad_life_dialogue", canvas, false);

		var camera = Animated(Make("camera_obj"));
		camera.AddComponent<Camera>();
		// rotate_cam is given its own object as camera_obj.
		camera.AddComponent<rotate_cam>().camera_obj = camera;
		camera.AddComponent<MouseLook>();
	}

	static void Level(int buildIndex, int ringCount)
	{
		Shared();
		var canvas = Make("Canvas");
		var g = Make("Game_Manager").AddComponent<Game_Manager>();
		// current_Level equals the build index, 2 to 7, and only build index 2, Level1, is the
		// demo level.
		g.current_Level = buildIndex;
		g.menuLevelNumber = 1;
		g.isDemo_level = buildIndex == 2;
		g.fuel_audio = Make("fuel_audio", g.gameObject).AddComponent<AudioSource>();

		// Seven planes, each tagged Player with a collider and a disabled HeliController, with a
		// propeller child spinning about z at 20.
		g.Player_Collection = Enumerable.Range(0, 7).Select(i =>
		{
			var plane = Make("Player_Collection" + i);
			Solid(plane, "Player");
			plane.AddComponent<HeliController>().enabled = false;
			plane.AddComponent<collisionDetect>();
			var propeller = Make("propeller" + i, plane).AddComponent<Rotate_propeller_new>();
			propeller.speed_Rot = 20f;
			propeller.z = true;
			return plane;
		}).ToArray();

		// Range(1, ringCount) gives Ring1 to RingN, so ringObjects[i] is "Ring" + (i + 1); only
		// Ring1 starts active.
		var ringObjects = Enumerable.Range(1, ringCount).Select(i => Make("Ring" + i, null, i == 1)).ToArray();
		for (int i = 0; i < ringCount; i++)
		{
			var ring = ringObjects[i];
			// Rings sit 100 apart along z at height 50: Ring3 is at (0, 50, 300).
			ring.transform.position = new Vector3(0f, 50f, 100f * (i + 1));
			Solid(ring);
			// Each RingShow points at the next ring, and the last gets null.
			ring.AddComponent<RingShow>().ring1 = i + 1 < ringCount ? ringObjects[i + 1] : null;
			// Even indexes (Ring1, Ring3, and so on) get RotationRIng, odd ones ringrotation.
			if (i % 2 == 0)
				ring.AddComponent<RotationRIng>();
			else
				ring.AddComponent<ringrotation>();
		}
		var arrow = Make("Arrow");
		arrow.tag = "arrow";
		// ArrowLookAt faces rings[target] and stops turning once updateTarget has moved past the
		// last ring.
		arrow.AddComponent<ArrowLookAt>().rings = ringObjects;

		g.ringmissionpanel = Make("ringmissionpanel", canvas);
		var zone = Make("MissionZone");
		Solid(zone);
		zone.AddComponent<ringmissionscript>().panel1 = g.ringmissionpanel;
		var missed = Make("RingMissed");
		Solid(missed);
		missed.AddComponent<ringmissedpanel>().ringmisseddialouge = Make("ringmisseddialouge", canvas, false);
		var burn = Make("BurnTrigger");
		Solid(burn);
		burn.AddComponent<RemoveBurning>().RemoveBurnating = Make("Burning");
		var runway = Make("Runway");
		// The runway starts with its collider off, and the separate RunwayTrigger is given the
		// runway object as raunway1.
		Solid(runway, "Runway", false);
		var runwayTrigger = Make("RunwayTrigger");
		Solid(runwayTrigger);
		runwayTrigger.AddComponent<RunwayOff>().raunway1 = runway;
		// Water and Terrain differ only in their tags.
		Solid(Make("Water"), "Water");
		Solid(Make("Terrain"), "Terrain");
		g.squareCheckPoint = Make("squareCheckPoint");
		// The checkpoint sits at z 600, between the ring positions along the same line.
		g.squareCheckPoint.transform.position = new Vector3(0f, 40f, 600f);
		g.squareCheckPoint.AddComponent<SpriteRenderer>();
		g.squareCheckPoint.AddComponent<blink>();

		// The main camera carries SmoothFollow, CamController and AccelerometerCalibrator
		// together.
		g.main_Camera = Make("main_Camera").AddComponent<Camera>();
		g.main_Camera.gameObject.AddComponent<SmoothFollow>();
		g.main_Camera.gameObject.AddComponent<CamController>();
		g.main_Camera.gameObject.AddComponent<AccelerometerCalibrator>();
		var camera1 = Make("Camera1");
		camera1.AddComponent<Camera>();
		// rotatecamera is given both cameras, its own object and the main camera's.
		var turned = camera1.AddComponent<rotatecamera>();
		turned.Camera1 = camera1;
		turned.CameraMain = g.main_Camera.gameObject;
		g.Camera_Start_anim = Make("Camera_Start_anim");
		g.Camera_Start_anim.AddComponent<SmoothLookAt>();
		// SmoothFollow on the start camera begins disabled.
		g.Camera_Start_anim.AddComponent<SmoothFollow>().enabled = false;

		// The gameplay panel starts inactive with its texts, throttle slider and fuel bars inside.
		var play = g.gamePlay = Animated(Make("gamePlay", canvas, false));
		g.current_level_text = MakeText("current_level_text", play);
		g.life_Health = MakeText("life_Health", play);
		g.scoreObj = MakeText("scoreObj", play).gameObject;
		g.throtle_Slider = Make("throtle_Slider", play);
		g.throtle_Slider.AddComponent<Slider>();
		g.handle_anim = Make("handle_anim", play);
		g.handle_anim.AddComponent<Image>();
		g.hand = Make("hand", play);
		// Eleven fuel bars, fuel0 to fuel10, with only fuel10 active at the start.
		g.fuel = MakeAll("fuel", 11, play, false);
		g.fuel[10].SetActive(true);
		g.joyStick = Make("joyStick", canvas, false);
		g.toturialHand1 = Make("toturialHand1", canvas, false);
		g.AnimatedRoundArrow = Make("AnimatedRoundArrow", canvas);
		g.AnimatedRoundArrow.AddComponent<rotate_me>();
		var compass = Make("Compass", canvas).AddComponent<RotatableGuiItem>();
		// The compass draws texture "compass" turned 45 degrees, placed at local (100, 100).
		compass.transform.localPosition = new Vector3(100f, 100f, 0f);
		compass.texture = new Texture2D { name = "compass" };
		compass.angle = 45f;

		g.alert_fuel = Make("alert_fuel", canvas, false);
		g.loading_text = MakeText("loading_text", g.alert_fuel);
		g.fuel_Counter_bg = Make("fuel_Counter_bg", canvas, false);
		g.fuel_end_text = Make("fuel_end_text", canvas, false);
		g.Alert = Make("Alert", canvas, false);
		g.loading = Make("loading", canvas, false);
		g.pauseDialogue = Make("pauseDialogue", canvas, false);
		g.failedDialogue = Make("failedDialogue", canvas, false);
		g.Wrong_Landing = Make("Wrong_Landing", canvas, false);
		var complete = g.completeDialogue = Make("completeDialogue", canvas, false);
		// Three stars under completeDialogue, all inactive.
		g.stars_on_Complete = MakeAll("stars_on_Complete", 3, complete, false);
		g.cashEarned = MakeText("cashEarned", complete);
		g.lifeCash = MakeText("lifeCash", complete);
		var rate = g.RateUSPanel = Make("RateUSPanel", canvas, false);
		// Five star fills start off; RateUsBtn is shown and ThanksBtn hidden.
		g.Starfill1 = Make("Starfill1", rate, false);
		g.Starfill2 = Make("Starfill2", rate, false);
		g.Starfill3 = Make("Starfill3", rate, false);
		g.Starfill4 = Make("Starfill4", rate, false);
		g.Starfill5 = Make("Starfill5", rate, false);
		g.RateUsBtn = Make("RateUsBtn", rate);
		g.ThanksBtn = Make("ThanksBtn", rate, false);
	}
}
