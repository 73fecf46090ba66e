/*
 * Button sprite. runAction calls handler when one is set, otherwise opens screenToOpen, and does
 * nothing when neither is set.
 */
using System;
using UnityEngine;

public class MGButton : MGBaseObject
{
	public MGTextField label;
	public Type screenToOpen;
	public Action<MGUIInteraction> handler;

	public void runAction(MGUIInteraction uii)
	{
		if(handler != null)
		{
			handler(uii);
		}
		else if(screenToOpen != null)
		{
			MGMenuSystem.instance.openUIScreen(screenToOpen, null);
		}
	}
}
