/*
 * Builds the title screen: it sets the menu music from a stored setting and loads the selected car
 * into a UI layer, sliding it toward carEndPos each Update. It can show a server bulletin and lays
 * out the play and menu buttons in one of two layouts, chosen by
 * GE_GameSettings.showFailyBrakesButton. The play handler routes by stored progress and the
 * calendar date to car selection, the tutorial level or level select. Escape quits the
 * application.
 */
using UnityEngine;

public class UI_Screen_MainMenu : UI_Screen_Thumbdrift_Base
{
	MGBaseObject _carCam;

	GE_PlayerCar car;
	/// <summary>
	/// The car starts at x -135 and eases toward carEndPos at x 28. A car with a non-zero
	/// carMainMenuPosition replaces carEndPos.
	/// </summary>
	Vector3 carStartPos = new Vector3(-135f, 805f, 234f);
	Vector3 carEndPos = new Vector3(28f, 805f, 234f);

	public UI_Screen_MainMenu(){}

	public override void init() {
		base.init ();

		triggerSoundOnOpen = false;
	}

	protected override void createScreenArrangement(){
		base.createScreenArrangement();

		resetAnimationData();

		GE_Main.instance.hasVisitedMainMenu = true;

		// The stored flag defaults to 1, so music plays when the setting was never saved. When
		// off, the volume is set to 0 and no track is started.
		if(MGLocalStorage.getInt("musicOn", 1) > 0){
			MGSoundManager.instance.setMusic("td_menuloop", true);
			MGSoundManager.instance.ChangeMusicVolume(0.6f);
		}
		else{
			MGSoundManager.instance.ChangeMusicVolume(0f);
		}

		animatedUIEnabledOnNewObjects = true;
		_bgExposureMax = 0.5f;

		Transform carPrefab = null;

		string nameOfCarToLoad = string.Empty;

		// Chooses the car prefab. "Random" with a random id other than -1 uses that index
		// directly. Any other non-empty id maps through carIDToIndDict to a prefab name. An empty
		// id uses defaultCar.
		int randInd = GE_GameSettings.GetRandomCarID;
		if(GE_GameSettings.selectedCar == "Random" && randInd != -1){
			nameOfCarToLoad = GE_Assets.instance.carPrefabNames[randInd];

			carPrefab = Resources.Load<Transform>("cars/"+ nameOfCarToLoad);
		}
		else if(GE_GameSettings.selectedCar != string.Empty){
			nameOfCarToLoad = GE_Assets.instance.carPrefabNames[GE_Assets.instance.carIDToIndDict[GE_GameSettings.selectedCar]];

			carPrefab = Resources.Load<Transform>("cars/"+ nameOfCarToLoad);

		} else {
			carPrefab = GE_Assets.instance.defaultCar;
		}

		// Resources.Load yields null when no asset exists under "cars/<name>". In that case the
		// screen switches to car selection and stops before building anything else.
		if(carPrefab == null){
			Debug.LogError("### selected car could not be found, returning to car selector");
			MGMenuSystem.instance.openUIScreen<UI_Screen_CarSelect>();
			return;
		}

		car = createObj<GE_PlayerCar>(carPrefab);
		// Only the front-left wheel parent is turned 45 degrees, so the car appears to be
		// steering.
		car.w_model_fl_parent.transform.localEulerAngles = new Vector3(0f, -45f, 0f);
		// The layer change is recursive, so wheels and other child objects move to "carUI" along
		// with the body.
		MGTools.recursiveLayerChange(car.transform, "carUI");

		GE_InvisCollider co = car.gameObject.GetComponent<GE_InvisCollider>();

		Destroy(co);

		car.isInUI = true;
		car.transform.localPosition = carStartPos;
		car.transform.localEulerAngles = new Vector3(314f, 335f, 19f);
		car.transform.localScale = Vector3.one * 45f;


		car.spinWheels = true;

		if(car.carMainMenuPosition != Vector3.zero){
			carEndPos = car.carMainMenuPosition;
		}

		if(car.showSmokeInMainMenu){

			MGBaseObject smo = createObj(GE_Assets.instance.uiSmokeParticles);


			// The smoke is first parented to the rear-left wheel so its offset and rotation are
			// set relative to that wheel. It is then re-parented one level up, which keeps its
			// world placement but no longer follows the wheel's own transform.
			smo.transform.parent = car.w_model_rl.transform;
			smo.transform.localPosition = new Vector3(0f, -0.15f, -0.1f);
			smo.transform.localEulerAngles = new Vector3(0f, 310f, 0f);
			smo.transform.localScale = Vector3.one;


			smo.transform.parent = smo.transform.parent.parent;

		}







		// In landscape, the offset shrinks by height/width; for example, 1080/1920 = 0.5625 turns
		// -1130 into about -635.6.
		float carCamOffsetX = -1130;

		if(Screen.width > Screen.height){
			float camRatio = (float)Screen.height / Screen.width;

			carCamOffsetX *= camRatio;
		}



		_carCam = createObj(GE_Assets.instance.carCam);
		_carCam.y = topBorder - 100f;

		Camera cc = _carCam.GetComponent<Camera>();
		cc.fieldOfView = 70f;

		// buttonOffset is 0.75 on phones in either orientation, 1.25 on landscape tablets and 1 on
		// portrait tablets. It scales both button size (times 0.75) and horizontal spread.
		float buttonOffset = 1f;

		if(Screen.width > Screen.height){
			if(!MGDeviceData.isTablet){
				buttonOffset = 0.75f;
			}
			else{
				buttonOffset = 1.25f;
			}
		} else {
			if(!MGDeviceData.isTablet){
				buttonOffset = 0.75f;
			}
		}


		// The bulletin appears only when the server title is non-empty. After drawing it, the
		// locally stored title and body are cleared.
		if(MGServerData.instance.getString("bulletinTitle") != string.Empty){

			MGBaseObject hslamObj = addHorizontalSlamItem("g256Square", new Vector3(0f, topBorder - 200f, -25f));
			MGMeshUtil.setMeshColor(hslamObj, new Color(0f, 0f, 0f, 0.5f));
			// Stretches the 256-unit square to rightBorder*2/256*2; for example, rightBorder 640
			// gives sx 10.
			hslamObj.sx = rightBorder * 2f / 256f * 2f;
			hslamObj.sy = 1f;
			hslamObj.z = -25f;

			// Animation is turned off so the bulletin text appears in place, and it is turned back
			// on once both fields exist.
			animatedUIEnabledOnNewObjects = false;
			MGTextField header = createText(MGServerData.instance.getString("bulletinTitle"), MGTextField.hAlign.left, MGTextField.vAlign.center, GE_Assets.instance.color_UI_beige, null, 48);


			Debug.Log("-hslam.w2: " + (-hslamObj.w2));
			header.x = leftBorder + 25f;
			header.y = topBorder - 210f;
			header.z = -30f;

			MGTextField description = createText(MGServerData.instance.getString("bulletinBody"), MGTextField.hAlign.left, MGTextField.vAlign.center, GE_Assets.instance.color_UI_beige, null, 36, rightBorder * 1.1f);

			description.x = leftBorder + 30f;
			// Stacks the description under the header using both h2 values plus a 10-unit gap.
			description.y = header.y - header.h2 - description.h2 - 10;
			description.z = -35f;
			animatedUIEnabledOnNewObjects = true;
			MGLocalStorage.setString("bulletinTitle", string.Empty);
			MGLocalStorage.setString("bulletinBody", string.Empty);
		}


		// The play base is a slam item rotated 10 degrees (converted to radians) and stretched
		// three times wide. A tap on it runs handleStartBtn.
		MGBaseObject startBtnObject = addHorizontalSlamItem("gBtnplayBase", new Vector3(0f, -260f, 0), -1f, 1f, false);
		startBtnObject.rz = MathLib.degreesToRadians(10f);

		startBtnObject.sx *= 3f;

		setObjectInteraction( startBtnObject , handleStartBtn);

		MGBaseObject startBtnSprite = createSprite("gBtnPlayIcon");
		// The icon ends at y -240, 20 units above the base's -260.
		startBtnSprite.y = -250f;
		startBtnSprite.y += 10f;


		MGBaseObject logo = createSprite("gMainLogo");
		logo.y = 140f;
		logo.s = 0.75f;
		// The logo shift scales with its size: 130 * 0.75 = 97.5 units left.
		logo.x -= 130f * logo.s;

		if(GE_GameSettings.showFailyBrakesButton){

			float newVerticalOffset = 170f;

			MGButton trophyBtn = createButtonSprite("gBtnTrophy", typeof(UI_Screen_GameSocial));
			trophyBtn.s = buttonOffset * 0.75f;
			// The four buttons sit at 20/40/60/80 percent of the width, all scaled by
			// buttonOffset. With borders -640 and 640 and offset 0.75, x runs from -480 + 192 =
			// -288 to -480 + 768 = 288, keeping the row centred.
			trophyBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.20f * buttonOffset;
			// Every button in the row uses trophyBtn.h2, so all four share one baseline.
			trophyBtn.y = bottomBorder + trophyBtn.h2 + newVerticalOffset;

			MGButton cogBtn = createButtonSprite("gBtnCog", typeof(UI_Screen_Settings));
			cogBtn.s = buttonOffset * 0.75f;
			cogBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.40f * buttonOffset;
			cogBtn.y = bottomBorder + trophyBtn.h2 + newVerticalOffset;

			MGButton aboutBtn = createButtonSprite("gBtnAbout", typeof(UI_Screen_About));
			aboutBtn.s = buttonOffset * 0.75f;
			aboutBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.60f * buttonOffset;
			aboutBtn.y = bottomBorder + trophyBtn.h2 + newVerticalOffset;

			MGButton wheelBtn = createButtonSprite("gBtnTrailer", handleTutorialClick);
			wheelBtn.s = buttonOffset * 0.75f;
			wheelBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.80f * buttonOffset;
			wheelBtn.y = bottomBorder + trophyBtn.h2 + newVerticalOffset;


			// The default font is set before the labeled button is created so its label uses the
			// current font.
			MGTextField.defaultFont = GE_Assets.instance.currentFont;
			MGButton moreBtn = createButtonSprite("gSquareBtn", handleFailyBtnClick);
			moreBtn.y = bottomBorder + moreBtn.h2;

			MGBaseObject failyLabel = createSprite("gBtnFailybrakes");
			failyLabel.transform.SetParent(moreBtn.transform);
			failyLabel.lx = 0f;
			failyLabel.ly = 0f;


			moreBtn.s = 0.70f;
			// The square button is aligned to the cog button through their w2 values, and the
			// more-games button to the about button, after both are scaled to 0.70.
			moreBtn.x = cogBtn.x + cogBtn.w2 - moreBtn.w2;

			MGButton moregamesBtn = createLabeledButtonSprite(GE_CopyDeck.ViewMoreCALVAVEXGames, "gSquareBtn", handleMoreGames);
			moregamesBtn.label.s = 0.8f;
			moregamesBtn.label.rz = 0f;
			moregamesBtn.y = bottomBorder + moregamesBtn.h2;
			// Scales the label to fit within the button at 0.8 of its size in both directions.
			ScaleTextFitObject(moregamesBtn.label, moregamesBtn, 0.8f, 0.8f);

			moregamesBtn.s = 0.70f;
			moregamesBtn.x = aboutBtn.x - aboutBtn.w2 + moregamesBtn.w2;

			MGTextField.defaultFont = GE_Assets.instance.currentFont;





		} else {

			// Without the extra link button, the icon row sits 150 units up. A rectangular
			// more-games button is centred 50 units above the bottom and shrunk to 0.65 only on
			// phones.
			float cogOffset = 150;


			MGButton trophyBtn = createButtonSprite("gBtnTrophy", typeof(UI_Screen_GameSocial));
			trophyBtn.s = buttonOffset * 0.75f;
			trophyBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.20f * buttonOffset;
			trophyBtn.y = bottomBorder + trophyBtn.h2 + cogOffset;

			MGButton cogBtn = createButtonSprite("gBtnCog", typeof(UI_Screen_Settings));
			cogBtn.s = buttonOffset * 0.75f;
			cogBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.40f * buttonOffset;
			cogBtn.y = bottomBorder + trophyBtn.h2 + cogOffset;

			MGButton aboutBtn = createButtonSprite("gBtnAbout", typeof(UI_Screen_About));
			aboutBtn.s = buttonOffset * 0.75f;
			aboutBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.60f * buttonOffset;
			aboutBtn.y = bottomBorder + trophyBtn.h2 + cogOffset;

			MGButton wheelBtn = createButtonSprite("gBtnTrailer", handleTutorialClick);
			wheelBtn.s = buttonOffset * 0.75f;
			wheelBtn.x = leftBorder * buttonOffset + (rightBorder - leftBorder) * 0.80f * buttonOffset;
			wheelBtn.y = bottomBorder + trophyBtn.h2 + cogOffset;


			MGTextField.defaultFont = GE_Assets.instance.currentFont;

			MGButton moregamesBtn = createLabeledButtonSprite(GE_CopyDeck.ViewMoreCALVAVEXGames, "gRectangleBtn", handleMoreGames);
			if(!MGDeviceData.isTablet) {
				moregamesBtn.s = 0.65f;
			}
			moregamesBtn.label.rz = 0f;
			moregamesBtn.label.s = 0.8f;

			moregamesBtn.y = bottomBorder + moregamesBtn.h2 + 50f;


			MGTextField.defaultFont = GE_Assets.instance.currentFont;
		}

	}

