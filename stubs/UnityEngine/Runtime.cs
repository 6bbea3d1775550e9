// Stand-in for Unity's runtime services: time, input, immediate GUI, screen, scenes, prefs, log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { F, J, K, L, RightShift, RightControl }

	public static class Input {
		internal static HashSet<string> buttons = new HashSet<string>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || keysDown.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool anyKey => buttons.Count > 0 || keysDown.Count > 0 || keysHeld.Count > 0;
	}

	// Each call is recorded for the host's screen; clicks and drags come from the host.
	public static class GUI {
		public static bool enabled = true;

		public static void Label(Rect position, string text) => Host.drawn.Add(text);

		public static bool Button(Rect position, string text) {
			Host.drawn.Add("[" + text + "]" + (enabled ? "" : " (disabled)"));
			return enabled && Host.click == text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (enabled && Host.slide.HasValue && Host.slide.Value.index == Host.sliders) value = Host.slide.Value.value;
			value = Math.Clamp(value, leftValue, rightValue);
			Host.drawn.Add("slider " + Host.sliders++ + ": " + value);
			return value;
		}

		public static bool Toggle(Rect position, bool value, string text) {
			if (enabled && Host.click == text) value = !value;
			Host.drawn.Add((value ? "[x] " : "[ ] ") + text);
			return value;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1920 by 1080 in this stub, while Unity reports the current screen or window
		/// size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Application {
		public static string dataPath => Host.DataPath;
		public static void LoadLevel(int index) => Host.pendingLoad = index;
		public static void LoadLevel(string name) => Host.pendingLoad = Host.IndexOf(name);

		public static AsyncOperation LoadLevelAsync(string name) {
			var op = new AsyncOperation();
			LoadLevel(name);
			Host.loading.Add(op);
			return op;
		}

		public static void Quit() => Host.quit = true;
	}

	// Kept in a JSON file so a save outlives the program.
	public static class PlayerPrefs {
		static Dictionary<string, string> Read() => File.Exists(Host.PrefsFile)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Host.PrefsFile)) : new Dictionary<string, string>();

		public static string GetString(string key) => Read().TryGetValue(key, out string v) ? v : "";

		public static void SetString(string key, string value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(prefs));
		}
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard error, where Unity sends the message to its console and log file.
		/// </summary>
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
