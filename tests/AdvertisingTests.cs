using Xunit;

public class AdvertisingTests
{
	[Fact]
	public void InterstitialLoadsFirstThenMutesMusicUntilClosedAndRunsTheActionOnce()
	{
		Scene.Start();
		GE_Advertising ads = GE_Advertising.Instance;
		int runs = 0;
		// The first request returns false and its action must never run, since its +10 would push
		// runs past 1.
		Assert.False(ads.ShowInterstitial(() => runs += 10));
		Assert.True(ads.ShowInterstitial(() => runs++));
		Assert.Equal(0f, MGSoundManager.instance.music.volume);
		EngineHost.Frame();
		Assert.Equal(1f, MGSoundManager.instance.music.volume);
		// The action is checked only after a second of host time, so it may run at close or later;
		// it must run exactly once.
		EngineHost.Wait(1f);
		Assert.Equal(1, runs);
	}

	[Fact]
	public void WithMusicOffAClosedInterstitialLeavesTheMusicMuted()
	{
		// musicOn is stored as 0 before the scene starts, so closing the ad must not raise the
		// volume back to 1.
		Scene.Start(() => MGLocalStorage.setInt("musicOn", 0));
		GE_Advertising ads = GE_Advertising.Instance;
		bool ran = false;
		ads.ShowInterstitial(null);
		Assert.True(ads.ShowInterstitial(() => ran = true));
		EngineHost.Frame();
		Assert.True(ran);
		Assert.Equal(0f, MGSoundManager.instance.music.volume);
	}

	[Fact]
	public void EachRewardVideoCallsEachListenerOnceAlsoAfterInitAndReEnable()
	{
		Scene.Start();
		GE_Advertising ads = GE_Advertising.Instance;
		string calls = "";
		ads.OnRewardAdOpened += () => calls += "o";
		ads.OnRewardAdRewarded += () => calls += "r";
		ads.OnRewardAdFinished += () => calls += "f;";
		ads.ShowRewardVideo();
		ads.init(new[] { "", "key" }, new string[0]);
		ads.ShowRewardVideo();
		ads.enabled = false;
		ads.ShowRewardVideo();
		ads.enabled = true;
		ads.ShowRewardVideo();
		// Four requests give three complete o-r-f sets in order, so one request adds nothing and
		// none adds a partial set.
		Assert.Equal("orf;orf;orf;", calls);
	}
}
