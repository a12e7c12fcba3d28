// The level scenes, each part through the start (start, fuel, rings, pause, complete, fail, after a level,
// cameras, moving parts), and the rules they rest on.
using System.Linq;
using Xunit;

/// <summary>
/// Drives scripted play of the level scene through the Game harness and checks the resulting object
/// states, text, prefs and logged output. Each test builds a script of tap, wait, enter, hit, show
/// and similar lines, usually prefixed with Game.ToLevel1 or one of the level-select constants, and
/// can seed prefs as space-separated key=value pairs. Later assertions read the states recorded by
/// the script's show lines, so the order and timing of waits in a script decide what each assertion
/// sees. The shared Throttle step matters because fuel only drains once the throttle has moved.
/// </summary>
public class LevelScenes
{
	/// <summary>
	/// Selects level 6 in the menu and loads it; the 2.1 s wait outlasts the loading screen, which
	/// the menu tests still see active at 1.9 s.
	/// </summary>
	const string Level6 = "tap Menu_Manager select_level_dialogue\ntap Menu_Manager level6_Button\ntap Menu_Manager load_level\nwait 2.1\n";
	const string Level4 = "tap Menu_Manager select_level_dialogue\ntap Menu_Manager level4_Button\ntap Menu_Manager load_level\nwait 2.1\n";
	/// <summary>
	/// Moving the throttle is what starts fuel consumption; without it the tank stays full, as the
	/// idle case in the fuel test shows.
	/// </summary>
	const string Throttle = "slide throtle_Slider 0.6\n";

	/// <summary>
	/// Builds one enter line per ring, numbered from 1. For example, Rings(2) yields "enter
	/// Ring1\nenter Ring2\n".
	/// </summary>
	static string Rings(int count) => string.Concat(Enumerable.Range(1, count).Select(i => "enter Ring" + i + "\n"));

	[Fact]
	public void LevelStartsWithThePlaneChargedCashControlsAndHints()
	{
		// gamePlay is expected hidden at 0.3 s and shown at 0.6 s, and the tutorial hand appears
		// later, after a further 1.5 s wait.
		var game = Game.Play(Game.ToLevel1 + "wait 0.3\nshow gamePlay\nwait 0.3\nshow gamePlay\nshow life_Health\nshow joyStick\nshow Player_Collection0\n" +
			"wait 1.5\nshow toturialHand1\nshow hand\nslide hand 0.6\n" + Throttle + "wait 0.3\nshow hand\n");
		Assert.False(game.Active("gamePlay", 0));
		Assert.True(game.Active("gamePlay", 1));
		// Level 1 costs 10000 on the level-select screen, so the default 100000 cash becomes 90000
		// once the level starts.
		Assert.Equal("CASH: 90000", game.Text("life_Health"));
		Assert.True(game.Active("joyStick"));
		Assert.Contains("HeliController: enabled", game.Block("Player_Collection0"));
		Assert.Contains("sound: increaseSpeedSound\n", game.Output);
		Assert.Contains("sound: followRouteSound\n", game.Output);
		Assert.True(game.Active("toturialHand1"));
		Assert.True(game.Active("hand", 0));
		// The hand object is driven with slide but has no slider; the harness logs that, and the
		// hand has hidden itself by the next snapshot.
		Assert.Contains("hand has no Slider\n", game.Output);
		Assert.False(game.Active("hand", 1));
		Assert.Equal("90000", game.Prefs["health_Index"]);
		Assert.Equal("1", game.Prefs["level_played"]);
		Assert.Equal("1", game.Prefs["TOTURIAL"]);
		Assert.Equal("1", game.Prefs["Demo"]);
	}

	[Fact]
	public void TooLittleCashShowsTheAlertAndBonusHealthPaysAndReloads()
	{
		// level_played=5 makes level 6 a first play, so its price is charged, and 40000 is not
		// enough. Bonus_health then closes the alert and reloads the level without changing the
		// cash shown.
		var game = Game.Play(Level6 + "wait 1\nshow Alert\nshow gamePlay\ntap Game_Manager Bonus_health\nwait 1\nshow Alert\nshow life_Health\n", "level_Unlocked=6 level_played=5 health_Index=40000");
		Assert.True(game.Active("Alert", 0));
		Assert.False(game.Active("gamePlay"));
		Assert.False(game.Active("Alert", 1));
		Assert.Equal("CASH: 40000", game.Text("life_Health"));
		Assert.Equal("6", game.Prefs["level_played"]);
	}

