/*
 * Calls the Facebook, Play Games and audio managers directly and reads their output through
 * Printed. Each test first calls Printed to discard what the scene printed while starting, and it
 * checks a signed-out or disabled path as well as the normal one.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest {

	[Fact]
	public void FacebookInvitesAndPostsTheScreenshotOnlyWhenSignedIn() {
		Printed();
		FacebookManager.FacebookInviteFriend();
		string signIn = Printed();
		Assert.Contains("Facebook: logged in as", signIn);
		// The first invite only signs in and sends no request; the second, now signed in, sends
		// it.
		Assert.DoesNotContain("app request", signIn);
		FacebookManager.FacebookInviteFriend();
		Assert.Contains("Success Response:\nFacebook app request: Come play this great game!", Printed());

		player.canvas.StartCoroutine(FacebookManager.TakeScreenshot());
		// The screenshot coroutine prints nothing when it starts and posts only after the next
		// Engine.Frame.
		Assert.Equal("", Printed());
		Engine.Frame();
		Assert.Matches(@"Success Response:\nFacebook POST me/photos: image: InteractiveConsole.png \(\d+ bytes\), message: herp derp", Printed());

		FacebookManager.Logout();
		player.canvas.StartCoroutine(FacebookManager.TakeScreenshot());
		Engine.Frame();
		// After Logout, the same post fails as not logged in.
		Assert.Contains("Error Response:\nFacebook POST me/photos: not logged in", Printed());
	}

	[Fact]
	public void PlayGamesKeepsScoresAndAchievementsUntilSignedOut() {
		GameCenter center = GameCenter.Instance;
		Printed();
		center.UnlocAchievement("any", 1f);
		center.IncreAchievement(1);
		center.ShowAcievementUI();
		Assert.Contains("Play Games achievements: YOUR_ACHIEVEMENT_ID 105", Printed());
		GameCenter.PostCrazyScore(7);
		Assert.Equal(GameCenter.RequestStatus.Success, center.requestStatus);
		GameCenter.CrazyShowLeaderBoard();
		Assert.Contains("leaderboard YOUR_CRAZY_LEADERBOARD_ID: 7", Printed());

		center.Logout();
		// Logout resets the status to None, a score posted while signed out sets Fail, and Login
		// sets Success again.
		Assert.Equal(GameCenter.RequestStatus.None, center.requestStatus);
		GameCenter.PostCrazyScore(9);
		Assert.Equal(GameCenter.RequestStatus.Fail, center.requestStatus);
		center.Login();
		Assert.Equal(GameCenter.RequestStatus.Success, center.requestStatus);
	}

	[Fact]
	public void AudioManagerReplacesSoundsAndKeepsTheMusicUnlessDisabled() {
		AudioClip first = new AudioClip("first"), second = new AudioClip("second"), music = new AudioClip("music");
		Printed();
		AudioManager.PlaySFX(first);
		AudioManager.PlaySFX(second);
		AudioSource sfx = Camera.main.GetComponent<AudioSource>();
		AudioManager.PlayOneSFX(first);
		AudioManager.PlayMusic(music, true);
		AudioManager.PlayMusic(music, false);
		AudioManager.Vibrate();
		// The second PlayMusic of the same clip prints nothing. PlayOneSFX prints its sound but
		// leaves the source's clip as the second one set by PlaySFX.
		Assert.Equal("sound: first\nsound: second\nsound: first\nsound: music (loop)\nHandheld.Vibrate\n", Printed());
		Assert.Same(second, sfx.clip);
		Assert.True(sfx.isPlaying);
		AudioManager.Stop();
		Assert.False(sfx.isPlaying);

		AudioManager.EnableSfx = AudioManager.EnableMusic = false;
		AudioManager.PlaySFX(first);
		AudioManager.PlayOneSFX(first);
		AudioManager.PlayMusic(second, false);
		// With both sound switches off, nothing prints and the source stays stopped.
		Assert.Equal("", Printed());
		Assert.False(sfx.isPlaying);
	}
}
