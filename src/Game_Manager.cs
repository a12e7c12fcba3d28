/*
 * Runs one gameplay level scene. On start it picks the vehicle chosen in the store, restores saved
 * cash and progress from PlayerPrefs, and charges a one-time entry fee for levels 2 to 7 before
 * showing the HUD and joystick. Update drives the Escape-key pause toggle. It also watches the
 * static isComplete and isFailed flags, which other code sets, to show the completion reward or
 * the failure screen once. A repeating timer drains fuel one gauge image at a time and raises a
 * refill alert near empty. UI buttons call the public methods for pause, resume, restart, menu,
 * bonuses and rating, and many ad calls check the AdStatus or Removeads preferences.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Game_Manager : MonoBehaviour
{
    public GameObject toturialHand1;
    public GameObject torurialHandJoystic2;
    public GameObject ringmissionpanel;
    public Text loading_text;
    public GameObject AnimatedRoundArrow;
    /// <summary>
    /// Lets the failure branch in Update run its one-off work a single time per scene; Start sets
    /// it back to true.
    /// </summary>
    private bool isFailedOnce = true;
    /// <summary>
    /// Separate one-shot gate for the failure banner and ad, also reset in Start.
    /// </summary>
    private bool onFailedCallOnce = true;
    public int menuLevelNumber = 1;
    public int current_Level = 1;
    /// <summary>
    /// Static, so it survives scene loads; Start resets it to 1 and CompleteNew sets it to the
    /// finished level.
    /// </summary>
    public static int current_Level_unlocked = 1;
    public bool isDemo_level;
    public bool isSegull_level;
    public GameObject segull;
    /// <summary>
    /// These statics outlive the scene, so Start clears each of them. isCompleteOnce stops the
    /// completion branch in Update from repeating once CompleteNew has run.
    /// </summary>
    public static bool isPause, isComplete, isLevelShow, isFailed; bool isCompleteOnce;
    public Text current_level_text; private int currentLevelNumber;
    //Gameobjects
    public GameObject[] Player_Collection;
    public GameObject player;
    public GameObject gamePlay;
    Animation play_anim;
    public GameObject pauseDialogue, completeDialogue, failedDialogue,
    scoreObj, joyStick, Camera_Start_anim;
    public Camera main_Camera;
    private Text scoreText;
    /// <summary>
    /// Cash balance shown as "CASH:" and saved under "health_Index". It is static, so its current
    /// value seeds the preference the first time no saved value exists.
    /// </summary>
    public static int index = 100000;
    /// <summary>
    /// Running total saved under "p_Cash"; CompleteNew adds each level's reward to it.
    /// </summary>
    public static int score;
    private int current_score;
    public GameObject loading;
    public Text life_Health;
    public GameObject Alert;
    /// <summary>
    /// Count set by other code during play. CompleteNew picks the reward tier from it, and Start
    /// zeroes it.
    /// </summary>
    public static int sprite_obj_count;
    public GameObject[] stars_on_Complete;
    public static bool isLevel_Continue;
    public Text cashEarned;
    public Text lifeCash;
    public GameObject throtle_Slider;
    Slider th_Slider;
    public GameObject handle_anim, hand;
    bool isCamera;
    public GameObject squareCheckPoint;
    bool isSquare_Sound = true;
    int player_number;
    public HeliController hel;
    public static Game_Manager instance;
    /// <summary>
    /// Fuel gauge images ordered from empty to full; changeFuelImage shows only the element at
    /// fuel_index.
    /// </summary>
    public GameObject[] fuel;
    public GameObject alert_fuel, fuel_Counter_bg, fuel_end_text;
    /// <summary>
    /// Seconds between fuel ticks, used as both the delay and the period of the changeFuelImage
    /// timer in Start.
    /// </summary>
    public float fuel_decrease_rate = 5f;
    bool isConsumeFuel;
    public static bool end_fuel_once;
    bool alert_fuel_once = true;
    /// <summary>
    /// Current gauge step. It starts at 11, so the fuel array needs at least 12 elements, and the
    /// value drops by one per tick.
    /// </summary>
    int fuel_index = 11;
    public bool isPlaying;
    /// <summary>
    /// Bonus_health sets ad_bonus_health true and Bonus_fuel sets it false, so the two rewarded-ad
    /// requests can be told apart.
    /// </summary>
    int add_health_val;public static bool ad_bonus_health = true;
    public AudioSource fuel_audio;
    public GameObject Wrong_Landing;
    /// <summary>
    /// How many paid level entries have been made, persisted under "level_played"; show_health
    /// charges a level only when this equals the level number minus 2.
    /// </summary>
    int level_played;
    public GameObject Starfill1;
    public GameObject Starfill2;
    public GameObject Starfill3;
    public GameObject Starfill4;
    public GameObject Starfill5;
    public GameObject ThanksBtn;
    public GameObject RateUsBtn;
    public GameObject RateUSPanel;


    void Awake()
    {
        // Set before any Start runs, so other scripts can reach this manager through instance from
        // their own Start.
        instance = this;
        player_number = Store_Manager.plane_number;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // On first launch this stores the field default of 0, so the read below always finds a
        // key.
        if (!PlayerPrefs.HasKey("level_played"))
        {
            PlayerPrefs.SetInt("level_played", level_played);
        }
        level_played = PlayerPrefs.GetInt("level_played");

    }
    /// <summary>
    /// Runs 2 s after Start while the tutorial counter is below 3. Each run bumps the counter, so
    /// the hand appears on the first three level starts that last that long.
    /// </summary>
    void ShowToturialHand()
    {
        if (toturialHand1)
        {
            toturialHand1.SetActive(true);
        }
        PlayerPrefs.SetInt("TOTURIAL", PlayerPrefs.GetInt("TOTURIAL") + 1);
    }
    /// <summary>
    /// Star1 to Star5 fill the first N rating stars and clear the rest, so whichever button is
    /// pressed last sets the whole row.
    /// </summary>
    public void Star1(){
Starfill1.SetActive(true);
Starfill2.SetActive(false);
Starfill3.SetActive(false);
Starfill4.SetActive(false);
Starfill5.SetActive(false);

    }

    public void Star2(){
Starfill1.SetActive(true);
Starfill2.SetActive(true);
Starfill3.SetActive(false);
Starfill4.SetActive(false);
Starfill5.SetActive(false);

    }

    public void Star3(){
print("3");
Starfill1.SetActive(true);
Starfill2.SetActive(true);
Starfill3.SetActive(true);
Starfill4.SetActive(false);
Starfill5.SetActive(false);

    }

    public void Star4(){
print("4");
Starfill1.SetActive(true);
Starfill2.SetActive(true);
Starfill3.SetActive(true);
Starfill4.SetActive(true);
Starfill5.SetActive(false);

    }

    public void Star5(){
    Starfill1.SetActive(true);
Starfill2.SetActive(true);
Starfill3.SetActive(true);
Starfill4.SetActive(true);
Starfill5.SetActive(true);

    }

/// <summary>
/// Opens the device mail client with a prefilled feedback message. The body includes the device
/// model and OS read from SystemInfo.
/// </summary>
public void EmailUs()
{
    string email = "feedback@studio.example";
    string subject = MyEscapeURL("FEEDBACK/SUGGESTION");
    string body = MyEscapeURL("Please Enter your message here\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
    Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
}
 string MyEscapeURL (string url)
    {
    return WWW.EscapeURL(url).Replace("+","%20");
    }



/// <summary>
/// Thansks and RateUs toggle which of the two rating-panel buttons is visible.
/// </summary>
public void Thansks()
{
ThanksBtn.SetActive(true);
RateUsBtn.SetActive(false);
}

public void RateUs()
{
ThanksBtn.SetActive(false);
RateUsBtn.SetActive(true);


}

/// <summary>
/// Level 5 completion waits on the rating panel. This button, or RateFtn, closes the panel and only
/// then runs CompleteNew.
/// </summary>
public void ThanksFtn()
{
RateUSPanel.SetActive(false);
EmailUs();
CompleteNew();

}

/// <summary>
/// Opens the store page, closes the rating panel and runs the normal completion flow.
/// </summary>
public void RateFtn(){

Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
RateUSPanel.SetActive(false);
CompleteNew();
}

/// <summary>
/// These three buttons forward straight to the Purchaser singleton and do nothing else here.
/// </summary>
public void ZeroPointNine(){
Purchaser.instace.ZeroPointNine();
}

       public void CashZeroPointNineNine(){
Purchaser.instace.CashZeroPointNineNine();
}


public void CashOnePointNineNine(){
Purchaser.instace.CashOnePointNineNine();
}
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Resets the static ring counter, which would otherwise carry over from the previous
        // scene.
        RingShow.count = 0;

        // Seeds the tutorial counter so the comparison below starts from 0.
        if (!PlayerPrefs.HasKey("TOTURIAL"))
        {
            PlayerPrefs.SetInt("TOTURIAL", 0);
        }
        if (PlayerPrefs.GetInt("TOTURIAL") < 3)
        {
            Invoke("ShowToturialHand", 2f);
        }
        // Cases 0 to 4 also fetch and enable the HeliController on the chosen object. Cases 5 and
        // 6 only swap the player object, and hel keeps whatever the inspector set. Any other
        // number leaves player as assigned in the scene.
        switch (player_number)
        {
            case 0:
                player = Player_Collection[0];
                hel = player.GetComponent<HeliController>(); hel.enabled = true;
                break;
            case 1:
                player = Player_Collection[1];
                hel = player.GetComponent<HeliController>(); hel.enabled = true;
                break;
            case 2:
                player = Player_Collection[2];
                hel = player.GetComponent<HeliController>(); hel.enabled = true;
                break;
            case 3:
                player = Player_Collection[3];
                hel = player.GetComponent<HeliController>(); hel.enabled = true;
                break;
            case 4:
                player = Player_Collection[4];
                hel = player.GetComponent<HeliController>(); hel.enabled = true;
                break;
            case 5:
                player = Player_Collection[5];
                break;
                   case 6:
                player = Player_Collection[6];
                break;
        }

        // Static flags and timeScale persist across scene loads, so a level entered from a paused
        // or failed scene must clear them here.
        Time.timeScale = 1;
        isPause = false;
        isLevelShow = false;
        isFailed = false;
        isFailedOnce = true;
        isComplete = false;
        isCompleteOnce = true;
        onFailedCallOnce = true;
        isLevel_Continue = false;
        isConsumeFuel = false;
        end_fuel_once = false;
        alert_fuel_once = true;
        ad_bonus_health = true;
        // Fuel warning audio stays muted until the refill alert unmutes it.
        fuel_audio.mute = true;
        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        scoreText = scoreObj.GetComponent<Text>();

        loading.SetActive(false);
        // current_Level_unlocked is set back to 1 here; only CompleteNew raises it.
        sprite_obj_count = 0;
        current_Level_unlocked = 1;
        if (PlayerPrefs.HasKey("p_Cash"))
        {
            score = PlayerPrefs.GetInt("p_Cash");
        }
        // First launch stores the static default; the next read then always finds a value and
        // loads it into index.
        if (!PlayerPrefs.HasKey("health_Index"))
        {
            PlayerPrefs.SetInt("health_Index", index);
        }
        if (PlayerPrefs.HasKey("health_Index"))
        {
            index = PlayerPrefs.GetInt("health_Index");
        }
        // Must follow the index load, because it charges the entry fee from that balance.
        show_health();

        Invoke("disable_start_camera", 3f);
        th_Slider = throtle_Slider.GetComponent<Slider>();
        // Both timers use scaled time, so they stop while timeScale is 0 during pause.
        InvokeRepeating("countScore", 0.2f, 0.2f);
        InvokeRepeating("changeFuelImage", fuel_decrease_rate, fuel_decrease_rate);
        current_level_text.text = "" + current_Level;
        play_anim = gamePlay.GetComponent<Animation>();
        if (isDemo_level)
        {
            // Throttle hint for demo levels, polled every 0.2 s for the rest of the scene.
            InvokeRepeating("play_throtle_animation", 1.5f, 0.2f);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideBanner3();

    }
    /// <summary>
    /// Seagull levels start with a cut: the follow camera is switched off, the segull object is
    /// shown, and 2.5 s later the game runs at half speed. CompleteNew sets timeScale back to 1.
    /// </summary>
    void segull_camera()
    {
        main_Camera.enabled = false;
        main_Camera.GetComponent<SmoothFollow>().enabled = false;
        segull.SetActive(true);
        Invoke("time_scale_down", 2.5f);
    }
    void time_scale_down()
    {
        Time.timeScale = 0.5f;
    }
    /// <summary>
    /// Loops the throttle-slide hint until the player pushes the slider past half. It then saves
    /// "Demo" as 1 and hides the hint, so later calls only read the slider.
    /// </summary>
    void play_throtle_animation()
    {
        if (PlayerPrefs.GetInt("Demo") == 0)
        {
            // Skips the hint while the HUD entry animation is running, so the two do not fight
            // over the same Animation component.
            if (!play_anim.IsPlaying("game_play"))
            {
                play_anim["throttle_slide"].speed = 1f;
                play_anim.Play("throttle_slide");
            }
        }
        if (th_Slider.value > 0.5f)
        {
            if (PlayerPrefs.GetInt("Demo") == 0)
            {
                PlayerPrefs.SetInt("Demo", 1);
                handle_anim.GetComponent<Image>().enabled = false;
                handle_anim.SetActive(false);
                hand.SetActive(false);

            }
        }
    }
    void game_Play_Sound()
    {
        PlaySound.instance.PlayFollowRouteSound();
    }
    /// <summary>
    /// Reveals the HUD and joystick. PlayMode.StopAll cancels any throttle hint animation still
    /// playing.
    /// </summary>
    void game_Play_active()
    {
        gamePlay.SetActive(true);
        play_anim.Play("game_play", PlayMode.StopAll);
        PlaySound.instance.PlayIncreaseSpeedSound();
        joyStick.SetActive(true);
    }

    /// <summary>
    /// Refills fuel to the full store amount through the singleton rather than this instance.
    /// </summary>
    public void fuction1()
    {
        instance.bonus_fuel_granted(Store_Manager.fuel_amount);
    }
    /// <summary>
    /// Charges the entry fee the first time each level from 2 to 7 is reached in order. For
    /// example, level 4 with level_played 2 and a balance of 25000 leaves 5000 and sets
    /// level_played to 3. A shortfall opens the alert dialog instead of starting play. Replays skip
    /// the charge, and level 1 or any other number matches no case, so level_type is never called
    /// here.
    /// </summary>
    void show_health()
    {
        switch (current_Level)
        {
            case 2:
                if (level_played == 0)
                {
                    if (index >= 10000)
                    {
                        index = index - 10000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);
                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 3:
                if (level_played == 1)
                {
                    if (index >= 10000)
                    {
                        index = index - 10000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);

                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 4:
                if (level_played == 2)
                {
                    if (index >= 20000)
                    {
                        index = index - 20000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);

                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 5:
                if (level_played == 3)
                {
                    if (index >= 20000)
                    {
                        index = index - 20000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);

                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 6:
                if (level_played == 4)
                {
                    if (index >= 20000)
                    {
                        index = index - 20000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);

                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
            case 7:
                if (level_played == 5)
                {
                    if (index >= 50000)
                    {
                        index = index - 50000;
                        level_played++;
                        PlayerPrefs.SetInt("level_played", level_played);

                        life_Health.text = "CASH: " + index;
                        level_type();
                        isPlaying = true;


                    }
                    else
                    {
                        alert_dialogue();
                    }
                }

                else
                {
                    life_Health.text = "CASH: " + index;
                    level_type();
                    isPlaying = true;
                }
                break;
        }
        // Saved on every path, including the branches where no fee was taken.
        PlayerPrefs.SetInt("health_Index", index);

    }

    /// <summary>
    /// Blocks play when cash is short: flight sound stops, HUD and joystick hide, the alert opens,
    /// and a banner shows unless ads were removed.
    /// </summary>
    void alert_dialogue()
    {
        PlaySound.instance.flySound_Pause();
        isPlaying = false;
        gamePlay.SetActive(false);
        Alert.SetActive(true);
        joyStick.SetActive(false);
        if (PlayerPrefs.GetInt("Removeads") != 1)
        {
            showAdmob_Banner();
        }

    }

    /// <summary>
    /// Schedules the level opening: seagull levels get the camera cut after 2 s; others show the
    /// HUD after 0.5 s and play the route sound after 1 s.
    /// </summary>
    void level_type()
    {
        if (isSegull_level)
        {
            Invoke("segull_camera", 2f);
        }
        else {
            Invoke("game_Play_active", 0.5f);

            Invoke("game_Play_Sound", 1f);
        }
    }

    /// <summary>
    /// The health bonus is granted before the rewarded ad is shown, so the scene reload it starts
    /// does not wait for the ad result.
    /// </summary>
    public void Bonus_health()
    {ad_bonus_health = true;
        button_click_sound();
bonus_health_granted();
        StartCoroutine(loadingVideo_text());
   AdsManager.Instance.ShowRewardedUnityADS();
    }
    /// <summary>
    /// Adds a level-dependent amount, for example 30000 on level 5, then reloads the current scene
    /// through sliderMgr using the loaded scene index. Start then re-reads the saved balance and
    /// runs show_health again.
    /// </summary>
    public void bonus_health_granted()
    {
        switch (current_Level)
        {
            case 2:
                index += 10000;
                break;
            case 3:
                index += 10000;
                break;
            case 4:
                index += 20000;
                break;
            case 5:
                index += 30000;
                break;
            case 6:
                index += 40000;
                break;
            case 7:
                index += 50000;
                break;
        }
        PlayerPrefs.SetInt("health_Index", index);
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        HideAdmobBanner();
    }
    /// <summary>
    /// Runs 3 s after Start and only raises isCamera; came_on clears it again while switching the
    /// start camera from look-at to follow.
    /// </summary>
    void disable_start_camera()
    {
        isCamera = true;
    }
    void came_on()
    {
        Camera_Start_anim.GetComponent<SmoothLookAt>().enabled = false;
        Camera_Start_anim.GetComponent<SmoothFollow>().enabled = true;
        isCamera = false;
    }
    /// <summary>
    /// popUpAd and unity_ad each run only when the "AdStatus" preference is the string "true".
    /// </summary>
    void popUpAd()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            callUnityad.instance.callMediation(1);
        }
    }
    void popUpAd_Hide()
    {

    }
    void unity_ad()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            callUnityad.instance.callUnity(1);
        }
    }
    /// <summary>
    /// Both banner helpers do nothing unless "AdStatus" is "true"; callers may add a Removeads
    /// check on top.
    /// </summary>
    void showAdmob_Banner()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            AdsManager.Instance.showBanner();
                AdsManager.Instance.showMediamBanner();
            
        }
    }
    void HideAdmobBanner()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {

            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideBanner3();
       
        }
    }
    /// <summary>
    /// Yields twenty times with zero-second waits, each lasting about one frame, before the
    /// AdStatus check.
    /// </summary>
    IEnumerator showAdmob_int()
    {
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0f);
        }
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
        }
    }
    void hide_admob_int()
    {
    }
    void Update()
    {

        //for Android mobiles Back/Quit button 
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored once the level has ended, while the cash alert is open, or while
            // the fuel counter is showing.
            if (!isComplete && !isFailed && !Alert.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
            {
                isPause = !isPause;
                if (isPause)
                {
                    // If the fuel alert is up, Escape dismisses it the same way close_fuel_bonus
                    // does and cancels the pause it just toggled.
                    if (alert_fuel.activeInHierarchy)
                    {
                        isPause = !isPause;
                        fuel_audio.mute = false;
                        Invoke("active_gameplay", 2f);
                        alert_fuel.SetActive(false);
                        fuel_Counter_bg.SetActive(true);
                        HideAdmobBanner();
                        return;
                    }


                    PlaySound.instance.flySound_Pause();
                    button_click_sound();
                    // timeScale 0 freezes Invoke timers and scaled waits. That is why PauseAds
                    // waits in real time.
                    Time.timeScale = 0;
                    ringmissionpanel.SetActive(false);
                    pauseDialogue.SetActive(true);
                    gamePlay.SetActive(false);
                    completeDialogue.SetActive(false);
                    failedDialogue.SetActive(false);
                    joyStick.SetActive(false);


                    AdsManager.Instance.showBanner();
                AdsManager.Instance.showMediamBanner();
                StartCoroutine(PauseAds());

                }
                else
                {
                    // Resume path; it mirrors onResumeClick, minus the button sound.
                    Time.timeScale = 1;
                    PlaySound.instance.PlaneSoundCheck();
                    PlaySound.instance.flySoundCheck();
                    pauseDialogue.SetActive(false);
                    joyStick.SetActive(true);
                    play_anim.Play("game_play", PlayMode.StopAll);
                    gamePlay.SetActive(true);
                    completeDialogue.SetActive(false);
                    failedDialogue.SetActive(false);
                    popUpAd_Hide();
                    HideAdmobBanner();
                }
            }

        }
        // isComplete is set elsewhere. On level 5 the rating panel is set active every frame until
        // one of its buttons calls CompleteNew, which clears isCompleteOnce.
        if (isComplete && !isFailed && !isPause && isCompleteOnce)
        {
           if( current_Level == 5)
           {
               RateUSPanel.SetActive(true);
           }
           else{
               CompleteNew();
           }
        }
        if (isFailed && !isPause && !isComplete)
        {


            print("Fail");

            // Update keeps entering this block every frame while failed, so this flag limits the
            // messages, sounds and delayed dialog to one time.
            if (isFailedOnce)
            {
                isFailedOnce = false;
                // Water or environment contact while fuel remains shows the wrong-landing message.
                // Running out of fuel shows the fuel message, unless plane_activator reports
                // mission time is over.
                if ((collisionDetect.isWaterDetected && fuel_index >= 0) || (collisionDetect.environment_collision && fuel_index >= 0))
                {
                    if (Wrong_Landing)
                    {
                        Wrong_Landing.SetActive(true);
                    }
                }
                else if (fuel_index < 0 && !plane_activator.is_missionTimeOver)
                {
                    fuel_end_text.SetActive(true);
                }
                PlaySound.instance.flySound_Pause();
                PlaySound.instance.PlayFailedSound();
                gamePlay.SetActive(false);
                joyStick.SetActive(false);
                ringmissionpanel.SetActive(false);
                Invoke("faileddelay", 2f);

                if (onFailedCallOnce)
                {
                    onFailedCallOnce = false;
                    AdsManager.Instance.showBanner();
                AdsManager.Instance.showMediamBanner();
                StartCoroutine(FailAd());
                }

            }
        }
    }

    void completedelay()
    {
        completeDialogue.SetActive(true);

    }
/// <summary>
/// WaitForSecondsRealtime keeps the 2 s delay working even if timeScale is 0.
/// </summary>
private    IEnumerator FailAd()
    {
        yield return new WaitForSecondsRealtime(2);
        if(PlayerPrefs.GetInt("Removeads") != 1){
        AdsManager.Instance.showUnityAdmob();
        }
    }
     /// <summary>
     /// Pays out the completion reward. The tier comes from sprite_obj_count, and any value without
     /// a case adds no score, stars or cash. For example, a count of 4 adds 6000 to score, lights
     /// three stars with staggered star sounds, shows "10000" and adds 10000 to cash. The bonus is
     /// added to the saved "health_Index" value, not to the index field.
     /// </summary>
     void CompleteNew(){
isCompleteOnce=false;
         PlaySound.instance.flySound_Pause();
                PlaySound.instance.PlayCompleteSound();
                add_health_val = PlayerPrefs.GetInt("health_Index");

                // Each Invoke of mission_complete_Reward plays one star sound, so the delays space
                // the sounds out.
                switch (sprite_obj_count)
                {
                    case 0:
                        current_score += 2000;
                        stars_on_Complete[0].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        lifeCash.text = "0";
                        add_health_val += 6000;
                        break;
                    case 1:
                        current_score += 3000;
                        stars_on_Complete[0].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        lifeCash.text = "1000";
                        break;
                    case 2:
                        current_score += 4000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.4f);
                        lifeCash.text = "2000";
                        break;
                    case 3:
                        current_score += 5000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.4f);
                        add_health_val += 12000;
                        lifeCash.text = "6000";
                        break;
                    case 4:
                        current_score += 6000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        Invoke("mission_complete_Reward", 0.7f);
                        lifeCash.text = "10000";
                        add_health_val += 10000;
                        break;
                    case 8:
                        current_score += 7000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        Invoke("mission_complete_Reward", 0.7f);
                        lifeCash.text = "16000";
                        add_health_val += 16000;
                        break;
                    case 9:
                        current_score += 8000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        lifeCash.text = "17000";
                        add_health_val += 17000;
                        break;
                    case 10:
                        current_score += 9000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        lifeCash.text = "15000";
                        add_health_val += 15000;
                        break;
                    case 11:
                        current_score += 10000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        lifeCash.text = "22000";
                        add_health_val += 22000;
                        break;
                    case 12:
                        current_score += 13000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        Invoke("mission_complete_Reward", 0.7f);
                        lifeCash.text = "24000";
                        add_health_val += 24000;
                        break;
                    case 20:
                        current_score += 14000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        Invoke("mission_complete_Reward", 0.7f);
                        lifeCash.text = "25000";
                        add_health_val += 25000;
                        break;
                    case 21:
                        current_score += 15000;
                        stars_on_Complete[0].SetActive(true);
                        stars_on_Complete[1].SetActive(true);
                        stars_on_Complete[2].SetActive(true);
                        Invoke("mission_complete_Reward", 0.1f);
                        Invoke("mission_complete_Reward", 0.5f);
                        Invoke("mission_complete_Reward", 0.7f);
                        lifeCash.text = "25000";
                        add_health_val += 25000;
                        break;
             

                }
                // The saved unlock level only ever rises, so replaying an earlier level never
                // lowers it.
                if (PlayerPrefs.GetInt("level_Unlocked") < current_Level)
                {
                    PlayerPrefs.SetInt("level_Unlocked", current_Level);
                }
                current_Level_unlocked = current_Level;
                // current_score starts at 0 for each scene, so cashEarned shows only this level's
                // reward while score keeps the running total.
                score += current_score;
                PlayerPrefs.SetInt("health_Index", add_health_val);
                PlayerPrefs.SetInt("p_Cash", score);
                gamePlay.SetActive(false);
                Invoke("completedelay", 2f);
                joyStick.SetActive(false);
                Invoke("mission_complete_Welldone", 0.96f);
                cashEarned.text = "" + current_score;
                // Undoes the half-speed slow motion of seagull levels so the 2 s dialog delay and
                // the sounds run at normal pace.
                Time.timeScale = 1f;
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showMediamBanner();
                StartCoroutine(CompleteAd());
     }
    IEnumerator CompleteAd()
    {
        yield return new WaitForSecondsRealtime(2);
          if(PlayerPrefs.GetInt("Removeads") != 1){
        AdsManager.Instance.showUnityAdmob();
        }
    }

    void faileddelay()
    {
        failedDialogue.SetActive(true);

    }

    void mission_complete_Welldone()
    {
        PlaySound.instance.PlayWelldoneSound();
    }
    void mission_complete_Reward()
    {
        PlaySound.instance.PlayStarSound();
    }

    /// <summary>
    /// Does not change score. It plays the pass-through sound once, the first time the player comes
    /// within 70 units of the square checkpoint.
    /// </summary>
    void countScore()
    {
        if (squareCheckPoint)
        {
            float distance = Vector3.Distance(player.transform.position, squareCheckPoint.transform.position);
            if (distance < 70)
            {
                if (isSquare_Sound)
                {
                    isSquare_Sound = false;
                    PlaySound.instance.PlayPassThroughSound();
                }

            }
        }
    }

    /// <summary>
    /// Only the pausing branch does any work. Resuming goes through onResumeClick, which sets
    /// isPause false directly, so a second call here just flips the flag.
    /// </summary>
    public void onPauseClick()
    {
        isPause = !isPause;
        if (isPause)
        {
            button_click_sound();
            PlaySound.instance.flySound_Pause();
            Time.timeScale = 0;
            pauseDialogue.SetActive(true);
            gamePlay.SetActive(false);
            completeDialogue.SetActive(false);
            failedDialogue.SetActive(false);
            joyStick.SetActive(false);
            ringmissionpanel.SetActive(false);


            StartCoroutine(PauseAds());
            
        }
    }
    
/// <summary>
/// Runs during pause with timeScale 0, so the delay must be real time.
/// </summary>
IEnumerator  PauseAds()
{
    
yield return new WaitForSecondsRealtime(2);
if(PlayerPrefs.GetInt("Removeads")!=1){
AdsManager.Instance.showUnityAdmob();
}
}
    public void onResumeClick()
    {
        Time.timeScale = 1;
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();

        isPause = false;
        button_click_sound();
        pauseDialogue.SetActive(false);
        play_anim.Play("game_play", PlayMode.StopAll);
        gamePlay.SetActive(true);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        joyStick.SetActive(true);
        popUpAd_Hide();

        HideAdmobBanner();
    }

    /// <summary>
    /// Continue, onMenuClick and onNextClick all load the menuLevelNumber scene. They differ only
    /// in which static flag they leave set across the load.
    /// </summary>
    public void Continue()
    {
        Time.timeScale = 1;
        isPause = false;
        button_click_sound();
        isLevel_Continue = true;
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        HideAdmobBanner();
        hide_admob_int();
    }

    public void onMenuClick()
    {
        Time.timeScale = 1;
        button_click_sound();
        Alert.SetActive(false);
        isLevelShow = true;
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        HideAdmobBanner();
        hide_admob_int();
        popUpAd_Hide();
    }

    public void onNextClick()
    {
        Time.timeScale = 1;
        button_click_sound();
        isLevelShow = true;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        HideAdmobBanner();
        hide_admob_int();
    }
    /// <summary>
    /// Reloads the scene currently loaded. The ring counter is cleared before the load as well as
    /// in Start.
    /// </summary>
    public void onRestartClick()
    {
        RingShow.count = 0;
        Time.timeScale = 1;
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        button_click_sound();
        popUpAd_Hide();
        HideAdmobBanner();
        hide_admob_int();
    }
    public void fbShare()
    {
    }


    void button_click_sound()
    {
        PlaySound.instance.PlayButtonSound();
    }


    /// <summary>
    /// Fuel use starts the first time the throttle slider is seen above 0. Each tick lowers
    /// fuel_index by one and shows only the matching gauge image. Ticks are skipped while paused or
    /// failed, after completion, when HeliController.islanded_Success is false, or while the alert
    /// or counter is up.
    /// </summary>
    void changeFuelImage()
    {
        if (throtle_Slider.GetComponent<Slider>().value > 0 && !isConsumeFuel)
        {
            isConsumeFuel = true;
        }
        if (isConsumeFuel && !isPause && !isFailed && !isComplete && HeliController.islanded_Success && !alert_fuel.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
        {
            fuel_index--;
            foreach (GameObject img in fuel)
            {
                if (fuel_index >= 0)
                {
                    // The first time the gauge reaches step 1, the decrement is undone (back to 2)
                    // and the refill alert opens. alert_fuel_once then stays false, so the alert
                    // shows only once per scene.
                    if (fuel_index == 1 && alert_fuel_once && !end_fuel_once)
                    {
                        fuel_audio.mute = false;
                        fuel_index++;
                        end_fuel_once = true;
                        alert_fuel_once = false;
                        alert_fuel.SetActive(true);
                        if (PlayerPrefs.GetInt("Removeads") != 1)
                        {
                            showAdmob_Banner();
                        }
                    }
                    // While the alert is open the gauge images are left as they were.
                    if (!alert_fuel.activeInHierarchy)
                    {
                        if (img == fuel[fuel_index])
                        {
                            img.SetActive(true);
                        }
                        else
                        {
                            img.SetActive(false);
                        }
                    }

                }
                else {
                    // Once fuel_index is below 0, the broadcast is sent once per gauge element on
                    // every tick. SendMessageOptions.DontRequireReceiver keeps it from erroring
                    // when no child handles it.
                    fuel_audio.mute = true;
                    player.transform.BroadcastMessage("fuel_end_force", SendMessageOptions.DontRequireReceiver);
                }

            }
        }

    }
    /// <summary>
    /// These two only write purchase marker values under their keys; the grant itself comes through
    /// the inap_ methods.
    /// </summary>
    public void Buy_player_Health()
    {
        PlayerPrefs.SetInt("ZeroPointNine",2);

    }
    public void Buy_player_Health2()
    {
        PlayerPrefs.SetInt("OnePointNine", 3);
    }
    /// <summary>
    /// Replaces the cash balance with the bundle amount instead of adding to it, then reloads the
    /// current scene so Start runs the entry check again.
    /// </summary>
    public void inap_player_Health_granted()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle1_amount);
        index = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        HideAdmobBanner();
    }
    /// <summary>
    /// Same as inap_player_Health_granted, but it sets the balance to the second bundle amount.
    /// </summary>
    public void inap_player_Health_granted2()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle2_amount);
        index = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        HideAdmobBanner();
    }

    public void inapp_fuel()
    {
        button_click_sound();
        PlayerPrefs.SetInt("ZeroPointNine", 1);


    }
    /// <summary>
    /// Rewarded-ad request for fuel; clearing ad_bonus_health marks it as the fuel reward, unlike
    /// Bonus_health.
    /// </summary>
    public void Bonus_fuel()
    {
        button_click_sound();
        ad_bonus_health = false;
        fuel_audio.mute=true;
        StartCoroutine(loadingVideo_text());
        AdsManager.Instance.ShowRewardedUnityADS();

    }
    /// <summary>
    /// Animates the loading label with zero-second yields, about one frame each. j runs from 1 to
    /// 51: dots cycle every 3 frames up to 34, a not-found message appears at 37, and the label
    /// clears at 50.
    /// </summary>
    IEnumerator loadingVideo_text()
    {
        float j=0;
        while (j <= 50)
        {
            j++;
           

            if (j == 1)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 4)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 7)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 10)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (j == 13)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 16)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 19)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 22)
            {
                set_loading_text(loading_text, "Loading...");
            }
             else if (j == 25)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 28)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 31)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 34)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (j == 37)
            {
                set_loading_text(loading_text, "Video Not Found!");
            }
            else if (j == 50)
            {
                set_loading_text(loading_text, "");
            }
            yield return new WaitForSeconds(0f);
         
        }
        // StopAllCoroutines stops every coroutine on this component, including any ad delay still
        // waiting in FailAd, PauseAds or CompleteAd.
        StopAllCoroutines();
    }

    /// <summary>
    /// Writes only when the label is active in the hierarchy, so hidden loading UI is left
    /// untouched.
    /// </summary>
    void set_loading_text(Text label, string text)
    {
        if (label.gameObject.activeInHierarchy)
        {
            label.text = text;
        }
    }
    /// <summary>
    /// Tops up from the current step by half the store fuel amount. For example, fuel_index 2 with
    /// an amount of 10 gives 7.
    /// </summary>
    public void Reward()
    {
        bonus_fuel_granted(Convert.ToInt32(Mathf.Round(fuel_index + (Store_Manager.fuel_amount / 2))));
    }
    /// <summary>
    /// Sets the gauge step directly and clears end_fuel_once, so fuel use resumes. The refill alert
    /// can still only appear once per scene.
    /// </summary>
    public void bonus_fuel_granted(int fuel_val)
    {
        fuel_audio.mute = true;
        fuel_index = fuel_val;
        end_fuel_once = false;
        changeFuelImage();
        alert_fuel.SetActive(false);
        HideAdmobBanner();
    }
    /// <summary>
    /// Declines the refill. The counter background stays up, which holds fuel ticks, and
    /// end_fuel_once clears 2 s later through active_gameplay.
    /// </summary>
    public void close_fuel_bonus()
    {
        fuel_audio.mute = false;
        Invoke("active_gameplay", 2f);
        alert_fuel.SetActive(false);
        fuel_Counter_bg.SetActive(true);
        HideAdmobBanner();
    }

    void active_gameplay()
    {
       
            end_fuel_once = false;
      
    }

    /// <summary>
    /// Only collisions on this manager's own object count; touching an object tagged sprite_trigger
    /// hides the guide arrow.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        Debug.Log("detected");
        if (other.gameObject.tag == "sprite_trigger")
        {
            AnimatedRoundArrow.SetActive(false);
        }
    }

}
