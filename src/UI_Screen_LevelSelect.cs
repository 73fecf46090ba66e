/*
 * Screen that adds a back button to the shared base arrangement; back always opens the main menu.
 */
using UnityEngine;

public class UI_Screen_LevelSelect : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_LevelSelect () {}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
	}

	protected override void handleBack(MGUIInteraction uii){
		MGMenuSystem.instance.openUIScreen<UI_Screen_MainMenu>();
	}
}
