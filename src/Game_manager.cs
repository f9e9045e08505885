/*
 * Runs one timed level. On load it switches the music to gameplay, places a top banner, shows the
 * control panel and activates only the vehicle saved under "Vehicle_NO". Each frame it counts
 * Timer down and shows it as minutes:seconds; at zero it shows the fail panel, freezes time and
 * tries a chain of ad providers once. Pause and resume toggle timeScale, RCC sound volumes and the
 * banner layout, and share the once flag with the timeout path. The steering buttons set RCC input
 * flags, unpause, and start panal_move to swap the control panel for the objective panel.
 */
using System.Collections;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

public class Game_manager : MonoBehaviour
{

    public GameObject pause;
    public GameObject controll_panal;

    public GameObject tilt, btn,str;
    public GameObject game_objective;

    public GameObject fail_panal;
    public GameObject[] vehicles;

    //game time
    public float Timer;
    public float minutes;
    public float seconds;
    public Text TimerText;
    /// <summary>
    /// Lets only one ad chain run per pause or timeout; pause_btn sets it and only on_resume clears
    /// it.
    /// </summary>
    bool once;
    private void Awake()
    {
        // Awake runs before Start, so SoundManager.instance must already exist when this scene
        // loads.
        SoundManager.instance.menuMusic.Stop();
        SoundManager.instance.gameplayMusic.Play();
    }

    // Use this for initialization
    void Start ()
    {
        RCC_Settings.instance.maxBrakeSoundVolume = 0.5f;
        RCC_Settings.instance.maxCrashSoundVolume = 0.5f;
        admob.Admob.Instance().removeBanner("defaultBanner");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        controll_panal.SetActive(true);

        disable_All_Vehicles();
        // GetInt returns 0 when the key is missing, so the first vehicle is used by default; the
        // index must be within the vehicles array.
        vehicles[PlayerPrefs.GetInt("Vehicle_NO")].SetActive(true);
    }
    
    // Update is called once per frame
    void Update ()
    {
        // The text is written before Timer is decremented, so it shows the previous frame's
        // values; e.g. Timer 125.4 gives minutes 2 and seconds 5.4, shown as "2:05".
        TimerText.text = string.Format("{0:0}:{1:00}", minutes, seconds);
        
        Timer -= Time.deltaTime;
        // Clamping keeps Timer from going negative, so minutes never drops to -1 and the fail
        // branch sees exactly 0.
        if (Timer < 0f) Timer = 0f;
            
            minutes = Mathf.Floor(Timer / 60);
            seconds = (Timer % 60);

            // Stops "{1:00}" rounding to 60; without it, seconds 59.7 would show as "1:60".
            if (seconds > 59) seconds = 59;

            if (Timer <= 0f)
            {

                fail_panal.SetActive(true);
                // With timeScale at 0, deltaTime is 0 and Timer stays at 0, so this branch runs
                // every later frame; the once flag keeps the ads from repeating.
                Time.timeScale = 0f;

            if (!once)
            {
                once = true;
                admob.Admob.Instance().removeBanner("defaultBanner");
                admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
               // Providers are tried in order Heyzap, Vungle, Unity Ads, AdMob, then StartApp as
               // the fallback; the first one that is ready is used.
               if(HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.show();
                    UnityEngine.Advertisements.Advertisement.Show();
                }else if(Vungle.isAdvertAvailable("VUNGLE_PLACEMENT_ID"))
                {
                    Vungle.playAd("VUNGLE_PLACEMENT_ID");
                    Vungle.loadAd("VUNGLE_PLACEMENT_ID");
                }
                else if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                    admob.Admob.Instance().loadInterstitial();
                }
                else
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                }
            }

        }
        
    }

    void disable_All_Vehicles()
    {
        foreach(GameObject obj in vehicles)
        {
            obj.SetActive(false);
        }
    }

    public void Restart()
    {
        // When "AdsRemove" is 1, the top banner is not shown again.
        if(PlayerPrefs.GetInt("AdsRemove") != 1)
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }
        
        // timeScale persists across scene loads, so it is reset to 1; otherwise the reloaded level
        // would start frozen after a fail or pause.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1f;
    }

    public void on_resume()
    {
        RCC_Settings.instance.maxBrakeSoundVolume = 0.5f;
        RCC_Settings.instance.maxCrashSoundVolume = 0.5f;

        admob.Admob.Instance().removeBanner("defaultBanner");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        Time.timeScale = 1f;
        pause.SetActive(false);
       
        once = false;
    }
    public void on_main()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        Application.LoadLevel(0);
        Loading.LeveltoLoad = 1;
    }
    public void on_next()
    {       
        admob.Admob.Instance().removeBanner("defaultBanner");
        Application.LoadLevel(3);
    }
    
    public void pause_btn()
    {
        // Brake and crash sounds are muted while paused; on_resume sets them back to 0.5.
        RCC_Settings.instance.maxBrakeSoundVolume = 0;
        RCC_Settings.instance.maxCrashSoundVolume = 0;
       
        if (!once)
        {
            once = true;
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
            // Unlike the timeout chain, pausing tries Vungle first and puts Heyzap third.
            if (Vungle.isAdvertAvailable("VUNGLE_PLACEMENT_ID"))
            {
                Vungle.playAd("VUNGLE_PLACEMENT_ID");
                Vungle.loadAd("VUNGLE_PLACEMENT_ID");
            }
            else if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
            else if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.show();
            }        
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }
        }
        pause.SetActive(true);
        // Freezing time also stops the countdown, because deltaTime becomes 0.
        Time.timeScale = 0f;

       

    }

    public void On_tilt()
    {
        // The chosen mode is shown in green and the other two in white.
        tilt.GetComponent<Image>().color = Color.green;

        btn.GetComponent<Image>().color = Color.white;
        str.GetComponent<Image>().color = Color.white;
        // Both flags false means on-screen buttons are used for steering, as in On_btn.
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = true;
        Time.timeScale = 1f;
        StartCoroutine(panal_move());
    }


    public void On_btn()
    {
        btn.GetComponent<Image>().color = Color.green;
        tilt.GetComponent<Image>().color = Color.white;
        str.GetComponent<Image>().color = Color.white;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = false;
        Time.timeScale = 1f;
        StartCoroutine(panal_move());
    }

    public void steering()
    {
        btn.GetComponent<Image>().color = Color.white;
        tilt.GetComponent<Image>().color = Color.white;
        str.GetComponent<Image>().color = Color.green;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = false;
        Time.timeScale = 1f;
        StartCoroutine(panal_move());
    }

    /// <summary>
    /// Keeps the current steering flags and only closes the panel.
    /// </summary>
    public void cnt_ok()
    {
        Time.timeScale = 1f;
        StartCoroutine(panal_move());
    }


    IEnumerator panal_move()
    {
        // A realtime wait keeps working while timeScale is 0, so the panels still change if time
        // was frozen.
        yield return new WaitForSecondsRealtime(1f);
        controll_panal.SetActive(false);
        game_objective.SetActive(true);
        // The objective panel stays up for 8 real seconds, then hides.
        yield return new WaitForSecondsRealtime(8f);
        game_objective.SetActive(false);
    }
}
