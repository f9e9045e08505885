// Stand-ins for the ad SDKs: the AdMob plugin (admob), Heyzap, Vungle, Unity Ads
// (UnityEngine.Advertisements) and StartApp. No ad service is reached: each call is logged, a
// network is ready only after it loaded an ad, and showing one uses it up.
using System.Collections.Generic;

static class Ads
{
	internal static HashSet<string> loaded = new HashSet<string>();

	internal static void Log(string call)
	{
		UnityEngine.Debug.Log("ad: " + call);
	}

	internal static void Load(string network, string call)
	{
		Log(call);
		loaded.Add(network);
	}

	internal static void Show(string network, string call)
	{
		Log(loaded.Remove(network) ? call : call + " (none loaded)");
	}
}

namespace admob
{
	public enum AdSize
	{
		Banner,
		MediumRectangle
	}

	public enum AdPosition
	{
		TOP_CENTER,
		TOP_LEFT,
		TOP_RIGHT,
		BOTTOM_LEFT
	}

	public class Admob
	{
		static readonly Admob instance = new Admob();

		public static Admob Instance()
		{
			return instance;
		}

		public void initAdmob(string bannerID, string fullID)
		{
			Ads.Log("AdMob initAdmob");
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
		{
			Ads.Log("AdMob showBannerRelative " + size + " " + position + " " + instanceName);
		}

		public void removeBanner(string instanceName)
		{
			Ads.Log("AdMob removeBanner " + instanceName);
		}

		public bool isInterstitialReady()
		{
			return Ads.loaded.Contains("AdMob");
		}

		public void loadInterstitial()
		{
			Ads.Load("AdMob", "AdMob loadInterstitial");
		}

		public void showInterstitial()
		{
			Ads.Show("AdMob", "AdMob showInterstitial");
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			return Ads.loaded.Contains("Heyzap");
		}

		public static void show()
		{
			Ads.Show("Heyzap", "Heyzap show");
		}
	}
}

public static class Vungle
{
	public static bool isAdvertAvailable(string placementID)
	{
		return Ads.loaded.Contains("Vungle " + placementID);
	}

	public static void playAd(string placementID)
	{
		Ads.Show("Vungle " + placementID, "Vungle playAd " + placementID);
	}

	public static void loadAd(string placementID)
	{
		Ads.Load("Vungle " + placementID, "Vungle loadAd " + placementID);
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady()
		{
			return Ads.loaded.Contains("Unity Ads");
		}

		public static void Show()
		{
			Ads.Show("Unity Ads", "Unity Ads Show");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash()
		{
			Ads.Log("StartApp showSplash");
		}

		public static void showAd()
		{
			Ads.Show("StartApp", "StartApp showAd");
		}

		public static void loadAd()
		{
			Ads.Load("StartApp", "StartApp loadAd");
		}

		/// <summary>
		/// StartApp has no exit offer to show here, so the game handles Back itself.
		/// </summary>
		public static bool onBackPressed(string gameObjectName)
		{
			Ads.Log("StartApp onBackPressed " + gameObjectName);
			return false;
		}
	}
}
