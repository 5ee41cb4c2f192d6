// Stand-ins for the ad SDKs, ad services: VTAdManager (init, interstitials, and a rewarded video that
// raises its completed event with the reward, then its finished event with the location and
// "close") and UnityAdsHelper (always ready; the callback runs once the ad has played). Each prints
// what it was asked.
using System;

public static class VTAdManager
{
	public static event Action<int> didCompleteRewardedVideoEvent;
	public static event Action<string, string> didFinishRewardedVideoEvent;

	public static void Init() => Console.WriteLine("ads: init");

	public static void ShowInterstitialAd() => Console.WriteLine("ads: interstitial");

	public static void ShowRewardedVideoAd()
	{
		Console.WriteLine("ads: rewarded video");
		didCompleteRewardedVideoEvent?.Invoke(1);
		didFinishRewardedVideoEvent?.Invoke("Default", "close");
	}
}

public static class UnityAdsHelper
{
	public static bool IsReady() => true;

	public static void ShowAd(string placement, Action onFinished)
	{
		Console.WriteLine("ads: video " + placement);
		onFinished();
	}
}
