// Stand-ins for the ad and analytics services (AdmobAd, Chartboost, Google Analytics): not rebuilt;
// each call prints what was asked, and nothing is shown or sent.
using System;

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Bottom }
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() { return instance; }
	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("Admob load banner " + type + " " + layout); }
	public void ShowBannerAd() { Console.WriteLine("Admob show banner"); }
	public void LoadInterstitialAd(bool show) { Console.WriteLine("Admob load interstitial " + show); }
}

public class GoogleAnalytics {
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen(string title) { Console.WriteLine("Analytics screen " + title); }
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost cache interstitial " + location); }
	}
}
