/*
 * Checks the buttons on the lost screen, sharing to Facebook and the leaderboard buttons, each
 * through Run, so the assertion sees both what the button printed and the screen line that
 * follows.
 */
using Xunit;

public class MenuTests : SceneTest {

	[Theory]
	[InlineData("ShowMainMenu", "[Menu] level 1")]
	[InlineData("RateGame", "Application.OpenURL market://details?id=com.garlenor.shootthecircle\n[Lost]")]
	public void ButtonAfterALossShows(string button, string shown) {
		// Waiting 12.1 seconds outlasts the normal level's timer, so the button is pressed on the
		// lost screen.
		Run("Next");
		Run("wait 12.1");
		Assert.Contains(shown, Run(button));
	}

	[Fact]
	public void ShareSignsInFirstThenPostsTheLevelOrTheEndlessScore() {
		// The first Share only signs in, and the second one posts.
		string signIn = Run("Share");
		Assert.Contains("Facebook: logged in as", signIn);
		Assert.DoesNotContain("feed", signIn);
		Assert.Contains("Facebook feed: https://play.google.com/store/apps/details?id=com.garlenor.shootthecircle | Shoot The Circle new score! | Check it now | I just got 2 score in Shoot The Circle! Think you can do better?.", Run("Share"));
		Run("Endless");
		Run("wait 8.1");
		// An endless round with no hits posts the endless score of 0.
		Assert.Contains("I just got 0 score in", Run("Share"));
	}

	[Fact]
	public void LeaderBoardShowsTheModesBoardAndShowLeaderBoardEveryBoard() {
		Run("Endless");
		Run("wait 8.1");
		Assert.Contains("Play Games leaderboard YOUR_ENDLESS_LEADERBOARD_ID: 0\n", Run("LeaderBoard"));
		Run("Next");
		// The normal board shows nothing after its ID, while ShowLeaderBoard still lists the
		// endless score posted earlier.
		Assert.Contains("Play Games leaderboard YOUR_NORMAL_LEADERBOARD_ID: \n", Run("LeaderBoard"));
		Assert.Contains("Play Games leaderboards: 1\nPlay Games leaderboard YOUR_ENDLESS_LEADERBOARD_ID: 0\n", Run("ShowLeaderBoard"));
	}
}