	/// <summary>
	/// Each link-out handler records an analytics event before opening the external address.
	/// </summary>
	void handleTutorialClick(MGUIInteraction uii = null){
		GE_Analytics.Linkout("tutorial video");
		Debug.Log("Open video link: http://tutorial.example/video");
		Application.OpenURL("http://tutorial.example/video");
	}

	void handleFailyBtnClick(MGUIInteraction uii = null){
		GE_Analytics.Linkout("faily brakes");
		string url = GE_GameSettings.failyBrakesURLAndroid;
		Application.OpenURL(url);
	}

	/// <summary>
	/// Draws a large "BETA BUILD" title and a smaller black version line at the top right. Both
	/// rotations are reset to identity.
	/// </summary>
	void handleBetaShow(MGUIInteraction uii = null){

		MGTextField warning = createText("BETA BUILD", MGTextField.hAlign.center, MGTextField.vAlign.center, null, GE_Assets.instance.currentFont, 72);
		warning.transform.rotation = Quaternion.identity;

		warning.y = topBorder - warning.h2 - 10f;


		MGTextField versionWarning = createText("version: " + GE_Main.instance.vnum, MGTextField.hAlign.center, MGTextField.vAlign.center, null, GE_Assets.instance.currentFont, 42);
		versionWarning.transform.rotation = Quaternion.identity;
		versionWarning.s = 0.5f;

		versionWarning.y = topBorder - versionWarning.h2 - 5f;
		versionWarning.x = rightBorder - versionWarning.w2 - 45f;
		versionWarning.setColor(Color.black);
	}