	[Fact]
	public void ThePriceIsChargedOnlyOnTheFirstPlayAndTheHandOnlyOnThreePlays()
	{
		// Starting with TOTURIAL=2, the level start raises it to 3, and at that count the tutorial
		// hand is no longer shown. The restart does not charge again, so cash stays at 90000.
		var game = Game.Play(Game.ToLevel1 + "wait 2.5\ntap Game_Manager onRestartClick\nwait 3\nshow life_Health\nshow toturialHand1\n", "TOTURIAL=2");
		Assert.Equal("CASH: 90000", game.Text("life_Health"));
		Assert.False(game.Active("toturialHand1"));
		Assert.Equal("3", game.Prefs["TOTURIAL"]);
	}

	[Fact]
	public void FuelRunsDownToTheAlertRefuelsByVideoAndAnEmptyTankFails()
	{
		// With the throttle set, the first fuel segment is gone by 10.5 s and the refuel alert is
		// up by about 50.5 s. After the rewarded-video refill the tank empties again, and the
		// failed dialogue follows the empty-tank text about 2 s later rather than at once.
		var game = Game.Play(Game.ToLevel1 + Throttle + "wait 10.5\nshow fuel9\nshow fuel10\nwait 40\nshow alert_fuel\nshow fuel_audio\n" +
			"tap Game_Manager inapp_fuel\ntap Game_Manager Bonus_fuel\nshow alert_fuel\nwait 5\nshow fuel6\nwait 35\nshow fuel_end_text\nshow failedDialogue\nwait 2\nshow failedDialogue\n");
		Assert.True(game.Active("fuel9"));
		Assert.False(game.Active("fuel10"));
		Assert.True(game.Active("alert_fuel", 0));
		Assert.EndsWith("AudioSource: unmuted", game.Block("fuel_audio"));
		Assert.Contains("ad: ShowRewardedUnityADS", game.Output);
		Assert.False(game.Active("alert_fuel", 1));
		Assert.True(game.Active("fuel6"));
		Assert.True(game.Active("fuel_end_text"));
		Assert.False(game.Active("failedDialogue", 0));
		Assert.True(game.Active("failedDialogue", 1));
		Assert.Contains("sound: failedSound", game.Output);
		Assert.Equal("1", game.Prefs["ZeroPointNine"]);
	}

	[Fact]
	public void FuelWaitsForTheThrottleAndTheAlertClosesToACounter()
	{
		// Without a throttle change, a full minute leaves the fuel at its top segment and raises
		// no alert.
		var idle = Game.Play(Game.ToLevel1 + "wait 60\nshow fuel10\nshow alert_fuel\n");
		Assert.True(idle.Active("fuel10"));
		Assert.False(idle.Active("alert_fuel"));

		// Escape while the fuel alert is open closes the alert to the fuel counter instead of
		// opening the pause dialogue.
		var closed = Game.Play(Game.ToLevel1 + Throttle + "wait 50\nkey Escape\nshow alert_fuel\nshow fuel_Counter_bg\nshow pauseDialogue\n");
		Assert.False(closed.Active("alert_fuel"));
		Assert.True(closed.Active("fuel_Counter_bg"));
		Assert.False(closed.Active("pauseDialogue"));

		// fuction1 closes the alert and refills the tank, so the top segment is back 5 s later.
		var full = Game.Play(Game.ToLevel1 + Throttle + "wait 50\ntap Game_Manager fuction1\nshow alert_fuel\nwait 5\nshow fuel10\n");
		Assert.False(full.Active("alert_fuel"));
		Assert.True(full.Active("fuel10"));

		// close_fuel_bonus has the same effect as Escape here: alert hidden, counter shown.
		var button = Game.Play(Game.ToLevel1 + Throttle + "wait 50\ntap Game_Manager close_fuel_bonus\nshow alert_fuel\nshow fuel_Counter_bg\n");
		Assert.False(button.Active("alert_fuel"));
		Assert.True(button.Active("fuel_Counter_bg"));
	}

