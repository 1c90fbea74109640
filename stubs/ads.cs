// Stand-ins for the ad services, Unity Ads and Heyzap, and for the game's ads object (tagged
// "ads_obj"): each prints what it was asked and shows no ad.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string game_id)
		{
			Console.WriteLine("Advertisement.Initialize "+game_id);
		}

		public static void Show()
		{
			Console.WriteLine("Advertisement.Show");
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS=0;

	public static void start(string publisher_id,int options)
	{
		Console.WriteLine("HeyzapAds.start "+publisher_id);
	}
}

public static class HZIncentivizedAd
{
	public static void fetch()
	{
		Console.WriteLine("HZIncentivizedAd.fetch");
	}
}

public static class HZInterstitialAd
{
	public static void show()
	{
		Console.WriteLine("HZInterstitialAd.show");
	}
}

public class ads : MonoBehaviour
{
	public void ShowBanner()
	{
		print("ads ShowBanner");
	}

	public void ShowInterstitial()
	{
		print("ads ShowInterstitial");
	}
}
