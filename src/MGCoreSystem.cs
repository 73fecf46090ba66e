/*
 * init creates the menu, sound and server-data singletons. Each Update passes input to the menu
 * system once it exists.
 */
using UnityEngine;

public class MGCoreSystem : MonoBehaviour
{
	public virtual void init()
	{
		new MGMenuSystem();
		new MGSoundManager();
		new MGServerData();
	}

	public virtual void Update()
	{
		if(MGMenuSystem.instance != null)
		{
			MGMenuSystem.instance.handleInput();
		}
	}
}