	[Fact]
	public void RingsLeadOnAndTheCourseOpensTheRunway()
	{
		// Only the next ring is visible: Ring2 is hidden until Ring1 is entered. The arrow's block
		// changes after each ring, and the burn effect is expected to last between 4.9 s and 5.1
		// s. The runway's collider is enabled only by RunwayTrigger.
		var game = Game.Play(Game.ToLevel1 + "show Ring2\nshow Arrow\nenter Ring1\nwait 0.1\nshow Ring2\nshow Arrow\nenter Ring2\nshow Ring3\n" +
			"enter RingMissed\nshow ringmisseddialouge\nexit MissionZone\nshow ringmissionpanel\nenter BurnTrigger\nwait 4.9\nshow Burning\nwait 0.2\nshow Burning\n" +
			"enter RunwayTrigger\nshow Runway\nmove Player_Collection0 0 40 550\nwait 0.5\nmove Player_Collection0 0 40 600\nwait 0.5\n");
		Assert.False(game.Active("Ring2", 0));
		Assert.True(game.Active("Ring2", 1));
		Assert.True(game.Active("Ring3"));
		Assert.NotEqual(game.Block("Arrow", 0), game.Block("Arrow", 1));
		Assert.Contains("RingsCollected2", game.Output);
		Assert.True(game.Active("ringmisseddialouge"));
		Assert.False(game.Active("ringmissionpanel"));
		Assert.True(game.Active("Burning", 0));
		Assert.False(game.Active("Burning", 1));
		Assert.Contains("BoxCollider: enabled", game.Block("Runway"));
		Assert.Equal(1, game.Count("sound: passThroughSound"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		// The burn starts about 1 s in and the game is paused right away; 6 paused seconds would
		// outlast the 5 s burn, yet it is still active. After resuming, two Escapes open and close
		// the pause dialogue, and 5 more seconds end the burn.
		var game = Game.Play(Game.ToLevel1 + "wait 1\nenter BurnTrigger\ntap Game_Manager onPauseClick\nshow pauseDialogue\nshow gamePlay\nwait 6\nshow Burning\n" +
			"tap Game_Manager onResumeClick\nshow pauseDialogue\nkey Escape\nshow pauseDialogue\nkey Escape\nshow pauseDialogue\nshow gamePlay\nwait 5\nshow Burning\n");
		Assert.True(game.Active("pauseDialogue", 0));
		Assert.False(game.Active("gamePlay", 0));
		Assert.True(game.Active("Burning", 0));
		Assert.False(game.Active("pauseDialogue", 1));
		Assert.True(game.Active("pauseDialogue", 2));
		Assert.False(game.Active("pauseDialogue", 3));
		Assert.True(game.Active("gamePlay", 1));
		Assert.False(game.Active("Burning", 1));
	}

	[Fact]
	public void LandingOnTheOpenRunwayCompletesTheLevel()
	{
		// All 10 level-1 rings are passed before landing on the opened runway, and the complete
		// dialogue appears between 1.9 s and 2.1 s after touchdown.
		var game = Game.Play(Game.ToLevel1 + "wait 1\n" + Rings(10) + "enter RunwayTrigger\nhit Runway\nwait 1.9\nshow completeDialogue\nwait 0.2\nshow completeDialogue\n" +
			"show stars_on_Complete2\nshow cashEarned\nshow lifeCash\n");
		Assert.False(game.Active("completeDialogue", 0));
		Assert.True(game.Active("completeDialogue", 1));
		Assert.True(game.Active("stars_on_Complete2"));
		// 10 rings earn 9000, and the life cash of 15000 is added to the 90000 left after the
		// price: 90000 + 15000 = 105000. The earned 9000 goes into p_Cash, and level 2 unlocks.
		Assert.Equal("9000", game.Text("cashEarned"));
		Assert.Equal("15000", game.Text("lifeCash"));
		Assert.Contains("sound: completeSound", game.Output);
		Assert.Equal(2, game.Count("sound: starSound"));
		Assert.Contains("sound: welldoneSound", game.Output);
		Assert.Equal("105000", game.Prefs["health_Index"]);
		Assert.Equal("9000", game.Prefs["p_Cash"]);
		Assert.Equal("2", game.Prefs["level_Unlocked"]);
	}

	[Fact]
	public void ScoreStarsAndCashFollowTheRingsPassed()
	{
		// With no rings only the first star shows and 2000 is earned, while health_Index rises by
		// 6000, from 90000 to 96000.
		var none = Game.Play(Game.ToLevel1 + "wait 1\nenter RunwayTrigger\nhit Runway\nwait 2.1\nshow stars_on_Complete0\nshow stars_on_Complete1\nshow cashEarned\nshow lifeCash\n");
		Assert.True(none.Active("stars_on_Complete0"));
		Assert.False(none.Active("stars_on_Complete1"));
		Assert.Equal("2000", none.Text("cashEarned"));
		Assert.Equal("96000", none.Prefs["health_Index"]);

		// level_played=5 means replaying level 4 charges nothing, so the 1000 seed is enough.
		// Earned 15000 is added to p_Cash (500 + 15000 = 15500) and life cash 25000 to
		// health_Index (1000 + 25000 = 26000). level_Unlocked stays 6.
		var all = Game.Play(Level4 + "wait 1\n" + Rings(21) + "enter RunwayTrigger\nhit Runway\ntap Game_Manager RateFtn\nwait 2.1\nshow cashEarned\nshow lifeCash\n",
			"level_Unlocked=6 level_played=5 health_Index=1000 p_Cash=500");
		Assert.Equal("15000", all.Text("cashEarned"));
		Assert.Equal("25000", all.Text("lifeCash"));
		Assert.Equal("26000", all.Prefs["health_Index"]);
		Assert.Equal("15500", all.Prefs["p_Cash"]);
		Assert.Equal("6", all.Prefs["level_Unlocked"]);
	}

	[Fact]
	public void TheRateUsPanelComesFirstInLevelFour()
	{
		const string land = "wait 1\nenter RunwayTrigger\nhit Runway\nwait 2.5\nshow RateUSPanel\nshow completeDialogue\n";
		// In level 4 the rate panel replaces the complete dialogue until RateFtn is tapped. Star4
		// fills stars up to the fourth but not the fifth.
		var rated = Game.Play(Level4 + land + "tap Game_Manager Star4\nshow Starfill4\nshow Starfill5\ntap Game_Manager Thansks\nshow ThanksBtn\nshow RateUsBtn\n" +
			"tap Game_Manager RateUs\nshow RateUsBtn\ntap Game_Manager RateFtn\nwait 2.1\nshow RateUSPanel\nshow completeDialogue\n", "level_Unlocked=6 level_played=5");
		Assert.True(rated.Active("RateUSPanel", 0));
		Assert.False(rated.Active("completeDialogue", 0));
		Assert.True(rated.Active("Starfill4"));
		Assert.False(rated.Active("Starfill5"));
		Assert.True(rated.Active("ThanksBtn"));
		Assert.False(rated.Active("RateUsBtn", 0));
		Assert.True(rated.Active("RateUsBtn", 1));
		Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.app\n", rated.Output);
		Assert.False(rated.Active("RateUSPanel", 1));
		Assert.True(rated.Active("completeDialogue", 1));

		// ThanksFtn opens a feedback mail link, and the complete sound still plays afterwards.
		var thanked = Game.Play(Level4 + land + "tap Game_Manager ThanksFtn\n", "level_Unlocked=6 level_played=5");
		Assert.Contains("open: mailto:feedback@studio.example?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter", thanked.Output);
		Assert.Contains("sound: completeSound", thanked.Output);
	}

	[Fact]
	public void LandingInWaterOrOnTerrainFails()
	{
		// Both ground types take the same failure path. A wrong landing shows its own text rather
		// than the fuel text, and exactly one Fail line is logged per run.
		foreach (var ground in new[] { "Water", "Terrain" })
		{
			var game = Game.Play(Game.ToLevel1 + "wait 1\nhit " + ground + "\nwait 0.1\nshow Wrong_Landing\nshow fuel_end_text\nshow gamePlay\nwait 2\nshow failedDialogue\nshow completeDialogue\n");
			Assert.True(game.Active("Wrong_Landing"));
			Assert.False(game.Active("fuel_end_text"));
			Assert.False(game.Active("gamePlay"));
			Assert.True(game.Active("failedDialogue"));
			Assert.False(game.Active("completeDialogue"));
			Assert.Contains("sound: failedSound", game.Output);
			Assert.Equal(1, game.Count("Fail"));
		}
	}

	[Fact]
	public void TheRunwayLandsNothingUntilItsTriggerOpensIt()
	{
		// Before RunwayTrigger the runway has no collider, so hitting it only logs that; nothing
		// completes and level 2 stays locked.
		var game = Game.Play(Game.ToLevel1 + "wait 1\nhit Runway\nwait 2.5\nshow completeDialogue\n");
		Assert.Contains("Runway has no collider on", game.Output);
		Assert.False(game.Active("completeDialogue"));
		Assert.Equal("1", game.Prefs["level_Unlocked"]);
	}

	[Fact]
	public void AfterALevelRestartMenuNextAndContinue()
	{
		// Restart shows loading and resets ring progress, so Ring2 is hidden again. Menu and Next
		// both lead to the menu, while Continue opens the plane store with the menu hidden.
		var game = Game.Play(Game.ToLevel1 + "wait 1\nenter Ring1\ntap Game_Manager onRestartClick\nshow loading\nwait 0.1\nshow Ring2\nshow Game_Manager\n" +
			"tap Game_Manager onMenuClick\nwait 0.1\nshow menu\n" + Game.ToLevel1 + "tap Game_Manager onNextClick\nwait 0.1\nshow menu\n" +
			Game.ToLevel1 + "tap Game_Manager Continue\nwait 0.1\nshow store_obj\nshow menu\n");
		Assert.True(game.Active("loading"));
		Assert.False(game.Active("Ring2"));
		Assert.True(game.Active("Game_Manager"));
		Assert.True(game.Active("menu", 0));
		Assert.True(game.Active("menu", 1));
		Assert.True(game.Active("store_obj"));
		Assert.False(game.Active("menu", 2));
	}

	[Fact]
	public void CamerasFollowTheAxesTheMouseAndASwipe()
	{
		// Holding the Horizontal axis turns main_Camera away from zero rotation, and Camera1 must
		// end up with exactly the same rotation. After main_Camera is moved to height 10, its
		// rotation reads zero again.
		var level = Game.Play(Game.ToLevel1 + "axis Horizontal 1\nwait 1\nshow main_Camera\nmove main_Camera 0 30 0\nwait 1\nshow main_Camera\nshow Camera1\nmove main_Camera 0 10 0\nwait 0.1\nshow main_Camera\n");
		Assert.Contains("rotation (0, 0, 0)", level.Block("main_Camera", 0));
		Assert.DoesNotContain("rotation (0, 0, 0)", level.Block("main_Camera", 1));
		// Takes the first line of the second main_Camera block and keeps the text after "rotation
		// ", so the next assertion can compare it with Camera1.
		string turned = level.Block("main_Camera", 1).Split('\n')[0].Split("rotation ")[1];
		Assert.EndsWith("rotation " + turned, level.Block("Camera1").Split('\n')[0]);
		Assert.Contains("rotation (0, 0, 0)", level.Block("main_Camera", 2));

		// In the menu scene, holding Mouse X at 1 for 0.1 s leaves the camera at 75 degrees about
		// y. A right-to-left swipe plays camera_rot_left, and the reverse swipe 3 s later still
		// reports that animation.
		var menu = Game.Play("axis Mouse X 1\nwait 0.1\nshow camera_obj\naxis Mouse X 0\nswipe 300 100 100 100\nshow camera_obj\nwait 3\nswipe 100 100 300 100\nshow camera_obj\n");
		Assert.Contains("rotation (0, 75, 0)", menu.Block("camera_obj", 0));
		Assert.Contains("playing camera_rot_left", menu.Block("camera_obj", 1));
		Assert.Contains("playing camera_rot_left", menu.Block("camera_obj", 2));

		// A zero-length swipe is a tap and stops the camera animation; an upward drag of 200 plays
		// camera_rot_up.
		var tap = Game.Play("swipe 100 100 100 100\nshow camera_obj\nswipe 100 100 100 300\nshow camera_obj\n");
		Assert.Contains("Animation: stopped", tap.Block("camera_obj", 0));
		Assert.Contains("playing camera_rot_up", tap.Block("camera_obj", 1));
	}

	[Fact]
	public void MovingPartsTurnAndBlink()
	{
		// Each moving part's block must change within 0.26 s. The compass rectangle starts at 36
		// and is 128 wide, so its centre is 36 + 64 = 100 on both axes, matching the pivot it is
		// turned about.
		var game = Game.Play(Game.ToLevel1 + "show propeller0\nshow Ring1\nshow AnimatedRoundArrow\nshow squareCheckPoint\nwait 0.26\nshow propeller0\nshow Ring1\nshow AnimatedRoundArrow\nshow squareCheckPoint\nshow Compass\n");
		Assert.NotEqual(game.Block("propeller0", 0), game.Block("propeller0", 1));
		Assert.NotEqual(game.Block("Ring1", 0), game.Block("Ring1", 1));
		Assert.NotEqual(game.Block("AnimatedRoundArrow", 0), game.Block("AnimatedRoundArrow", 1));
		Assert.NotEqual(game.Block("squareCheckPoint", 0), game.Block("squareCheckPoint", 1));
		Assert.Contains("drew compass at (x:36, y:36, width:128, height:128) turned 45 about (100, 100)", game.Block("Compass"));
	}
}
