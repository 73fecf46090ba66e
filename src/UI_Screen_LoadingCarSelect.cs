/*
 * Works like the plain loading screen but with a 0.05 s countdown, after which it opens the car
 * selection screen.
 */
using UnityEngine;

public class UI_Screen_LoadingCarSelect : UI_Screen_Thumbdrift_Base
{

	MGBaseObject _loadingSprite;
	float _loadStartTimer;
	float _timeToLoad = 0.05f;
	public UI_Screen_LoadingCarSelect(){}

	public override void init() {
		base.init ();

		_triggerMenuMusic = false;
        _handleBackButton = false;
	}

	protected override void createScreenArrangement(){
		resetAnimationData();

		_uiCamera.clearFlags = CameraClearFlags.SolidColor;

		animatedUIEnabledOnNewObjects = false;
		_loadingSprite = createSprite("preloaderGraphic");
		animatedUIEnabledOnNewObjects = true;


		_loadStartTimer = _timeToLoad;
	}
	public override void Update(){
		base.Update();

		if(_loadStartTimer > 0){
			_loadStartTimer -= MGTime.deltaTime;
		}
		else{
			proceedToMenu();
		}
	}
	void proceedToMenu(MGUIInteraction uii = null){

		// customInputVal is forwarded unchanged, so the car selection screen receives the same
		// value this screen holds.
		MGMenuSystem.instance.openUIScreen<UI_Screen_CarSelect>(customInputVal);
	}
}
