/*
 * Runs the main menu. Start swaps the ad banner, shows the main panel with settings hidden, loads
 * or seeds the saved music volume into the slider and both SoundManager sources, and marks
 * startOfGame on the shared SoundManager. Buttons play a click sound, then switch panels, load
 * scene 2, open a fixed web page or quit the application.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class main_menu : MonoBehaviour {


	public static bool levels = false;
	public GameObject setting;
	public GameObject main;
	public GameObject quit;
	public AudioSource click;
	public Slider musicSlider;

	void Start () 
	{
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT,0 , "defaultBanner"); 

		setting.SetActive (false);
		main.SetActive (true);


        // The slider and both music sources take the saved volume. On first run all three are set
        // to 1 and that default is saved.
        if (PlayerPrefs.HasKey("Music Level"))
        {
            musicSlider.value = PlayerPrefs.GetFloat("Music Level");
            SoundManager.instance.menuMusic.volume = musicSlider.value;
            SoundManager.instance.gameplayMusic.volume = musicSlider.value;
        }

        else
        {
            musicSlider.value = 1f;
            SoundManager.instance.menuMusic.volume = 1f;
            SoundManager.instance.gameplayMusic.volume = 1f;
            PlayerPrefs.SetFloat("Music Level", 1f);
        }

        SoundManager.instance.startOfGame = true;

    }      
	
	public void Update ()
	{

		// GetKey is true on every frame the key is held, so the quit panel is switched on again
		// for as long as Escape is down.
		if(Input.GetKey(KeyCode.Escape))
		{
			quit.SetActive (true);
		}
	
	}

	public void on_setting ()
	{
		click.Play ();
		setting.SetActive (true);
	}
	public void on_ply ()
	{
        click.Play();
        Application.LoadLevel(2);

	}
	public void on_car ()
	{
		click.Play ();
		Application.LoadLevel(2);
	}
	public void RateUs()
	{
		click.Play ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.taxi.city.game.drive.simulator.apps");
	}
	public void MoreGames()
	{
		click.Play ();
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}
	public void privacy()
	{
		click.Play ();
		Application.OpenURL ("https://privacy.example/privacy-policy/");
	}
	public void ok()
	{
		click.Play ();
		setting.SetActive (false);
	}
	
	public void game_band ()
	{
		click.Play ();	
		quit.SetActive (true);
	}
	/// <summary>
	/// This has the same effect as quit_no: it returns to the main panel and hides the quit panel.
	/// </summary>
	public void wapes ()
	{
		click.Play ();
		main.SetActive (true);
		quit.SetActive (false);
	}
	public void quit_no ()
	{
		click.Play ();
		main.SetActive (true);
		quit.SetActive (false);
	}
	public void quit_yes ()
	{
		click.Play ();
		Application.Quit ();
	}


    /// <summary>
    /// The slider value is applied live but not saved. SaveMusicLevel writes the slider's current
    /// value, so an unsaved change is replaced by the stored level the next time Start runs.
    /// </summary>
    public void SetMusicLevel(float musicLevel)      //for setting volume in settings
    {
        SoundManager.instance.menuMusic.volume = musicLevel;
        SoundManager.instance.gameplayMusic.volume = musicLevel;
    }


    public void SaveMusicLevel()    //to save Music/vol on click of save button
    {
        PlayerPrefs.SetFloat("Music Level", musicSlider.value);
    }
    public void Games1()
    {
        click.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snow.free.bike.play.game.drive.apps");
    }
    public void Games2()
    {
        click.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crime.free.gangster.game.simulator.apps");
    }
}
