/*
 * Car selection screen. Back opens the screen type last given to setBackClass, which is the main
 * menu by default. When opened with the input "firstTime", it unlocks and selects the first car in
 * the data and stores the didUnlockFirstCar flag.
 */
using UnityEngine;

public class UI_Screen_CarSelect : UI_Screen_Thumbdrift_Base
{
	static System.Type _backClass = typeof(UI_Screen_MainMenu);

	public UI_Screen_CarSelect () {}

	public static void setBackClass<T>(){
		_backClass = typeof(T);
	}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		// The main menu's start button sends "firstTime": the player gets the starter car.
		if(customInputVal == "firstTime"){
			string starterCar = Data.Cars[0].DataID;
			GE_GameSettings.unlockCar(starterCar);
			GE_GameSettings.selectedCar = starterCar;
			MGLocalStorage.setInt("didUnlockFirstCar", 1);
			setCustomInputVal(string.Empty);
		}

		createBackBtn(false);
	}

	protected override void handleBack(MGUIInteraction uii){
		MGMenuSystem.instance.openUIScreen(_backClass, null);
	}
}
