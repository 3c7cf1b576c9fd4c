/*
 * Hosts the game in a console: the constructor builds every object and component the game's
 * scripts look for, then Main alternates between printing the screen, reading a line and passing
 * it to Command. Command turns each line into a touch, a key, a button method or a span of frames,
 * and time moves only through Engine.Frame. Screen reads the texts, renderers and transforms kept
 * in the fields while building, so it can only run once the constructor has finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part for the game's scripts: builds the scene (Unity keeps it in a scene
/// file), runs its frames at 60 a second, turns typed commands into touches, keys and button clicks,
/// and prints what the screen shows.
/// </summary>
public class Player {
	/// <summary>
	/// Printed whenever a line matches no command; the names after back are exactly the keys of
	/// m_buttons.
	/// </summary>
	const string Commands = "commands: tap, wait S (seconds), back, Next, Endless, Retry, ShowMainMenu, Share, RateGame, LeaderBoard, ShowLeaderBoard";

	public readonly Canvas canvas;
	public readonly MainCircle mainCircle;
	public readonly gun gun;
	/// <summary>
	/// Typed word to the Canvas method its button would call; the lookup is case-sensitive, so
	/// "next" falls through to the command list.
	/// </summary>
	readonly Dictionary<string, Action> m_buttons;
	readonly Animator m_panel;
	readonly Text m_wind, m_level, m_levelUp, m_score, m_highScore;
	readonly TextMesh m_targets;
	readonly Timer m_timer;
	readonly SpriteRenderer m_timerEmpty;
	readonly Transform m_timerFull;

	public static void Main() {
		var player = new Player();
		Console.WriteLine(player.Screen());
		string line;
		// hasQuit is checked before each read, so a quit raised during a command still gets that
		// command's screen printed; end of input also stops the loop.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			player.Command(line);
			Console.WriteLine(player.Screen());
		}
	}

	/// <summary>
	/// Loads the scene and runs its first frame. Creation order is the scripts' execution order.
	/// </summary>
	public Player() {
		Engine.NewScene();
		// Camera.main finds the camera by this tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);

		var ui = new GameObject("Canvas");
		m_panel = ui.AddComponent<Animator>();
		canvas = ui.AddComponent<Canvas>();
		m_wind = Child(ui, "Wind").AddComponent<Text>();
		m_level = Child(ui, "Level").AddComponent<Text>();
		m_levelUp = Child(Child(ui, "Win"), "LevelUpValue").AddComponent<Text>();
		GameObject endless = Child(ui, "WinEndless");
		m_score = Child(Child(endless, "Score"), "Value").AddComponent<Text>();
		m_highScore = Child(Child(endless, "HighScore"), "Value").AddComponent<Text>();

		new GameObject("GameBalance").AddComponent<GameBalance>().m_clor = new[] {
			new Color(1f, 0.3f, 0.3f), new Color(0.3f, 1f, 0.4f), new Color(0.3f, 0.6f, 1f), new Color(1f, 0.9f, 0.2f) };

		var timer = new GameObject("Timer");
		m_timerEmpty = Child(timer, "empty").AddComponent<SpriteRenderer>();
		m_timerFull = Child(timer, "full").transform;
		m_timer = timer.AddComponent<Timer>();

		var circle = new GameObject("MainCircle");
		circle.AddComponent<Animator>();
		circle.AddComponent<SphereCollider>().radius = 0.5f;
		mainCircle = circle.AddComponent<MainCircle>();
		m_targets = Child(circle, "Score").AddComponent<TextMesh>();
		m_targets.gameObject.AddComponent<Animator>();
		Child(circle, "light").AddComponent<SpriteRenderer>();
		Child(circle, "Circle");
		mainCircle.childlist = Child(circle, "childlist").transform;
		mainCircle.m_sfxFail = new AudioClip("fail");
		// Prefab takes the balloon out of the scene's object list, so it gets no frames or
		// collisions itself; the components set up here are copied into each Instantiate clone.
		GameObject balloon = Engine.Prefab(new GameObject("balloon"));
		balloon.AddComponent<ChildCircle>().sound_balloon_explosion = new AudioClip("balloon_explosion");
		balloon.AddComponent<ParticleSystem>().duration = 1f;
		balloon.AddComponent<LineRenderer>();
		balloon.AddComponent<MeshRenderer>();
		balloon.AddComponent<SphereCollider>().radius = 0.35f;
		mainCircle.circle = balloon.transform;

		// 5 units from the center, on the far side of the direction it fires in.
		var shooter = new GameObject("gun");
		// Turning (0, -1, 0) by 45° about z gives (0.71, -0.71, 0), so the gun sits at about
		// (3.54, -3.54), at 315° from the center.
		shooter.transform.position = Quaternion.Euler(new Vector3(0f, 0f, 45f)) * Vector3.down * 5f;
		shooter.AddComponent<Animator>();
		gun = shooter.AddComponent<gun>();
		gun.center = Child(shooter, "center", new Vector3(0f, 0.5f, 0f)).transform;
		gun.sound_fire = new AudioClip("fire");
		// The tag is set before Prefab because Instantiate copies it to every clone.
		GameObject shot = Engine.Prefab(new GameObject("bullet") { tag = "Bullet" });
		shot.AddComponent<bullet>();
		shot.AddComponent<MeshRenderer>();
		shot.AddComponent<SphereCollider>().radius = 0.1f;
		gun.bullet = shot.transform;

		new GameObject("Game").AddComponent<Game>();
		new GameObject("GameCenter").AddComponent<GameCenter>();
		new GameObject("FacebookManager").AddComponent<FacebookManager>();
		new GameObject("GoogleMobileAdsScript").AddComponent<GoogleMobileAdsScript>();

		m_buttons = new Dictionary<string, Action> {
			{ "Next", canvas.Next }, { "Endless", canvas.Endless }, { "Retry", canvas.Retry },
			{ "ShowMainMenu", canvas.ShowMainMenu }, { "Share", canvas.Share }, { "RateGame", canvas.RateGame },
			{ "LeaderBoard", canvas.LeaderBoard }, { "ShowLeaderBoard", canvas.ShowLeaderBoard } };
		// This first frame wakes and starts every behaviour before the first screen is printed.
		Engine.Frame();
	}

	/// <summary>
	/// The world position is set before parenting; the parent setter keeps it, so the child ends up
	/// at the parent's position plus offset.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 offset = default) {
		var child = new GameObject(name);
		child.transform.position = parent.transform.position + offset;
		child.transform.parent = parent.transform;
		return child;
	}

	public void Command(string line) {
		// Extra spaces are dropped, and an empty line gives no words and falls through to the
		// command list.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] == "tap") {
			// Runs until no bullet is in flight, then one more frame, which shows the hit.
			Input.Touch();
			// Frame 0 always runs so the touch is seen; Frame releases input at its end, so the
			// touch lasts exactly that frame. The loop stops once no bullet is active, or after
			// 600 frames.
			for (int frame = 0; frame == 0 || frame < 600 && Engine.FindAll<bullet>().Count > 0; frame++)
				Engine.Frame();
			Engine.Frame();
		} else if (words.Length == 2 && words[0] == "wait"
				&& double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0) {
			// Rounded to whole frames: wait 0.5 runs 30 frames, and wait 0.005 gives 0.3, which
			// rounds to 0 frames.
			for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
				Engine.Frame();
		} else if (words.Length == 1 && words[0] == "back") {
			// Escape is released at the end of this frame, so scripts see it for one frame only.
			Input.Press(KeyCode.Escape);
			Engine.Frame();
		} else if (words.Length == 1 && m_buttons.TryGetValue(words[0], out Action click)) {
			// The button's method runs between frames; the frame after it lets the scripts react
			// to what it changed.
			click();
			Engine.Frame();
		} else
			Console.WriteLine(Commands);
	}

	/// <summary>
	/// The Canvas panel, its texts, the timer bar, the balloons' angles around the center (with
	/// their distance where it is not the radius) and the angle the gun fires at.
	/// </summary>
	public string Screen() {
		// Before any SetTrigger the trigger is null and concatenates as empty, giving "[]".
		var screen = new StringBuilder("[" + m_panel.trigger + "] level " + m_level.text + " wind " + m_wind.text + " score " + m_targets.text);
		if (m_timer.gameObject.activeSelf)
			screen.Append(" timer " + Math.Round(m_timerFull.localScale.x * 100) + "%" + (m_timerEmpty.material.color.Equals(Color.red) ? " red" : ""));
		else
			screen.Append(" timer hidden");
		screen.Append(" | balloons");
		foreach (Transform child in mainCircle.childlist) {
			Vector3 v = child.position - mainCircle.transform.position;
			// Angle stays below 360, but a value such as 359.6 rounds to 360, which the modulo
			// turns into 0.
			screen.Append(" " + Math.Round(Angle(v)) % 360);
			// The distance is printed with one decimal only when it is more than 0.05 off
			// MainCircle.R.
			if (Math.Abs(v.magnitude - MainCircle.R) > 0.05f)
				screen.Append("@" + v.magnitude.ToString("0.0", CultureInfo.InvariantCulture));
		}
		screen.Append(" | gun fires at " + Math.Round(Angle(gun.dir)));
		if (m_panel.trigger == "Win")
			screen.Append(" | level up " + m_levelUp.text);
		if (m_panel.trigger == "WinEndless")
			screen.Append(" | score " + m_score.text + " high score " + m_highScore.text);
		return screen.ToString();
	}

	public static float Angle(Vector3 v) {
		// Atan2 gives degrees in (-180, 180]; adding 360 and taking the remainder maps that onto
		// [0, 360): (0, -1) gives -90, then 270.
		return (MathF.Atan2(v.y, v.x) * 180f / MathF.PI + 360f) % 360f;
	}
}
