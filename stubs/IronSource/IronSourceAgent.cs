// Stand-in for the ironSource ads SDK: the agent; a rewarded video "plays" at once, an interstitial closes at the end of the next frame.
public class IronSourceAgent
{
	bool _started;
	bool _interstitialReady;

	internal IronSourceAgent()
	{
	}

	public void init(string appKey)
	{
		_started = true;
	}

	public void validateIntegration()
	{
		UnityEngine.Debug.Log("IronSource: integration valid");
	}

	public void onApplicationPause(bool isPaused)
	{
		UnityEngine.Debug.Log("IronSource: application " + (isPaused ? "paused" : "resumed"));
	}

	public void loadInterstitial()
	{
		_interstitialReady = true;
		IronSourceEvents.raiseInterstitialAdReady();
	}

	public bool isInterstitialReady()
	{
		return _interstitialReady;
	}

	public void showInterstitial()
	{
		if (!_interstitialReady) return;
		_interstitialReady = false;
		IronSourceEvents.raiseInterstitialAdOpened();
		EngineHost.frameEnded += closeInterstitial;
	}

	void closeInterstitial()
	{
		EngineHost.frameEnded -= closeInterstitial;
		IronSourceEvents.raiseInterstitialAdClosed();
	}

	public bool isRewardedVideoAvailable()
	{
		return _started;
	}

	/// <summary>
	/// All three events fire at once within this call, unlike the real SDK, where they come as the
	/// user watches the ad.
	/// </summary>
	public void showRewardedVideo()
	{
		if (!_started) return;
		IronSourceEvents.raiseRewardedVideoAdOpened();
		IronSourceEvents.raiseRewardedVideoAdRewarded(new IronSourcePlacement("rewarded_video"));
		IronSourceEvents.raiseRewardedVideoAdClosed();
	}
}
