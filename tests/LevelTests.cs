/*
 * Plays the level scenes through host commands and checks what a player would see. The tests cover
 * camera cycling, the objective's typing, the control choice, the timer and failure, pause, the
 * fare between triggers, unlocking, ad network choice, the door, turning props and timed
 * destruction. Level_1 is scene 4, Level_Selection 3, Loading 0 and the main menu 1.
 */
using System.Linq;
using System.Text.RegularExpressions;
using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Lists the shown cameras in order, so a single name means exactly one camera is on.
	/// </summary>
	static string Cameras()
	{
		return string.Join(" ", new[] { "Camera_1", "Camera_2", "Camera_3", "Camera_4" }.Where(Play.Shown));
	}

	[Fact]
	public void EachVehiclesCamerasCycleOneAtATime()
	{
		for (int vehicle = 0; vehicle < 4; vehicle++)
		{
			Play.New("");
			PlayerPrefs.SetInt("Vehicle_NO", vehicle);
			// Scene 4 is Level_1, so after the 3.1 s loading wait the chosen taxi's level is up.
			Loading.LeveltoLoad = 4;
			Play.Do("wait 3.1");
			Assert.True(Play.Shown("Taxi_" + vehicle));
			Assert.Equal("Camera_1", Cameras());
			// Five clicks also cover the wrap from Camera_4 back to Camera_1.
			foreach (string shown in new[] { "Camera_2", "Camera_3", "Camera_4", "Camera_1", "Camera_2" })
			{
				Play.Do("click Cameras NextCam");
				Assert.Equal(shown, Cameras());
			}
		}
	}

	[Fact]
	public void ObjectiveTypesOutLetterByLetterAndStaysWhole()
	{
		Play.New(Play.Level1 + "\nclick Game_Manager cnt_ok");
		// Steps one 0.02 s frame at a time, so the typing is checked from the frame the objective
		// appears.
		while (!Play.Shown("Objective"))
		{
			Play.Do("wait 0.02");
		}
		Text box = Play.Get<Text>("Objective_Text");
		Play.Do("wait 0.02");
		Assert.Equal("P", box.text);
		Play.Do("wait 0.1");
		Assert.Equal("Pic", box.text);
		Play.Do("wait 4");
		Assert.Equal(Play.Get<typingeffect>("Objective_Text").fullText, box.text);
	}

	[Fact]
	public void ControlChoiceColoursItsButtonSetsSteeringAndShowsTheObjectiveForEightSeconds()
	{
		Play.New(Play.Level1);
		Assert.True(Play.Shown("Taxi_0") && !Play.Shown("Taxi_1") && !Play.Shown("Taxi_2") && !Play.Shown("Taxi_3"));
		Assert.True(SoundManager.instance.gameplayMusic.isPlaying && !SoundManager.instance.menuMusic.isPlaying);
		Assert.True(Play.Shown("Controls"));
		// Each choice must colour only its own button green and set the two steering flags as
		// listed.
		foreach ((string method, string button, bool wheel, bool tilt) in new[] { ("steering", "Steering", true, false), ("On_btn", "Buttons", false, false), ("On_tilt", "Tilt", false, true) })
		{
			Play.Do("click Game_Manager " + method);
			Assert.Equal(button, string.Join(" ", new[] { "Tilt", "Buttons", "Steering" }.Where(b => Play.Get<Image>(b).color.Equals(Color.green))));
			Assert.Equal(wheel, RCC_Settings.instance.useSteeringWheelForSteering);
			Assert.Equal(tilt, RCC_Settings.instance.useAccelerometerForSteering);
		}
		// Tilt was chosen last, so confirming keeps accelerometer steering. The objective then
		// shows and is gone 8 s later.
		Play.Do("click Game_Manager cnt_ok\nwait 1");
		Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
		Assert.False(Play.Shown("Controls"));
		Assert.True(Play.Shown("Objective"));
		Play.Do("wait 8");
		Assert.False(Play.Shown("Objective"));
	}

	[Fact]
	public void TimerCountsDownAndAtZeroFailsStopsTimeAndShowsAdsOnce()
	{
		Play.New(Play.Level1 + "\nwait 20");
		// Of 90 s, 70 remain after 20, shown as 1:10. Accepting 1:11 allows for where the count
		// falls between frames.
		Assert.Matches(new Regex("^1:1[01]$"), Play.Get<Text>("Timer").text);
		Play.Do("wait 69");
		// At 89 s the level has not failed, and by 91 s it has.
		Assert.False(Play.Shown("Fail"));
		Play.Log();
		Play.Do("wait 2");
		Assert.True(Play.Shown("Fail"));
		Assert.Equal(0f, Time.timeScale);
		// Frames keep running with time stopped, yet showAd appears only once.
		Assert.Single(Regex.Matches(Play.Log(), "StartApp showAd"));
	}

	[Fact]
	public void PauseStopsTimeMutesAndShowsAdsOnceUntilResumeAndItsButtonsLeave()
	{
		Play.New(Play.Level1);
		Play.Log();
		Play.Do("click Game_Manager pause_btn\nclick Game_Manager pause_btn");
		Assert.True(Play.Shown("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, RCC_Settings.instance.maxBrakeSoundVolume + RCC_Settings.instance.maxCrashSoundVolume);
		Assert.Single(Regex.Matches(Play.Log(), "StartApp showAd"));
		Play.Do("click Game_Manager on_resume");
		Assert.False(Play.Shown("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.5f, RCC_Settings.instance.maxBrakeSoundVolume);
		Play.Do("click Game_Manager pause_btn\nclick Game_Manager Restart");
		// Restart reloads Level_1 directly, with no loading scene, and leaves time running and the
		// pause panel hidden.
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(Play.Shown("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Play.Do("click Game_Manager on_next");
		Assert.Equal(3, Application.loadedLevel);
		Play.Do("click Level_Selection level_1_Click\nwait 3.1\nclick Game_Manager on_main\nwait 3.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FareTakesThePassengerToTheEndAndCompletesWithPointsAndAdsOnce()
	{
		Play.New(Play.Level1 + "\nenter Taxi_0 Start");
		Rigidbody car = Play.Get<Rigidbody>("Taxi_0");
		// The start trigger seats the passenger, shows the end and holds the car kinematic. 2.5 s
		// later the car is free and the start line and arrow are gone.
		Assert.True(Play.Shown("Seated_Passenger") && !Play.Shown("Passenger") && Play.Shown("END") && car.isKinematic);
		Play.Do("wait 2.5");
		Assert.False(car.isKinematic || Play.Shown("Start_Line") || Play.Shown("Arrow"));
		Play.Log();
		// Trigger "1" is Level_1's end. It opens level 2 and stores the points at once, while the
		// completion panel waits about 6 s and then shows 500 cash with time stopped.
		Play.Do("enter Taxi_0 1");
		Assert.Contains("Seated_Passenger animator: Exit Car", Play.Log());
		Assert.Equal(2, PlayerPrefs.GetInt("Levels_Unlocked"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Points"));
		Play.Do("wait 5.9");
		Assert.False(Play.Shown("Complete"));
		Play.Do("wait 0.2");
		Assert.Equal("500", Play.Get<Text>("Cash").text);
		Assert.Equal(0f, Time.timeScale);
		Assert.Single(Regex.Matches(Play.Log(), "StartApp showAd"));
	}

	[Fact]
	public void FinishingLevelNOpensLevelNPlusOneButNeverLowersTheCount()
	{
		// Unlocking to 5 and then finishing level 3 leaves the count at 5. Finishing level 5
		// raises it to 6.
		Play.New(Play.Levels + "\nclick Level_Selection Finish_Line_Unlock_Level 5\nclick Level_Selection level_3_Click\nwait 3.1\nenter Taxi_0 3");
		Assert.Equal(5, PlayerPrefs.GetInt("Levels_Unlocked"));
		Play.Do("click Game_Manager on_next\nclick Level_Selection level_5_Click\nwait 3.1\nenter Taxi_0 5");
		Assert.Equal(6, PlayerPrefs.GetInt("Levels_Unlocked"));
		Assert.Equal(2500, PlayerPrefs.GetInt("Points"));
	}

	[Fact]
	public void AdsGoToTheFirstReadyNetworkAtPauseTimeOutAndFare()
	{
		Play.New(Play.Level1);
		// A loaded AdMob ad takes the pause ad instead of StartApp, and showing it uses it up. The
		// next pause goes to the loaded Vungle placement, and the time-out must add no further
		// Vungle or AdMob show.
		Admob.Instance().loadInterstitial();
		Play.Log();
		Play.Do("click Game_Manager pause_btn");
		string log = Play.Log();
		Assert.Contains("AdMob showInterstitial\n", log);
		Assert.DoesNotContain("StartApp showAd", log);
		Vungle.loadAd("VUNGLE_PLACEMENT_ID");
		Play.Do("click Game_Manager on_resume\nclick Game_Manager pause_btn");
		log = Play.Log();
		Assert.Contains("Vungle playAd", log);
		Assert.DoesNotContain("AdMob showInterstitial", log);
		Play.Do("click Game_Manager on_resume\nwait 90");
		log = Play.Log();
		Assert.Single(Regex.Matches(log, "Vungle playAd"));
		Assert.DoesNotContain("AdMob showInterstitial", log);
		// The fare's completion ad also goes to AdMob when one is loaded.
		Play.New(Play.Level1 + "\nenter Taxi_0 1");
		Admob.Instance().loadInterstitial();
		Play.Log();
		Play.Do("wait 6.1");
		log = Play.Log();
		Assert.Contains("AdMob showInterstitial\n", log);
		Assert.DoesNotContain("StartApp showAd", log);
	}

	[Fact]
	public void CarDoorOpensAndCloses()
	{
		Play.New(Play.Level1);
		Play.Log();
		Play.Do("click Taxi_0 OpenCarDoor\nclick Taxi_0 CloseCarDoor");
		// The door animator's trigger must come before the door's own log line, for opening and
		// then closing.
		Assert.Contains("Door animator: Open Car Door\nOPEN\nDoor animator: Close Car Door\nCLOSE", Play.Log());
	}

	[Fact]
	public void PropsTurnAboutTheirAxesAtTheirSpeed()
	{
		Play.New(Play.Vehicles);
		Transform platform = GameObject.Find("Platform").transform;
		float y = platform.localEulerAngles.y;
		Play.Do("wait 2");
		// 20 degrees in 2 s is about 10 degrees a second: about y for the platform and about z for
		// the arrow.
		Assert.InRange(platform.localEulerAngles.y - y, 19.9f, 20.1f);
		Play.New(Play.Level1);
		Transform arrow = GameObject.Find("Arrow").transform;
		float z = arrow.localEulerAngles.z;
		Play.Do("wait 2");
		Assert.InRange(arrow.localEulerAngles.z - z, 19.9f, 20.1f);
		Assert.Equal(0f, arrow.localEulerAngles.y);
	}

	[Fact]
	public void TimedObjectsGoAfterTheirTimeOutKeepingDetachedChildren()
	{
		Play.New(Play.Level1 + "\nwait 4.8");
		// The hint lasts 5 s and takes its child with it. The exhaust lasts 10 s and leaves its
		// detached child behind.
		Assert.True(Play.Shown("Hint") && Play.Shown("Hint_Child"));
		Play.Do("wait 0.3");
		Assert.False(Play.Shown("Hint") || Play.Shown("Hint_Child"));
		Assert.True(Play.Shown("Exhaust"));
		Play.Do("wait 5");
		Assert.False(Play.Shown("Exhaust"));
		Assert.True(Play.Shown("Exhaust_Child"));
	}
}
