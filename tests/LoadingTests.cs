/*
 * Plays the loading scene from a fresh install. At 2.9 seconds it is still on scene 0, with the
 * splash, a top-right banner and menu music started. By 3.1 seconds the menu has loaded with no
 * interstitial, and a later trip back through loading logs one.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingShowsSplashBannerAndMusicThenTheMenuWithAnInterstitialOnLaterVisits()
	{
		Play.New("wait 2.9");
		string log = Play.Log();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("StartApp showSplash", log);
		Assert.Contains("AdMob showBannerRelative MediumRectangle TOP_RIGHT", log);
		Assert.True(Play.Get<AudioSource>("Menu_Music").isPlaying);
		// The extra 0.2 seconds brings the total to 3.1, the same wait as Play.Menu.
		Play.Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("showInterstitial", Play.Log());
		Play.Do("click Menu on_ply\nclick Vehicle_Selection OnMainMenu\nwait 3.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("AdMob showInterstitial\n", Play.Log());
	}
}
