/*
 * Base for the game's menu screens. Opening starts the menu music when the stored setting is on
 * and plays an open sound, and the arrangement adds a background scaled to the borders that Update
 * fades in. Update also shows added objects one after another and slides slam sprites in from the
 * side; resetAnimationData restarts both staggers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Screen_Thumbdrift_Base : MGUIScreenBase
{
	class SlamItem
	{
		public MGBaseObject obj;
		public Vector3 position;
		public float fromSide;
		public float speed;
		public float delay;
		public float created;
		public bool done;
	}

	const float _introStep = 0.03f;
	const float _slamStep = 0.1f;
	const float _slamTime = 0.25f;

	protected bool _triggerMenuMusic = true;
	protected bool triggerSoundOnOpen = true;
	protected bool animatedUIEnabledOnNewObjects = true;
	protected bool _useBG = true;
	protected float _bgExposureMax = 1f;
	protected float _hSlamIntroStack;

	int _introCount;
	Material _bgMaterial;
	float _bgExposure;
	List<SlamItem> _slamItems = new List<SlamItem>();
	/// <summary>
	/// Hidden objects, each mapped to the Time.time at which Update shows it.
	/// </summary>
	Dictionary<MGBaseObject, float> _introItems = new Dictionary<MGBaseObject, float>();

	// A unit vector along the screens' 10 degree slant.
	protected Vector3 slantForward
	{
		get { return new Vector3(Mathf.Cos(MathLib.degreesToRadians(10f)), Mathf.Sin(MathLib.degreesToRadians(10f)), 0f); }
	}

	public override void openScreen()
	{
		if(_triggerMenuMusic && MGLocalStorage.getInt("musicOn", 1) > 0)
		{
			MGSoundManager.instance.setMusic("td_menuloop", true);
		}
		if(triggerSoundOnOpen)
		{
			MGSoundManager.instance.playSoundByName("menuOpen");
		}
		base.openScreen();
	}

	protected override void createScreenArrangement()
	{
		base.createScreenArrangement();
		if(_useBG)
		{
			// The stagger flag is off around createSprite so the background is not held back by
			// the reveal, and it is restored afterwards.
			bool animated = animatedUIEnabledOnNewObjects;
			animatedUIEnabledOnNewObjects = false;
			MGBaseObject bg = createSprite("gBG");
			animatedUIEnabledOnNewObjects = animated;
			// A zero width would divide by zero; in that case no fade material is made, so Update
			// never changes the exposure.
			if(bg.baseW > 0f)
			{
				bg.sx = rightBorder * 2f / bg.baseW;
				bg.sy = topBorder * 2f / bg.baseH;
				bg.z = 100f;
				MeshRenderer mr = bg.GetComponent<MeshRenderer>();
				_bgMaterial = new Material(mr.material.shader);
				_bgMaterial.mainTexture = mr.material.mainTexture;
				mr.material = _bgMaterial;
				_bgExposure = 0f;
				_bgMaterial.SetFloat("_Exposure", 0f);
			}
		}
	}

	protected void resetAnimationData()
	{
		_introCount = 0;
		_hSlamIntroStack = 0f;
	}

	// While animatedUIEnabledOnNewObjects, new objects appear one after another.
	protected override T addObject<T>(T obj)
	{
		base.addObject(obj);
		if(animatedUIEnabledOnNewObjects)
		{
			setDrawn(obj, false);
			// For example, at Time.time 5 the first three objects show at 5, 5.03 and 5.06; the
			// count keeps running until resetAnimationData.
			_introItems[obj] = Time.time + _introCount * _introStep;
			_introCount++;
		}
		return obj;
	}

	static void setDrawn(MGBaseObject obj, bool drawn)
	{
		MeshRenderer mr = obj.GetComponent<MeshRenderer>();
		if(mr != null)
		{
			mr.enabled = drawn;
		}
		Text text = obj.GetComponent<Text>();
		if(text != null)
		{
			text.enabled = drawn;
		}
	}

	// The item slides in from beyond the side given by fromSide (-1 left, 1 right), after the items added before it.
	protected MGBaseObject addHorizontalSlamItem(string spriteName, Vector3 position, float fromSide = 1f, float speed = 1f, bool stacked = true)
	{
		MGBaseObject obj = createSprite(spriteName);
		SlamItem item = new SlamItem { obj = obj, position = position, fromSide = fromSide, speed = speed, delay = _hSlamIntroStack, created = Time.time };
		// Three stacked items get delays of 0, 0.1 and 0.2; an unstacked one takes the current
		// delay without pushing back later ones.
		if(stacked)
		{
			_hSlamIntroStack += _slamStep;
		}
		_slamItems.Add(item);
		placeSlamItem(item);
		return obj;
	}

	SlamItem findSlamItem(MGBaseObject obj)
	{
		return _slamItems.Find(i => i.obj == obj);
	}

	protected void changeSlamPosition(MGBaseObject obj, Vector3 position)
	{
		// obj must come from addHorizontalSlamItem, or item is null and the next line throws.
		// Clearing done lets Update move the item again, still timed from its original creation.
		SlamItem item = findSlamItem(obj);
		item.position = position;
		item.done = false;
		placeSlamItem(item);
	}

	protected void changeSlamDelay(MGBaseObject obj, float delay)
	{
		SlamItem item = findSlamItem(obj);
		item.delay = delay;
		item.done = false;
		placeSlamItem(item);
	}

	void placeSlamItem(SlamItem item)
	{
		if(item.done || item.obj == null)
		{
			return;
		}
		// t rises from 0 to 1 over _slamTime/speed seconds once the delay has passed. For example,
		// 0.1 s in at speed 1 gives t 0.4 and an offset of 4 × rightBorder × 0.216.
		float t = Mathf.Clamp01((Time.time - item.created - item.delay) * item.speed / _slamTime);
		float remaining = 1f - t;
		Vector3 p = item.position;
		p.x += item.fromSide * rightBorder * 4f * remaining * remaining * remaining;
		item.obj.transform.localPosition = p;
		item.done = t >= 1f;
	}

	public override void Update()
	{
		base.Update();
		foreach(SlamItem item in _slamItems)
		{
			placeSlamItem(item);
		}
		// The keys are copied because removing from a dictionary while enumerating it throws.
		foreach(MGBaseObject obj in new List<MGBaseObject>(_introItems.Keys))
		{
			if(obj == null || Time.time >= _introItems[obj])
			{
				if(obj != null)
				{
					setDrawn(obj, true);
				}
				_introItems.Remove(obj);
			}
		}
		if(_bgMaterial != null && _bgExposure < _bgExposureMax)
		{
			_bgExposure = Mathf.Clamp(_bgExposure + Time.deltaTime, 0f, _bgExposureMax);
			_bgMaterial.SetFloat("_Exposure", _bgExposure);
		}
	}
}
