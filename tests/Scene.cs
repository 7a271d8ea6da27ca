using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the few objects of a scene that the scripts look up.</summary>
public static class Scene {
	public static void New() {
		Engine.Reset();
		Globals.levelUnlocked = 1;
		Globals.setMute(false);
	}

	public static GameObject Object(string name, string tag = "Untagged", Transform parent = null) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null) {
			o.transform.parent = parent;
		}
		return o;
	}

	public static void Sounds(GameObject o, params string[] clips) {
		foreach (string clip in clips) {
			o.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		}
	}

	public static T Screen<T>() where T : MonoBehaviour, new() {
		GameObject o = Object("GUI");
		Sounds(o, "ButtonClick", "ButtonOver");
		T screen = o.AddComponent<T>();
		typeof(T).GetField("skin").SetValue(screen, new GUISkin { customStyles = new GUIStyle[8] });
		return screen;
	}
}
