/*
 * Checks that notification screens show their texts, ignore an early tap, and on a tap after a
 * second move on to level select or game over.
 */
using Xunit;

public class NotificationTests
{
	static string open(System.Action<UI_Screen_Notification> fill)
	{
		MGMenuSystem.instance.openUIScreen<UI_Screen_Notification>();
		fill(UI_Screen_Notification.instance);
		// This tap comes before the one-second wait, so the notification must stay open.
		EngineHost.Tap(540, 960);
		Assert.IsType<UI_Screen_Notification>(Scene.screen);
		EngineHost.Wait(1f);
		string d = EngineHost.Display();
		EngineHost.Tap(540, 960);
		return d;
	}

	[Fact]
	public void NotificationsShowTextsAndLateTapMovesOn()
	{
		Scene.Start();
		string d = open(n => n.createLevelNotification("Track unlocked", "Try it now"));
		Assert.Contains("\"Track unlocked\"", d);
		Assert.Contains("\"Try it now\"", d);
		Assert.IsType<UI_Screen_LevelSelect>(Scene.screen);
		GE_Main.instance.startLevel(Data.Tracks.tutorial);
		d = open(n => n.createCarNotification(GE_Assets.instance.defaultCar.GetComponent<GE_PlayerCar>()));
		Assert.Contains("\"New car unlocked!\"", d);
		Assert.Contains("\"Compact\"", d);
		Assert.IsType<UI_Screen_Gameover>(Scene.screen);
	}
}
