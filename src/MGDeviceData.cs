using UnityEngine;

public static class MGDeviceData
{
	// A screen diagonal of 7 inches or more counts as a tablet.
	public static bool isTablet
	{
		get
		{
			float w = Screen.width;
			float h = Screen.height;
			return Mathf.Sqrt(w * w + h * h) / Screen.dpi >= 7f;
		}
	}
}
