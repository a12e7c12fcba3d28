/*
 * Drives the plane store: price labels, showing the chosen plane, and health_Index in PlayerPrefs.
 * Awake sets the static instance and writes Game_Manager.index to health_Index only when that key
 * is missing, so a saved value survives.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_Manager : MonoBehaviour {

	public static Store_Manager instance;
	public static int plane_number = 0;

	// coins (p_Cash)
	public static int CoinBundle1_amount = 5000;
	public static int CoinBundle2_amount = 15000;
	public static int CoinBundle3_amount = 50000;
	// cash (health_Index)
	public static int healthBundle1_amount = 50000;
	public static int healthBundle2_amount = 150000;
	// a full tank
	public static int fuel_amount = 11;

	public GameObject[] planes;
	public Text[] price_texts;
	public int[] prices;
	public GameObject coinBundle3;

	void Awake () {
		instance = this;
		if (!PlayerPrefs.HasKey("health_Index"))
		{
			PlayerPrefs.SetInt("health_Index", Game_Manager.index);
		}
	}

	public void plane_price_refresh()
	{
		for (int i = 0; i < price_texts.Length; i++)
		{
			// Plane 0 is always unlocked; any other needs PlayerPrefs plane_i to be 1, as a
			// missing key reads 0.
			price_texts[i].text = (i == 0 || PlayerPrefs.GetInt("plane_" + i) == 1) ? "UNLOCKED" : "PRICE: " + prices[i];
		}
	}

	public void active_plane_acessaries()
	{
		for (int i = 0; i < planes.Length; i++)
		{
			// Shows only planes[plane_number]; an out-of-range number hides every plane.
			planes[i].SetActive(i == plane_number);
		}
	}

	public void enable_plane_OnBack()
	{
		active_plane_acessaries();
	}

	public void buy_CoinBundle3()
	{
		coinBundle3.SetActive(false);
	}

	public void reward_life_bundle1_inapp()
	{
		// Sets, not adds, the bundle amount.
		PlayerPrefs.SetInt("health_Index", healthBundle1_amount);
	}

	public void reward_life_bundle2_inapp()
	{
		PlayerPrefs.SetInt("health_Index", healthBundle2_amount);
	}
}
