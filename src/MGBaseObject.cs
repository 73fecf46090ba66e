/*
 * Base for on-screen objects. It offers shortcuts that read or set one part of the transform's
 * world or local position, scale or z rotation. Each setter copies the vector, changes one part
 * and writes it back. baseW and baseH are the unscaled size that sprite and text creation fill in;
 * w and h scale it by the lossy scale, and containsPoint tests touches against it.
 */
using UnityEngine;

public class MGBaseObject : MonoBehaviour
{
	public float baseW;
	public float baseH;

	public float x
	{
		get { return transform.position.x; }
		// Vector3 is a struct, so transform.position.x cannot be assigned in place; the copy is
		// changed and then assigned back.
		set { Vector3 p = transform.position; p.x = value; transform.position = p; }
	}

	public float y
	{
		get { return transform.position.y; }
		set { Vector3 p = transform.position; p.y = value; transform.position = p; }
	}

	public float z
	{
		get { return transform.position.z; }
		set { Vector3 p = transform.position; p.z = value; transform.position = p; }
	}

	public float lx
	{
		get { return transform.localPosition.x; }
		set { Vector3 p = transform.localPosition; p.x = value; transform.localPosition = p; }
	}

	public float ly
	{
		get { return transform.localPosition.y; }
		set { Vector3 p = transform.localPosition; p.y = value; transform.localPosition = p; }
	}

	public float lz
	{
		get { return transform.localPosition.z; }
		set { Vector3 p = transform.localPosition; p.z = value; transform.localPosition = p; }
	}

	/// <summary>
	/// Reads only the x scale but sets all three axes to the value.
	/// </summary>
	public float s
	{
		get { return transform.localScale.x; }
		set { transform.localScale = new Vector3(value, value, value); }
	}

	public float sx
	{
		get { return transform.localScale.x; }
		set { Vector3 sc = transform.localScale; sc.x = value; transform.localScale = sc; }
	}

	public float sy
	{
		get { return transform.localScale.y; }
		set { Vector3 sc = transform.localScale; sc.y = value; transform.localScale = sc; }
	}

	// World rotation about z, in radians.
	public float rz
	{
		get { return transform.eulerAngles.z * Mathf.Deg2Rad; }
		// Converts radians to the degrees the transform stores. Euler angles read back in the
		// range 0 to 360, so setting -Mathf.PI / 2 reads back as about 3 * Mathf.PI / 2.
		set { Vector3 e = transform.eulerAngles; e.z = value * Mathf.Rad2Deg; transform.eulerAngles = e; }
	}

	public float lrz
	{
		get { return transform.localEulerAngles.z * Mathf.Deg2Rad; }
		set { Vector3 e = transform.localEulerAngles; e.z = value * Mathf.Rad2Deg; transform.localEulerAngles = e; }
	}

	/// <summary>
	/// Abs keeps the size positive under a mirrored, negative scale. Example: baseW 256 under a
	/// lossy scale of 0.5 gives w = 128.
	/// </summary>
	public float w { get { return baseW * Mathf.Abs(transform.lossyScale.x); } }
	public float h { get { return baseH * Mathf.Abs(transform.lossyScale.y); } }
	public float w2 { get { return w / 2f; } }
	public float h2 { get { return h / 2f; } }

	public bool visible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	// Whether a point in world space falls inside this object's unscaled, unrotated frame.
	public bool containsPoint(Vector3 point)
	{
		// The inverse transform removes position, rotation and scale, so the point is compared
		// with half of baseW and baseH. A point exactly on an edge counts as inside.
		Vector3 p = transform.InverseTransformPoint(point);
		return Mathf.Abs(p.x) <= baseW / 2f && Mathf.Abs(p.y) <= baseH / 2f;
	}

	public void destruct()
	{
		Destroy(gameObject);
	}
}
