using System;
using UnityEngine;

public class GE_Timer : MonoBehaviour
{
	public static GE_Timer instance { get; private set; }

	void Awake()
	{
		instance = this;
	}

	// False for good once the device clock has been seen to go back.
	public bool statusOk()
	{
		long now = DateTime.Now.Ticks;
		long last;
		if (long.TryParse(MGLocalStorage.getString("timerLastSeen", string.Empty), out last) && now < last)
		{
			MGLocalStorage.setInt("timerWentBack", 1);
		}
		MGLocalStorage.setString("timerLastSeen", now.ToString());
		return MGLocalStorage.getInt("timerWentBack", 0) == 0;
	}
}
