/*
 * Wraps Google Play Games sign-in, leaderboards and achievements through the SA.Android plugin,
 * keeping all state static. Sign-in callbacks set isReadyAndroid. While it is false, scores and
 * achievements are queued, and SubmitQueued sends them once a sign-in succeeds. Initialize must
 * run before any best-score getter or score load, because it creates the caches that the load
 * callbacks fill. RefreshAllLeaderboards loads every configured leaderboard at most once per 60
 * seconds. The best-score getters read the cached results and insert default values for unknown
 * IDs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A score held until sign-in succeeds.
/// </summary>
public class QueuedScore
{
    public int score         = 0;
    public string id         = string.Empty;
}

/// <summary>
/// Achievement progress held until sign-in succeeds, together with its banner flag.
/// </summary>
public class QueuedAchievement
{
    public float val        = 0;
    public string id         = string.Empty;
    public bool showBanner   = true;
}

public class MGGameServices
{
    /// <summary>
    /// Filled in arrival order while signed out, with duplicates kept. SubmitQueued sends and
    /// clears both queues.
    /// </summary>
    static List<QueuedScore> _queuedScores = new List<QueuedScore>();
    static List<QueuedAchievement> _queuedAchievements = new List<QueuedAchievement>();

    /// <summary>
    /// Set true by any leaderboard load callback. The shown code never resets it.
    /// </summary>
    public static bool leaderboardLoaded = false;

    #region Static Fields

    // leaderboard IDs
    static string[] leaderboardIDs;

    public delegate void LeaderboardsLoaded();

    public delegate void SignedIn();

    /// <summary>
    /// Raised once per completed leaderboard load, and also immediately when a refresh is skipped
    /// by the 60-second throttle.
    /// </summary>
    public static event LeaderboardsLoaded OnLeaderboardsLoaded;

    /// <summary>
    /// Uses unscaled real time. Because the last refresh starts at -60, the first check already
    /// exceeds 60. For example, at 0.5 s after startup it reads 60.5.
    /// </summary>
    public static float TimeSinceLeaderboardRefresh
    {
        get
        {
            return Time.realtimeSinceStartup - lastLeaderboardRefreshTime;
        }

    }

    static float lastLeaderboardRefreshTime = -60.0f;

    // daily best cache
    static Dictionary<string, long> dailyBests;
    /// <summary>
    /// Caches keyed by leaderboard ID, filled by the LoadScoresAndroid callback.
    /// </summary>
    static Dictionary<string, string> dailyBestPlayers;

    // all time best cache
    static Dictionary<string, long> allTimeBests;
    static Dictionary<string, string> allTimeBestPlayers;

    #endregion
    #region public methods

    public static void Initialize(string[] leaderboardIDs)
    {
        Debug.Log ("MGGS: Initialize ");
        // Starts sign-in before the caches below exist.
        InitializeAndroid(leaderboardIDs);

        // initialize the daily bests tables
        MGGameServices.dailyBests = new Dictionary<string, long>();
        MGGameServices.dailyBestPlayers = new Dictionary<string, string>();
        MGGameServices.allTimeBests = new Dictionary<string, long>();
        MGGameServices.allTimeBestPlayers = new Dictionary<string, string>();
        Debug.Log ("MGGS: refresh leaderboards ");
        MGGameServices.leaderboardIDs = leaderboardIDs;
        Debug.Log ("MGGS: initialize complete ");
    }

    /// <summary>
    /// Written only by the sign-in and sign-out callbacks in ToggleLogin.
    /// </summary>
    static bool isReadyAndroid = false;
    public static event SignedIn OnSignedIn;

    /// <summary>
    /// Does nothing until Initialize has stored the leaderboard IDs. Within the throttle window it
    /// skips loading but still raises OnLeaderboardsLoaded, so listeners can proceed with cached
    /// values. Otherwise it issues one load per ID, each of which raises the event when done.
    /// </summary>
    public static void RefreshAllLeaderboards()
    {
        // if leaderboardIds has been passed in
        if (MGGameServices.leaderboardIDs != null)
        {
            if (TimeSinceLeaderboardRefresh > 60.0f) {
                foreach (var leaderboardID in MGGameServices.leaderboardIDs)
                {
                    // retrieve data for all time / daily / player best
                    MGGameServices.LoadScores(leaderboardID);
                }

                // Recorded when the requests are sent, not when they finish.
                MGGameServices.lastLeaderboardRefreshTime = Time.realtimeSinceStartup;
            }
            else {
                Debug.Log ("Leaderboards Refreshed in last 60 seconds, so cancelling refresh.");
                if(OnLeaderboardsLoaded != null) {
                    Debug.Log ("OnLeaderboardsLoaded.");
                    OnLeaderboardsLoaded();
                }

            }
        }
    }

    // Returns true if the user is connected to the back-end
    public static bool isReady {
        get {
            return isReadyAndroid;
        }
    }
    
    // submits score to the leaderboard with the given id
    public static void SubmitScore(int score, string id)
    {
        Debug.Log ("submit score > id: " + id + " score: " + score);
        // if the client is not "ready" queue the score
        if (!MGGameServices.isReady)
        {
            QueuedScore scrx = new QueuedScore();
            scrx.id = id;
            scrx.score = score;
            _queuedScores.Add (scrx);
            return;
        }
        Debug.Log ("----- is ready");
        SubmitScoreAndroid(score, id);
    }

    // Loads scores from the specified leaderboard
    public static void LoadScores(string id)
    {
        // Not throttled and not gated on sign-in.
        LoadScoresAndroid(id);
    }
    
    // shows the leaderboard with the specified leaderboard id
    public static void ShowLeaderboard(string id)
    {
        ShowLeaderboardAndroid(id);
    }


    // shows the default leaderboards
    public static void ShowLeaderboards()
    {
        ShowLeaderboardsAndroid();
    }

    // shows the default achievements view
    public static void ShowAchievemnts()
    {
        ShowAchievementsAndroid();
    }
 
    // Get the daily best for the indicated leaderboard
    public static int GetDailyBest(string leaderboardID)
    {
        // A null or empty ID returns 0 without touching the cache. An unknown ID is cached as 0.
        // The value is stored as long and returned narrowed to int.
        if (leaderboardID != null && leaderboardID.Length > 0)
        {
            if (!MGGameServices.dailyBests.ContainsKey(leaderboardID))
            {
                MGGameServices.dailyBests[leaderboardID] = 0L;
            }

            return (int)MGGameServices.dailyBests[leaderboardID];
        }

        return 0;
    }

    // Get the all time best for the indicated leaderboard
    public static int GetAllTimeBest(string leaderboardID)
    {
        if (leaderboardID != null && leaderboardID.Length > 0)
        {
            if (!MGGameServices.allTimeBests.ContainsKey(leaderboardID))
            {
                MGGameServices.allTimeBests[leaderboardID] = 0L;
            }

            return (int)MGGameServices.allTimeBests[leaderboardID];
        }
        
        return 0;
    }
    
    // Get the daily best player information
    public static string GetDailyBestPlayer(string leaderboardID)
    {
        // Follows the same pattern with the empty string as the default. It returns string.Empty
        // until a load has filled the entry.
        if (leaderboardID != null && leaderboardID.Length > 0)
        {
            if (!MGGameServices.dailyBestPlayers.ContainsKey(leaderboardID))
            {
                MGGameServices.dailyBestPlayers[leaderboardID] = string.Empty;
            }
            
            return MGGameServices.dailyBestPlayers[leaderboardID];
        }
        
        return string.Empty;
    }
    
    // Get the all-time best player information
    public static string GetAllTimeBestPlayer(string leaderboardID)
    {
        if (leaderboardID != null && leaderboardID.Length > 0)
        {
            if (!MGGameServices.allTimeBestPlayers.ContainsKey(leaderboardID))
            {
                MGGameServices.allTimeBestPlayers[leaderboardID] = string.Empty;
            }
            
            return MGGameServices.allTimeBestPlayers[leaderboardID];
        }
        
        return string.Empty;
    }

    /// <summary>
    /// val is a progress value; SetAchievement passes 100.
    /// </summary>
    public static void SubmitAchievement(float val, string id, bool showBanner = true) {

        // if the client is not "ready" queue the score
        if (!MGGameServices.isReady) {
            QueuedAchievement qach = new QueuedAchievement();
            qach.id = id;
            qach.val = val;
            qach.showBanner = showBanner;
            _queuedAchievements.Add (qach);
            return;
        }

        SubmitAchievementAndroid(val, id, showBanner);
    }

    /// <summary>
    /// Reads only local storage, under the key "ach_" + id. It returns true when the stored value
    /// is at least 100; the default of 0 gives false.
    /// </summary>
    public static bool IsAchievementAlreadyOnServer(string id) {
        return MGLocalStorage.getFloat("ach_" + id, 0.0f) >= 100.0f;
    }

    /// <summary>
    /// After this call, IsAchievementAlreadyOnServer returns true for the ID.
    /// </summary>
    public static void SetAchievementCompleteOnServer(string id) {
        MGLocalStorage.setFloat("ach_" + id, 100.0f);
    }

    public static void SetAchievement(string id, bool showBanner = true) {
        MGGameServices.SubmitAchievement(100.0f, id, showBanner);
    }

    /// <summary>
    /// When signed in, it signs out. isReady only turns false inside the sign-out callback. When
    /// signed out, it tries a silent sign-in and falls back to an interactive one, and every
    /// success sends the queued items.
    /// </summary>
    public static void ToggleLogin()
    {

        if (MGGameServices.isReady)
        {
            var gso = new SA.Android.GMS.Auth.AN_GoogleSignInOptions.Builder(SA.Android.GMS.Auth.AN_GoogleSignInOptions.DEFAULT_GAMES_SIGN_IN)
                .Build ();
            var client = SA.Android.GMS.Auth.AN_GoogleSignIn.GetClient(gso);
            client.SignOut(()=> {
                Debug.Log("Account signed out");
                isReadyAndroid = false;
            } );

        }
        else
        {
            SA.Android.GMS.Auth.AN_GoogleSignInOptions.Builder gso_builder = new SA.Android.GMS.Auth.AN_GoogleSignInOptions.Builder(SA.Android.GMS.Auth.AN_GoogleSignInOptions.DEFAULT_GAMES_SIGN_IN);
            // Only the sign-in path requests ID, email, profile and the Drive app-folder scope;
            // sign-out builds plain default options.
            gso_builder.RequestId();
            gso_builder.RequestEmail();
            gso_builder.RequestProfile();
            gso_builder.RequestScope(SA.Android.GMS.Drive.AN_Drive.SCOPE_APPFOLDER);
            SA.Android.GMS.Auth.AN_GoogleSignInOptions gso = gso_builder.Build();
            var client = SA.Android.GMS.Auth.AN_GoogleSignIn.GetClient(gso);

            client.SilentSignIn(result => {
                if (result.IsSucceeded)
                {
                    isReadyAndroid = true;
                    Debug.Log("Google play " + isReadyAndroid + " " + result.Account.GetDisplayName());
                    SubmitQueued();

                }
                else
                {
                    // The interactive prompt is used only after the silent attempt fails.
                    client.SignIn(signInResult => {

                        if (signInResult.IsSucceeded)
                        {
                            isReadyAndroid = true;
                            // Connected!
                            SubmitQueued();
                        }
                        else
                        {
                            // The queues are kept, so a later successful sign-in still sends them.
                            isReadyAndroid = false;
                        }
                        // Account can be absent on failure, so the null-conditional keeps the log
                        // line from throwing.
                        Debug.Log("Google play " + isReadyAndroid + " " + signInResult.Account?.GetDisplayName());


                    });
                }
            });
        }
    }

    #endregion Public Methods

    #region Android Platform Implementation

    /// <summary>
    /// When Play Services are unavailable it requests a resolution whose outcome is only logged.
    /// ToggleLogin then runs without waiting for that outcome.
    /// </summary>
    static void InitializeAndroid(string [] leaderboardIDs)
    {
        int resultCode = SA.Android.GMS.Common.AN_GoogleApiAvailability.IsGooglePlayServicesAvailable();
        if(resultCode == SA.Android.GMS.Common.AN_ConnectionResult.SUCCESS) {
        } else {
            Debug.Log("Google Api not avaliable on current device, trying to resolve");
            SA.Android.GMS.Common.AN_GoogleApiAvailability.MakeGooglePlayServicesAvailable(result => {
                if (result.IsSucceeded) {
                    Debug.Log ("Available");
                } else {
                    Debug.Log ("Not Available");
                }
            });
        }
        Debug.Log ("Starting initial sign in");
        ToggleLogin();
    }

    // submits what was queued while signed out, then tells listeners
    static void SubmitQueued()
    {
        foreach (var qs in _queuedScores)
        {
            SubmitScoreAndroid(qs.score, qs.id);
        }
        foreach (var qa in _queuedAchievements)
        {
            SubmitAchievementAndroid(qa.val, qa.id, qa.showBanner);
        }
        // The queues are cleared after both loops have sent their requests. Results arrive
        // asynchronously and are only logged, so a failed send is not re-queued.
        _queuedScores.Clear();
        _queuedAchievements.Clear();
        if (OnSignedIn != null)
        {
            OnSignedIn();
        }
    }

    static void SubmitScoreAndroid(int score, string id)
    {
        // The outcome is logged only; a failure does not set isReady or queue anything.
        SA.Android.GMS.Games.AN_Games.GetClient().SubmitScore(id, score, result => {
            Debug.Log("MGGS: score " + score + " to " + id + ": " + (result.IsSucceeded ? "submitted" : result.Error.FullMessage));
        });
    }

    #region internal methods

    static void ShowLeaderboardAndroid(string id)
    {
        SA.Android.GMS.Games.AN_Games.GetClient().ShowLeaderboard(id);
    }

    static void ShowLeaderboardsAndroid()
    {
        SA.Android.GMS.Games.AN_Games.GetClient().ShowAllLeaderboards();
    }

    static void ShowAchievementsAndroid() 
    {
        SA.Android.GMS.Games.AN_Games.GetClient().ShowAchievements();
    }

    static void SubmitAchievementAndroid(float val, string id, bool showBanner) 
    {
        SA.Android.GMS.Games.AN_Games.GetClient().SetAchievementProgress(id, val, showBanner, result => {
            Debug.Log("MGGS: achievement " + id + " at " + val + ": " + (result.IsSucceeded ? "submitted" : result.Error.FullMessage));
        });
    }

    static void LoadScoresAndroid(string id)
    {
        // Each callback overwrites all four cache entries for its ID, then sets the loaded flag
        // and raises the event once for that leaderboard.
        SA.Android.GMS.Games.AN_Games.GetClient().LoadBestScores(id, result => {
            dailyBests[id] = result.DailyBest;
            dailyBestPlayers[id] = result.DailyBestPlayer;
            allTimeBests[id] = result.AllTimeBest;
            allTimeBestPlayers[id] = result.AllTimeBestPlayer;
            leaderboardLoaded = true;
            if (OnLeaderboardsLoaded != null)
            {
                OnLeaderboardsLoaded();
            }
        });
    }
    #endregion
    #endregion
}
