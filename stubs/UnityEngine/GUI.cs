// Stand-in for the game engine (UnityEngine): the immediate-mode GUI. It draws nothing; Engine.Drawn
// records each draw of the frame. Resources.Load hands back a blank texture named after its path, the
// placeholder for the missing art.
using System;

namespace UnityEngine {
	public class Texture : Object {
	}

	public static class Resources {
		public static Object Load(string path) {
			return new Texture { name = path };
		}
		public static Object Load(string path, Type type) {
			return Load(path);
		}
	}

	public class GUIStyle {
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public enum EventType {
		Repaint,
		mouseDown
	}

	public enum ScaleMode {
		StretchToFill
	}

	public class Event {
		public EventType type;
		/// <summary>y counts from the top of the screen.</summary>
		public Vector2 mousePosition;

		public static Event current { get; internal set; }
	}

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image) {
			Engine.Draw(position, image ? image.name : null);
		}
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			DrawTexture(position, image);
		}
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.Draw(position, text);
		}
		public static bool Button(Rect position, string text, GUIStyle style) {
			Engine.Draw(position, text);
			return Event.current.type == EventType.mouseDown && position.Contains(Event.current.mousePosition);
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
		}
	}
}
