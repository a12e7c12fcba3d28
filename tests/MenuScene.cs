// The menu scene, each part through the start (main menu and quit, store, level select, starting a level,
// settings, links, purchase buttons), and the rules they rest on.
using Xunit;

/// <summary>
/// Drives the menu scene through the same Game script harness, covering the quit flow, plane store,
/// level selection, level loading, settings, external links and purchase buttons. Scripts tap
/// Menu_Manager members, press keys and wait so that menu animations can finish before state is
/// recorded by show lines. Seeded prefs such as soundEffects, plane_2, level_Unlocked and
/// health_Index choose which toggles, prices and buttons appear. Expected output lines for sounds,
/// opened pages, ads and store calls are read from the logged output.
/// </summary>
public class MenuScene
{
	[Fact]
	public void MainMenuShowsTheSavedTogglesAndQuits()
	{
		// soundEffects=0 makes the sound-off toggle show at once, while music keeps its on state.
		// Escape after a 2 s wait opens the quit dialogue; Escape again, or noButton, closes it,
		// and yesButton quits.
		var game = Game.Play("tap Menu_Manager setting\nshow soundOff\nshow soundOn\nshow musicOn\ntap Menu_Manager backToMenu\nwait 1.5\n" +
			"key Escape\nwait 2\nshow quitDialogue\nkey Escape\nwait 1.5\nshow quitDialogue\nshow menu\n" +
			"key Escape\nwait 2\ntap Menu_Manager noButton\nwait 1.5\nshow quitDialogue\n" +
			"key Escape\nwait 2\ntap Menu_Manager yesButton\nshow menu\n", "soundEffects=0");
		Assert.True(game.Active("soundOff"));
		Assert.False(game.Active("soundOn"));
		Assert.True(game.Active("musicOn"));
		Assert.True(game.Active("quitDialogue", 0));
		Assert.False(game.Active("quitDialogue", 1));
		Assert.False(game.Active("quitDialogue", 2));
		// Only one of the two menu snapshots is recorded and the output ends with quit, so the
		// show after yesButton produces nothing.
		Assert.Single(game.Shown("menu"));
		Assert.EndsWith("quit\n", game.Output);
	}

	[Fact]
	public void PlaneStoreOpensAfterItsAnimationWithPricesAndGoesBack()
	{
		// The store is still hidden 0.5 s after play and shown by 1.1 s. plane_2=1 marks the
		// second plane unlocked, so its price text is replaced.
		var game = Game.Play("tap Menu_Manager play\nwait 0.5\nshow store_obj\nwait 0.6\nshow store_obj\nshow price_texts1\nshow price_texts2\n" +
			"tap Menu_Manager storeToMenu\nwait 1.1\nshow store_obj\nshow menu\nshow static_plane\n", "plane_2=1");
		Assert.False(game.Active("store_obj", 0));
		Assert.True(game.Active("store_obj", 1));
		Assert.Equal("PRICE: 20000", game.Text("price_texts1"));
		Assert.Equal("UNLOCKED", game.Text("price_texts2"));
		Assert.False(game.Active("store_obj"));
		Assert.True(game.Active("menu"));
		Assert.True(game.Active("static_plane"));

		// Entering through store_View also switches the background from the menu sprite to the
		// store sprite.
		var view = Game.Play("tap Menu_Manager store_View\nwait 1.1\nshow store_obj\nshow bg_Store_Sprite\nshow bg_Menu_Sprite\n");
		Assert.True(view.Active("store_obj"));
		Assert.True(view.Active("bg_Store_Sprite"));
		Assert.False(view.Active("bg_Menu_Sprite"));

		// Escape from the store returns to the menu and restores the menu background, both after
		// store_View and after play.
		var escape = Game.Play("tap Menu_Manager store_View\nwait 2.1\nkey Escape\nwait 1.1\nshow menu\nshow bg_Store_Sprite\nshow bg_Menu_Sprite\n" +
			"tap Menu_Manager play\nwait 4.1\nkey Escape\nwait 1.1\nshow menu\nshow static_plane\n");
		Assert.True(escape.Active("menu", 0));
		Assert.False(escape.Active("bg_Store_Sprite"));
		Assert.True(escape.Active("bg_Menu_Sprite"));
		Assert.True(escape.Active("menu", 1));
		Assert.True(escape.Active("static_plane"));
	}

	[Fact]
	public void LevelSelectTypesTheMissionAndEnablesStartOnlyWhenUnlocked()
	{
		// The mission text is typed out: 1 s in, it holds 2 to 8 characters that form a prefix of
		// the full sentence, and 9 s in, the whole sentence. With level_Unlocked=2, choosing level
		// 3 hides start and shows the disabled start button.
		var game = Game.Play("tap Menu_Manager play\nwait 3\ntap Menu_Manager select_level_dialogue\ntap Menu_Manager level1_Button\nwait 1\nshow mission0\nwait 8\nshow mission0\nshow start\nshow missions_Text\n" +
			"tap Menu_Manager level3_Button\nshow start\nshow start_disable\nshow levels_buttons2\nshow levels_buttons0\n" +
			"tap Menu_Manager levelToMenu\nwait 1.1\nshow levelsDialogue\nshow store_obj\n", "level_Unlocked=2");
		string typed = game.Text("mission0", 0);
		Assert.InRange(typed.Length, 2, 8);
		Assert.StartsWith(typed, "Fly through 10 rings, then land.");
		Assert.Equal("Fly through 10 rings, then land.", game.Text("mission0", 1));
		Assert.True(game.Active("start", 0));
		Assert.Equal("Level Price : 10000", game.Text("missions_Text"));
		Assert.False(game.Active("start", 1));
		Assert.True(game.Active("start_disable"));
		Assert.True(game.Active("levels_buttons2"));
		Assert.False(game.Active("levels_buttons0"));
		Assert.False(game.Active("levelsDialogue"));
		Assert.True(game.Active("store_obj"));
	}

