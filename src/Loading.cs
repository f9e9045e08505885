/*
 * Shows ads and menu music on a loading screen, counts down the timer, then loads the level whose
 * index is stored in LeveltoLoad.
 */
using UnityEngine;

public class Loading : MonoBehaviour {


	public float timer = 3f;
	public static int LeveltoLoad = 1;

	// Use this for initialization
	void Start () {
		// deltaTime scales with timeScale, so a paused previous scene would otherwise stop the
		// countdown.
		Time.timeScale = 1f;
		admob.Admob.Instance().initAdmob ("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
		StartApp.StartAppWrapper.showSplash ();
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		// Music is switched only when menu music is silent, so it never restarts.
		if (!SoundManager.instance.menuMusic.isPlaying) {
			
				SoundManager.instance.gameplayMusic.Stop ();
				SoundManager.instance.menuMusic.Play ();

		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0.01f && SoundManager.instance.startOfGame) {
			admob.Admob.Instance ().loadInterstitial ();
			admob.Admob.Instance ().showInterstitial ();
		}


		 
				if (timer >= 0) {
						timer -= Time.deltaTime;
				}
				// Starting at 3, this branch runs after about three seconds of frames.
				if (timer <= 0) {
			
			
						admob.Admob.Instance ().removeBanner ("defaultBanner");
						Application.LoadLevel (LeveltoLoad);
				}
				
		
	}
}
