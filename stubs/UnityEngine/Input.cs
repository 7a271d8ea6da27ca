// Stand-in for the game engine (UnityEngine): input, time, screen, application, log and layers.
// Engine sets what they report.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		W, S, A, D, Q, E, Alpha1, Alpha2, Alpha3, Space, Tab, Escape, P, I, O, U
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static bool mouseButton;

		/// <summary>y counts from the bottom of the screen.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public enum RuntimePlatform {
		WindowsPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName;

		/// <summary>Records the scene to load; scenes are engine data and are not held here.</summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log("LoadLevel: " + name);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class LayerMask {
		static readonly List<string> layers = new List<string> { "Default" };

		public static int NameToLayer(string name) {
			if (!layers.Contains(name)) {
				layers.Add(name);
			}
			return layers.IndexOf(name);
		}
	}
}
