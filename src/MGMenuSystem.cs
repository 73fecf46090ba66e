/*
 * Screen manager. The constructor sets the singleton and creates an orthographic UI camera and a
 * root object for screens. openUIScreen shows one screen at a time, destroying the previous one,
 * and keeps a back trail of screen types. handleInput, called each frame, turns a mouse release
 * into a UI-space point for the current screen and Escape into its back action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MGMenuSystem
{
	public static MGMenuSystem instance { get; private set; }

	public Camera uiCamera { get; private set; }
	public MGUIScreenBase currentScreen { get; private set; }

	Transform _uiRoot;
	List<Type> _screenNavTrail = new List<Type>();

	public MGMenuSystem()
	{
		instance = this;
		GameObject cam = new GameObject("MGUICamera");
		cam.transform.position = new Vector3(0f, 0f, -1000f);
		uiCamera = cam.AddComponent<Camera>();
		uiCamera.orthographic = true;
		// A half height of 960 matches topBorder, so the view spans -960 to 960 units vertically
		// at any resolution.
		uiCamera.orthographicSize = MGUIScreenBase.topBorder;
		_uiRoot = new GameObject("MGUI").transform;
	}

	public void openUIScreen<T>(string customInputVal = null) where T : MGUIScreenBase
	{
		openUIScreen(typeof(T), customInputVal);
	}

	// A null customInputVal keeps the value the screens were last opened with.
	public void openUIScreen(Type screenType, string customInputVal)
	{
		// The screen being left is pushed only if it allows both the trail and back handling.
		if(currentScreen != null && currentScreen.validInScreenNavTrail && currentScreen._handleBackButton)
		{
			_screenNavTrail.Add(currentScreen.GetType());
		}
		// Opening a type already in the trail cuts the trail there. Example: with trail [Menu,
		// Settings] and About open, opening Menu first pushes About, then finds Menu at index 0
		// and removes all three entries.
		int trailIndex = _screenNavTrail.IndexOf(screenType);
		if(trailIndex >= 0)
		{
			_screenNavTrail.RemoveRange(trailIndex, _screenNavTrail.Count - trailIndex);
		}
		showScreen(screenType, customInputVal);
	}

	void showScreen(Type screenType, string customInputVal)
	{
		// Destroy takes effect at frame end, so the old screen's object still exists while the new
		// one is made.
		closeUIScreen();
		if(customInputVal != null)
		{
			MGUIScreenBase.customValue = customInputVal;
		}
		GameObject go = new GameObject(screenType.Name);
		go.transform.SetParent(_uiRoot, false);
		MGUIScreenBase screen = (MGUIScreenBase)go.AddComponent(screenType);
		currentScreen = screen;
		// init runs before openScreen, which builds the layout.
		screen.init();
		screen.openScreen();
	}

	public void closeUIScreen()
	{
		if(currentScreen != null)
		{
			UnityEngine.Object.Destroy(currentScreen.gameObject);
		}
		currentScreen = null;
	}

	public void goBack()
	{
		if(_screenNavTrail.Count == 0)
		{
			return;
		}
		// Calls showScreen directly, so the screen being left is not pushed back onto the trail.
		Type previous = _screenNavTrail[_screenNavTrail.Count - 1];
		_screenNavTrail.RemoveAt(_screenNavTrail.Count - 1);
		showScreen(previous, null);
	}

	// A touch released at a screen point goes to the open screen at that UI point; the back key to its back handler.
	public void handleInput()
	{
		if(currentScreen != null && Input.GetMouseButtonUp(0))
		{
			Vector3 p = uiCamera.ScreenToWorldPoint(Input.mousePosition);
			// z is set to 0 so the point lies in the screens' plane rather than at the camera's
			// depth.
			p.z = 0f;
			currentScreen.handleUp(0, p);
		}
		if(currentScreen != null && currentScreen._handleBackButton && Input.GetKeyDown(KeyCode.Escape))
		{
			currentScreen.backPressed();
		}
	}
}
