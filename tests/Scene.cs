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
		UI_Screen_CarSelect.setBackClass<UI_Screen_MainMenu>();
		GameScene.Build();
		if (beforeFirstFrame != null) beforeFirstFrame();
		EngineHost.Wait(1f);
	}

	public static MGUIScreenBase screen
	{
		get { return MGMenuSystem.instance.currentScreen; }
	}

	// The open screen's first object of that name, at any depth.
	public static MGBaseObject Find(string name)
	{
		return find(screen.transform, name);
	}

	static MGBaseObject find(Transform t, string name)
	{
		foreach (Transform child in t)
		{
			if (child.gameObject.name == name && child.GetComponent<MGBaseObject>() != null) return child.GetComponent<MGBaseObject>();
			MGBaseObject found = find(child, name);
			if (found != null) return found;
		}
		return null;
	}

	// A tap at the object's screen position.
	public static void Tap(MGBaseObject obj)
	{
		Vector3 p = MGMenuSystem.instance.uiCamera.WorldToScreenPoint(obj.transform.position);
		EngineHost.Tap(p.x, p.y);
	}

	public static void Tap(string name)
	{
		Tap(Find(name));
	}
}
