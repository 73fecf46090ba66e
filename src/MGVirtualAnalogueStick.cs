using UnityEngine;

/// <summary>
/// An on-screen stick whose nib follows a touch or an input axis inside a circle around the base.
/// </summary>
public class MGVirtualAnalogueStick
{
	
	public MGBaseObject	nib;
	
	public float stickX;
	public float stickY;

	public float nibConstrainRadius;
	public float influenceRadius;
	public float nibOffsetMagP;
	public float nibRadians;
	
	Vector2 				stickVector;
	Vector2 activeTouch;
	float newDist;
	float existingDist;
	int numMovedEventsPerFrame;

	public bool hasInputApplied;

	bool 					_hasConnectedInput;
	string					_inputAxisHorizontal;
	string					_inputAxisVertical;

	public void init(float inX, float inY, MGBaseObject inNib, float inNibConstrainRadius, float inInfluenceRadius)
	{
		// set location of "base" of stick (where the outline was last set)
		stickX = inX;
		stickY = inY;

		nibConstrainRadius = inNibConstrainRadius;
		influenceRadius = inInfluenceRadius;
		nib = inNib;

		nib.x = stickX;
		nib.y = stickY;
		hasInputApplied = false;
	}

	public void setInvisible()
	{
		nib.visible = false;
	}

	public void connectExternalInput(string inHorizontal, string inVertical)
	{
		_hasConnectedInput = true;
		_inputAxisHorizontal = inHorizontal;
		_inputAxisVertical = inVertical;
	}

	// ====================================================================================================================

	public Vector2 getStickVector()
	{
		return stickVector;
	}

	public void touch(float x, float y)
	{
		hasInputApplied = true;
		setNibLoc(x,y);
	}

	public void setNibLocAtRelativeX(float inX, float inY)
	{
		// Does the same as setNibLocRelative.
		setNibLoc(stickX + inX, stickY + inY);
	}

	public void setNibLocRelative(float inX, float inY)
	{
		setNibLoc(stickX + inX, stickY + inY);
	}

	/// <summary>
	/// Inside nibConstrainRadius the nib sits on the touch; beyond it, the nib is clamped to the
	/// circle's edge. With a radius of 50, a touch 25 away gives nibOffsetMagP 0.5, and a touch 80
	/// away gives 1.0.
	/// </summary>
	public void setNibLoc(float inX, float inY)
	{
		// store the touch position
		activeTouch.x = inX;
		activeTouch.y = inY;

		// find distance from the stick base
		float dist = MathLib.getDistance(stickX, stickY, inX, inY);

		// store for easy reference
		nibRadians = MathLib.getRadians(stickX, stickY, inX, inY);

		// if the offset distance is smaller than the nib constrain distance, no maths needed
		if(dist < nibConstrainRadius)
		{
			nib.x = inX;
			nib.y = inY;
			nibOffsetMagP = dist / nibConstrainRadius;

		}else{

			// find XY offset, from 0,0, pointing to the constrained radius
			Vector2 p = MathLib.radiansToVector(nibRadians, nibConstrainRadius);

			// offset end of that vector by stick XY and use that as the position of the nib
			nib.x = stickX + p.x;
			nib.y = stickY + p.y;
			nibOffsetMagP = 1.0f;
		}
	}

	public void update()
	{
		if(_hasConnectedInput)
		{
			if(Input.GetAxis(_inputAxisHorizontal) != 0.0f || Input.GetAxis(_inputAxisVertical) != 0.0f)
			{
				// Horizontal input is scaled by three radii and vertical by two, so large
				// deflections clamp. With a radius of 10, an axis value of 0.2 puts the nib 6 away
				// (magnitude 0.6), while 0.5 puts it 15 away and clamps to 1.
				setNibLocRelative ((Input.GetAxis(_inputAxisHorizontal) * this.nibConstrainRadius * 3), (Input.GetAxis(_inputAxisVertical) * this.nibConstrainRadius * 2) );
				hasInputApplied = true;
			}
		}


		if(!hasInputApplied)
		{
			// With no input this frame, the nib eases a quarter of the remaining distance back to
			// the base on each call.
			nib.x      			+= (stickX - nib.x) * 0.25f;
			nib.y      			+= (stickY - nib.y) * 0.25f;
			nibOffsetMagP    	+= (0.0f - nibOffsetMagP) * 0.25f;

		}

		// The direction keeps the last nibRadians while the magnitude decays.
		stickVector = MathLib.radiansToVector(nibRadians, nibOffsetMagP);

		// This is cleared every call, so touch must be called every frame before update to hold
		// the stick.
		hasInputApplied = false;
	}
}