	[Fact]
	public void StartingALevelChecksItsPriceThenLoadsIt()
	{
		// 5000 cash is below the 10000 level-1 price, so load_level opens the video dialogue
		// instead of loading. Escape later backs out from level select to the store.
		var poor = Game.Play("tap Menu_Manager play\nwait 3\ntap Menu_Manager select_level_dialogue\ntap Menu_Manager level1_Button\ntap Menu_Manager load_level\nwait 3\nshow ad_life_dialogue\nshow loading\n" +
			"tap Menu_Manager watch_video\ntap Menu_Manager close_videoPanel\nkey Escape\nshow ad_life_dialogue\nwait 2\nkey Escape\nwait 1.1\nshow levelsDialogue\nshow store_obj\n", "health_Index=5000");
		Assert.True(poor.Active("ad_life_dialogue", 0));
		Assert.False(poor.Active("loading"));
		Assert.Contains("ad: ShowRewardedUnityADS", poor.Output);
		Assert.False(poor.Active("ad_life_dialogue", 1));
		Assert.False(poor.Active("levelsDialogue"));
		Assert.True(poor.Active("store_obj"));

		// At 1.9 s the level is still loading and cash is still 100000; the level-1 tests see
		// 90000 once the level has started.
		var loading = Game.Play("tap Menu_Manager select_level_dialogue\ntap Menu_Manager level1_Button\ntap Menu_Manager load_level\nwait 1.9\nshow loading\n");
		Assert.True(loading.Active("loading"));
		Assert.Equal("100000", loading.Prefs["health_Index"]);
		var level = Game.Play(Game.ToLevel1 + "show Game_Manager\n");
		Assert.True(level.Active("Game_Manager"));
	}

	[Fact]
	public void SettingsAreSavedAndMuteTheSounds()
	{
		// Turning both settings off mutes the background music, and two sound taps leave the
		// sound-off toggle hidden again. Only one button sound is expected, and both choices are
		// saved as 0.
		var game = Game.Play("tap Menu_Manager setting\ntap Menu_Manager MenuSound_click false\ntap Menu_Manager MenuMusic_click false\nshow bgMusic\nshow soundOff\n" +
			"tap Menu_Manager sound\ntap Menu_Manager sound\nshow soundOff\ntap Menu_Manager music\nshow musicOff\ntap Menu_Manager backToMenu\nwait 1.1\nshow menu\nshow settingDialogue\n");
		Assert.EndsWith("AudioSource: muted", game.Block("bgMusic"));
		Assert.True(game.Active("soundOff", 0));
		Assert.False(game.Active("soundOff", 1));
		Assert.True(game.Active("musicOff"));
		Assert.Equal(1, game.Count("sound: buttonSound"));
		Assert.True(game.Active("menu"));
		Assert.False(game.Active("settingDialogue"));
		Assert.Equal("0", game.Prefs["soundEffects"]);
		Assert.Equal("0", game.Prefs["background"]);

		// Seeded with both off, the music starts muted and is unmuted by MenuMusic_click true.
		var again = Game.Play("show bgMusic\ntap Menu_Manager setting\ntap Menu_Manager MenuMusic_click true\nshow bgMusic\ntap Menu_Manager MenuSound_click true\ntap Menu_Manager more\n", "soundEffects=0 background=0");
		Assert.EndsWith("AudioSource: muted", again.Block("bgMusic", 0));
		Assert.EndsWith("AudioSource: unmuted", again.Block("bgMusic", 1));
		Assert.Equal(1, again.Count("sound: buttonSound"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndShare()
	{
		// Five button taps produce five button sounds, and each link or share writes its own
		// output line.
		var game = Game.Play("tap Menu_Manager more\ntap Menu_Manager link_modrenGalaxy\ntap Menu_Manager link_VrXracer\ntap Menu_Manager share\ntap Menu_Manager fbShare\n");
		Assert.Contains("open: https://play.google.com/store/apps/developer?id=Example+Studio\n", game.Output);
		Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.apptwo\n", game.Output);
		Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.appthree\n", game.Output);
		Assert.Contains("share: Flying Plane Flight Simulator 3D https://play.google.com/store/apps/details?id=com.example.appone\n", game.Output);
		Assert.Equal(5, game.Count("sound: buttonSound"));
	}

	[Fact]
	public void PurchaseButtonsReachTheStoreWhichAnswersUnpaid()
	{
		// Each product request is answered unpaid and reported as a failed purchase.
		var game = Game.Play("tap Menu_Manager RemoveAds\ntap Menu_Manager CoinZerpPointNineNineDollar\ntap Menu_Manager CashOnePointNineNine\ntap Purchaser UnlockAllGame\n" +
			Game.ToLevel1 + "wait 1\ntap Game_Manager ZeroPointNine\ntap Game_Manager CashZeroPointNineNine\n");
		foreach (var id in new[] { "Removeads", "coinzeropointnineninedollar", "cashonepointninenine", "unlock_all", "zeropointnine", "cashzeropointninenine" })
		{
			Assert.Contains("store: " + id + " unpaid\n", game.Output);
			Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + id + "'", game.Output);
		}
		// The failed purchases change no prefs, so level 1 stays the only unlocked level and cash
		// is only the 90000 left after the level price.
		Assert.False(game.Prefs.ContainsKey("Removeads"));
		Assert.False(game.Prefs.ContainsKey("p_Cash"));
		Assert.Equal("1", game.Prefs["level_Unlocked"]);
		Assert.Equal("90000", game.Prefs["health_Index"]);
	}
}
