// Replacement of the Heyzap and MoPub ad networks: there is no network here, so nothing ever fills.
// Only a test's own call to HZIncentivizedAd.SetAvailableForTest makes a video available.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static bool available;
		static AdDisplayListener listener;

		public static void SetAvailableForTest(bool value)
		{
			available = value;
		}

		public static void fetch()
		{
		}

		public static void Fetch()
		{
		}

		public static bool isAvailable()
		{
			return available;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Show()
		{
			listener?.Invoke(available ? "incentivized_result_complete" : "incentivized_result_incomplete", "default");
		}
	}
}

public static class MoPubAds
{
	public static string _interstitialOnStartId = "interstitial-on-start";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
	public static string _HeyZappVideoRewardId = "video-reward";

	public static void loadAd(string adUnitId)
	{
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("MoPub: no interstitial for " + adUnitId);
	}

	public static void requestRewardVideo(string adUnitId)
	{
	}

	public static void showRewardVideo(string adUnitId)
	{
		Debug.Log("MoPub: no reward video for " + adUnitId);
	}
}