	void handleMoreGames(MGUIInteraction uii){
		GE_Analytics.Linkout("more games");
		Application.OpenURL("http://www.moregames.example/games");
	}

	/// <summary>
	/// Routing order matters. A player who never unlocked a first car goes to car selection with
	/// "firstTime". Next, an unplayed tutorial starts the tutorial level if a car is selected,
	/// otherwise car selection. Then the holiday window is checked, and everything else reaches
	/// level select.
	/// </summary>
	void handleStartBtn(MGUIInteraction uii){
		System.DateTime date = System.DateTime.Now;

		if(MGLocalStorage.getInt("didUnlockFirstCar", 0) == 0){
			MGMenuSystem.instance.openUIScreen<UI_Screen_LoadingCarSelect>("firstTime");
		}
		else if(!GE_GameSettings.hasPlayedTutorial) {
			if(GE_GameSettings.selectedCar != string.Empty){
				GE_Main.instance.startLevel(Data.Tracks.tutorial);
			}
			else{
				MGMenuSystem.instance.openUIScreen<UI_Screen_LoadingCarSelect>();
			}
		}
		else if((date.Month > 11 && date.Day >= 29)
		        || (date.Month == 1 && date.Day <= 3)) {
			if(!GE_GameSettings.isCarOwned("Santa")){
				// The Santa car is unlocked and selected before car selection opens with "Santa".
				// Once owned, the same dates go straight to level select.
				GE_GameSettings.unlockCar("Santa");
				GE_GameSettings.selectedCar = "Santa";
				MGMenuSystem.instance.openUIScreen<UI_Screen_LoadingCarSelect>("Santa");
			}
			else{
				MGMenuSystem.instance.openUIScreen<UI_Screen_LevelSelect>();
			}
		}
		else{
			MGMenuSystem.instance.openUIScreen<UI_Screen_LevelSelect>();
		}


	}

