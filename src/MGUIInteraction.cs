/*
 * Passed to button handlers; up is its only phase.
 */
using UnityEngine;

public class MGUIInteraction
{
	public enum interactionPhase
	{
		up
	}

	public interactionPhase currentPhase;

	public MGUIInteraction(interactionPhase phase)
	{
		currentPhase = phase;
	}
}
