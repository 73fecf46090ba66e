/*
 * Screen that adds only a back button to the shared base arrangement.
 */
using UnityEngine;

public class UI_Screen_GameSocial : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_GameSocial () {}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
	}
}
