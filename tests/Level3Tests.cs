/*
 * Plays level3 through player commands and reads the written screen lines to check the shot-bird
 * counter, the four-minute timer, pausing and its ads, the pause and end menus, and the sound
 * setting. Each test starts from Game's new PlayerPrefs file and a timeScale of 1, so a preference
 * such as sound must be written before the scene starts.
 */
using UnityEngine;
using Xunit;

public class Level3Tests : Game {
	/// <summary>
	/// The line HZInterstitialAd.show writes for the tag "default"; counting it in the output gives
	/// the number of ads shown.
	/// </summary>
	const string Ad = "interstitial ad default";

	[Fact]
	public void DeadBirdCounterShowsTheShotBirds() {
		// The trailing "(" opens the label's rect, so the exact text before it is matched.
		Assert.Contains("label Birds : 0/30 (", Start("level3", "screen"));
		WaitFor("duck");
		var screen = Do("shoot", "wait 0.1", "screen");
		Assert.Contains("label Birds : 1/30 (", screen);
		Assert.Contains("text 1" + Environment.NewLine, screen);
	}

	[Fact]
	public void TimerCountsDownFromFourMinutes() {
		var screen = Start("level3", "screen");
		// The first frame already shows 239 seconds, or 3:59; after 60 more seconds it reads 179,
		// or 2:59.
		Assert.Contains("label Time : 3:59 (", screen);
		Assert.Contains("text 239" + Environment.NewLine, screen);
		screen = Do("wait 60", "screen");
		Assert.Contains("label Time : 2:59 (", screen);
		Assert.Contains("text 179" + Environment.NewLine, screen);
	}

	[Fact]
	public void PauseStopsTimeAndShowsOneAdAPauseUntilResumed() {
		// The click at 760 40 pauses the game; with time stopped, two seconds of waiting leave the
		// timer at 3:59 and write the ad once.
		var paused = Start("level3", "click 760 40", "wait 2", "screen");
		Assert.Equal(1, Count(paused, Ad));
		Assert.Contains("texture paused", paused);
		Assert.Contains("label Time : 3:59 (", paused);
		// The click at 460 300 resumes the game; Escape then pauses it again and shows a second
		// ad, and a further Escape resumes it.
		Assert.DoesNotContain("texture paused", Do("click 460 300", "wait 1", "screen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Count(Do("key Escape", "wait 1"), Ad));
		Assert.Equal(0, Time.timeScale);
		Do("key Escape");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PausedRestartLoadsLevel3AgainAndMenuLoadsTheMainMenu() {
		Assert.Contains("scene loadingScreen", Start("level3", "click 760 40", "click 380 200"));
		Assert.Equal(3, PlayerPrefs.GetInt("startLevel"));
		// Pausing sets timeScale to 0, so leaving for the menu from the pause screen must set it
		// back to 1.
		Assert.Contains("scene GUI1", Start("level3", "key Escape", "click 290 120"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(30, "texture gameOver")]
	[InlineData(31, "texture levelComplete")]
	public void TimeUpShowsGameOverUnder31BirdsElseLevelComplete(int shots, string shown) {
		Host.Start("level3");
		for (int shot = 0; shot < shots; shot++) {
			// An empty prefix matches any enemy-tagged bird, so each shot waits until one is
			// flying.
			WaitFor("");
			Do("shoot");
		}
		// Waiting the full 240 seconds runs out the timer: 30 shot birds give game over and 31
		// give level complete, and the restart button shows only on game over.
		var screen = Do("wait 240", "screen");
		Assert.Contains(shown, screen);
		Assert.Equal(1, Count(screen, Ad));
		Assert.Equal(shots == 30, screen.Contains("button restart"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Do("click 380 200"));
	}

	[Fact]
	public void SoundOffSilencesHitSounds() {
		// A sound preference of 1 means sound off: the listener is paused from the start, and a
		// shot writes the death animation but not the hit sound.
		PlayerPrefs.SetInt("sound", 1);
		Start("level3");
		Assert.True(AudioListener.pause);
		WaitFor("duck");
		var shot = Do("shoot");
		Assert.Contains("animation groundedDeath", shot);
		Assert.DoesNotContain("sound hit", shot);
	}
}
