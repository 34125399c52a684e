// Stand-in for the AdMob Android plug-in (not its code): no ad service; each call writes one line saying what was asked.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void init(string publisherId)
	{
		Console.WriteLine("AdMob init " + publisherId);
	}

	public static void createBanner(string publisherId, AdMobAndroidAd ad, AdMobAdPlacement placement)
	{
		// publisherId is ignored; no ad.
		Console.WriteLine("AdMob banner " + ad + " at " + placement);
	}
}
