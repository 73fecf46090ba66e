/*
 * handleTime copies the engine's frame time into deltaTime when called.
 */
using UnityEngine;

public static class MGTime
{
	public static float deltaTime { get; private set; }

	public static void handleTime()
	{
		deltaTime = Time.deltaTime;
	}
}