	public override void Update(){
		base.Update();

		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(car != null){
			// Slerp with t = deltaTime*8 closes about 13% of the remaining gap per frame at 60
			// fps. The car eases toward carEndPos without snapping.
			car.transform.localPosition = Vector3.Slerp(car.transform.localPosition, carEndPos, Time.deltaTime * 8f);
			car.MenuSpinWheels();
		}

	}

	/// <summary>
	/// On the first run (didGiveYTBonus 0), it sets the flag, adds 5000 coins, and unlocks every
	/// car marked unlocksYouTuber, setting any specialUnlockID flag it has. Later runs grant no
	/// coins and only unlock marked cars that are not yet owned.
	/// </summary>
	void UnlockFreeYoutuberCars(){
		if(MGLocalStorage.getInt("didGiveYTBonus", 0) == 0){
			Debug.Log ("YOUTUBER car unlock begin");

			MGLocalStorage.setInt("didGiveYTBonus", 1);
			GE_GameSettings.addCoins(5000);

			foreach(DataTypes.Cars carData in Data.Cars){
				if(carData.unlocksYouTuber){
					Debug.Log ("YOUTUBER unlockCar: " + carData.id);

					GE_GameSettings.unlockCar(carData.DataID);

					if(!string.IsNullOrEmpty(carData.specialUnlockID)){
						MGLocalStorage.setInt(carData.specialUnlockID, 1);
					}
				}
			}


		}
		else{
			Debug.Log ("YOUTUBER car unlock already done");

			foreach(DataTypes.Cars carData in Data.Cars){
				if(carData.unlocksYouTuber){
					Debug.Log ("\t"+ carData.DataID + " unlocked? " + GE_GameSettings.isCarOwned(carData.DataID));

					if(!GE_GameSettings.isCarOwned(carData.DataID)){
						Debug.Log ("YOUTUBER unlockCar: " + carData.id);

						GE_GameSettings.unlockCar(carData.DataID);
					}
				}
			}
		}
	}
}
