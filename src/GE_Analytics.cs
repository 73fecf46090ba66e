/*
 * Turns game moments such as menu navigation, level starts, crashes, ad views, coin use and
 * purchases into analytics calls with a category, action, label and optional numeric value. Each
 * public method only arranges its arguments into that shape and hands them to the private
 * LogEvent, LogScreen, LogTransaction or LogItem methods; no public method reaches a service
 * directly. A static flag, cleared by disable, is checked by the GA- and track- methods.
 * PurchaseEnd also keeps a running transaction number in PlayerPrefs.
 */
using UnityEngine;

public class GE_Analytics
{
    /// <summary>
    /// Starts true and applies process-wide because it is static; nothing here sets it back to true
    /// after disable.
    /// </summary>
    private static bool _enabled = true;

    public static void disable()
    {
        _enabled = false;
    }

    private static void GABizEvent(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
    {
        if (_enabled)
        {
        }
    }

    private static void LogEvent(string eventCategory, string eventAction, string label)
    {
    }

    private static void LogEvent(string eventCategory, string eventAction, string label, int value)
    {
    }

    private static void LogException(string desc, bool isFatal)
    {
    }

    private static void LogItem(string itemID, string name, string sku, string category, double price, long quantity)
    {
    }

    private static void LogScreen(string title)
    {
    }

    private static void LogSocial(string socialNetwork, string socialAction, string socialTarget)
    {
    }

    private static void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
    {
    }

    private static void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping)
    {
    }

    private static void GACurrencySource(string currency, int amount, string itemType, string itemId)
    {
        if (_enabled)
        {
        }
    }

    private static void GACurrencySink(string currency, int amount, string itemType, string itemId)
    {
        if (_enabled)
        {
        }
    }

    /// <summary>
    /// eventValue is -1 when the caller gives no value.
    /// </summary>
    private static void trackEvent(string eventName, float eventValue = -1f)
    {
        if (_enabled)
        {
        }
    }

    public static void trackError(string message)
    {
        if (_enabled)
        {
        }
    }

    //--------------------------------------------------------

    public static void MainStart(int loadedSeconds)
    {
        // The load time goes in the value slot under the fixed label "TimeTaken".
        LogEvent("Menu", "MainStart", "TimeTaken", loadedSeconds);
    }

    public static void MenuNav(string screeName)
    {
        LogEvent("Menu", "Navigate", screeName, 1);
    }

    public static void Linkout(string linkID)
    {
        LogEvent("Menu", "Linkout", linkID, 1);
    }

    public static void BeatTutorial(int numSeconds)
    {
        LogEvent("Tutorial", "Beat", "TimeTaken", numSeconds);
    }

    public static void QuitTutorial(int numSeconds)
    {
        LogEvent("Tutorial", "Quit", "TimeTaken", numSeconds);
    }

    public static void QuitLevel(string levelName, int numSeconds)
    {
        LogEvent("Level", "Quit", levelName, numSeconds);
    }

    public static void LevelStart(string levelname)
    {
        LogEvent("Level", "Start", levelname, 1);
    }

    /// <summary>
    /// Uses the three-argument LogEvent overload with no numeric value, as PurchaseBegin,
    /// PassMission, SkipMission, CloudRestore and LogError also do.
    /// </summary>
    public static void UnlockedLevel(string levelName)
    {
        LogEvent("Level", "Unlock", levelName);
    }

    public static void CrashCar(string levelname, int dist, int coins)
    {
        // One crash sends two events, told apart by suffixed labels: level "Desert" gives
        // "Desert-dist" and "Desert-coins", with distance and coins as the values.
        LogEvent("Level", "CarCrash", levelname + "-dist", dist);
        LogEvent("Level", "CarCrash", levelname + "-coins", coins);
    }

    public static void SeeAdInvoluntary(int secondsSinceLastAd, int lifetimeTotalAdsSeen)
    {
        LogEvent("Ads", "WatchInvoluntary", "SecondsSinceLastAd", secondsSinceLastAd);
        LogEvent("Ads", "WatchInvoluntary", "LifetimeTotalAdsSeen", lifetimeTotalAdsSeen);
    }

    public static void DoubleCoins(int numCoinsFromRace, int numCoinsTotal, int carsOwned)
    {
        // One event per figure, all sharing the "UseDoubler" action so they group together;
        // SkipCoinDoubler mirrors this with "SkipDoubler".
        LogEvent("Coins", "UseDoubler", "NumCoinsFromRace", numCoinsFromRace);
        LogEvent("Coins", "UseDoubler", "NumCoinsTotal", numCoinsTotal);
        LogEvent("Coins", "UseDoubler", "NumCarsOwned", carsOwned);
    }

