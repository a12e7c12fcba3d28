/*
 * Runs the main menu scene: Awake seeds the PlayerPrefs progress keys, and the rest switches among
 * the menu, store, level-selection, settings and quit panels. Each transition plays the outgoing
 * panel's Animation in reverse from its end. A delayed Invoke then swaps which panels are active
 * and sets the clip speed back to 1, so the next forward play works. Escape in Update and the
 * button handlers share these transition methods, with anim_played blocking repeat presses while
 * one runs. Level buttons store level_number, redraw the selection panel and type out the
 * objective text. load_level checks the "health_Index" balance against the level price and then
 * invokes a starter that calls sliderMgr.enableSlider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Menu_Manager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, not Awake, so it is still unassigned during any Awake that runs before
	/// this object's Start.
	/// </summary>
	public static Menu_Manager instance;

	public static bool show_Admob_Once = true;

	/// <summary>
	/// Tracks Escape presses. It becomes true when the menu gives way to the quit dialogue and
	/// stays true, so the next Escape closes that dialogue. Every other Escape branch flips it
	/// straight back to false.
	/// </summary>
	private bool isEscape;

	public bool QuitAdsBool;

	public GameObject store_manager_;

	public GameObject player;

	public GameObject static_plane;

	public GameObject menu;

	public GameObject quitDialogue;

	public GameObject levelsDialogue;

	/// <summary>
	/// Indexed 0..5 by level_number - 1, like levels_disable_buttons. Both arrays need at least six
	/// entries or level_selection_pannel throws.
	/// </summary>
	public GameObject[] levels_buttons;

	public GameObject[] levels_disable_buttons;

	public Text missions_Text;

	/// <summary>
	/// Only indexes 0..2 are touched, and only when level 1 is selected.
	/// </summary>
	public GameObject[] plane_images;

	public GameObject settingDialogue;

	public GameObject soundOn;

	public GameObject soundOff;

	public GameObject musicOn;

	public GameObject musicOff;

	public GameObject store_obj;

	public GameObject bg_Menu_Sprite;

	public GameObject bg_Store_Sprite;

	public bool deletePrefs;

	public bool unlock_All_levels;

	private bool isSound = true;

	private bool isMusic = true;

	/// <summary>
	/// The currently chosen level, 1..6. It drives level_selection_pannel, print_text, disable_text
	/// and load_level.
	/// </summary>
	private int level_number = 1;

	private int levelUnlocked;

	/// <summary>
	/// Highest unlocked level read from "level_Unlocked". A level's start button is enabled when
	/// this is at least that level's number.
	/// </summary>
	private int level_unlocked = 1;

	public static bool isPlay;

	public GameObject start;

	public GameObject start_disable;

	public GameObject locked_levels;

	public GameObject loading;

	public GameObject temploading;

	/// <summary>
	/// Gate for Escape handling. It is false while a transition runs and comes back true through
	/// anim_played_set, invoked after 2 or 4 seconds.
	/// </summary>
	private bool anim_played = true;

	public Text level_Number_Text;

	/// <summary>
	/// Seconds between typed letters. With 0.2, a 30-character objective takes about 6 s plus 30
	/// frames.
	/// </summary>
	public float letterPause = 0.2f;

	private Animation menu_ani;

	private Animation store_ani;

	private Animation quit_ani;

	private Animation level_ani;

	private Animation setting_ani;

	public GameObject container_Slider;

	public GameObject health_dialogue;

	public GameObject inapp_cash_dialogue;

	public GameObject ad_life_dialogue;

	/// <summary>
	/// Objective strings indexed by level_number - 1, so six entries are needed for levels 1..6.
	/// </summary>
	public string[] all_objective_text;

	private string[] obj_text;

	private string[] empty_array;

	public Text[] mission;

	/// <summary>
	/// Progress count from "level_played". A level costs money only when this equals level_number -
	/// 1. For example, a value of 2 makes level 3 cost 20000, while levels 1 and 2 load free.
	/// </summary>
	private int level_played;

	public GameObject video_panel;

	/// <summary>
	/// Public static flag that is set just before a rewarded ad is requested for a level. Start and
	/// close_videoPanel clear it.
	/// </summary>
	public static bool is_videoForlevel;

	private void Awake()
	{
		// Defaults are written only when a key is absent, so saved progress survives a restart.
		if (!PlayerPrefs.HasKey("AdStatus"))
		{
			PlayerPrefs.SetString("AdStatus", "true");
		}
		if (!PlayerPrefs.HasKey("level_Unlocked"))
		{
			PlayerPrefs.SetInt("level_Unlocked", 1);
		}
		if (unlock_All_levels)
		{
			// Overwrites the saved unlock on every Awake while the flag is set; 6 is the highest
			// level this menu handles.
			PlayerPrefs.SetInt("level_Unlocked", 6);
		}
		if (!PlayerPrefs.HasKey("level_played"))
		{
			// level_played is still 0 here, so a first run stores 0.
			PlayerPrefs.SetInt("level_played", level_played);
		}
		level_played = PlayerPrefs.GetInt("level_played");
		level_unlocked_refresh();
		// Animations are cached once. Later transitions look clips up by name ("menu_anim",
		// "store_anim", "quit_anim", "levels_anim", "setting_anim 1"), so each object must carry a
		// clip with that name.
		store_ani = store_obj.GetComponent<Animation>();
		quit_ani = quitDialogue.GetComponent<Animation>();
		level_ani = levelsDialogue.GetComponent<Animation>();
		setting_ani = settingDialogue.GetComponent<Animation>();
		menu_ani = menu.GetComponent<Animation>();
		obj_text = all_objective_text;
	}

	/// <summary>
	/// Reads the saved unlock count and resets the level label to "1". Once four or more levels are
	/// unlocked it hides the locked_levels overlay; nothing here turns the overlay back on.
	/// </summary>
	public void level_unlocked_refresh()
	{
		if (PlayerPrefs.HasKey("level_Unlocked"))
		{
			level_unlocked = PlayerPrefs.GetInt("level_Unlocked");
			level_Number_Text.text = "1";
			if (level_unlocked > 3)
			{
				locked_levels.SetActive(false);
			}
		}
	}

	private void Start()
	{
		instance = this;
		// Invoke delays and WaitForSeconds use scaled time, so this keeps the menu's timed
		// transitions running even if time was left scaled.
		Time.timeScale = 1f;
		level_number = 1;
		isEscape = false;
		isPlay = false;
		is_videoForlevel = false;
		// Mirrors the saved audio settings onto the toggle icons. Values other than 0 or 1 leave
		// both icons as they were.
		if (MyAudioSettings.background == 1)
		{
			musicOff.SetActive(false);
			musicOn.SetActive(true);
		}
		else if (MyAudioSettings.background == 0)
		{
			musicOff.SetActive(true);
			musicOn.SetActive(false);
		}
		if (MyAudioSettings.soundEffects == 1)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else if (MyAudioSettings.soundEffects == 0)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		// When returning from a level, the menu opens straight into the store, and the slider
		// comes back 1.01 s later. Otherwise the level 1 selection state is drawn.
		if (Game_Manager.isLevel_Continue)
		{
			menu.SetActive(false);
			store_obj.SetActive(true);
			isPlay = true;
			static_plane.SetActive(false);
			Store_Manager.instance.plane_price_refresh();
			Invoke("activate_container_Slider", 1.01f);
		}
		else
		{
			level_selection_pannel();
		}
		// Hidden right away; only the delayed activate_container_Slider brings it back.
		container_Slider.SetActive(false);
		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		hideAdmobInt();
		Invoke("hideAdmobInt", 0.5f);
		AdsManager.Instance.hideBanner3();
	}

	private void showAdmobBanner()
	{
		// Banners are shown only while the "AdStatus" string is exactly "true".
		if (PlayerPrefs.GetString("AdStatus") == "true")
		{
			AdsManager.Instance.showBanner();
		}
	}

	private void hideAdmobBanner()
	{
	}

	private void hideAdmobInt()
	{
	}

	private void showAdmobIntestital()
	{
	}

	private void show_Mediation()
	{
	}

	public void oninappadnanbhai()
	{
	}

	private void Update()
	{
		// While deletePrefs is set, every frame clears all PlayerPrefs, including the keys Awake
		// seeded.
		if (deletePrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		// anim_played stops a second Escape from being handled until anim_played_set runs 2 s
		// later.
		if (Input.GetKeyDown(KeyCode.Escape) && anim_played)
		{
			isEscape = !isEscape;
			anim_played = false;
			if (isEscape)
			{
				// On the menu, the menu animation plays in reverse and play_click_anim_active
				// opens the quit dialogue 1 s later. The other panels check that the cash, ad-life
				// and loading overlays are closed before they handle Escape.
				if (menu.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					ad_life_dialogue.SetActive(false);
					inapp_cash_dialogue.SetActive(false);
					menu_ani["menu_anim"].speed = -1f;
					menu_ani["menu_anim"].time = menu_ani["menu_anim"].length;
					menu_ani.Play("menu_anim");
					Invoke("play_click_anim_active", 1f);
				}
				else if (levelsDialogue.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					isEscape = !isEscape;
					if (video_panel.activeSelf)
					{
						close_videoPanel();
					}
					else
					{
						level_2_menu();
						ad_life_dialogue.SetActive(false);
						inapp_cash_dialogue.SetActive(false);
					}
				}
				else if (store_obj.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					isEscape = !isEscape;
					storeToMenu();
					inapp_cash_dialogue.SetActive(false);
					ad_life_dialogue.SetActive(false);
				}
				else if (settingDialogue.activeInHierarchy)
				{
					isEscape = !isEscape;
					back_2_menu();
				}
				else if (inapp_cash_dialogue.activeSelf)
				{
					isEscape = !isEscape;
					inapp_cash_dialogue.SetActive(false);
				}
				else if (temploading.activeSelf)
				{
					isEscape = !isEscape;
					temploading.SetActive(false);
				}
				// Sits outside the else-if chain, so it runs even after a branch above has handled
				// the press. It flips isEscape back whenever the ad-life dialogue is still open.
				if (ad_life_dialogue.activeSelf)
				{
					isEscape = !isEscape;
					ad_life_dialogue.SetActive(false);
				}
			}
			else
			{
				// Reached on the Escape after the quit dialogue opened, when isEscape has toggled
				// back to false. It closes the quit dialogue and returns to the menu.
				play_quit();
			}
			Invoke("anim_played_set", 2f);
		}
	}

	/// <summary>
	/// Runs 1 s after the reversed menu animation. It swaps in the quit dialogue, restores the clip
	/// speed and shows the banners.
	/// </summary>
	private void play_click_anim_active()
	{
		quitDialogue.SetActive(true);
		menu.SetActive(false);
		menu_ani["menu_anim"].speed = 1f;
		Invoke("show_aplovinVid", 0.8f);
		AdsManager.Instance.showBanner();
		AdsManager.Instance.showMediamBanner();
	}

	private void show_aplovinVid()
	{
		// Invoked 0.8 s after the quit dialogue opens; it shows a banner only when "AdStatus" is
		// "true".
		if (PlayerPrefs.GetString("AdStatus") == "true")
		{
			AdsManager.Instance.showBanner();
		}
	}

	private void anim_played_set()
	{
		anim_played = true;
	}

	/// <summary>
	/// Reverses the quit animation; quit_reverse_anim then hides the dialogue and restores the menu
	/// 1 s later.
	/// </summary>
	private void play_quit()
	{
		quit_ani["quit_anim"].speed = -1f;
		quit_ani["quit_anim"].time = quit_ani["quit_anim"].length;
		quit_ani.Play("quit_anim");
		Invoke("quit_reverse_anim", 1f);
	}

	private void quit_reverse_anim()
	{
		quitDialogue.SetActive(false);
		quithidebanner();
		AdsManager.Instance.hideBanner3();
		menu.SetActive(true);
		quit_ani["quit_anim"].speed = 1f;
	}

	/// <summary>
	/// Timeline from the click: at 1 s delay_play swaps the menu for the store and temploading
	/// appears. The interstitial call runs at 1.2 s, the slider at 2.01 s, and temploading hides at
	/// 3 s. Escape stays blocked until 4 s.
	/// </summary>
	public void play()
	{
		click_sound();
		isPlay = true;
		anim_played = false;
		Invoke("anim_played_set", 4f);
		static_plane.SetActive(false);
		Store_Manager.instance.plane_price_refresh();
		play_click_anim();
		Invoke("activate_container_Slider", 2.01f);
		Invoke("activate_temploading", 1f);
		Invoke("deactivate_temploading", 3f);
		Invoke("showAdmobIntestital", 1.2f);
	}

	private void activate_container_Slider()
	{
		container_Slider.SetActive(true);
	}

	private void play_click_anim()
	{
		// The Invoke and the reversed clip both start in the same frame, so the panel swap lands
		// as the 1 s reverse playback ends.
		Invoke("delay_play", 1f);
		menu_ani["menu_anim"].speed = -1f;
		menu_ani["menu_anim"].time = menu_ani["menu_anim"].length;
		menu_ani.Play("menu_anim");
	}

	private void delay_play()
	{
		menu.SetActive(false);
		store_obj.SetActive(true);
		menu_ani["menu_anim"].speed = 1f;
	}

	public void select_level_dialogue()
	{
		click_sound();
		store_obj.SetActive(false);
		// Game_Manager.instance is null-checked before use; Store_Manager and AdsManager are not.
		if (Game_Manager.instance) Game_Manager.instance.ringmissionpanel.SetActive(false);
		levelsDialogue.SetActive(true);
		Store_Manager.instance.active_plane_acessaries();
		AdsManager.Instance.hideBanner();
	}

	public void more()
	{
		click_sound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void share()
	{
		click_sound();
		SocialNetworks.ShareURL("Flying Plane Flight Simulator 3D", "https://play.google.com/store/apps/details?id=com.example.appone");
	}

	public void fbShare()
	{
		click_sound();
	}

	public void link_modrenGalaxy()
	{
		click_sound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.apptwo");
	}

	public void link_VrXracer()
	{
		click_sound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appthree");
	}

	public void setting()
	{
		click_sound();
		menu.SetActive(false);
		settingDialogue.SetActive(true);
		// Banners are skipped when "Removeads" is 1.
		if (PlayerPrefs.GetInt("Removeads") != 1)
		{
			showAdmobBanner();
			AdsManager.Instance.showMediamBanner();
		}
	}

	/// <summary>
	/// Same store transition as play, but without the temploading overlay or the interstitial.
	/// Escape is unblocked after 2 s. Both background sprites are optional and null-checked.
	/// </summary>
	public void store_View()
	{
		click_sound();
		isPlay = true;
		anim_played = false;
		Invoke("anim_played_set", 2f);
		play_click_anim();
		if (bg_Store_Sprite)
		{
			bg_Store_Sprite.SetActive(true);
		}
		if (bg_Menu_Sprite)
		{
			bg_Menu_Sprite.SetActive(false);
		}
		Store_Manager.instance.plane_price_refresh();
		Invoke("activate_container_Slider", 2.01f);
	}

	public void backToMenu()
	{
		click_sound();
		// Clearing isEscape makes the next Escape start again from the first-press branch.
		isEscape = false;
		back_2_menu();
		static_plane.SetActive(true);
		isPlay = false;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideBanner3();
	}

	private void back_2_menu()
	{
		// Reverses the settings clip even when the level panel is the one showing.
		// back_2_menu_anim then deactivates both levelsDialogue and settingDialogue.
		setting_ani["setting_anim 1"].speed = -1f;
		setting_ani["setting_anim 1"].time = setting_ani["setting_anim 1"].length;
		setting_ani.Play("setting_anim 1");
		Invoke("back_2_menu_anim", 1f);
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideBanner3();
	}

	private void back_2_menu_anim()
	{
		menu.SetActive(true);
		levelsDialogue.SetActive(false);
		settingDialogue.SetActive(false);
		setting_ani["setting_anim 1"].speed = 1f;
	}

	public void levelToMenu()
	{
		click_sound();
		isEscape = false;
		// level_2_menu_activation activates store_obj, so this leaves the level panel for the
		// store, not the main menu.
		level_2_menu();
		static_plane.SetActive(true);
		isPlay = false;
		AdsManager.Instance.hideBanner();
	}

	private void level_2_menu()
	{
		level_ani["levels_anim"].speed = -1f;
		level_ani["levels_anim"].time = level_ani["levels_anim"].length;
		level_ani.Play("levels_anim");
		Invoke("level_2_menu_activation", 1f);
	}

	private void level_2_menu_activation()
	{
		levelsDialogue.SetActive(false);
		store_obj.SetActive(true);
		level_ani["levels_anim"].speed = 1f;
	}

	public void storeToMenu()
	{
		click_sound();
		storeToMenu_anim_play();
		if (bg_Store_Sprite)
		{
			bg_Store_Sprite.SetActive(false);
		}
		if (bg_Menu_Sprite)
		{
			bg_Menu_Sprite.SetActive(true);
		}
		static_plane.SetActive(true);
		Store_Manager.instance.enable_plane_OnBack();
		isPlay = false;
		AdsManager.Instance.hideBanner();
	}

	/// <summary>
	/// The swap is scheduled before the null check, so store_2_menu still changes panels after 1 s
	/// when there is no store Animation.
	/// </summary>
	private void storeToMenu_anim_play()
	{
		Invoke("store_2_menu", 1f);
		if (store_ani)
		{
			store_ani["store_anim"].speed = -1f;
			store_ani["store_anim"].time = store_ani["store_anim"].length;
			store_ani.Play("store_anim");
		}
	}

	private void store_2_menu()
	{
		store_obj.SetActive(false);
		menu.SetActive(true);
		if (store_ani)
		{
			store_ani["store_anim"].speed = 1f;
		}
	}

	public void noButton()
	{
		click_sound();
		// Resets isEscape so that a later Escape on the menu opens the quit dialogue again.
		isEscape = false;
		play_quit();
	}

	public void yesButton()
	{
		click_sound();
		Application.Quit();
	}

	public void startLevel()
	{
		// Finds "SliderMgr" by name on every call, so that object must exist with a sliderMgr
		// component. Index 1 is used here; the level starters pass level_number + 1.
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
	}

	public void sound()
	{
		// sound and music flip only the local isSound/isMusic flags and icons; they do not touch
		// MyAudioSettings. Both flags start true whatever the saved settings are.
		isSound = !isSound;
		if (isSound)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
	}

	public void music()
	{
		isMusic = !isMusic;
		if (isMusic)
		{
			musicOff.SetActive(false);
			musicOn.SetActive(true);
		}
		else
		{
			musicOff.SetActive(true);
			musicOn.SetActive(false);
		}
	}

	public void MenuSound_click(bool status)
	{
		soundOff.SetActive(!status);
		soundOn.SetActive(status);
		// When status is true, the On icon shows and soundEffects is set to 0. The value returned
		// by ToggleSaveSoundEffectsSettings then replaces it, and PlaySound re-checks the plane
		// and fly sounds.
		if (status)
		{
			MyAudioSettings.soundEffects = 0;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
		}
		else
		{
			MyAudioSettings.soundEffects = 1;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
		}
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
	}

	public void MenuMusic_click(bool status)
	{
		musicOff.SetActive(!status);
		musicOn.SetActive(status);
		// Same pattern as MenuSound_click, for the background music value, followed by
		// PlaySound.BgMusicCheck.
		if (status)
		{
			MyAudioSettings.background = 0;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
		}
		else
		{
			MyAudioSettings.background = 1;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
		}
		PlaySound.instance.BgMusicCheck();
	}

	/// <summary>
	/// Each level button follows the same steps. It stores level_number, updates the label and
	/// redraws the panel. StopAllCoroutines then keeps only one objective typing at a time. Level 1
	/// has only the enabling branch, so its start button turns on once level_unlocked is at least
	/// 1.
	/// </summary>
	public void level1_Button()
	{
		level_number = 1;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 1)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl1",1);
		PlayerPrefs.Save();
	}

	public void level2_Button()
	{
		// Only level 2 shows the locked_levels overlay outright; level 3 hides it when unlocked.
		locked_levels.SetActive(true);
		level_number = 2;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 2)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
		}
		else
		{
			start.SetActive(false);
			start_disable.SetActive(true);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl2",1);
		PlayerPrefs.Save();
	}

	public void level3_Button()
	{
		level_number = 3;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 3)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
			// Selecting an unlocked level 3 hides the overlay that level 2 showed.
			locked_levels.SetActive(false);
		}
		else
		{
			start.SetActive(false);
			start_disable.SetActive(true);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl3",1);
		PlayerPrefs.Save();
	}

	public void level4_Button()
	{
		level_number = 4;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 4)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
		}
		else
		{
			start.SetActive(false);
			start_disable.SetActive(true);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl4",1);
		PlayerPrefs.Save();
	}

	public void level5_Button()
	{
		level_number = 5;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 5)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
		}
		else
		{
			start.SetActive(false);
			start_disable.SetActive(true);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl5", 1);
		PlayerPrefs.Save();
	}

	public void level6_Button()
	{
		level_number = 6;
		level_Number_Text.text = level_number + string.Empty;
		level_selection_pannel();
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines();
		StartCoroutine(print_text());
		if (level_unlocked >= 6)
		{
			start.SetActive(true);
			start_disable.SetActive(false);
		}
		else
		{
			start.SetActive(false);
			start_disable.SetActive(true);
		}
		click_sound();
		PlayerPrefs.SetInt("Lvl6", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Clears all mission texts, then shows mission[level_number - 1] and disables the rest. It
	/// appends one letter per step, waiting one frame and then letterPause. Letters are skipped
	/// while the level panel is hidden, but the loop keeps advancing. A level_number outside 1..6
	/// only clears the texts.
	/// </summary>
	private IEnumerator print_text()
	{
		foreach (Text text in mission)
		{
			text.text = string.Empty;
		}
		switch (level_number)
		{
		case 1:
			mission[0].gameObject.SetActive(true);
			mission[0].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[0].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 2:
			mission[1].gameObject.SetActive(true);
			mission[1].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[1].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 3:
			mission[2].gameObject.SetActive(true);
			mission[2].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[2].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 4:
			mission[3].gameObject.SetActive(true);
			mission[3].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[3].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 5:
			mission[4].gameObject.SetActive(true);
			mission[4].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[4].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 6:
			mission[5].gameObject.SetActive(true);
			mission[5].enabled = true;
			disable_text();
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission[5].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		}
	}

	private void disable_text()
	{
		foreach (Text text in mission)
		{
			// Compares Text references, so mission must hold distinct objects.
			// mission[level_number - 1] must also exist.
			if (text != mission[level_number - 1])
			{
				text.enabled = false;
			}
		}
	}

	/// <summary>
	/// Shows exactly one of the six level buttons and the disabled variants of the other five. The
	/// price line appears only when level_played == level_number - 1. The prices (10000 for levels
	/// 1–2, 20000 for 3–5, 30000 for 6) must match the thresholds in load_level.
	/// </summary>
	private void level_selection_pannel()
	{
		switch (level_number)
		{
		case 1:
			levels_buttons[0].SetActive(true);
			levels_buttons[1].SetActive(false);
			levels_buttons[2].SetActive(false);
			levels_buttons[3].SetActive(false);
			levels_buttons[4].SetActive(false);
			levels_buttons[5].SetActive(false);
			levels_disable_buttons[0].SetActive(false);
			levels_disable_buttons[1].SetActive(true);
			levels_disable_buttons[2].SetActive(true);
			levels_disable_buttons[3].SetActive(true);
			levels_disable_buttons[4].SetActive(true);
			levels_disable_buttons[5].SetActive(true);
			plane_images[0].SetActive(true);
			plane_images[1].SetActive(false);
			plane_images[2].SetActive(false);
			if (level_played == 0)
			{
				missions_Text.text = "Level Price : 10000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		case 2:
			levels_buttons[0].SetActive(false);
			levels_buttons[1].SetActive(true);
			levels_buttons[2].SetActive(false);
			levels_buttons[3].SetActive(false);
			levels_buttons[4].SetActive(false);
			levels_buttons[5].SetActive(false);
			levels_disable_buttons[0].SetActive(true);
			levels_disable_buttons[1].SetActive(false);
			levels_disable_buttons[2].SetActive(true);
			levels_disable_buttons[3].SetActive(true);
			levels_disable_buttons[4].SetActive(true);
			levels_disable_buttons[5].SetActive(true);
			if (level_played == 1)
			{
				missions_Text.text = "Level Price : 10000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		case 3:
			levels_buttons[0].SetActive(false);
			levels_buttons[1].SetActive(false);
			levels_buttons[2].SetActive(true);
			levels_buttons[3].SetActive(false);
			levels_buttons[4].SetActive(false);
			levels_buttons[5].SetActive(false);
			levels_disable_buttons[0].SetActive(true);
			levels_disable_buttons[1].SetActive(true);
			levels_disable_buttons[2].SetActive(false);
			levels_disable_buttons[3].SetActive(true);
			levels_disable_buttons[4].SetActive(true);
			levels_disable_buttons[5].SetActive(true);
			if (level_played == 2)
			{
				missions_Text.text = "Level Price : 20000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		case 4:
			levels_buttons[0].SetActive(false);
			levels_buttons[1].SetActive(false);
			levels_buttons[2].SetActive(false);
			levels_buttons[3].SetActive(true);
			levels_buttons[4].SetActive(false);
			levels_buttons[5].SetActive(false);
			levels_disable_buttons[0].SetActive(true);
			levels_disable_buttons[1].SetActive(true);
			levels_disable_buttons[2].SetActive(true);
			levels_disable_buttons[3].SetActive(false);
			levels_disable_buttons[4].SetActive(true);
			levels_disable_buttons[5].SetActive(true);
			if (level_played == 3)
			{
				missions_Text.text = "Level Price : 20000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		case 5:
			levels_buttons[0].SetActive(false);
			levels_buttons[1].SetActive(false);
			levels_buttons[2].SetActive(false);
			levels_buttons[3].SetActive(false);
			levels_buttons[4].SetActive(true);
			levels_buttons[5].SetActive(false);
			levels_disable_buttons[0].SetActive(true);
			levels_disable_buttons[1].SetActive(true);
			levels_disable_buttons[2].SetActive(true);
			levels_disable_buttons[3].SetActive(true);
			levels_disable_buttons[4].SetActive(false);
			levels_disable_buttons[5].SetActive(true);
			if (level_played == 4)
			{
				missions_Text.text = "Level Price : 20000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		case 6:
			levels_buttons[0].SetActive(false);
			levels_buttons[1].SetActive(false);
			levels_buttons[2].SetActive(false);
			levels_buttons[3].SetActive(false);
			levels_buttons[4].SetActive(false);
			levels_buttons[5].SetActive(true);
			levels_disable_buttons[0].SetActive(true);
			levels_disable_buttons[1].SetActive(true);
			levels_disable_buttons[2].SetActive(true);
			levels_disable_buttons[3].SetActive(true);
			levels_disable_buttons[4].SetActive(true);
			levels_disable_buttons[5].SetActive(false);
			if (level_played == 5)
			{
				missions_Text.text = "Level Price : 30000";
			}
			else
			{
				missions_Text.text = string.Empty;
			}
			break;
		}
	}

	/// <summary>
	/// A price applies only when level_played equals level_number - 1; otherwise the level loads
	/// after 2 s. For example, level 3 with level_played 2 and a health_Index of 15000 opens
	/// ad_life_dialogue, while 25000 shows loading and calls level3 after 2 s. No balance is
	/// deducted here. The click sound plays in every case.
	/// </summary>
	public void load_level()
	{
		switch (level_number)
		{
		case 1:
			if (level_played == 0)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 10000)
				{
					activate_loading();
					Invoke("level1", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level1", 2f);
			}
			break;
		case 2:
			if (level_played == 1)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 10000)
				{
					activate_loading();
					Invoke("level2", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level2", 2f);
			}
			break;
		case 3:
			if (level_played == 2)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 20000)
				{
					activate_loading();
					Invoke("level3", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level3", 2f);
			}
			break;
		case 4:
			if (level_played == 3)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 20000)
				{
					activate_loading();
					Invoke("level4", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level4", 2f);
			}
			break;
		case 5:
			if (level_played == 4)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 20000)
				{
					activate_loading();
					Invoke("level5", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level5", 2f);
			}
			break;
		case 6:
			if (level_played == 5)
			{
				if (PlayerPrefs.GetInt("health_Index") >= 30000)
				{
					activate_loading();
					Invoke("level6", 2f);
				}
				else
				{
					ad_life_dialogue.SetActive(true);
				}
			}
			else
			{
				activate_loading();
				Invoke("level6", 2f);
			}
			break;
		}
		click_sound();
	}

	/// <summary>
	/// Shows the loading overlay and requests an interstitial in the same step.
	/// </summary>
	private void activate_loading()
	{
		loading.SetActive(true);
		AdsManager.Instance.ShowInterstitail();
	}

	private void activate_temploading()
	{
		temploading.SetActive(true);
	}

	private void deactivate_temploading()
	{
		temploading.SetActive(false);
	}

	/// <summary>
	/// Each level starter passes level_number + 1 to enableSlider, so level 1 maps to slider index
	/// 2 and level 6 to index 7.
	/// </summary>
	public void level1()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(2);
	}

	public void level2()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(3);
	}

	public void level3()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(4);
	}

	public void level4()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(5);
	}

	public void level5()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(6);
	}

	public void level6()
	{
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(7);
	}

	public void watch_video()
	{
		// The flag is set before the rewarded ad is requested; close_videoPanel clears it.
		is_videoForlevel = true;
		AdsManager.Instance.ShowRewardedUnityADS();
	}

	public void close_videoPanel()
	{
		is_videoForlevel = false;
		video_panel.SetActive(false);
	}

	private void click_sound()
	{
		PlaySound.instance.PlayButtonSound();
	}

	private void quitshowBanner()
	{
		// Shows the banner unless "Removeads" is 1.
		if (PlayerPrefs.GetInt("Removeads") != 1)
		{
			AdsManager.Instance.showBanner();
		}
	}

	/// <summary>
	/// These purchase methods forward UI button clicks to the matching Purchaser.instace calls.
	/// </summary>
	public void CoinZerpPointNineNineDollar()
	{
		Purchaser.instace.CoinZeroPointNineNineDollar();
	}

	public void RemoveAds()
	{
		Purchaser.instace.RemoveAds();
	}

	public void ZeroPointNine()
	{
		Purchaser.instace.ZeroPointNine();
	}

	public void OnePointNine()
	{
		Purchaser.instace.OnePointNine();
	}

	public void CoinOnePointDollar()
	{
		Purchaser.instace.CoinOnePointDollar();
	}

	public void CoinTwoPointDollar()
	{
		Purchaser.instace.CoinTwoPointDollar();
	}

	public void CashZeroPointNineNine()
	{
		Purchaser.instace.CashZeroPointNineNine();
	}

	public void CashOnePointNineNine()
	{
		Purchaser.instace.CashOnePointNineNine();
	}

	private void quithidebanner()
	{
		AdsManager.Instance.hideBanner();
	}

	public void removeads()
	{
	}
}
