using UnityEngine;

// Builds the example's scene afresh, with the outside stand-ins reset, and runs it to the main menu.
public static class Scene
{
	public static void Start(System.Action beforeFirstFrame = null)
	{
		IronSource.reset();
		SA.Android.Vending.Billing.AN_Billing.Reset();
		SA.Android.GMS.Auth.AN_GoogleSignIn.Reset();
		SA.Android.GMS.Games.AN_Games.Reset();
		GameScene.Build();
		if (beforeFirstFrame != null) beforeFirstFrame();
		EngineHost.Wait(1f);
	}
}