    public static void SkipCoinDoubler(int numCoinsFromRace, int numCoinsTotal, int carsOwned)
    {
        LogEvent("Coins", "SkipDoubler", "NumCoinsFromRace", numCoinsFromRace);
        LogEvent("Coins", "SkipDoubler", "NumCoinsTotal", numCoinsTotal);
        LogEvent("Coins", "SkipDoubler", "NumCarsOwned", carsOwned);
    }

    public static void PurchaseCarWithCoins(int numCarsOwned)
    {
        // This overload uses only the car count; the string overload below puts the car name in
        // the label instead.
        LogEvent("Car", "PurchaseWithCoins", "NumCarsOwned", numCarsOwned);
    }

    public static void ClaimFreeCar(int numCarsOwned)
    {
        LogEvent("Coins", "ClaimFree", "NumCarsOwned", numCarsOwned);
    }

    public static void PurchaseBegin(string iAP_name)
    {
        // The IAP name goes into the action, not the label, so each product forms its own action
        // with the label "Begin".
        LogEvent("iAP", "Purchase - " + iAP_name, "Begin");
    }

    public static void PurchaseEnd(string status, string iAP_name, string iAP_type, float price, string sku)
    {
        // GetInt returns 0 when the key was never saved, so the first purchase gets number 1.
        int transactionID = PlayerPrefs.GetInt("transactionID");
        transactionID++;

        // Only the exact status "succeeded" saves the incremented number. For example, stored 4
        // means a success uses 5 and saves 5, while a failure leaves 4 stored, so the next success
        // also uses 5.
        if (status == "succeeded")
        {
            // The SKU, not the IAP name, goes into the action here, unlike PurchaseBegin.
            LogEvent("iAP", "Purchase - " + sku, status);
            LogTransaction(transactionID.ToString(), "Thumbdrift", 1.99, 0, 0);
            LogItem(transactionID.ToString(), iAP_name, sku, iAP_type, 1.99, 1);
            PlayerPrefs.SetInt("transactionID", transactionID);
        }
        else
        {
            LogEvent("iAP", "Purchase - " + sku, status);
        }
    }

    public static void PurchaseCarWithIAP(string carName, int numCarsOwned)
    {
        LogEvent("Car", "PurchaseWithIAP", carName, numCarsOwned);
    }

    public static void PurchaseCarWithCoins(string carName, int numCarsOwned)
    {
        LogEvent("Car", "PurchaseWithCoins", carName, numCarsOwned);
    }

    public static void PassMission(int missionNum)
    {
        // The mission number becomes the label text; mission 3 gives "3".
        LogEvent("Mission", "Pass", missionNum.ToString());
    }

    public static void SkipMission(int missionNum)
    {
        LogEvent("Mission", "Skip", missionNum.ToString());
    }

    public static void AcquireCoins(int amount, string itemID)
    {
        LogEvent("Coins", "Acquire", itemID, amount);
    }
    public static void SpendCoins(int amount, string itemID)
    {
        LogEvent("Coins", "Spend", itemID, amount);
    }

    public static void ShareImage(string carID, int distance)
    {
        LogEvent("Share", "Image", carID, distance);
    }

    public static void ShareVideo()
    {
        // Empty label with value 1, the same shape the Twitter unlock events use.
        LogEvent("Share", "Video", string.Empty, 1);
    }

    public static void ChangeLanguage(string lang)
    {
        LogEvent("Language", "Switch", lang, 1);
    }

    public static void RestorePurchasesCallback(string response)
    {
        LogEvent("RestorePurchases", "Callback", response, 1);
    }

    public static void RestorePurchasesBegin()
    {
        LogEvent("RestorePurchases", "Begin", "Begin", 1);
    }

    public static void CloudRestore(string status)
    {
        LogEvent("Load From Cloud", "Started", status);
    }

    public static void LogError(string inError)
    {
        LogEvent("ERROR", inError, string.Empty);
    }

    public static void Screen(string screenName)
    {
        LogScreen(screenName);
    }

    public static void StartTwitterCar()
    {
        LogEvent("TwitterUnlock", "Attempted", string.Empty, 1);
    }

    public static void AuthorizedWithTwitter()
    {
        LogEvent("TwitterUnlock", "Authorized", string.Empty, 1);
    }

    public static void TwitterCarSuccessful()
    {
        LogEvent("TwitterUnlock", "Success", string.Empty, 1);
    }
}
