// Starts the game's first scene, the main menu, doing the engine's part: it builds the objects the
// scene holds, runs frames, prints what the screen shows, then clicks START.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {
	public static void Main() {
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<AudioSource>().clip = new AudioClip { name = "ButtonClick" };
		menu.AddComponent<AudioSource>().clip = new AudioClip { name = "ButtonOver" };
		menu.AddComponent<MainMenuGui>().skin = new GUISkin();

		GameObject helicopter = new GameObject("MenuHelicopter");
		helicopter.AddComponent<Animation>();
		foreach (string part in new[] { "Body", "MainRotor", "TailRotor" }) {
			new GameObject(part).transform.parent = helicopter.transform;
		}
		helicopter.AddComponent<MainMenuHelicopter>();

		Engine.Run(1);
		Console.WriteLine("The screen shows:");
		foreach (KeyValuePair<Rect, string> draw in Engine.Drawn) {
			Console.WriteLine("  " + draw.Value + " at " + draw.Key);
		}
		Console.WriteLine("Main rotor turned to " + helicopter.transform.FindChild("MainRotor").eulerAngles.y + " degrees");
		Console.WriteLine("Levels unlocked: " + Globals.levelUnlocked);

		Console.WriteLine("Click on START");
		Engine.Click(100, Screen.height - 180);
		Engine.Step();
		Console.WriteLine("Scene loaded: " + Application.loadedLevelName);
	}
}
