/*
 * Checks GameBalance's rules directly by setting the MainCircle statics that the SceneTest
 * constructor has just reset to level 0, score 0, normal mode and wind 0.
 */
using System.Linq;
using Xunit;

public class GameBalanceTests : SceneTest {

	[Fact]
	public void BalloonsGrowEveryThirdLevelUpToTheCap() {
		// The count rises by one every third level: levels 0 and 2 give 3, level 3 gives 4 and
		// level 7 gives 5, and it stops at 15 from level 36. In endless mode it is 8 at any level.
		Assert.Equal(new[] { 3, 3, 4, 5, 15, 15 }, new[] { 0, 2, 3, 7, 36, 39 }.Select(GameBalance.GetBalloon));
		MainCircle.s_playmode = Game.PlayMode.Endless;
		Assert.Equal(8, GameBalance.GetBalloon(39));
	}

	[Fact]
	public void SpeedComesFromTheTableCappedBeforeWind() {
		int[] levels = { 1, 2, 4, 15 };
		// Level 4 gives 30, below level 2's 80, so speeds come from a table. Wind 10 then lifts
		// level 15's 150 to 160.
		Assert.Equal(new[] { 60f, 80f, 30f, 150f }, levels.Select(l => { MainCircle.s_level = l; return GameBalance.MainCircleSpeed(); }));
		GameBalance.m_wind = 10;
		Assert.Equal(160f, GameBalance.MainCircleSpeed());
		MainCircle.s_playmode = Game.PlayMode.Endless;
		MainCircle.s_score = 12;
		Assert.Equal(72f, GameBalance.MainCircleSpeed());
	}

	[Fact]
	public void EveryThirdLevelAndEndlessScoresEndingIn7To9MoveTheBalloons() {
		// Only levels 3 and 6 move. In endless mode only scores ending in 7 to 9 move, so 6 and 20
		// stay still.
		Assert.Equal(new[] { false, false, true, false, true }, new[] { 1, 2, 3, 4, 6 }.Select(l => { MainCircle.s_level = l; return GameBalance.is_crazy_move(); }));
		MainCircle.s_playmode = Game.PlayMode.Endless;
		Assert.Equal(new[] { false, true, true, true, false }, new[] { 6, 7, 8, 19, 20 }.Select(s => { MainCircle.s_score = s; return GameBalance.is_crazy_move(); }));
	}
}
