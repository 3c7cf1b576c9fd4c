/*
 * Plays normal levels through SceneTest: Next starts a level whose score is its count of balloons
 * left, Shoot waits until a hit or a miss is lined up and then taps, and wait commands advance
 * frames. The tests cover winning by popping every balloon, losing by a miss or by the timer, the
 * interstitial ad on every third loss, Retry, and the swinging balloons of every third level.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NormalLevelTests : SceneTest {

	[Fact]
	public void PoppingEveryBalloonWinsTheLevel() {
		Assert.Contains("[Init] level 1 wind 0 score 3 timer 100% | balloons", Run("Next"));
		string hit = Shoot(true);
		Assert.Contains("sound: fire\nsound: balloon_explosion\n[Init] level 1 wind 0 score 2 timer 100%", hit);
		// The light's colour, with alpha 0.8, must be one of GameBalance's colours.
		Color light = player.mainCircle.transform.FindChild("light").GetComponent<SpriteRenderer>().material.color;
		Assert.Contains(new Color(light.r, light.g, light.b), GameObjectOf<GameBalance>().m_clor);
		Assert.Equal(0.8f, light.a);
		// Half a second after the hit, the popped balloon is still printed with '@'. By 1.1
		// seconds it is gone, leaving two.
		Assert.Matches(@"balloons [ \d]*\d+@0\.\d[ \d]* \|", Run("wait 0.5"));
		Assert.Matches(@"balloons( \d+){2} \|", Run("wait 0.6"));

		string win = WinLevel();
		Assert.Contains("[Win] level 2 wind 0 score 0 timer hidden", win);
		Assert.EndsWith("| level up 2", win);
		Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID shown", win);
		Assert.Contains("leaderboard YOUR_NORMAL_LEADERBOARD_ID: 2", Run("LeaderBoard"));
		Assert.Contains("[Init] level 2 wind 0 score 3 timer 100%", Run("Next"));
	}

	[Fact]
	public void ABulletThatMeetsNoBalloonLosesAtTheCenter() {
		Run("Next");
		// Aim waits for a frame where no balloon will meet the bullet. A touch lasts one frame, so
		// this one Frame fires exactly one bullet.
		Aim(false);
		Input.Touch();
		Engine.Frame();
		bullet shot = Engine.FindAll<bullet>().Single();
		Vector3 start = shot.transform.position;
		Assert.Equal(0f, Vector3.Distance(start, player.gun.center.position), 3);
		Assert.Contains(shot.color, GameObjectOf<GameBalance>().m_clor);
		Assert.Equal(shot.color, shot.GetComponent<MeshRenderer>().material.color);
		Engine.Frame();
		// One frame moves the bullet 0.25 along the gun's direction, which is 15 units a second at
		// 60 frames a second.
		Assert.Equal(0f, Vector3.Distance(shot.transform.position, start + player.gun.dir * 0.25f), 3);

		string lost = Run("wait 0.5");
		Assert.Contains("sound: fail\nbanner YOUR_BANNER_AD_UNIT_ID shown at Bottom", lost);
		Assert.Contains("[Lost] level 1 wind 0 score 3 timer hidden", lost);
	}

	[Fact]
	public void WaitingOutTheTimerLosesAndEveryThirdLossShowsTheAd() {
		Run("Next");
		// After 8 seconds a third of the timer is left, so the full timer is about 12 seconds, and
		// a further 4.1 seconds runs it out.
		Assert.Contains("timer 33% red", Run("wait 8"));
		string lost = Run("wait 4.1");
		Assert.Contains("[Lost] level 1 wind 0 score 3 timer hidden", lost);
		Run("Retry");
		// The constructor zeroes the play counter, so the first two losses show no interstitial
		// and the third does.
		Assert.DoesNotContain("interstitial", Run("wait 12.1"));
		Run("Retry");
		lost = Run("wait 12.1");
		Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\nHandleInterstitialOpened event received\nHandleInterstitialClosing event received\nHandleInterstitialClosed event received\nad YOUR_INTERSTITIAL_AD_UNIT_ID loaded", lost);
		Assert.Contains("HandleInterstitialLoaded event received.\nbanner YOUR_BANNER_AD_UNIT_ID shown", lost);
		Assert.Contains("[Lost]", lost);
	}

	[Fact]
	public void RetryPlaysTheSameLevelWithFreshBalloons() {
		WinLevel();
		Run("Next");
		Shoot(true);
		Run("wait 1.1");
		// After one hit on level 2, a miss loses with 2 balloons left.
		Assert.Contains("[Lost] level 2 wind 0 score 2", Shoot(false));
		// Retry stays on level 2 and brings all 3 balloons back.
		Assert.Matches(@"\[Init\] level 2 wind 0 score 3 timer 100% \| balloons( \d+){3} \|", Run("Retry"));
	}

	[Fact]
	public void EveryThirdLevelSwingsItsBalloonsBetweenTheRimAndHalfTheRadius() {
		WinLevel();
		WinLevel();
		Assert.Contains("[Init] level 3", Run("Next"));
		Transform balloon = player.mainCircle.childlist.Cast<Transform>().First();
		// 360 frames are six seconds at 60 frames a second.
		float[] distances = Enumerable.Range(0, 360).Select(_ => {
			Engine.Frame();
			return balloon.position.magnitude;
		}).ToArray();
		// The balloon must come closer than 1.35 without ever dropping below 0.99, and then later
		// pass 1.6 again, so it swings in and back out.
		int inner = Array.FindIndex(distances, d => d < 1.35f);
		Assert.True(inner >= 0 && distances.Min() >= 0.99f);
		Assert.True(distances[inner..].Max() > 1.6f);
	}

	/// <summary>
	/// Single makes the helper fail if the scene holds no object of type T or several.
	/// </summary>
	static T GameObjectOf<T>() {
		return Engine.FindAll<T>().Single();
	}
}
