/*
 * Checks asset indexing and car loading from a main menu started in Japanese: fonts are set, every
 * car-list row is indexed by position, unlocking lowers the locked count, and successive partial
 * loads merge before a full load finishes over later frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AssetsTests
{
	[Fact]
	public void AssetsIndexFontAndLoadCars()
	{
		Scene.Start(() => PlayerPrefs.SetInt("chosenLanguage", (int)DTranslation.eLanguage.ja));
		Assert.IsType<UI_Screen_MainMenu>(Scene.screen);
		Assert.Equal("Roboto", MGTextField.defaultFont.name);
		GE_Assets a = GE_Assets.instance;
		Assert.Equal("DINAlternateBold", a.font_DINAlternateBold.name);
		CarStringData[] cars = new CarDataList().carData;
		Assert.Equal(cars.Length, a.carAmount);
		for (int i = 0; i < cars.Length; i++)
			Assert.Equal(cars[i].prefabName + cars[i].carDataID + i, a.carPrefabNames[i] + a.carDataIDs[i] + a.carIDToIndDict[cars[i].carDataID]);
		Assert.Equal(2, a.getNumLockedCarsFromSheet());
		GE_GameSettings.unlockCar("Compact");
		Assert.Equal(1, a.getNumLockedCarsFromSheet());
		a.LoadCarsSMG(false, new List<string> { "Santa" });
		a.LoadCarsSMG(false, new List<string> { "Santa", "Compact" });
		Assert.Equal("Compact Santa", string.Join(" ", a.loadedCarsList.ConvertAll(c => c.carDataID)));
		Assert.Equal(2, a.loadedCars.Count);
		a.LoadCars();
		// The full load is not done on return; a short wait lets it finish.
		Assert.False(a.carsLoaded);
		EngineHost.Wait(0.1f);
		Assert.True(a.carsLoaded);
		Assert.Equal("Compact Santa Random Pickup", string.Join(" ", a.loadedCarsList.ConvertAll(c => c.carDataID)));
		Assert.Equal(4, a.loadedCars.Count);
	}
}
