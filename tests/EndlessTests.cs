/*
 * Checks the endless mode through the SceneTest helpers, which give each test fresh statics and
 * its own preferences file, so any high score seen here comes only from the test's own calls.
 * Commands drive the player and Shoot lines up a hit or a miss before tapping; the printed screen
 * line shows the eight endless balloons and, once the round ends, the score and the high score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : SceneTest {

	[Fact]
	public void HitsCountAndRecolourUntilTheRoundEndsWithTheSavedHighScore() {
		Assert.Matches(@"\[Init\] level 1 wind 0 score 0 timer 100% \| balloons( \d+){8} \|", Run("Endless"));
		Assert.Matches(@"score 1 timer 100% \| balloons( \d+){8} \|", Shoot(true));
		// Single asserts that exactly one balloon renderer is no longer white after one hit, and
		// takes that one as the hit balloon.
		MeshRenderer hit = Engine.FindAll<MeshRenderer>().Single(r => r.GetComponent<ChildCircle>() != null && !r.material.color.Equals(Color.white));
		Color colour = hit.material.color;
		Assert.Equal(colour, hit.GetComponent<LineRenderer>().material.color);
		Assert.Equal(colour, hit.GetComponent<ParticleSystem>().startColor);

		// Waiting 8.1 seconds is enough to end the endless round without any further taps.
		string end = Run("wait 8.1");
		Assert.Contains("[WinEndless] level 1 wind 0 score 1 timer hidden", end);
		Assert.EndsWith("| score 1 high score 1", end);
		Assert.Contains("leaderboard YOUR_ENDLESS_LEADERBOARD_ID: 1", Run("LeaderBoard"));
		PlayerPrefs.FilePath = PlayerPrefs.FilePath; // read again from the file, as a new start does
		// This passes only if the high score was written to the file, because the preferences have
		// just been read back from it.
		Assert.Equal(1, Game.EndlessGetHighScore());
	}

	[Fact]
	public void ALowerScoreLeavesTheHighScoreAndRetryPlaysEndlessAgain() {
		// Seeds a high score of 5, so the one hit that follows stays below it.
		Game.EndlessUpdateHighScore(5);
		Run("Endless");
		Shoot(true);
		// A miss ends the endless round at once, with the fail sound.
		string end = Shoot(false);
		Assert.Contains("sound: fail", end);
		Assert.EndsWith("| score 1 high score 5", end);
		Assert.Matches(@"\[Init\] level 1 wind 0 score 0 timer 100% \| balloons( \d+){8} \|", Run("Retry"));
		// Next leaves endless for normal level 1, where the score starts at the balloon count of
		// 3.
		Assert.Matches(@"\[Init\] level 1 wind 0 score 3 timer 100% \| balloons( \d+){3} \|", Run("Next"));
	}

	[Fact]
	public void AScoreEndingIn7SetsTheBalloonsMoving() {
		Run("Endless");
		for (int score = 1; score < 7; score++)
			Shoot(true);
		// With score 6 the balloons stand still, so no balloon is printed with '@'.
		Assert.DoesNotContain("@", Run("wait 0.5"));
		Assert.Contains("score 7", Shoot(true));
		Assert.Matches(@"balloons( \d+@\d\.\d){8} \|", Run("wait 0.5"));
	}
}
