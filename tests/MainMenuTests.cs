/*
 * Checks that a fresh start lands on the main menu with its menu loop music playing at volume 0.6.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void TheGameStartsOnTheMainMenuWithItsMusic()
	{
		Scene.Start();
		Assert.IsType<UI_Screen_MainMenu>(MGMenuSystem.instance.currentScreen);
		Assert.True(MGSoundManager.instance.music.isPlaying);
		Assert.Equal("td_menuloop", MGSoundManager.instance.music.clip.name);
		Assert.Equal(0.6f, MGSoundManager.instance.music.volume);
	}
}
