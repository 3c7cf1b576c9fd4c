using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the player's scene from fresh game state, keeps saved preferences in a file of
/// its own, and reads what the game and the stand-ins print.
/// </summary>
public abstract class SceneTest : IDisposable {
	readonly TextWriter m_console = Console.Out;
	readonly StringWriter m_printed = new StringWriter();
	protected readonly Player player;

	protected SceneTest() {
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
		MainCircle.s_level = 0;
		MainCircle.s_score = 0;
		MainCircle.s_playmode = Game.PlayMode.Normal;
		MainCircle.s_pause_game = true;
		MainCircle.s_play_counter = 0;
		GameBalance.m_wind = 0;
		AudioManager.EnableSfx = AudioManager.EnableMusic = true;
		Console.SetOut(m_printed);
		if (FB.IsLoggedIn)
			FB.Logout();
		player = new Player();
	}

	public void Dispose() {
		Console.SetOut(m_console);
		File.Delete(PlayerPrefs.FilePath);
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Printed() {
		string printed = m_printed.ToString();
		m_printed.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>
	/// Types a command into the player: what it printed, then the screen line.
	/// </summary>
	protected string Run(string command) {
		Printed();
		player.Command(command);
		return Printed() + player.Screen();
	}

	/// <summary>
	/// Waits until a balloon will be in line with the gun when a bullet gets there, or until none
	/// will be.
	/// </summary>
	protected void Aim(bool hit) {
		for (int frame = 0; hit != InLine(hit ? 0.2f : 0.6f); frame++) {
			Assert.True(frame < 600, "no chance to " + (hit ? "hit" : "miss"));
			Engine.Frame();
		}
	}

	protected string Shoot(bool hit) {
		Aim(hit);
		return Run("tap");
	}

	bool InLine(float distance) {
		float spin = GameBalance.MainCircleSpeed() * GameBalance.Direction();
		Vector3 muzzle = player.gun.center.position;
		foreach (Transform balloon in player.mainCircle.childlist) {
			float r = balloon.position.magnitude, flight = (muzzle.magnitude - r) / 15f + 1f / 60f;
			float off = (Player.Angle(balloon.position) + spin * flight - Player.Angle(muzzle)) * MathF.PI / 180f;
			if (MathF.Cos(off) > 0f && r * MathF.Abs(MathF.Sin(off)) < distance)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Pops every balloon of the level, waiting for each to go.
	/// </summary>
	protected string WinLevel() {
		string screen = Run("Next");
		while (!screen.Contains("[Win]")) {
			Shoot(true);
			screen = Run("wait 1.1");
		}
		return screen;
	}
}
