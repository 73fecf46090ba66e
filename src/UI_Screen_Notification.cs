/*
 * Full-screen overlay reachable through a static instance set in init. Callers fill it with
 * createLevelNotification or createCarNotification, each of which clears earlier objects first.
 * Update accumulates _clickTimer. A release after more than half a second goes to the game-over UI
 * when a game engine exists, otherwise to level select. Earlier releases fall through to base
 * handling.
 */
using UnityEngine;

public class UI_Screen_Notification : UI_Screen_Thumbdrift_Base
{
	static UI_Screen_Notification _instance;

	public UI_Screen_Notification(){}

	public override void init() {
		_triggerMenuMusic = false;
		base.init ();
		// Each init overwrites _instance, so instance returns the most recently initialised
		// notification screen and is null before any init.
		_instance = this;

	}

	public static UI_Screen_Notification instance{
		get{
			return _instance;
		}
	}

	protected override void createScreenArrangement(){

		// _useBG is cleared before the base arrangement runs so the base call sees it.
		_useBG = false;
		base.createScreenArrangement();
		// Resetting the timer here makes the half-second guard count from when the screen is
		// arranged.
		_clickTimer = 0f;



	}

	float _clickTimer;

	public override bool handleUp(int tID, Vector3 tPosition){
		// A release at 0.3 s, for example, is passed to the base handler instead of closing the
		// notification.
		if(_clickTimer > 0.5f){
			if(GE_GameEngine.instance != null){
				GE_GameEngine.instance.setGameoverUI();
				return true;
			}

			MGMenuSystem.instance.openUIScreen<UI_Screen_LevelSelect>();
			return true;
		}

		return base.handleUp(tID, tPosition);
	}




	public void createLevelNotification(string title, string body, string customULSprite = ""){
		// Resetting the slam stack and destroying existing objects lets repeated calls replace the
		// content rather than pile it up.
		_hSlamIntroStack = 0f;

		destructObjects();

		MGBaseObject ul = null;

		if(customULSprite != string.Empty){
			ul = addHorizontalSlamItem(customULSprite, new Vector3(0f, 0f, 15f));
			// The custom sprite spans 1.1 times the screen width relative to its baseW, then its
			// height is reduced by 15%.
			ul.s = (rightBorder * 2f) / ul.baseW * 1.1f;
			ul.sy *= 0.85f;
		}


		MGBaseObject ob = addHorizontalSlamItem("g256Square", new Vector3(0f, 0f, 25f));
		MGMeshUtil.setMeshColor(ob, new Color(0f, 0f, 0f, 0.75f));
		// Stretches the 256-unit square to cover the screen; for example, borders 640 and 360 give
		// sx 10 and sy 5.625.
		ob.sx = rightBorder * 2f / 256f * 2f;
		ob.sy = topBorder * 2f / 256f * 2f;

		MGTextField header = createText(title, MGTextField.hAlign.center, MGTextField.vAlign.center, null, null, 64);
		header.y = 25f;

		// Adds a half-transparent black drop shadow offset 2.5 right and 4 down; the description
		// gets the same shadow.
		UnityEngine.UI.Shadow sdw = header.gameObject.AddComponent<UnityEngine.UI.Shadow>();
		sdw.effectColor = new Color(0f, 0f, 0f, 0.5f);
		sdw.effectDistance = new Vector2(2.5f, -4f);


		MGTextField description = createText(body, MGTextField.hAlign.center, MGTextField.vAlign.center, null, null, 48);
		description.y = header.y - header.h2 - description.h2 - 8f;

		sdw = description.gameObject.AddComponent<UnityEngine.UI.Shadow>();
		sdw.effectColor = new Color(0f, 0f, 0f, 0.5f);
		sdw.effectDistance = new Vector2(2.5f, -4f);

	}


	public void createCarNotification(GE_PlayerCar car){
		_hSlamIntroStack = 0f;

		destructObjects();

		MGBaseObject ul = null;

		ul = addHorizontalSlamItem("g256Square", new Vector3(0f, 0f, 15f));
		MGMeshUtil.setMeshColor(ul, GE_Assets.instance.color_UI_darkGrey);

		ul.sx = (rightBorder * 2f) / ul.baseW * 1.1f;
		ul.sy = 1f;

		MGBaseObject ob = addHorizontalSlamItem("g256Square", new Vector3(0f, 0f, 25f));
		MGMeshUtil.setMeshColor(ob, new Color(0f, 0f, 0f, 0.75f));
		ob.sx = rightBorder * 2f / 256f * 2f;
		ob.sy = topBorder * 2f / 256f * 2f;

		MGTextField header = createText(GE_CopyDeck.NewCarUnlocked, MGTextField.hAlign.left, MGTextField.vAlign.center, null, null, 64);
		header.ly = -35f;
		// The left-aligned header is offset by -0.4 times ul.w, and the car name below reuses the
		// same lx.
		header.lx = -ul.w * 0.4f;

		UnityEngine.UI.Shadow sdw = header.gameObject.AddComponent<UnityEngine.UI.Shadow>();
		sdw.effectColor = new Color(0f, 0f, 0f, 0.5f);
		sdw.effectDistance = new Vector2(2.5f, -4f);

		MGTextField description = createText(car.carDisplayName, MGTextField.hAlign.left, MGTextField.vAlign.center, null, null, 48);
		description.y = header.y - header.h2 - description.h2 - 8f;
		description.lx = header.lx;

		sdw = description.gameObject.AddComponent<UnityEngine.UI.Shadow>();
		sdw.effectColor = new Color(0f, 0f, 0f, 0.5f);
		sdw.effectDistance = new Vector2(2.5f, -4f);

		// A fully transparent square serves as the parent for a copy of the car, placed to one
		// side and scaled up.
		MGBaseObject ob2 = addHorizontalSlamItem("g256Square", new Vector3(0f, 0f, 25f));
		MGMeshUtil.setMeshColor(ob2, new Color(0f, 0f, 0f, 0f));
		GE_PlayerCar cara = createObj<GE_PlayerCar>(car.transform);
		// Disabling the car component and hiding its collider object keeps the copy as a still
		// display.
		cara.enabled = false;
		cara.colliderObj.SetActive(false);

		cara.transform.parent = ob2.transform;
		cara.transform.localPosition = new Vector3(210f, -60f, -275f);
		cara.transform.localRotation = Quaternion.Euler(5f, 200f, 15f);
		cara.s = 100f;

		// The layer change is recursive, so every part of the copied car moves to "MGUI".
		MGTools.recursiveLayerChange(cara.transform, "MGUI");

	}

	public override void Update(){
		base.Update();

		// The timer only grows while the screen updates and is reset each time the arrangement is
		// rebuilt.
		_clickTimer += MGTime.deltaTime;
	
	}
}
