using UnityEngine;

public class UI_Screen_Settings : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_Settings () {}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
	}
}
