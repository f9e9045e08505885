/*
 * Drives the level-select screen. On entry it swaps the ad banner, makes sure level 1 counts as
 * unlocked, reads the saved unlock count into UnLocked, and starts the shared menu music if it
 * isn't already playing. Every frame, Show_All_Locks turns the lock overlays on or off from that
 * count. Level buttons store a target scene index in Loading.LeveltoLoad and then open scene 0,
 * while the back buttons open scene 2.
 */
using UnityEngine;

public class Level_Selection : MonoBehaviour {
	public GameObject Lock_02;
	public GameObject Lock_03;
	public GameObject Lock_04;
	public GameObject Lock_05;
	public GameObject Lock_06;
	public GameObject Lock_07;
	public GameObject Lock_08;
	public GameObject Lock_09;
	public GameObject Lock_10;
	public static bool levels = false;
	private int UnLocked;
	void Start () 
	{
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT,0,"defaultBanner");

		// GetInt returns 0 when the key has never been saved, so a fresh install is raised to 1,
		// which leaves only level 1 open.
		if(PlayerPrefs.GetInt("Levels_Unlocked") == 0) 
		{
			PlayerPrefs.SetInt("Levels_Unlocked",1);	//Alway pofix first level is unlocked
		}
		// The count is read only once here, so a later change to the saved value only shows after
		// this scene loads again.
		UnLocked = PlayerPrefs.GetInt("Levels_Unlocked");
        // This needs SoundManager.instance to be set already, either from an earlier scene or by
        // its Start running before this one.
        if (!SoundManager.instance.menuMusic.isPlaying)
        {
            SoundManager.instance.gameplayMusic.Stop();
            SoundManager.instance.menuMusic.Play();
        }
	}
	
	void Update ()
	{
		Show_All_Locks();
	}
	public void Finish_Line_Unlock_Level(int leve_No)
	{
		// The number is stored as given, so a smaller value lowers progress. Reloading the current
		// scene runs Start again, so UnLocked and the locks pick up the new count.
		PlayerPrefs.SetInt("Levels_Unlocked",leve_No);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	private void Show_All_Locks()
	{

		
		// All locks are switched on first, then each lock whose level number is at most UnLocked
		// is switched off. With UnLocked at 4, locks 02 to 04 hide and 05 to 10 stay shown.
		Lock_02.SetActive(true);
		Lock_03.SetActive(true);
		Lock_04.SetActive(true);
		Lock_05.SetActive(true);
		Lock_06.SetActive(true);
		Lock_07.SetActive(true);
		Lock_08.SetActive(true);
		Lock_09.SetActive(true);
		Lock_10.SetActive(true);
		if(UnLocked>=2)
		{
			Lock_02.SetActive(false);
		}
		if(UnLocked>=3)
		{
			Lock_03.SetActive(false);
		}
		if(UnLocked>=4)
		{
			Lock_04.SetActive(false);
		}
		if(UnLocked>=5)
		{
			Lock_05.SetActive(false);
		}
		if(UnLocked>=6)
		{
			Lock_06.SetActive(false);
		}
		if(UnLocked>=7)
		{
			Lock_07.SetActive(false);
		}
		if(UnLocked>=8)
		{
			Lock_08.SetActive(false);
		}
		if(UnLocked>=9)
		{
			Lock_09.SetActive(false);
		}
		if(UnLocked>=10)
		{
			Lock_10.SetActive(false);
		}


		
	}
	public void level_1_Click ()
	{
		// For every level button the scene index is the level number plus 3, so level 1 gives 4
		// and level 12 gives 15.
		Loading.LeveltoLoad = 4;
		Application.LoadLevel (0);
	}
	public void level_2_Click ()
	{
		Loading.LeveltoLoad = 5;
		Application.LoadLevel (0);
	}
	public void level_3_Click ()
	{
		Loading.LeveltoLoad = 6;
		Application.LoadLevel (0);
	}
	public void level_4_Click ()
	{
		Loading.LeveltoLoad = 7;
		Application.LoadLevel (0);
	}
	public void level_5_Click ()
	{
		Loading.LeveltoLoad = 8;
		Application.LoadLevel (0);
	}
	public void level_6_Click ()
	{
		Loading.LeveltoLoad = 9;
		Application.LoadLevel (0);
	}
	public void level_7_Click ()
	{
		Loading.LeveltoLoad = 10;
		Application.LoadLevel (0);
	}
	public void level_8_Click ()
	{
		Loading.LeveltoLoad = 11;
		Application.LoadLevel (0);
	}
	public void level_9_Click ()
	{
		Loading.LeveltoLoad = 12;
		Application.LoadLevel (0);
	}
	public void level_10_Click ()
	{
		Loading.LeveltoLoad = 13;
		Application.LoadLevel (0);
	}
	public void level_11_Click ()
	{
		Loading.LeveltoLoad = 14;
		Application.LoadLevel (0);
	}
	public void level_12_Click ()
	{
		Loading.LeveltoLoad = 15;
		Application.LoadLevel (0);
	}
	public void back()
	{
		Application.LoadLevel (2);
	}
	public void prv()
	{
		Application.LoadLevel (2);

	}

	public void on_bike ()
	{
		Loading.LeveltoLoad = 1;
		Application.LoadLevel (0);

	}
	
}
