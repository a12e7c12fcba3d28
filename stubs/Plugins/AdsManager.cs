// Stand-in for the ad plug-in (banners, interstitials, rewarded videos): no ad service here, each call prints
// one line. A rewarded video plays at once and pays what the level asked for: fuel after Game_Manager.Bonus_fuel.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	void show(string name) => System.Console.WriteLine("ad: " + name);

	public void showBanner() => show("showBanner");
	public void hideBanner() => show("hideBanner");
	public void hideBanner3() => show("hideBanner3");
	public void showMediamBanner() => show("showMediamBanner");
	public void ShowInterstitail() => show("ShowInterstitail");
	public void showUnityAdmob() => show("showUnityAdmob");

	public void ShowRewardedUnityADS()
	{
		show("ShowRewardedUnityADS");
		if (!Game_Manager.ad_bonus_health && Game_Manager.instance)
			Game_Manager.instance.Reward();
	}
}
