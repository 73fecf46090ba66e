/*
 * Plays runs to game over and checks the screen's results and buttons: a helper sets coins and
 * distance and opens the screen, then each test taps through coin counting and share rewards,
 * records, the video retry counter, a failed remove-ads purchase, and back paths from replay,
 * settings and car select until the menu quits.
 */
using UnityEngine;
using Xunit;

public class GameoverTests
{
	/// <summary>
	/// Sets the run's results on the live engine, opens game over and waits a second for the screen
	/// to build.
	/// </summary>
	static void end(int coins, int mission, float dist)
	{
		GE_GameEngine e = GE_GameEngine.instance;
		e.coinsCollected = coins;
		e.coinsFromMission = mission;
		e.playerDist = dist;
		e.setGameoverUI();
		EngineHost.Wait(1f);
	}

	static string text(MGBaseObject o)
	{
		// Reads the first text field under the object.
		return o.GetComponentInChildren<MGTextField>().uText.text;
	}

	[Fact]
	public void PremiumRunCountsCoinsSharesOnceAndGoesHome()
	{
		Scene.Start(() => SA.Android.Vending.Billing.AN_Billing.Inventory.AddPurchase("gopremium"));
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		end(30, 5, 1000);
		// Coins are banked at once: the saved total is already 70 and the engine's run count is
		// cleared.
		Assert.Equal(70, GE_GameSettings.numCoins);
		Assert.Equal(0, GE_GameEngine.instance.getNumCoinsTotal());
		Assert.Contains("\"NEW RECORD!\"", EngineHost.Display());
		Assert.NotNull(Scene.Find("gWarningMarker"));
		Assert.Null(Scene.Find("gRectangleBtn"));
		Assert.False(Scene.Find("gIconReplaykit").visible);
		MGBaseObject badge = Scene.Find("gSliderHandle"), total = Scene.Find("gCoinIcon").transform.parent.GetComponent<MGBaseObject>();
		// The total starts at 0 and the badge holds all 70 coins still to count up.
		Assert.Equal("0+70", text(total) + text(badge));
		EngineHost.Wait(1.5f);
		int counted = int.Parse(text(total)), left = int.Parse(text(badge));
		// Midway the counter has moved some coins across, but the two still sum to 70.
		Assert.True(counted > 0 && left < 70 && counted + left == 70);
		EngineHost.Wait(12f);
		Assert.Equal("70+0", text(total) + text(badge));
		Assert.False(badge.gameObject.activeSelf);
		// Sharing twice pays the 100-coin bonus once (70 to 170); a coin badge reappears only
		// after the first return.
		for (int i = 0; i < 2; i++)
		{
			Scene.Tap("gIconGameOverShare_android");
			Assert.IsType<UI_Screen_Replay>(Scene.screen);
			EngineHost.Wait(0.5f);
			Scene.Tap("gIconGameOverShare_android");
			EngineHost.Wait(1f);
			Assert.IsType<UI_Screen_Gameover>(Scene.screen);
			Assert.Equal(170, GE_GameSettings.numCoins);
			Assert.Equal(i == 0, Scene.Find("gSliderHandle") != null);
		}
		Scene.Tap("gBtnplayBase");
		Assert.Null(Scene.screen);
		Assert.Equal(0f, GE_GameEngine.instance.getPlayerDist());
		// With the timer's last-seen value set to the latest possible date, the next game over
		// shows no warning marker.
		PlayerPrefs.SetString("timerLastSeen", System.DateTime.MaxValue.Ticks.ToString());
		end(0, 0, 500);
		Assert.DoesNotContain("NEW RECORD", EngineHost.Display());
		Assert.Equal(1000f, GE_GameSettings.getDistanceRecord(Data.Tracks.tutorial));
		Assert.True(GE_GameSettings.hasPlayedTutorial);
		Assert.Null(Scene.Find("gWarningMarker"));
		Scene.Tap("gIconGameOverHome");
		Assert.Null(GE_GameEngine.instance);
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
	}

