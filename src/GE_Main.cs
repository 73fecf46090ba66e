/*
 * init first calls the base init, then loads the main assets and registers each track's
 * leaderboard with game services. It then records restored purchases into saved settings and
 * initialises advertising and social services. Last, it opens the loading screen with the main
 * menu set as the screen that follows. startLevel destroys the running GE_GameEngine, if any, and
 * makes a new one on the chosen track.
 */
using UnityEngine;

public class GE_Main : MGMain
{
	public static GE_Main instance { get; private set; }

	public bool hasVisitedMainMenu;
	public string GETPOSTResults = string.Empty;
	public string vnum = "1.0.0";
	public Data.Tracks currentLevel;

	public override void init()
	{
		base.init();
		instance = this;

		GE_Assets.instance.loadMainAssets();

		// Leaderboard ids are passed in TrackData order.
		string[] leaderboardIDs = new string[Data.TrackData.Length];
		for(int i = 0; i < leaderboardIDs.Length; i++)
		{
			leaderboardIDs[i] = Data.TrackData[i].leaderboardID;
		}
		MGGameServices.Initialize(leaderboardIDs);

		MGIAP.PurchasesRestored += handlePurchaseRestored;
		MGIAP.BailInit();
		GE_Advertising.Instance.init(new string[] { "YOUR_IOS_APP_KEY", "YOUR_ANDROID_APP_KEY" }, new string[] { "YOUR_ANDROID_INTERSTITIAL_ID" });
		MGSocial.Initialize();

		// Set before the loading screen opens.
		UI_Screen_Loading.followUpScreen = typeof(UI_Screen_MainMenu);
		MGMenuSystem.instance.openUIScreen<UI_Screen_Loading>();
	}

	void handlePurchaseRestored(IAP_GENERIC_STATE state, string productID)
	{
		GE_GameSettings.setItemPurchaseded(productID);
	}

	public void startLevel(Data.Tracks level)
	{
		currentLevel = level;
		MGMenuSystem.instance.closeUIScreen();
		// Destroys the current engine, if there is one, before the new one is created.
		closeGame(false, true);
		GE_GameEngine engine = new GameObject("GE_GameEngine").AddComponent<GE_GameEngine>();
		// Setting level also fills the engine's currentLevel row from Data.TrackData.
		engine.level = level;
	}

	public void closeGame(bool toSettings, bool endRun)
	{
		if(endRun && GE_GameEngine.instance != null)
		{
			Destroy(GE_GameEngine.instance.gameObject);
		}
	}
}
