/*
 * Shows the base screen layout with a back button; Update only defers to the base class.
 */
using UnityEngine;

public class UI_Screen_Missions : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_Missions () {}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
	}

	public override void Update(){


		base.Update();
	}
}
