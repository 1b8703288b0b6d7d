/*
 * Drives the main menu scene GUI1 with clicks at screen points and Escape presses, reading the
 * drawn buttons and textures and the written scene, open and quit lines. It covers the help and
 * quit screens, the sound toggle saved in PlayerPrefs, the level select with its locks, and the
 * loading screen, which picks its scene from the startLevel preference.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void MainMenuShowsTitleAndButtons() {
		var screen = Start("GUI1", "screen");
		// Appending " (" requires the whole name followed by its rect, so a name that is only a
		// prefix of another drawn name does not pass.
		foreach (var drawn in new[] { "texture background", "texture title", "button btnHelp", "button btnSoundOff", "button btnMore", "button btnPlay" })
			Assert.Contains(drawn + " (", screen);
	}

	[Fact]
	public void HelpShowsHelpScreenAndEscapeGoesBack() {
		var screen = Start("GUI1", "click 300 440", "wait 0.1", "screen");
		Assert.Contains("texture helpScreen", screen);
		Assert.DoesNotContain("texture title", screen);
		// Escape on the help screen returns to the title and does not open the quit screen.
		screen = Do("key Escape", "wait 0.1", "screen");
		Assert.Contains("texture title", screen);
		Assert.DoesNotContain("helpScreen", screen);
		Assert.DoesNotContain("quitScreen", screen);
	}

	[Fact]
	public void SoundButtonFlipsSavesAndPausesTheListener() {
		// A stored sound value of 1 starts the menu with btnSoundOn shown and the listener paused;
		// each click at 700 440 flips the preference between 1 and 0, and the pause with it.
		PlayerPrefs.SetInt("sound", 1);
		Assert.Contains("button btnSoundOn", Start("GUI1", "screen"));
		Assert.True(AudioListener.pause);
		Assert.Contains("button btnSoundOff", Do("click 700 440", "wait 0.1", "screen"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(AudioListener.pause);
		Do("click 700 440");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void MoreOpensTheDevelopersPage() {
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Start("GUI1", "click 510 440"));
	}

	[Fact]
	public void LevelSelectShowsLevelsAndLevelOneLoadsTheLoadingScreen() {
		var screen = Start("GUI1", "click 500 200", "wait 0.1", "screen");
		// Takes the second word of each button line in draw order: the first level is open, the
		// next two show the lock button, and back comes last.
		Assert.Equal(new[] { "level1", "lock", "lock", "back" }, screen.Split(Environment.NewLine).Where(l => l.StartsWith("button ")).Select(l => l.Split(' ')[1]).ToArray());
		// The click at 380 410 is back, which reloads GUI1; choosing level 1 afterwards writes the
		// loading screen and stores 1 as startLevel.
		Assert.Contains("scene GUI1", Do("click 380 410"));
		Assert.Contains("scene loadingScreen", Do("wait 0.1", "click 500 200", "click 290 120"));
		Assert.Equal(1, PlayerPrefs.GetInt("startLevel"));
	}

	[Theory]
	[InlineData(2, "click 380 200")]
	[InlineData(3, "click 460 300")]
	public void LockedLevelLoadsNothingUntilItIsOpen(int level, string click) {
		Start("GUI1", "click 500 200");
		var locked = Do(click, "wait 0.1");
		// A locked level writes its level2Lock or level3Lock line and loads no scene.
		Assert.Contains("level" + level + "Lock", locked);
		Assert.DoesNotContain("scene", locked);
		// The unlock key is "level" + level + "0", which gives "level20" for level 2 and "level30"
		// for level 3.
		PlayerPrefs.SetInt("level" + level + "0", 1);
		Assert.Contains("scene loadingScreen", Do(click));
		Assert.Equal(level, PlayerPrefs.GetInt("startLevel"));
	}

	[Fact]
	public void EscapeShowsTheQuitScreenWhereNoGoesBackAndYesQuits() {
		Assert.Contains("texture quitScreen", Start("GUI1", "key Escape", "wait 0.1", "screen"));
		var screen = Do("click 500 260", "wait 0.1", "screen");
		Assert.Contains("texture title", screen);
		Assert.DoesNotContain("quitScreen", screen);
		Assert.False(Engine.quit);
		// Yes at 300 260 writes quit and sets Engine.quit, which ends the start program's command
		// loop.
		Assert.Contains("quit", Do("key Escape", "click 300 260"));
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData(1, "birdRunner")]
	[InlineData(2, "level2")]
	[InlineData(3, "level3")]
	public void LoadingScreenLoadsTheStartLevel(int level, string scene) {
		// The loading screen maps startLevel 1 to birdRunner, 2 to level2 and 3 to level3, and
		// loads it within 0.1 seconds.
		PlayerPrefs.SetInt("startLevel", level);
		Assert.Contains("scene " + scene, Start("loadingScreen", "wait 0.1"));
	}
}
