/*
 * Exercises the menu framework's screen navigation: buttons firing on release and only while
 * visible, the Escape key walking back through earlier screens without quitting, back buttons on
 * the missions and other-games screens, and the loading screen switching to its follow-up after a
 * delay.
 */
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	static MGMenuSystem menu { get { return MGMenuSystem.instance; } }

	[Fact]
	public void AButtonRunsItsActionOnReleaseUnlessHidden()
	{
		Scene.Start();
		MGBaseObject cog = Scene.Find("gBtnCog");
		Vector3 p = menu.uiCamera.WorldToScreenPoint(cog.transform.position);
		// Neither this off-target tap nor the tap on the hidden cog may open settings.
		EngineHost.Tap(p.x, p.y + 100f);
		cog.visible = false;
		Scene.Tap(cog);
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		cog.visible = true;
		Scene.Tap(cog);
		Assert.IsType<UI_Screen_Settings>(Scene.screen);
	}

	[Fact]
	public void TheBackKeyReturnsAlongTheTrail()
	{
		Scene.Start();
		Scene.Tap("gBtnAbout");
		menu.openUIScreen<UI_Screen_Missions>();
		EngineHost.Key(KeyCode.Escape);
		Assert.IsType<UI_Screen_About>(Scene.screen);
		EngineHost.Key(KeyCode.Escape);
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		Assert.False(EngineHost.quitRequested);
	}

	[Fact]
	public void MissionsAndOtherGamesTapBackToTheScreenBefore()
	{
		Scene.Start();
		menu.openUIScreen<UI_Screen_Missions>();
		Scene.Tap("gBtnBack");
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		Scene.Tap("gBtnCog");
		menu.openUIScreen<UI_Screen_OtherGames>();
		Scene.Tap("gBtnBack");
		Assert.IsType<UI_Screen_Settings>(Scene.screen);
	}

	[Fact]
	public void LoadingOpensItsFollowUpScreenAfterItsDelay()
	{
		Scene.Start();
		UI_Screen_Loading.followUpScreen = typeof(UI_Screen_About);
		menu.openUIScreen<UI_Screen_Loading>();
		// Five frames are not long enough for the loading delay; the 0.1 s wait below is.
		for (int i = 0; i < 5; i++) EngineHost.Frame();
		Assert.IsType<UI_Screen_Loading>(Scene.screen);
		EngineHost.Wait(0.1f);
		Assert.IsType<UI_Screen_About>(Scene.screen);
	}
}
