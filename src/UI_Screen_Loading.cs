/*
 * Shows one preloader sprite on a solid-colour camera and counts down a short timer in Update.
 * When the timer runs out, it opens the screen type held in the static followUpScreen, which is
 * read only at that moment.
 */
using UnityEngine;

public class UI_Screen_Loading : UI_Screen_Thumbdrift_Base
{
	public static System.Type followUpScreen;

	MGBaseObject _loadingSprite;
	float _loadStartTimer;
	float _timeToLoad = 0.1f;
	public UI_Screen_Loading(){}

	public override void init() {
		base.init ();

		_triggerMenuMusic = false;
        _handleBackButton = false;
		triggerSoundOnOpen = false;

	}

	protected override void createScreenArrangement(){
		resetAnimationData();

		_uiCamera.clearFlags = CameraClearFlags.SolidColor;

		// UI animation is off only while the preloader sprite is created, so it appears in place;
		// objects made later animate again.
		animatedUIEnabledOnNewObjects = false;
		_loadingSprite = createSprite("preloaderGraphic");
		animatedUIEnabledOnNewObjects = true;


		_loadStartTimer = _timeToLoad;
	}
	public override void Update(){
		base.Update();

		// With _timeToLoad at 0.1 and frames of about 0.016 s, the timer reaches zero after
		// roughly seven frames.
		if(_loadStartTimer > 0){
			_loadStartTimer -= MGTime.deltaTime;
		}
		else{
			proceedToMenu();
		}
	}
	void proceedToMenu(MGUIInteraction uii = null){
		MGMenuSystem.instance.openUIScreen(followUpScreen, string.Empty);
	}
}