	[Fact]
	public void FixedTrackRetryNotifierCustomiseAndRemoveAds()
	{
		// Today's free-car day, 500 coins and an owned Compact set up the fixed-track case before
		// the first frame.
		Scene.Start(() => { PlayerPrefs.SetString("freeCarDay", System.DateTime.Today.ToString("yyyyMMdd")); GE_GameSettings.addCoins(500); GE_GameSettings.unlockCar("Compact"); });
		GE_Main.instance.startLevel(Data.Tracks.daytona);
		end(0, 0, 900);
		string d = EngineHost.Display();
		Assert.Contains("\"Watch a video to try again\"", d);
		Assert.DoesNotContain("NEW RECORD", d);
		Assert.Null(Scene.Find("gWarningMarker"));
		Assert.Null(Scene.Find("gRectangleBtn"));
		Scene.Tap("gBtnplayBase");
		Assert.Equal(1, PlayerPrefs.GetInt("daytonaReplays", 0));
		// After one retry the video offer and play button are gone and the replay count is back to
		// 0.
		end(1, 0, 100);
		Assert.DoesNotContain("Watch a video", EngineHost.Display());
		Assert.False(Scene.Find("gBtnplayBase").visible);
		Assert.Equal(0, PlayerPrefs.GetInt("daytonaReplays", 1));
		Assert.NotNull(Scene.Find("gWarningMarker"));
		Scene.Tap("gIconCustomizeGameover");
		Assert.Null(GE_GameEngine.instance);
		Assert.IsType<UI_Screen_LoadingCarSelect>(Scene.screen);
		EngineHost.Wait(0.2f);
		Scene.Tap("gBtnBack");
		Assert.IsType<UI_Screen_LevelSelect>(Scene.screen);
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		end(0, 0, 0);
		MGBaseObject btn = Scene.Find("gRectangleBtn");
		System.Func<float> alpha = () => btn.GetComponent<MeshFilter>().mesh.colors[0].a;
		string got = "";
		// Records state, product and whether the button is dimmed to half alpha while the purchase
		// is pending.
		System.Action<IAP_GENERIC_STATE, string> h = (s, id) => got += s + id + (alpha() == 0.5f) + ";";
		MGIAP.TransactionComplete += h;
		Scene.Tap(btn);
		Scene.Tap(btn);
		MGIAP.TransactionComplete -= h;
		// Both taps fail, each seen while the button is dimmed, and it returns to full alpha with
		// no premium bought.
		Assert.Equal("failedgopremiumTrue;failedgopremiumTrue;", got);
		Assert.Equal(1f, alpha());
		Assert.False(GE_GameSettings.hasPurchasediAP("gopremium"));
	}

	[Fact]
	public void BackFromReplayLevelSelectAndSettingsLeadsOnAndTheMenuQuits()
	{
		Scene.Start();
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		end(0, 0, 100);
		Scene.Tap("gIconGameOverShare_android");
		EngineHost.Wait(0.5f);
		Scene.Tap("gIconGameOverShare_android");
		EngineHost.Wait(1f);
		Scene.Tap("gIconGameOverHome");
		EngineHost.Key(KeyCode.Escape);
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		Assert.True(EngineHost.quitRequested);
		Scene.Start();
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		end(0, 0, 100);
		Scene.Tap("gIconGameOverShare_android");
		Scene.Tap("gBtnBack");
		Assert.IsType<UI_Screen_Gameover>(Scene.screen);
		((UI_Screen_Gameover)Scene.screen).GoToSettings();
		EngineHost.Key(KeyCode.Escape);
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		end(0, 0, 100);
		Scene.Tap("gIconCustomizeGameover");
		EngineHost.Wait(0.2f);
		Scene.Tap("gBtnBack");
		// Back from car select reaches level select, and back again reaches the main menu.
		Scene.Tap("gBtnBack");
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		// The framework's back handling replaces the menu, whose own back key still runs in that frame.
		EngineHost.Key(KeyCode.Escape);
		Assert.True(EngineHost.quitRequested);
	}
}
