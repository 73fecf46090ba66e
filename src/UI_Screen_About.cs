/*
 * Screen that adds a back button to the shared base arrangement.
 */
using UnityEngine;

public class UI_Screen_About : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_About () {}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
	}
}
