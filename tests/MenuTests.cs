/*
 * Checks main-menu behaviour: which car the menu shows for a saved selection, how a missing car
 * asset and a stored bulletin or music setting are handled, how the start button steps a new
 * player through the starter car, tutorial and level select, and that menu links open URLs before
 * the back key quits.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Starts the scene with the given selected car plus any extra setup, then returns the ID of
	/// the car shown on the menu.
	/// </summary>
	static string car(string selected, System.Action more = null)
	{
		Scene.Start(() => { GE_GameSettings.selectedCar = selected; if (more != null) more(); });
		return Scene.screen.GetComponentInChildren<GE_PlayerCar>().carDataID;
	}

	[Fact]
	public void MainMenuBuildsCarBulletinAndMusic()
	{
		// An empty selection shows the starter Compact; Random with only Santa unlocked also
		// resolves to Santa.
		Assert.Equal("Compact", car(""));
		Assert.Equal(0.6f, MGSoundManager.instance.music.volume);
		Assert.Equal("Santa", car("Santa"));
		Assert.Equal("Santa", car("Random", () => GE_GameSettings.unlockCar("Santa")));
		// With Santa's asset registered as null, the start opens car select instead of the menu.
		Scene.Start(() => { GE_GameSettings.selectedCar = "Santa"; EngineHost.RegisterAsset("cars/santa", null); });
		Assert.IsType<UI_Screen_CarSelect>(Scene.screen);
		Scene.Start(() => { PlayerPrefs.SetString("bulletinTitle", "Road works"); PlayerPrefs.SetString("bulletinBody", "Track shut"); PlayerPrefs.SetInt("musicOn", 0); });
		string d = EngineHost.Display();
		Assert.Contains("\"Road works\"", d);
		Assert.Contains("\"Track shut\"", d);
		// The bulletin is shown once and then cleared from PlayerPrefs.
		Assert.Equal("", PlayerPrefs.GetString("bulletinTitle", "x") + PlayerPrefs.GetString("bulletinBody", "x"));
		Assert.False(MGSoundManager.instance.music.isPlaying);
		Assert.Equal(0f, MGSoundManager.instance.music.volume);
	}

	[Fact]
	public void StartButtonGivesStarterCarThenTutorialThenLevelSelect()
	{
		Scene.Start();
		Scene.Tap("gBtnplayBase");
		Assert.IsType<UI_Screen_LoadingCarSelect>(Scene.screen);
		EngineHost.Wait(0.2f);
		Assert.IsType<UI_Screen_CarSelect>(Scene.screen);
		Assert.True(GE_GameSettings.isCarOwned("Compact"));
		Assert.Equal("Compact", GE_GameSettings.selectedCar);
		Scene.Tap("gBtnBack");
		EngineHost.Wait(1f);
		Scene.Tap("gBtnplayBase");
		Assert.Null(Scene.screen);
		Assert.Equal(Data.Tracks.tutorial, GE_GameEngine.instance.level);
		GE_GameSettings.unlockCar("Santa");
		GE_GameEngine.instance.setGameoverUI();
		EngineHost.Wait(1f);
		Scene.Tap("gIconGameOverHome");
		EngineHost.Wait(1f);
		Scene.Tap("gBtnplayBase");
		Assert.IsType<UI_Screen_LevelSelect>(Scene.screen);
		// A player who already unlocked a first car gets car select with no car chosen.
		Scene.Start(() => PlayerPrefs.SetInt("didUnlockFirstCar", 1));
		Scene.Tap("gBtnplayBase");
		EngineHost.Wait(0.2f);
		Assert.IsType<UI_Screen_CarSelect>(Scene.screen);
		Assert.Equal("", GE_GameSettings.selectedCar);
	}

	[Fact]
	public void MenuLinksOpenUrlsAndBackKeyQuits()
	{
		Scene.Start();
		Scene.Tap("gRectangleBtn");
		Scene.Tap("gBtnTrailer");
		EngineHost.Key(KeyCode.Escape);
		Assert.Equal(new[] { "Application.OpenURL: http://www.moregames.example/games", "Application.OpenURL: http://tutorial.example/video", "Application.Quit" },
			EngineHost.log.FindAll(l => l.StartsWith("Application.")));
		Assert.True(EngineHost.quitRequested);
	}
}
