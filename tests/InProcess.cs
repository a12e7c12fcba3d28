// What only a test's own call reaches, run in this process on the start's scenes: Purchaser.ProcessPurchase's
// grants (the billing stand-in never pays), the device's rest position, and PlayerPrefs `Failed`.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class InProcess
{
	/// <summary>
	/// Set before any PlayerPrefs use, because PlayerPrefs reads the variable once on first access;
	/// scenes are registered once for every test.
	/// </summary>
	static InProcess()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Scenes.Register();
	}

	static void Load(int scene)
	{
		// Cleared before Load so Awake and Start read empty prefs, not those a previous test left.
		PlayerPrefs.DeleteAll();
		Runtime.Load(scene);
		// One frame so every Start has run before a test acts.
		Runtime.Frame();
	}

	static void Buy(string id) => Purchaser.instace.ProcessPurchase(new PurchaseEventArgs(new Product(id)));

	static bool Active(string name) => GameObject.Find(name);

	[Fact]
	public void MenuPurchasesGrantAdsOffUnlocksCoinsAndCash()
	{
		Load(1);
		Buy("Removeads");
		Assert.Equal(1, PlayerPrefs.GetInt("Removeads"));
		Buy("unlock_all");
		Assert.Equal(6, PlayerPrefs.GetInt("level_Unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("plane_4"));
		Buy("coinzeropointnineninedollar");
		Assert.Equal("true", PlayerPrefs.GetString("AdStatus"));
		Buy("coinonepointdollar");
		Assert.Equal("false", PlayerPrefs.GetString("AdStatus"));
		Buy("cointw0pointdollar");
		Assert.Equal(5000 + 15000 + 50000, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(Active("coinBundle3"));
		Buy("cashzeropointninenine");
		Assert.Equal(50000, PlayerPrefs.GetInt("health_Index"));
		Buy("cashonepointninenine");
		Assert.Equal(150000, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelPurchasesRefuelOrGrantCashAndReload()
	{
		Load(2);
		Game_Manager.instance.throtle_Slider.GetComponent<Slider>().value = 0.6f;
		// 50 seconds is 2500 frames at throttle 0.6, long enough to raise the fuel alert.
		Runtime.Run(50f);
		Assert.True(Active("alert_fuel"));
		PlayerPrefs.SetInt("ZeroPointNine", 1);
		Buy("zeropointnine");
		Assert.False(Active("alert_fuel"));
		Runtime.Run(5f);
		Assert.True(Active("fuel10"));

		PlayerPrefs.SetInt("OnePointNine", 3);
		Buy("onepointnine");
		Assert.Equal(150000, PlayerPrefs.GetInt("health_Index"));
		Assert.True(Active("loading"));
		PlayerPrefs.SetInt("ZeroPointNine", 2);
		Buy("zeropointnine");
		Runtime.Frame();
		Assert.Equal(50000, PlayerPrefs.GetInt("health_Index"));
		Assert.False(Active("loading"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheDeviceRestsWhereItWasAtTheStart()
	{
		// Set before Load so the calibrator takes (0.1, -0.5, 0) as rest; the later reading (0.4,
		// -0.5, 0.2) then gives x 0.3 and y 0.
		Input.acceleration = new Vector3(0.1f, -0.5f, 0f);
		Load(3);
		Input.acceleration = new Vector3(0.4f, -0.5f, 0.2f);
		Runtime.Frame();
		Assert.Equal(0.3f, AccelerometerCalibrator.CalliberatedInput.x, 3);
		Assert.Equal(0f, AccelerometerCalibrator.CalliberatedInput.y, 3);
		// Input is static and shared by all tests, so it is reset here.
		Input.acceleration = Vector3.zero;
	}

	[Fact]
	public void PropellersStopOncePlayerPrefsFailedIsSet()
	{
		Load(2);
		var propeller = GameObject.Find("propeller0").transform;
		// The first frame has already turned the propeller, so a still angle after one second
		// shows it stopped.
		float turned = propeller.localEulerAngles.z;
		Assert.NotEqual(0f, turned);
		PlayerPrefs.SetInt("Failed", 1);
		Runtime.Run(1f);
		Assert.Equal(turned, propeller.localEulerAngles.z);
	}
}
