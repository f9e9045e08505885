/*
 * Runs a level's start and finish from the car's trigger hits. At "start" it seats the driver and
 * freezes the car; coroutines unfreeze it and hide the start markers after 2.5 s, then unfreeze
 * again at 7 s. At "end" it freezes the car, plays the exit animation, unlocks the next level and
 * awards 500 points. After 6 s it shows one ad and the completion panel, then pauses time.
 */
using System.Collections;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class cars : MonoBehaviour {

	public GameObject man_stand;
	public GameObject man_sit;
	public GameObject start_line;
	public GameObject arrow;
	public GameObject complete;
	public GameObject END;
	public Text cash;

	private bool once;


	private void Start () {

		END.SetActive(false);
	}

	private void Update () {

	}

	private void OnTriggerEnter (Collider col) {

		if (col.tag == "start") {

			man_sit.SetActive(true);
			man_stand.SetActive(false);
			StartCoroutine(msg_off());
			GetComponent<Rigidbody>().isKinematic = true;			
			StartCoroutine(car_frz());
			END.SetActive(true);
		}

		if (col.tag == "end") {

			GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine(car_frz());
			man_sit.GetComponent<Animator>().SetTrigger("Exit Car");
			// The end trigger's object name must parse as an integer; a name of "3" raises
			// Levels_Unlocked to 4 unless it is already above 3.
			int level = int.Parse(col.gameObject.name);
			
			if (PlayerPrefs.GetInt("Levels_Unlocked") <= level) {PlayerPrefs.SetInt("Levels_Unlocked", level + 1);}

			StartCoroutine(compt());
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 500);
			PlayerPrefs.SetInt("Score", 500);
			cash.text = PlayerPrefs.GetInt("Score").ToString();
		}
	}

	IEnumerator msg_off () {

		// Realtime waits are unaffected by Time.timeScale.
		yield return new WaitForSecondsRealtime(2.5f);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		start_line.SetActive(false);
		arrow.SetActive(false);

	}

	IEnumerator compt () {


		RCC_Settings.instance.maxBrakeSoundVolume = 0f;
		RCC_Settings.instance.maxCrashSoundVolume = 0f;

		yield return new WaitForSecondsRealtime(6f);

		// once stops a second ad if the end trigger is entered again; ad sources are tried in a
		// fixed order, with the last as the fallback.
		if (!once) {
			
			once = true;

			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");

			if (Vungle.isAdvertAvailable("VUNGLE_PLACEMENT_ID")) {Vungle.playAd("VUNGLE_PLACEMENT_ID"); Vungle.loadAd("VUNGLE_PLACEMENT_ID");}
			else if (Heyzap.HZInterstitialAd.IsAvailable()) {Heyzap.HZInterstitialAd.show();}
			else if (Advertisement.IsReady()) {Advertisement.Show();}
			else if (Admob.Instance().isInterstitialReady()) {Admob.Instance().showInterstitial(); Admob.Instance().loadInterstitial();}
			else {StartApp.StartAppWrapper.showAd(); StartApp.StartAppWrapper.loadAd();}
		}



		complete.SetActive(true);
		// Setting timeScale to 0 freezes scaled-time gameplay.
		Time.timeScale = 0f;
	}

	IEnumerator car_frz () {

		yield return new WaitForSecondsRealtime(7f);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}
}
