/*
 * Base for menu screens. Each screen owns the objects it creates, parents them under its own
 * object, and keeps a list of touch targets paired with actions. UI space runs from -960 to 960
 * vertically, and horizontally to plus or minus 960 times the aspect ratio. Subclasses override
 * createScreenArrangement to build the layout and handleBack for the back action. customValue is a
 * single static string shared by every screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MGUIScreenBase : MonoBehaviour
{
	/// <summary>
	/// Static, so a value set by openUIScreen or setCustomInputVal is seen by every screen until it
	/// is changed.
	/// </summary>
	internal static string customValue = string.Empty;

	protected internal bool _handleBackButton = true;
	protected internal bool validInScreenNavTrail = true;

	List<MGBaseObject> _objects = new List<MGBaseObject>();
	List<KeyValuePair<MGBaseObject, Action<MGUIInteraction>>> _interactions = new List<KeyValuePair<MGBaseObject, Action<MGUIInteraction>>>();

	public static float topBorder { get { return 960f; } }
	public static float bottomBorder { get { return -960f; } }
	/// <summary>
	/// Example: on a 1920 x 1080 screen, 960 * 1920 / 1080 gives about 1706.7.
	/// </summary>
	public static float rightBorder { get { return 960f * Screen.width / Screen.height; } }
	public static float leftBorder { get { return -rightBorder; } }

	protected Camera _uiCamera { get { return MGMenuSystem.instance.uiCamera; } }

	protected string customInputVal { get { return customValue; } }

	protected string readCustomInputVal()
	{
		return customValue;
	}

	protected void setCustomInputVal(string value)
	{
		customValue = value;
	}

	public virtual void init()
	{
	}

	public virtual void openScreen()
	{
		createScreenArrangement();
	}

	protected virtual void createScreenArrangement()
	{
	}

	public virtual void Update()
	{
	}

	// Runs the action of the last created visible interactive object under the touch.
	public virtual bool handleUp(int tID, Vector3 tPosition)
	{
		// Walks backwards so the newest target wins where targets overlap. Destroyed or inactive
		// targets are skipped, and at most one action runs per release.
		for(int i = _interactions.Count - 1; i >= 0; i--)
		{
			MGBaseObject obj = _interactions[i].Key;
			if(obj != null && obj.gameObject.activeInHierarchy && obj.containsPoint(tPosition))
			{
				_interactions[i].Value(new MGUIInteraction(MGUIInteraction.interactionPhase.up));
				return true;
			}
		}
		return false;
	}

	internal void backPressed()
	{
		handleBack(null);
	}

	/// <summary>
	/// The default goes back to the previous screen in the trail; both backPressed and the back
	/// button end here.
	/// </summary>
	protected virtual void handleBack(MGUIInteraction uii)
	{
		MGMenuSystem.instance.goBack();
	}

	protected void createBackBtn(bool onRight)
	{
		MGButton back = createButtonSprite("gBtnBack", handleBack);
		back.s = 0.5f;
		// Example: a 256-wide frame at scale 0.5 under an unscaled parent has w2 = 64, so on the
		// right its centre sits at rightBorder - 84, 20 units inside the edge.
		back.x = onRight ? rightBorder - back.w2 - 20f : leftBorder + back.w2 + 20f;
		back.y = topBorder - back.h2 - 20f;
	}

	// Gives each new object its place under the screen; subclasses add their intro.
	protected virtual T addObject<T>(T obj) where T : MGBaseObject
	{
		// false keeps the object's local values, so positions set afterwards are relative to the
		// screen.
		obj.transform.SetParent(transform, false);
		_objects.Add(obj);
		return obj;
	}

	protected MGBaseObject createSprite(string spriteName, Color? color = null)
	{
		// The sprite is added to the screen first, then recoloured only when a colour is given.
		MGBaseObject sprite = addObject(MGAtlasLoader.createSprite<MGBaseObject>(spriteName));
		if(color != null)
		{
			MGMeshUtil.setMeshColor(sprite, color.Value);
		}
		return sprite;
	}

	protected MGTextField createText(string text, MGTextField.hAlign h, MGTextField.vAlign v, Color? color, Font font, int size, float width = 0f)
	{
		// Made with a RectTransform because setString writes the size into one.
		MGTextField tf = new GameObject("text", typeof(RectTransform)).AddComponent<MGTextField>();
		tf.setup(text, h, v, color, font, size, width);
		return addObject(tf);
	}

	protected MGButton createButtonSprite(string spriteName, Type screenToOpen)
	{
		MGButton btn = addObject(MGAtlasLoader.createSprite<MGButton>(spriteName));
		btn.screenToOpen = screenToOpen;
		// Each button becomes a touch target running its own runAction, which picks handler or
		// screenToOpen when tapped.
		setObjectInteraction(btn, btn.runAction);
		return btn;
	}

	protected MGButton createButtonSprite(string spriteName, Action<MGUIInteraction> handler)
	{
		// The (Type)null cast selects the other overload. handler is set afterwards, and runAction
		// reads it only when the button is tapped.
		MGButton btn = createButtonSprite(spriteName, (Type)null);
		btn.handler = handler;
		return btn;
	}

	// iconName adds a sprite beside the label; a fontSize of 0 or less keeps the default size.
	protected MGButton createLabeledButtonSprite(string label, string spriteName, Action<MGUIInteraction> handler, string iconName = "", float fontSize = -1f, float labelScale = 1f)
	{
		MGButton btn = createButtonSprite(spriteName, handler);
		// The default size is 48, and a fractional fontSize is truncated. A null colour and font
		// fall back to MGTextField's defaults.
		btn.label = createText(label, MGTextField.hAlign.center, MGTextField.vAlign.center, null, null, fontSize > 0f ? (int)fontSize : 48);
		btn.label.transform.SetParent(btn.transform, false);
		btn.label.s = labelScale;
		if(iconName != string.Empty)
		{
			MGBaseObject icon = createSprite(iconName);
			icon.transform.SetParent(btn.transform, false);
			// Lines the icon's left edge up with the button frame's left edge. Example: a 512-wide
			// button and a 128-wide icon give lx = -256 + 64 = -192.
			icon.lx = -btn.baseW / 2f + icon.baseW / 2f;
		}
		return btn;
	}

	protected MGBaseObject createObj(Transform prefab)
	{
		// The copy gets an MGBaseObject added if the prefab had none, so it can be tracked and
		// destroyed like the screen's other objects.
		Transform t = Instantiate(prefab);
		MGBaseObject obj = t.GetComponent<MGBaseObject>();
		if(obj == null)
		{
			obj = t.gameObject.AddComponent<MGBaseObject>();
		}
		return addObject(obj);
	}

	protected T createObj<T>(Transform prefab) where T : MGBaseObject
	{
		return addObject(Instantiate(prefab).GetComponent<T>());
	}

	protected void setObjectInteraction(MGBaseObject obj, Action<MGUIInteraction> handler)
	{
		_interactions.Add(new KeyValuePair<MGBaseObject, Action<MGUIInteraction>>(obj, handler));
	}

	/// <summary>
	/// Destroys every tracked object still alive and forgets all touch targets, leaving the screen
	/// empty for rebuilding.
	/// </summary>
	protected void destructObjects()
	{
		foreach(MGBaseObject obj in _objects)
		{
			if(obj != null)
			{
				obj.destruct();
			}
		}
		_objects.Clear();
		_interactions.Clear();
	}

	// Shrinks a text so that it fits within the given fractions of an object's width and height.
	protected void ScaleTextFitObject(MGTextField text, MGBaseObject fitTo, float a, float b)
	{
		Transform parent = text.transform.parent;
		Vector3 parentScale = parent != null ? parent.lossyScale : Vector3.one;
		// Example: fitTo 400 wide, a = 0.8 and a text with baseW 500 under parent scale 1 give 320
		// / 500 = 0.64. An empty text uses 1.
		float fitW = text.baseW > 0f ? fitTo.w * a / (text.baseW * Mathf.Abs(parentScale.x)) : 1f;
		float fitH = text.baseH > 0f ? fitTo.h * b / (text.baseH * Mathf.Abs(parentScale.y)) : 1f;
		// Capped at 1, so text is only ever shrunk, never enlarged.
		text.s = Mathf.Min(1f, Mathf.Min(fitW, fitH));
	}
}
