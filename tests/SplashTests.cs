/*
 * Plays the example's splash in 0.25 s frames and checks the timing: a blank line from the first
 * frame, the first line and the music at 1.5 s, the skip prompt from 3 to 8 s and the next line at
 * 11 s. It also checks that pressing space or Start skips.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests : EngineTest {
	[Fact]
	public void PlaysEachLineForItsDurationWithMusicAndSkipPromptOnTime() {
		SplashScreen splash = Program.BuildSplash();
		Text line = splash.GetComponentInChildren<Text>();
		Engine.Frame(0);
		Assert.Equal(" ", line.text);
		PlayUntil(1.25f);
		Assert.Equal(" ", line.text);
		Assert.False(splash.sound.isPlaying);
		PlayUntil(1.5f);
		Assert.StartsWith("Welcome, consumer.", line.text);
		Assert.True(splash.sound.isPlaying);
		PlayUntil(2.75f);
		Assert.False(splash.skip.activeSelf);
		PlayUntil(3);
		Assert.True(splash.skip.activeSelf);
		PlayUntil(7.75f);
		Assert.True(splash.skip.activeSelf);
		PlayUntil(8);
		Assert.False(splash.skip.activeSelf);
		PlayUntil(10.75f);
		Assert.StartsWith("Welcome, consumer.", line.text);
		PlayUntil(11);
		Assert.StartsWith("Intrepis welcomes you", line.text);
	}

	[Theory]
	[InlineData("space")]
	[InlineData("Start")]
	public void SkipClearsTheLineAndLoadsTheLevel(string pressed) {
		SplashScreen splash = Program.BuildSplash();
		// Skipping works at 2 s, before the skip prompt appears at 3 s.
		PlayUntil(2);
		Engine.Press(pressed);
		Engine.Frame(0.25f);
		Assert.Equal("", splash.GetComponentInChildren<Text>().text);
		Assert.True(splash.loadingtext.activeSelf);
		Assert.Equal("CurrentLevel", Engine.scene);
	}
}
