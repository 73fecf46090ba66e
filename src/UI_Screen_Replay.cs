/*
 * Screen with a back button and a share button, both leading back to the game over screen. Share
 * subscribes for one completion and sends a new screen-sized texture with a caption. On completion
 * it unsubscribes and opens game over with "didShare".
 */
using UnityEngine;

public class UI_Screen_Replay : UI_Screen_Thumbdrift_Base
{
	public UI_Screen_Replay () {}

	public override void init() {
		base.init ();

		// Kept out of the navigation trail, as the game over is.
		validInScreenNavTrail = false;
	}

	protected override void createScreenArrangement(){
		base.createScreenArrangement ();

		createBackBtn(false);
		createButtonSprite("gIconGameOverShare_android", handleShare);
	}

	protected override void handleBack(MGUIInteraction uii){
		MGMenuSystem.instance.openUIScreen<UI_Screen_Gameover>();
	}

	void handleShare(MGUIInteraction uii){
		MGSocial.ShareComplete += handleShareComplete;
		MGSocial.ShareImage("My best run", new Texture2D(Screen.width, Screen.height));
	}

	void handleShareComplete(){
		MGSocial.ShareComplete -= handleShareComplete;
		MGMenuSystem.instance.openUIScreen<UI_Screen_Gameover>("didShare");
	}
}
