/*
 * Float helpers for plane geometry: degrees to radians, the distance between two points, the angle
 * from one point to another (atan2, from the positive x axis, between -π and π, ignoring z for
 * Vector3s), and an angle and length back into a vector.
 */
using UnityEngine;

public static class MathLib
{
	public static float degreesToRadians(float degrees)
	{
		return degrees * Mathf.PI / 180f;
	}

	public static float getDistance(float x1, float y1, float x2, float y2)
	{
		float dx = x2 - x1;
		float dy = y2 - y1;
		return Mathf.Sqrt(dx * dx + dy * dy);
	}

	public static float getRadians(float x1, float y1, float x2, float y2)
	{
		return Mathf.Atan2(y2 - y1, x2 - x1);
	}

	public static float getXYVec3DiffRadians(Vector3 a, Vector3 b)
	{
		return Mathf.Atan2(b.y - a.y, b.x - a.x);
	}

	public static Vector2 radiansToVector(float radians, float magnitude)
	{
		return new Vector2(Mathf.Cos(radians) * magnitude, Mathf.Sin(radians) * magnitude);
	}
}
