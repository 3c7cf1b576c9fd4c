/*
 * Runs Player.Main on console input, as a real start does, and checks the services it starts and
 * its answer to each line until "back" quits.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest {

	[Fact]
	public void LoadsTheMenuAndTakesCommandsUntilBack() {
		// The Next after back is never run, so the last screen is still the menu.
		Console.SetIn(new StringReader("hello\nwait\nback\nNext\n"));
		Printed();
		MainCircle.s_level = 0; // a new start of the player
		Player.Main();
		string[] lines = Printed().Split('\n', StringSplitOptions.RemoveEmptyEntries);

		string menu = "[Menu] level 1 wind 0 score 3 timer hidden | balloons 0 120 240 | gun fires at 135";
		Assert.Contains("Facebook: initialised", lines);
		Assert.Contains("Play Games: signed in", lines);
		Assert.Contains("HandleAdLoaded event received.", lines);
		Assert.Contains("HandleInterstitialLoaded event received.", lines);
		// The menu is shown right after the interstitial has loaded.
		Assert.Equal(menu, lines[Array.IndexOf(lines, "HandleInterstitialLoaded event received.") + 1]);
		string[] tail = lines[^6..];
		Assert.StartsWith("commands: tap, wait S", tail[0]);
		// An unknown word and a wait with no seconds each print the command list and the menu
		// again.
		Assert.Equal(new[] { tail[0], menu, tail[0], menu, "Application.Quit", menu }, tail);
		Assert.True(Application.hasQuit);
	}
}
