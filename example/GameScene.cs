/*
 * Registers, by path with EngineHost, every asset the game loads: sheet textures with generated
 * frame lists, sound clips, one car object per CarDataList entry, and two prefab objects. It then
 * creates the main object, and its components start the game. Build resets the host before any of
 * this. The cars are built before GE_Assets is filled, so the first one can become defaultCar.
 * Program.Main calls Build once and then drives frames.
 */
using System.Collections.Generic;
using UnityEngine;

// Builds in code what the engine's scene file and Resources folders would hold: the game's main object
// with its inspector values, and blank placeholder assets.
public static class GameScene
{
	/// <summary>
	/// Each row is one sprite sheet: the first string names the sheet and the rest name its frames
	/// in order. A row holding only a name still gets a texture and an empty frame list.
	/// </summary>
	static readonly string[][] _sheets =
	{
		new[] { "sheet_ui_preloader", "preloaderGraphic" },
		new[] { "sheet_ui_bg", "gBG" },
		new[] { "sheet_ui_title", "gMainLogo" },
		new[] { "sheet_ui_menu", "gBtnplayBase", "gBtnPlayIcon", "g256Square", "gBtnTrophy", "gBtnCog", "gBtnAbout", "gBtnTrailer", "gSquareBtn",
			"gRectangleBtn", "gBtnBack", "gBtnMedWhite", "gSliderHandle", "gWarningMarker" },
		new[] { "sheet_ui_dm", "gIconTrophy", "gCoinIcon", "gRespawnIcon", "gIconReplaykit", "gIconGameOverShare_android", "gIconCustomizeGameover",
			"gIconGameOverHome", "gIconGameOverLeaderboard" },
		new[] { "sheet_ui_levelSelect" },
		new[] { "sheet_gp_01" },
		new[] { "sheet_ui_sponsorLogos" },
		new[] { "sheet_ui_largeThings" },
	};

	/// <summary>
	/// Each clip is created with the same name it is registered under after "sound/".
	/// </summary>
	static readonly string[] _sounds = { "td_menuloop", "menuOpen", "coinCollect", "hornMini" };

	public static GameObject Build()
	{
		// Called before any asset or object is created here.
		EngineHost.Reset();
		// The game's products, as the store's console lists them.
		SA.Android.Vending.Billing.AN_Billing.Inventory.AddProduct(MGIAP.GO_PREMIUM, "$1.99");
		SA.Android.Vending.Billing.AN_Billing.Inventory.AddProduct(MGIAP.PIGGY_BANK, "$0.99");
		foreach (string[] sheet in _sheets)
		{
			// Blank 256 x 256 frames, eight to a row of a 2048 x 2048 texture.
			var frames = new System.Text.StringBuilder();
			// Starting at 1 skips the sheet name. For "gBtnBack" at i = 10, (i - 1) = 9 gives x =
			// 1 * 256 = 256 and y = 1 * 256 = 256, so its line reads "gBtnBack 256 256 256 256".
			for (int i = 1; i < sheet.Length; i++)
				frames.Append(sheet[i]).Append(' ').Append((i - 1) % 8 * 256).Append(' ').Append((i - 1) / 8 * 256).Append(" 256 256\n");
			// The texture and its "_frames" text share the sheet name under "spritesheets/". These
			// are the two paths MGAtlasLoader.loadSheet builds when its folder is "spritesheets/".
			EngineHost.RegisterAsset("spritesheets/" + sheet[0], new Texture2D(2048, 2048) { name = sheet[0] });
			EngineHost.RegisterAsset("spritesheets/" + sheet[0] + "_frames", new TextAsset(frames.ToString()) { name = sheet[0] + "_frames" });
		}
		foreach (string sound in _sounds)
			EngineHost.RegisterAsset("sound/" + sound, AudioClip.Create(sound));

		// Stays null only if carData is empty; otherwise it holds the car built for the first
		// entry, which later becomes defaultCar.
		Transform firstCar = null;
		int order = 0;
		foreach (CarStringData data in new CarDataList().carData)
		{
			// order++ passes 0, 1, 2, 3 in list order, and each value becomes that car's
			// sortOrder.
			Transform car = buildCar(data, order++);
			if (firstCar == null) firstCar = car;
		}

		// Components go on in this order: GE_Assets, filled in full, then GE_Advertising, then
		// GE_Timer, and GE_Main last.
		var main = new GameObject("GE_Main");
		GE_Assets assets = main.AddComponent<GE_Assets>();
		assets.color_UI_beige = new Color(0.96f, 0.91f, 0.8f);
		assets.color_UI_gold = new Color(1f, 0.8f, 0.2f);
		assets.color_UI_darkGrey = new Color(0.2f, 0.2f, 0.2f);
		// Each font list holds a single English entry.
		assets.fonts_roboto = new List<GE_Assets.LocalisedFont> { new GE_Assets.LocalisedFont { font = new Font("Roboto"), lang = DTranslation.eLanguage.en } };
		assets.fonts_DIN = new List<GE_Assets.LocalisedFont> { new GE_Assets.LocalisedFont { font = new Font("DINAlternateBold"), lang = DTranslation.eLanguage.en } };
		assets.defaultCar = firstCar;
		var carCam = new GameObject("carCam");
		carCam.AddComponent<Camera>();
		// carCam and uiSmokeParticles are registered as prefabs, and GE_Assets keeps the
		// transforms of those same objects.
		EngineHost.RegisterAsset("prefabs/carCam", carCam);
		assets.carCam = carCam.transform;
		var smoke = new GameObject("uiSmokeParticles");
		EngineHost.RegisterAsset("prefabs/uiSmokeParticles", smoke);
		assets.uiSmokeParticles = smoke.transform;
		main.AddComponent<GE_Advertising>();
		main.AddComponent<GE_Timer>();
		main.AddComponent<GE_Main>();
		return main;
	}

	/// <summary>
	/// Builds and registers one car under "cars/" + prefabName. The car has its GE_PlayerCar
	/// values, a wheel_fl_parent holding wheel_fl, a wheel_rl, a collider child and a
	/// GE_InvisCollider.
	/// </summary>
	static Transform buildCar(CarStringData data, int order)
	{
		var car = new GameObject(data.prefabName);
		GE_PlayerCar pc = car.AddComponent<GE_PlayerCar>();
		pc.carDataID = data.carDataID;
		pc.carDisplayName = data.carDataID;
		pc.sortOrder = order;
		pc.showSmokeInMainMenu = true;
		pc.w_model_fl_parent = child("wheel_fl_parent", car.transform);
		// wheel_fl goes under its parent rather than under the car, because
		// GE_PlayerCar.MenuSpinWheels turns each child of w_model_fl_parent.
		child("wheel_fl", pc.w_model_fl_parent.transform);
		pc.w_model_rl = child("wheel_rl", car.transform);
		pc.colliderObj = child("collider", car.transform);
		car.AddComponent<GE_InvisCollider>();
		EngineHost.RegisterAsset("cars/" + data.prefabName, car);
		return car.transform;
	}

	static GameObject child(string name, Transform parent)
	{
		var go = new GameObject(name);
		// false keeps the child's local position, rotation and scale instead of preserving its
		// world values.
		go.transform.SetParent(parent, false);
		return go;
	}
}
