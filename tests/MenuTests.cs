/*
 * Checks the main menu. On its first frame it reads last_level 4 from FOG.API storage into
 * Globals.levelUnlocked, draws the survival button in its hover state under the mouse, and spins
 * the menu helicopter's MainRotor. Each button click then loads LevelSelect or Survival or records
 * a link on FOG.API.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MainMenuLoadsProgressAndOpensEachChoice() {
		Scene.New();
		JSONObject saved = new JSONObject();
		saved.AddField("last_level", 4);
		FOG.API.SaveStorage(saved, null);
		Scene.Screen<MainMenuGui>();
		GameObject helicopter = Scene.Object("MenuHelicopter");
		helicopter.AddComponent<Animation>();
		foreach (string part in new[] { "Body", "MainRotor", "TailRotor" }) {
			Scene.Object(part, "Untagged", helicopter.transform);
		}
		helicopter.AddComponent<MainMenuHelicopter>();

		Engine.MoveMouse(100, 470);
		Engine.Step();
		Assert.Equal(4, Globals.levelUnlocked);
		Assert.True(Engine.Shows("CobraStrikerTitle") && Engine.Shows("startGame") && Engine.Shows("survivalMode_hover") && Engine.Shows("add") && Engine.Shows("androidButton"));
		Assert.NotEqual(0, helicopter.transform.FindChild("MainRotor").eulerAngles.y);

		Engine.Click(100, 420);
		Engine.Step();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Engine.Click(100, 470);
		Engine.Step();
		Assert.Equal("Survival", Application.loadedLevelName);
		Engine.Click(100, 520);
		Engine.Step();
		Assert.Equal("http://www.games-portal.example", FOG.API.url);
		Engine.Click(700, 500);
		Engine.Step();
		Assert.Contains("play.google.com", FOG.API.url);
	}
}
