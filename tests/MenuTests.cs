/*
 * Drives the menu scene through Play's command host and checks what each button does. The tests
 * cover the SoundManager that outlives scene changes and swaps tracks, the banner, the settings
 * and quit panels, and music volume kept in PlayerPrefs. They also cover link clicks logged as
 * opened URLs, and quality buttons with a memory-based recommendation. Each test calls Play.New,
 * which gives it its own PlayerPrefs file.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OneCopyOfTheMusicLivesOnWithMenuMusicInMenusAndGameplayMusicInLevels()
	{
		Play.New(Play.Menu);
		SoundManager first = SoundManager.instance;
		// Goes from the menu into level 1; the 3.1 second wait lets the level load the way
		// Play.Menu lets the menu load.
		Play.Do("click Menu on_ply\nclick Vehicle_Selection Select_Vehicle\nclick Level_Selection level_1_Click\nwait 3.1");
		// The same instance, with exactly one object of each name, shows the music outlived the
		// scene changes without duplicates.
		Assert.Same(first, SoundManager.instance);
		Assert.Single(Engine.objects, go => go.name == "SoundManager");
		Assert.Single(Engine.objects, go => go.name == "AudioLoad");
		Assert.True(first.gameplayMusic.isPlaying && !first.menuMusic.isPlaying);
		// Leaving the level with on_next brings back the menu track on the same instance.
		Play.Do("click Game_Manager on_next");
		Assert.True(first.menuMusic.isPlaying && !first.gameplayMusic.isPlaying);
	}

	[Fact]
	public void MenuShowsBannerOpensAndClosesSettingsAndBothButtonsOpenVehicleSelection()
	{
		Play.New(Play.Menu);
		Assert.Contains("AdMob showBannerRelative MediumRectangle TOP_LEFT", Play.Log());
		Assert.False(Play.Shown("Settings"));
		Play.Do("click Menu on_setting");
		Assert.True(Play.Shown("Settings"));
		Play.Do("click Menu ok");
		Assert.False(Play.Shown("Settings"));
		Play.Do("click Menu on_car");
		// on_car jumps straight to scene 2, the same scene that on_ply reaches in Play.Vehicles.
		Assert.Equal(2, Application.loadedLevel);
		Play.New(Play.Vehicles);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MusicVolumeStartsFullFollowsTheSliderAndIsRestoredOnceSaved()
	{
		Play.New(Play.Menu + "\nclick Menu on_setting");
		// Opening settings on a fresh install already leaves Music Level stored as 1.
		Assert.Equal(1f, PlayerPrefs.GetFloat("Music Level"));
		Assert.Equal(1f, Play.Get<Slider>("Music_Slider").value);
		Play.Do("slide Music_Slider 0.3");
		Assert.Equal(0.3f, SoundManager.instance.menuMusic.volume);
		Assert.Equal(0.3f, SoundManager.instance.gameplayMusic.volume);
		// The slide to 0.6 is never saved, so after a trip back through loading both the slider
		// and the music return to the saved 0.3.
		Play.Do("click Menu SaveMusicLevel\nslide Music_Slider 0.6\nclick Menu on_ply\nclick Vehicle_Selection OnMainMenu\nwait 3.1\nclick Menu on_setting");
		Assert.Equal(0.3f, Play.Get<Slider>("Music_Slider").value);
		Assert.Equal(0.3f, SoundManager.instance.gameplayMusic.volume);
	}

	[Fact]
	public void BackOrQuitShowsTheQuitPanelNoHidesItYesQuits()
	{
		Play.New(Play.Menu + "\npress Escape");
		Assert.True(Play.Shown("Quit"));
		Play.Do("click Menu quit_no");
		Assert.False(Play.Shown("Quit"));
		Assert.True(Play.Shown("Main"));
		Play.Do("click Menu game_band");
		Assert.True(Play.Shown("Quit"));
		Play.Do("click Menu quit_yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Play.New(Play.Menu);
		// Clears the menu's startup output so only the five clicks are counted.
		Play.Log();
		Play.Do("click Menu RateUs\nclick Menu MoreGames\nclick Menu privacy\nclick Menu Games1\nclick Menu Games2");
		string log = Play.Log();
		Assert.Equal(5, Regex.Matches(log, "open URL https://").Count);
		Assert.Contains("open URL https://privacy.example/privacy-policy/", log);
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.snow.free.bike.play.game.drive.apps", log);
	}

	[Fact]
	public void QualityButtonsSetLevelWetAndColourAndOkGoesBack()
	{
		Play.New(Play.Menu + "\nclick Menu on_setting");
		// Each tuple is a Graphics method, the button it should turn green, the quality level it
		// logs and the wet pref it stores; for example, LowQuality gives level 0 and wet 1.
		foreach ((string method, string button, int level, int wet) in new[] { ("MedQuality", "Medium", 3, 0), ("LowQuality", "Low", 0, 1), ("HighQuality", "High", 5, 0) })
		{
			Play.Do("click Graphics " + method);
			Assert.Contains("quality level " + level, Play.Log());
			Assert.Equal(wet, PlayerPrefs.GetInt("wet"));
			// Joining the names of the green buttons yields the single expected name only when
			// exactly that one button is green.
			Assert.Equal(button, string.Join(" ", new[] { "Low", "Medium", "High" }.Where(b => Play.Get<Image>(b).color.Equals(Color.green))));
		}
		Play.Do("click Graphics ok");
		Assert.False(Play.Shown("Settings"));
		Assert.True(Play.Shown("Main"));
	}

	/// <summary>
	/// Rows pin the recommendation limits in MB: 256 graphics or 1024 system memory gives Low even
	/// with plenty of the other. 512 graphics or 2048 system gives Medium, and 1024 graphics with
	/// 4096 system gives High. The labels' stray spaces are matched exactly.
	/// </summary>
	[Theory]
	[InlineData(256, 4096, "Low", "Low Quality ")]
	[InlineData(2048, 1024, "Low", "Low Quality ")]
	[InlineData(512, 4096, "Medium", "Medium Quality")]
	[InlineData(2048, 2048, "Medium", "Medium Quality")]
	[InlineData(1024, 4096, "High", " High Quality")]
	public void RecommendedQualityFollowsTheDevicesMemory(int graphics, int system, string button, string text)
	{
		// These are set before Play.New so the menu sees them when it starts.
		SystemInfo.graphicsMemorySize = graphics;
		SystemInfo.systemMemorySize = system;
		Play.New(Play.Menu + "\nclick Menu on_setting");
		Assert.Equal(text, Play.Get<Text>("Recommended").text);
		Assert.Equal(Color.green, Play.Get<Image>(button).color);
	}
}
