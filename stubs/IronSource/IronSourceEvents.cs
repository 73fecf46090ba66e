// Stand-in for the ironSource ads SDK: the static ad events, raised by the agent.
using System;

public static class IronSourceEvents
{
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action onInterstitialAdReadyEvent;
	public static event Action onInterstitialAdOpenedEvent;
	public static event Action onInterstitialAdClosedEvent;

	internal static void raiseRewardedVideoAdRewarded(IronSourcePlacement placement) { onRewardedVideoAdRewardedEvent?.Invoke(placement); }
	internal static void raiseRewardedVideoAdOpened() { onRewardedVideoAdOpenedEvent?.Invoke(); }
	internal static void raiseRewardedVideoAdClosed() { onRewardedVideoAdClosedEvent?.Invoke(); }
	internal static void raiseInterstitialAdReady() { onInterstitialAdReadyEvent?.Invoke(); }
	internal static void raiseInterstitialAdOpened() { onInterstitialAdOpenedEvent?.Invoke(); }
	internal static void raiseInterstitialAdClosed() { onInterstitialAdClosedEvent?.Invoke(); }

	internal static void clear()
	{
		onRewardedVideoAdRewardedEvent = null;
		onRewardedVideoAdOpenedEvent = null;
		onRewardedVideoAdClosedEvent = null;
		onInterstitialAdReadyEvent = null;
		onInterstitialAdOpenedEvent = null;
		onInterstitialAdClosedEvent = null;
	}
}
