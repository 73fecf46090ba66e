/*
 * Builds and runs the game-over screen: it banks the run's coins, lays out the distance, record,
 * coin counter and action buttons, then animates them each frame. createScreenArrangement does all
 * the one-time work. It moves coins into saved settings and leaves two counters, _numCoinsPre and
 * _numCoinsEarned, which Update drains one coin at a time. openScreen starts the horn sound and
 * updates the auto-switch run count. The remove-ads purchase is guarded by _iapInProgress, which
 * handleRemoveAds sets and purchaseCallback clears. Update dereferences _recordBase, so
 * createScreenArrangement must run before the first frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UI_Screen_Gameover : UI_Screen_Thumbdrift_Base
{
	/// <summary>
	/// Balance shown by the counter when the screen opens, raised by one for each coin moved in
	/// Update.
	/// </summary>
	private int _numCoinsPre;
	/// <summary>
	/// Coins still to count into the total. It starts at the run's multiplied coins plus any share
	/// bonus and falls to zero in Update.
	/// </summary>
	private int _numCoinsEarned;
	/// <summary>
	/// Time since the screen was built. Counting starts only once it passes 2.1 s.
	/// </summary>
	private float _coinAnimationTimer;
	/// <summary>
	/// Time since the last counted coin. It is reset to zero on each step.
	/// </summary>
	private float _coinAnimationSubTimer;

	private MGTextField _coinsTotal;
	private MGTextField _coinsAdditional;
	private MGBaseObject _coinsAdditionalBase;

	// The product miss-match can crash the game, and produce the appearance of a forced update,
	// This lock stops a user purchasing the same product a second time in the same single game run.
	// More importantly it alleviates stuttering and crash problems
	private bool _iapInProgress;
	private bool _waitingForPurchaseApproval;
	private MGBaseObject _recordBase;
	/// <summary>
	/// Phase shared by AnimateJiggly and AnimateBubble. When both run in a frame it advances by
	/// both rates.
	/// </summary>
	private float _animationRate;

	private MGButton _removeAdsBtn;

	/// <summary>
	/// Stays null unless a new car can be had, so openScreen and Update test it before use.
	/// </summary>
	public MGBaseObject _customizeNotifier;

	public override void init()
	{
		base.init();
		// Keeps this screen out of the navigation trail and stops the base from starting menu
		// music.
		validInScreenNavTrail = false;
		_triggerMenuMusic = false;
	}

	protected override void createScreenArrangement()
	{
		_useBG = false;
		base.createScreenArrangement();

		//we can transition into this from a garage, resets offsets/transforms/transitions
		resetAnimationData();

		_coinAnimationTimer = 0f;
		_coinAnimationSubTimer = 0f;

		//If this GUI is loaded BEFORE the game assets are, we need to show these!
		//Player attached to the engine sometimes didn't get set visible 100% of the time, so we'll force it on!
		if (GE_GameEngine.instance != null)
		{
			GE_GameEngine.instance.gameObject.SetActive(true);
		}

		//
		// Place the trophy

		float bbtotal = !GE_GameEngine.instance.currentLevel.fixedTrack ? MGUIScreenBase.bottomBorder + 330f : MGUIScreenBase.bottomBorder + 400f;
		float ttotal = !GE_GameEngine.instance.currentLevel.fixedTrack ? bbtotal + 480f : bbtotal + 480f;
		int newNumCoins = 0;

		if (GE_GameEngine.instance.getNumCoinsCollected() > 0)
		{
			GE_Analytics.AcquireCoins(GE_GameEngine.instance.getNumCoinsCollected(), "from track");
		}

		if (GE_GameEngine.instance.getNumCoinsFromMission() > 0)
		{
			GE_Analytics.AcquireCoins(GE_GameEngine.instance.getNumCoinsFromMission(), "from mission");
		}

		// award mission coins - double for premium purchases!
		if (GE_GameEngine.instance != null)
		{
			// Coins are multiplied before being banked. For example, 40 coins with a multiplier of
			// 2 give 80.
			newNumCoins += GE_GameEngine.instance.getNumCoinsTotal() * GE_GameEngine.instance.coinMultiplier;

			// The doubling is logged only when it actually applies. It is tagged by whether the
			// premium purchase caused it.
			if (GE_GameEngine.instance.coinMultiplier > 1 && GE_GameEngine.instance.getNumCoinsTotal() > 0)
			{
				if (GE_GameSettings.hasPurchasediAP(MGIAP.GO_PREMIUM))
				{
					GE_Analytics.AcquireCoins(GE_GameEngine.instance.getNumCoinsTotal(), "premium-auto-double");
				}
				else
				{
					GE_Analytics.AcquireCoins(GE_GameEngine.instance.getNumCoinsTotal(), "opt-double");
				}
			}
		}

		// The custom input is read and then cleared, so a share flag counts toward one game over
		// only.
		string customInput = readCustomInputVal();
		setCustomInputVal(string.Empty);
		// Add coins
		GE_GameSettings.addCoins(newNumCoins);
		// Zeroing the engine's coins after adding them keeps a later pass from banking the same
		// coins twice.
		GE_GameEngine.instance.resetCoinsToZero();

		_numCoinsPre = GE_GameSettings.coinsPreAddition;
		_numCoinsEarned = newNumCoins;

		// The share bonus needs both the flag and eligibility. For example, 80 earned plus a share
		// gives 180 to count, which takes at least 27 s at 0.15 s a coin.
		if (customInput == "didShare" && GE_GameSettings.eligibleForShareCoins)
		{
			_numCoinsEarned += 100;
			GE_GameSettings.redeemCoinsForSharing();
		}

		GE_GameSettings.coinsPreAddition = GE_GameSettings.numCoins;

		//
		// Display current distance

		MGTextField tf = createText(Mathf.Round(GE_GameEngine.instance.getPlayerDist() / 10).ToString("n0"), MGTextField.hAlign.center, MGTextField.vAlign.center, Color.white, GE_Assets.instance.englishFont, 300, 0);
		tf.y = MGUIScreenBase.topBorder * 0.15f + ttotal + 50;
		tf.s = 1;

		string record = Mathf.Round(GE_GameSettings.getDistanceRecord(GE_Main.instance.currentLevel) / 10).ToString("n0");

		//Location is next to the trophy icon
		MGTextField tf2 = createText(record, MGTextField.hAlign.left, MGTextField.vAlign.center, Color.white, GE_Assets.instance.englishFont, 74, 0);
		tf2.x = MGUIScreenBase.rightBorder * 0.2f + 12;
		// Adding slantForward.y times x keeps the label on the board's slanted line as it moves
		// sideways.
		tf2.y = tf.y - (tf.h2 + 5) + slantForward.y * tf2.x;
		MGBaseObject trophy = createSprite("gIconTrophy");
		trophy.s = 0.4f;
		trophy.transform.parent = tf2.transform;
		trophy.lx = -trophy.w2 - 15;
		trophy.ly = 0;
		tf2.x += trophy.w2;

		//
		// Display number of total coins earned so far.

		_coinsTotal = createText(_numCoinsPre.ToString("n0"), MGTextField.hAlign.left, MGTextField.vAlign.center, Color.white, GE_Assets.instance.englishFont, !GE_GameEngine.instance.currentLevel.fixedTrack ? 74 : 164);
		if (!GE_GameEngine.instance.currentLevel.fixedTrack)
		{
			_coinsTotal.x = MGUIScreenBase.leftBorder * 0.35f + 12;
			_coinsTotal.y = tf.y - (tf.h2) - 15 + slantForward.y * _coinsTotal.x;
		}
		else
		{
			// On a fixed track the coin total is centred and enlarged. The distance, record and
			// trophy are hidden.
			_coinsTotal.x = -(_coinsTotal.w / 2);
			_coinsTotal.y = MGUIScreenBase.topBorder * 0.15f + ttotal - 120;
			tf.visible = false;
			tf2.visible = false;
			trophy.visible = false;
		}

		MGBaseObject icon = createSprite("gCoinIcon");
		icon.s = !GE_GameEngine.instance.currentLevel.fixedTrack ? 0.5f : 0.7f;
		icon.transform.parent = _coinsTotal.transform;
		icon.lx = -icon.w2 - 15;
		icon.ly = -icon.h * 0.08f;

		//
		// Create replay button

		MGBaseObject garageBtnbase = addHorizontalSlamItem("gBtnplayBase", new Vector3(0, bbtotal, 0), -1, 1);
		garageBtnbase.sy = 0.6f;
		// The base is stretched four times wider and tilted 10 degrees to form the replay bar.
		garageBtnbase.sx *= 4;
		garageBtnbase.rz = MathLib.degreesToRadians(10);
		setObjectInteraction(garageBtnbase, handleReplay);

		//
		// Create replay icon

		MGBaseObject replayIcon = createSprite("gRespawnIcon");
		replayIcon.s = 0.5f;
		replayIcon.y = bbtotal + 17.5f;
		replayIcon.z -= 25;

		int videoReplays = MGLocalStorage.getInt("daytonaReplays", 0);
		// The watch-video text shows only while the stored replay count is zero.
		if (GE_GameEngine.instance.currentLevel.fixedTrack && videoReplays == 0)
		{
			MGTextField watchVideoText = createText(Data.copy.daytona_WatchVideoTryAgain, MGTextField.hAlign.right, MGTextField.vAlign.center, Color.black, null, 50, MGUIScreenBase.rightBorder * 0.75f);
			watchVideoText.lx = -135;
			watchVideoText.y = bbtotal - 2;
			watchVideoText.lz = -5;
		}

		// After one replay on a fixed track, the next game over hides the replay button and resets
		// the count. Replay is therefore offered on every other game over on that track.
		if (GE_GameEngine.instance.currentLevel.fixedTrack && videoReplays > 0)
		{
			garageBtnbase.visible = false;
			replayIcon.visible = false;
			MGLocalStorage.setInt("daytonaReplays", 0);
		}

		//
		// Draw action buttons

		MGBaseObject tbase = addHorizontalSlamItem("g256Square", new Vector3(0, -20 + ttotal, 25), -1, 1);
		MGMeshUtil.setMeshColor(tbase, new Color(0, 0, 0, 0.5f));
		tbase.sx = MGUIScreenBase.rightBorder * 2 / 256 * 2;
		tbase.sy = !GE_GameEngine.instance.currentLevel.fixedTrack ? 3.75f : 2.7f;
		// The panel is moved to sit on top of the replay bar, overlapping it by 5. Its slam delay
		// is set to zero.
		changeSlamPosition(tbase, new Vector3(0, bbtotal + garageBtnbase.h2 + tbase.h2 - 5, 25));
		changeSlamDelay(tbase, 0);

		float scale = 1;

		if (!MGDeviceData.isTablet)
		{
			scale = 0.75f;
		}

		MGButton share1 = createButtonSprite("gIconReplaykit", handleShareVid);
		share1.s = scale;
		share1.y = _coinsTotal.y - _coinsTotal.h - ttotal - 50;

		if (GE_GameEngine.instance.currentLevel.fixedTrack)
		{
			share1.y += 80;
		}

		//
		// Place the share and customise buttons beside the replay video button
		string shareButton = "gIconGameOverShare_ios";
		shareButton = "gIconGameOverShare_android";

		MGButton share = createButtonSprite(shareButton, handleShare);
		share.s = scale;
		// Share and customise sit half the right border either side of the replay-video button,
		// measured along the slant.
		share.transform.position = share1.transform.position + slantForward * MGUIScreenBase.rightBorder / 2;

		MGButton garage = createButtonSprite("gIconCustomizeGameover", handleCustomise);
		garage.s = scale;
		garage.transform.position = share1.transform.position + slantForward * (MGUIScreenBase.rightBorder / -2);

		// With no recording, the video button is hidden and both neighbours move in by 0.30 of the
		// right border. That leaves them 0.2 of the border either side of centre.
		if (!MGReplaySystem.IsRecording())
		{
			share1.visible = false;
			garage.transform.position += slantForward * MGUIScreenBase.rightBorder * 0.30f;
			share.transform.position -= slantForward * MGUIScreenBase.rightBorder * 0.30f;
		}

		if (GE_Assets.instance.getNumLockedCarsFromSheet() > 0)
		{
			// The marker appears when there is a locked car and either coins exceed its cost or a
			// freebie is available with the timer reporting ok.
			if (GE_GameSettings.numCoins > GE_GameSettings.carCost || (GE_GameSettings.freebieAvailable && GE_Timer.instance.statusOk()))
			{
				_customizeNotifier = createSprite("gWarningMarker");
				_customizeNotifier.s = 0.75f;
				_customizeNotifier.x = garage.x + garage.w2 * 0.6f;
				_customizeNotifier.y = garage.y + garage.h2 * 0.6f;
			}
			else
			{
				Debug.Log("2No new car available: " + GE_GameSettings.numCoins + "/" + GE_GameSettings.carCost + " coins, Freebie? " + GE_GameSettings.freebieAvailable + " : Timer? " + GE_Timer.instance.statusOk());
			}
		}
		else
		{
			Debug.Log("1No new car available: " + GE_GameSettings.numCoins + "/" + GE_GameSettings.carCost + " coins, Freebie? " + GE_GameSettings.freebieAvailable + " : Timer? " + GE_Timer.instance.statusOk());
		}

		//
		// Display new record on the board

		_recordBase = createSprite("gBtnMedWhite", GE_Assets.instance.color_UI_gold);
		_recordBase.s = 0.77f;
		_recordBase.x = 0;

		MGTextField newRecordTF = createText(GE_CopyDeck.NewRecord.ToUpper(), MGTextField.hAlign.center, MGTextField.vAlign.center, Color.black, null, 64, _recordBase.w);
		// The label box is held to 85% of its base. Overflow is truncated, with a minimum text
		// size of 12.
		newRecordTF.GetComponent<RectTransform>().sizeDelta = new Vector2(_recordBase.w * 0.85f, _recordBase.h * 0.85f);
		newRecordTF.uText.verticalOverflow = VerticalWrapMode.Truncate;
		newRecordTF.uText.resizeTextMinSize = 12;
		newRecordTF.x = 0;
		newRecordTF.y = tf.y + tf.h2 + newRecordTF.h2 - 60;
		_recordBase.y = newRecordTF.y;
		newRecordTF.z -= 50;
		newRecordTF.transform.parent = _recordBase.transform;
		newRecordTF.lrz = 0;

		// The banner stays visible only off fixed tracks, when the run's distance equals the
		// stored record for the level.
		if (GE_GameEngine.instance.currentLevel.fixedTrack || GE_GameEngine.instance.getPlayerDist() != GE_GameSettings.getDistanceRecord(GE_GameEngine.instance.level))
		{
			_recordBase.visible = false;
		}

		//
		// Add home and leaderboard buttons

		MGButton home = createButtonSprite("gIconGameOverHome", handleHome);
		home.s = scale;
		home.y = MGUIScreenBase.bottomBorder + home.h2 + 40;
		home.x = MGUIScreenBase.leftBorder + home.w2 + 50;

		MGButton lb = null;

		// The leaderboard button exists only when game services report ready, so lb can stay null.
		if (MGGameServices.isReady)
		{
			lb = createButtonSprite("gIconGameOverLeaderboard", handleLeaderboard);
			lb.s = scale;
			lb.y = MGUIScreenBase.bottomBorder + lb.h2 + 40;
			lb.x = MGUIScreenBase.rightBorder - lb.h2 - 50;
		}

		// Remove-ads is offered only to players without premium, and never on a fixed track.
		if (!GE_GameSettings.hasPurchasediAP(MGIAP.GO_PREMIUM) && (!GE_GameEngine.instance.currentLevel.fixedTrack))
		{
			MGTextField.defaultFont = GE_Assets.instance.currentFont;
			_removeAdsBtn = createLabeledButtonSprite(GE_CopyDeck.RemoveAds, "gRectangleBtn", handleRemoveAds, "", -1, 1.25f);
			_removeAdsBtn.label.rz = 0;
			_removeAdsBtn.s = 0.75f;
			_removeAdsBtn.y = home.y;
			MGTextField.defaultFont = GE_Assets.instance.currentFont;
		}

		// The counter widgets are created only when coins were earned. _coinsAdditional stays null
		// otherwise, and Update skips the counting.
		if (_numCoinsEarned > 0)
		{
			_coinsAdditionalBase = createSprite("gSliderHandle");
			_coinsAdditionalBase.s = 0.6f;
			_coinsAdditionalBase.rz = 0;
			_coinsAdditionalBase.z = _coinsTotal.z - 10;
			_coinsAdditionalBase.x = _coinsTotal.x + _coinsTotal.w + 50;
			_coinsAdditionalBase.y = !GE_GameEngine.instance.currentLevel.fixedTrack ? 10 : _coinsTotal.y + 62;
			_coinsAdditionalBase.z -= 25;

			//
			// Display number of additional coins earned so far.

			_coinsAdditional = createText("+" + _numCoinsEarned.ToString("n0"), MGTextField.hAlign.center, MGTextField.vAlign.center, Color.black, GE_Assets.instance.englishFont, 46);
			_coinsAdditional.x = _coinsAdditionalBase.x;
			_coinsAdditional.y = _coinsAdditionalBase.y + 10;
			_coinsAdditional.rz = 0;
			_coinsAdditional.z = _coinsAdditionalBase.z - 100;
			_coinsAdditional.transform.SetParent(_coinsAdditionalBase.transform);
			ScaleTextFitObject(_coinsAdditional, _coinsAdditionalBase, 0.7f, 0.6f);
			// 11 degrees, set after the text is fitted and parented, so the label tilts with
			// its base.
			_coinsAdditionalBase.rz = 11f * Mathf.Deg2Rad;
		}
	}

	public override void openScreen()
	{
		base.openScreen();

		// The double horn plays only when the customise marker exists and is visible.
		if (_customizeNotifier != null)
		{
			if (_customizeNotifier.visible)
			{
				StartCoroutine(PlayBeepBeepSound());
			}
		}

		Debug.Log("Check autoswitch dialog: " +
		          GE_GameEngine.instance.qualitySwitched + " , " +
		          GE_GameSettings.runsSinceAutoSwitch + " , " +
		          GE_GameSettings.hasManuallySetPerformance);

		if (GE_GameEngine.instance.qualitySwitched)
		{
			// A switched quality level resets the run count if more than 5 runs have passed, or
			// the count is -1, and the player has not set performance by hand. The increment below
			// then leaves it at 1.
			if (GE_GameSettings.runsSinceAutoSwitch > 5 || GE_GameSettings.runsSinceAutoSwitch == -1)
			{
				if (!GE_GameSettings.hasManuallySetPerformance)
				{
					GE_GameSettings.runsSinceAutoSwitch = 0;
				}
			}
		}

		GE_GameSettings.runsSinceAutoSwitch++;

		_handleBackButton = true;
	}

	public void GoToSettings()
	{
		// Leaves the game with different closeGame arguments from home and customise before
		// opening settings.
		GE_Main.instance.closeGame(true, true);
		MGMenuSystem.instance.openUIScreen<UI_Screen_Settings>();
	}

	private void handleReplay(MGUIInteraction uii)
	{
		// Acts only on the release phase, so one tap restarts once.
		if (uii.currentPhase == MGUIInteraction.interactionPhase.up)
		{
			if (GE_GameEngine.instance.currentLevel.fixedTrack)
			{
				// On a fixed track each replay adds one to the stored count that
				// createScreenArrangement checks next time.
				int videoReplays = MGLocalStorage.getInt("daytonaReplays", 0);
				videoReplays++;
				MGLocalStorage.setInt("daytonaReplays", videoReplays);
			}

			GE_GameEngine.instance.restart();
		}
	}

	//iAP
	private void handleRemoveAds(MGUIInteraction uii)
	{
		// A second tap while a purchase is open is ignored. The button is dimmed to half alpha
		// until purchaseCallback clears the lock.
		if (_iapInProgress)
			return;

		MGMeshUtil.setMeshColor(_removeAdsBtn, new Color(1, 1, 1, 0.5f));
		_iapInProgress = true;
		// Subscribe before starting the purchase so no state change is missed. Each state's
		// branch unsubscribes again.
		MGIAP.TransactionComplete += purchaseCallback;
		MGIAP.BailPurchaseItem(MGIAP.GO_PREMIUM);

		GE_Analytics.PurchaseBegin(MGIAP.GO_PREMIUM);
	}

	public void purchaseCallback(IAP_GENERIC_STATE inState, string productID)
	{
		// Only the three handled states unsubscribe. Any other state leaves the handler attached,
		// so a later state can still arrive.
		switch (inState)
		{
			case IAP_GENERIC_STATE.failed:
				MGIAP.TransactionComplete -= purchaseCallback;
				break;

			case IAP_GENERIC_STATE.deferred:
				Debug.Log("pending purchase -- handle deferred callback");
				// Unsubscribes like the other branches, so a later tap or a closed screen takes no
				// second callback; an approved purchase comes back through the restore at start.
				MGIAP.TransactionComplete -= purchaseCallback;
				_waitingForPurchaseApproval = true;
				break;

			case IAP_GENERIC_STATE.succeeded:
				MGIAP.TransactionComplete -= purchaseCallback;
				// On success the product is recorded and the remove-ads button is removed.
				GE_GameSettings.setItemPurchaseded(productID);

				if (_removeAdsBtn != null)
				{
					_removeAdsBtn.destruct();
				}

				break;
		}

		// Every state that reaches here restores full alpha and releases the lock, so the button
		// can be tapped again.
		MGMeshUtil.setMeshColor(_removeAdsBtn, new Color(1, 1, 1, 1));
		_iapInProgress = false;
	}

	private void handleHome(MGUIInteraction uii)
	{
		GE_Main.instance.closeGame(false, true);
		MGMenuSystem.instance.openUIScreen<UI_Screen_MainMenu>();
	}

	private void handleShare(MGUIInteraction uii)
	{
		MGMenuSystem.instance.openUIScreen<UI_Screen_Replay>();
	}

	private void handleLeaderboard(MGUIInteraction uii)
	{
		MGGameServices.ShowLeaderboard(GE_GameEngine.instance.currentLevel.leaderboardID.ToString());
	}

	private void handleCustomise(MGUIInteraction uii)
	{
		// Closes the game before opening car selection. Setting the back class means leaving car
		// select goes to level select.
		GE_Main.instance.closeGame(false, true);

		UI_Screen_CarSelect.setBackClass<UI_Screen_LevelSelect>();
		MGMenuSystem.instance.openUIScreen<UI_Screen_LoadingCarSelect>();
	}

	private void handleShareVid(MGUIInteraction uii)
	{
		// This button is only visible while a recording is running; tapping it stops the
		// recording.
		MGReplaySystem.StopRecording();
	}

	public override void Update()
	{
		base.Update();

		if (_recordBase.visible)
		{
			AnimateJiggly(_recordBase.transform);
		}

		if (_customizeNotifier != null)
		{
			if (_customizeNotifier.visible)
			{
				AnimateBubble(_customizeNotifier.transform);
			}
		}

		if (_coinsAdditional != null)
		{
			if (_numCoinsEarned > 0)
			{
				_coinAnimationTimer += MGTime.deltaTime;

				// Counting waits 2.1 s, then one coin moves, with a sound, every 0.15 s.
				if (_coinAnimationTimer > 2.1f)
				{
					_coinAnimationSubTimer += MGTime.deltaTime;

					if (_coinAnimationSubTimer > 0.15f)
					{
						_coinAnimationSubTimer = 0f;
						_numCoinsEarned--;
						_numCoinsPre++;
						MGSoundManager.instance.playSoundByName("coinCollect");
						_coinsTotal.setString(_numCoinsPre.ToString("n0"));
						_coinsAdditional.setString("+" + _numCoinsEarned.ToString("n0"));
						ScaleTextFitObject(_coinsAdditional, _coinsAdditionalBase, 0.7f, 0.6f);
					}
				}
			}
			else
			{
				// Once the count reaches zero, the whole badge and its child label are hidden.
				_coinsAdditionalBase.gameObject.SetActive(false);
			}
		}
	}


	protected override void handleBack(MGUIInteraction uii = null)
	{
		// Back runs the base handling, then does the same as the home button.
		base.handleBack(uii);
		handleHome(uii);
	}

	void AnimateJiggly(Transform t)
	{
		Vector3 pos = t.localPosition;
		Vector3 euler = t.localEulerAngles;
		// Tilts the banner between 9 and 11 degrees and nudges its local x by the cosine of the
		// phase each frame.
		euler.z = 10 + Mathf.Sin(_animationRate) * 1;
		t.localEulerAngles = euler;
		t.localPosition = pos + new Vector3(Mathf.Cos(_animationRate) * 1, 0, 0);
		_animationRate += 5.625f * MGTime.deltaTime;
	}

	void AnimateBubble(Transform t)
	{
		Vector3 euler = t.localEulerAngles;
		Vector3 scale = t.localScale;

		// The marker wobbles up to 10 degrees only while it is enlarged. At rest size it is held
		// upright.
		if (scale.x > 0.75f)
		{
			euler.z = Mathf.Sin(_animationRate * 4) * 10;
			t.localEulerAngles = euler;
		}
		else
		{
			euler.z = 0;
			t.localEulerAngles = euler;
		}

		float cachedValue = Mathf.Sin(_animationRate);
		// Scale follows the positive half of the sine, from 0.75 up to 1.35. For example, sin 0.5
		// gives 0.75 + 0.5 × 0.6 = 1.05, and during the negative half it rests at 0.75.
		scale.x = 0.75f + Mathf.Clamp01(cachedValue) * (1.35f - 0.75f);
		scale.y = 0.75f + Mathf.Clamp01(cachedValue) * (1.35f - 0.75f);
		t.localScale = scale;
		_animationRate += 3.7499998f * MGTime.deltaTime;
	}

	IEnumerator PlayBeepBeepSound()
	{
		// Two short horn sounds: the first 1.15 s after opening, the second 0.15 s later.
		yield return new WaitForSeconds(1.15f);

		MGSoundManager.instance.playSoundByName("hornMini");

		yield return new WaitForSeconds(0.15f);

		MGSoundManager.instance.playSoundByName("hornMini");

		yield return null;
	}
}
