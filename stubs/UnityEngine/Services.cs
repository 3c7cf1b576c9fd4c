// Stand-in for the Unity engine's services: time, input, the application, saved preferences, the
// log, the screen, the phone, web forms and the social platform. What a phone would do (open a
// link, vibrate, quit) is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	/// <summary>
	/// The player runs 60 frames a second.
	/// </summary>
	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime => timeScale / 60f;
		public static float time { get; internal set; }
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	/// <summary>
	/// A touch or a key press lasts one frame.
	/// </summary>
	public static class Input {
		static bool s_touched;
		static KeyCode s_key;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && s_touched;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == s_key;
		}

		public static void Touch() {
			s_touched = true;
		}

		public static void Press(KeyCode key) {
			s_key = key;
		}

		internal static void Release() {
			s_touched = false;
			s_key = KeyCode.None;
		}
	}

	public static class Application {
		public static bool hasQuit { get; internal set; }

		public static void Quit() {
			Debug.Log("Application.Quit");
			hasQuit = true;
		}

		public static void OpenURL(string url) {
			Debug.Log("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in a file of key=value lines, so a saved value survives a restart.
	/// </summary>
	public static class PlayerPrefs {
		static string s_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "prefs");
		static Dictionary<string, int> s_values;

		public static string FilePath {
			get { return s_path; }
			set { s_path = value; s_values = null; }
		}

		static Dictionary<string, int> Values => s_values ??= File.Exists(s_path)
			? File.ReadLines(s_path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			return Values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(s_path));
			File.WriteAllLines(s_path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Screen {
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Handheld {
		public static void Vibrate() {
			Debug.Log("Handheld.Vibrate");
		}
	}

	public class WWWForm {
		internal readonly List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) {
			fields.Add(fieldName + ": " + value);
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) {
			fields.Add(fieldName + ": " + fileName + " (" + contents.Length + " bytes)");
		}
	}

	public class WaitForEndOfFrame {
	}

	/// <summary>
	/// Hands each call on to the active platform.
	/// </summary>
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}

	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}
}
