/*
 * Wraps the IronSource SDK in a scene object that offers rewarded videos and interstitials and
 * passes the SDK's rewarded-video callbacks on as C# events. Callers run init first, which picks
 * the app key and starts the SDK; handlers follow the component's enable state. An interstitial's
 * completion action waits in a field from ShowInterstitial until the SDK reports the ad closed. At
 * that point music volume is restored and the action runs once.
 */
using System;
using UnityEngine;

public class GE_Advertising : MonoBehaviour
{
    public delegate void RewardAdFinished();
    public delegate void RewardAdOpened();
    public delegate void RewardAdRewarded();

    public event RewardAdFinished OnRewardAdFinished;
    public event RewardAdOpened OnRewardAdOpened;
    public event RewardAdRewarded OnRewardAdRewarded;

    /// <summary>
    /// Set by the first instance to wake; later instances leave it pointing at that first one.
    /// </summary>
    public static GE_Advertising Instance;

    string appID;
    string[] _interstitialIDs;

    bool _hasConnected = false;
    System.Action _actionOnInterstitialComplete = null;

    #region singleton
    void Awake()
    {
        if (Instance == null) Instance = this;
    }
    #endregion singleton

    void OnEnable()
    {
        // Paired with UnregisterEvents in OnDisable so that disabling and re-enabling does not add
        // the same handlers a second time.
        RegisterEvents();
    }

    void OnDisable()
    {
        UnregisterEvents();
    }

    public bool canShowRewardVideo
    {
        get { return IronSource.Agent.isRewardedVideoAvailable(); }
    }

    /// <summary>
    /// Reading this property has a side effect: when no interstitial is ready it starts a load and
    /// reports false, so a later check may find one ready.
    /// </summary>
    public bool canShowInterstitial
    {
        get
        {
            if(IronSource.Agent.isInterstitialReady() == false) //if not loaded, reload.
            {
                IronSource.Agent.loadInterstitial();
                return false;
            }

            return true;
        }
    }

    public void init(string[] appIDs, string[] admobInterstitialIDs)
    {
        // Only the second entry of appIDs is used, so the array needs at least two elements.
        appID = appIDs[1];
        _interstitialIDs = admobInterstitialIDs;

        StartAdvertisers();
    }

    public void StartAdvertisers()
    {
        string userId = GE_UniqueIdentifier.generateDeviceUniqueIdentifier(true);
        // Uses the key stored by init, so calling this before init passes a null key.
        IronSource.Agent.init(appID);
        IronSource.Agent.validateIntegration();
    }

    void RegisterEvents()
    {
        //IRON SOURCE REWARD VIDEO
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RDidReward;
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RDidOpen;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RDidClose;

        //INTERSTITIAL
        IronSourceEvents.onInterstitialAdReadyEvent += OnInterstisialsLoaded;
        IronSourceEvents.onInterstitialAdOpenedEvent += OnInterstisialsOpen;
        IronSourceEvents.onInterstitialAdClosedEvent += OnInterstisialsClosed;

        Debug.LogWarning("ADS: REGISTERED EVENTS");
    }

    void UnregisterEvents()
    {
        //IRON SOURCE REWARD VIDEO
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= RDidReward;
        IronSourceEvents.onRewardedVideoAdOpenedEvent -= RDidOpen;
        IronSourceEvents.onRewardedVideoAdClosedEvent -= RDidClose;

        //INTERSTITIAL
        IronSourceEvents.onInterstitialAdReadyEvent -= OnInterstisialsLoaded;
        IronSourceEvents.onInterstitialAdOpenedEvent -= OnInterstisialsOpen;
        IronSourceEvents.onInterstitialAdClosedEvent -= OnInterstisialsClosed;

        Debug.LogWarning("ADS: UNREGISTERED EVENTS");
    }

    /*======================================================
     * Interstitial Ads
     *=====================================================*/

    public bool ShowInterstitial(System.Action actionOnInterstitialComplete)
    {
        // Returns false without showing anything when no interstitial is ready; the property check
        // has already requested a load in that case.
        Debug.Log("Ads: SHOW INTERSTITIAL");

        if (canShowInterstitial)
        {
            MGSoundManager.instance.ChangeMusicVolume(0f); //bugfix: ironsource will change back the volume on iOS
            IronSource.Agent.showInterstitial();
            // Requests the next interstitial right after showing this one, so a later call can
            // find one ready.
            IronSource.Agent.loadInterstitial();
            // Replaces any earlier stored action; only the latest one runs when the ad closes.
            _actionOnInterstitialComplete = actionOnInterstitialComplete;

            return true;
        }

        return false;
    }

    /*======================================================
     * Reward Video
     *=====================================================*/

    public void ShowRewardVideo()
    {
        // The availability flag is only logged; the show request goes to the SDK either way.
        Debug.Log("Ads: SHOW REWARD VIDEO " + canShowRewardVideo);

        IronSource.Agent.showRewardedVideo();
    }

    /*======================================================
     * IRON Source Callbacks
     *=====================================================*/

    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }

    //reward video
    public void RDidClose()
    {
        Debug.LogWarning("IronSource: Reward Ad CLOSED");
        OnRewardAdFinished?.Invoke();
    }

    public void RDidOpen()
    {
        Debug.LogWarning("IronSource: Reward Ad OPENED");
        OnRewardAdOpened?.Invoke();
    }

    public void RDidReward(IronSourcePlacement obj)
    {
        Debug.LogWarning("IronSource: Reward Ad REWARDED - " + obj.getPlacementName());
        OnRewardAdRewarded?.Invoke();
    }

    public void OnInterstisialsLoaded()
    {
        Debug.LogWarning("AdMob: OnInterstisialsLoaded");
    }

    public void OnInterstisialsOpen()
    {
        Debug.LogWarning("AdMob: OnInterstisialsOpen");
    }

    public void OnInterstisialsClosed()
    {
        Debug.LogWarning("AdMob: OnInterstisialsClosed");
        // Volume returns to full only if the saved "musicOn" setting is above zero, defaulting to
        // 1 when unset; otherwise the mute from ShowInterstitial stays.
        if (MGLocalStorage.getInt("musicOn", 1) > 0)
        {
            MGSoundManager.instance.ChangeMusicVolume(1f);
        }

        if (_actionOnInterstitialComplete != null)
        {
            _actionOnInterstitialComplete();
            // Cleared after running so that a later close event without a new ShowInterstitial
            // call does not run it again.
            _actionOnInterstitialComplete = null;
        }
    }

    public void CheckIfOnline()
    {
        // Re-runs SDK start-up with the stored app key whenever no rewarded video is available.
        if (!IronSource.Agent.isRewardedVideoAvailable())
        {
            StartAdvertisers();
        }
    }
}
