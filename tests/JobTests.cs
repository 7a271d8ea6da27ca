using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void LevelSelectOpensUnlockedMissionsOnly() {
		Scene.New();
		Globals.levelUnlocked = 3;
		Scene.Screen<LevelSelect>();
		Engine.Step();
		Assert.Equal(7, Engine.Drawn.FindAll(d => d.Value == "locked").Count);
		Assert.True(Engine.Shows("level3") && Engine.Shows("level11") && Engine.Shows("back"));
		// cell n is centred at (160 + 160 * ((n - 1) % 4), 165 + 135 * ((n - 1) / 4))
		Engine.Click(160, 300);
		Engine.Step();
		Assert.Null(Application.loadedLevelName);
		Engine.Click(480, 165);
		Engine.Step();
		Assert.Equal("Mission03", Application.loadedLevelName);
		Globals.levelUnlocked = 10;
		Engine.Click(320, 435);
		Engine.Step();
		Assert.Equal("Mission10", Application.loadedLevelName);
		Engine.Click(480, 435);
		Engine.Step();
		Assert.Equal("Survival", Application.loadedLevelName);
		Engine.Click(640, 435);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MissionIntroStartsTheMissionAndSavesProgress() {
		Scene.New();
		Mission02 mission = Scene.Mission<Mission02>(Scene.Helicopter());
		Engine.Step();
		Assert.True(Engine.Shows("RESCUE") && Engine.Shows("continue"));
		Assert.Contains(Engine.Drawn, d => d.Value.StartsWith("This is your first assignment"));
		float saved = 0;
		FOG.API.LoadStorage(data => saved = data["last_level"].n);
		Assert.Equal(2, saved);
		Engine.Click(600, 500);
		Engine.Step();
		Assert.Contains("play.google.com", FOG.API.url);
		Assert.False(mission.Started);
		Engine.Click(400, 370);
		Engine.Run(0.5f);
		Assert.True(mission.Started && mission.FadingIn);
		Engine.Run(1.6f);
		Assert.True(mission.Running);
	}

	[Fact]
	public void FlyingEasesEachMoveAndKeepsInsideTheBoundaries() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Scene.Start();
		Transform t = h.transform;
		Assert.Equal(50, t.position.y, 0);
		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Assert.InRange(t.position.z, 15, 25);
		Engine.Release(KeyCode.W);
		Engine.Run(1);
		float z = t.position.z;
		Engine.Run(1);
		Assert.Equal(z, t.position.z, 3);
		Engine.Press(KeyCode.Q);
		Engine.Run(1);
		Engine.Release(KeyCode.Q);
		Assert.True(t.position.x < -5);
		Engine.Press(KeyCode.S);
		Engine.Run(20);
		Engine.Release(KeyCode.S);
		Assert.Equal(-500, t.position.z, 1);
		Engine.Press(KeyCode.D);
		Engine.Run(1);
		Engine.Release(KeyCode.D);
		Assert.InRange(t.eulerAngles.y, 45, 55);
		Assert.NotEqual(0, t.FindChild("MainRotor").eulerAngles.y);
	}

	[Fact]
	public void WeaponsFireAtTheAutomaticTargetWhileStockLasts() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Character soldier = Scene.Enemy(0, 400);
		soldier.gameObject.AddComponent<Soldier>();
		Character tank = Scene.Enemy(20, 500);
		Scene.Start();
		h.NumOfHomingMissiles = 2;
		Engine.Press(KeyCode.Alpha3);
		Engine.Step();
		Assert.Null(h.Target);
		h.transform.position = new Vector3(0, 50, 300);
		Engine.Run(0.05f);
		Assert.Same(tank.gameObject, h.Target);
		Engine.Press(KeyCode.Tab);
		Engine.Step();
		Assert.Same(soldier.gameObject, h.Target);
		Engine.Press(KeyCode.Tab);
		Engine.MouseButton(true);
		Engine.Step();
		Engine.MouseButton(false);
		HomingMissile homing = GameObject.FindGameObjectWithTag("HomingMissile").GetComponent<HomingMissile>();
		Assert.Same(tank.gameObject, homing.Target);
		Vector3 launched = homing.transform.forward;
		Engine.Run(0.2f);
		Vector3 toTank = tank.transform.position - homing.transform.position;
		Assert.True(Vector3.Angle(homing.transform.forward, toTank) < Vector3.Angle(launched, toTank) - 5);
		Assert.Equal(1, h.NumOfHomingMissiles);

		Engine.Press(KeyCode.Alpha2);
		Engine.MouseButton(true);
		Engine.Run(1);
		Assert.Equal(0, Scene.Count("Missile"));
		h.NumOfMissiles = 3;
		Engine.Run(2);
		Assert.Equal(3, Scene.Count("Missile"));

		Engine.Press(KeyCode.Alpha1);
		Engine.Step();
		Assert.Same(soldier.gameObject, h.Target);
		Engine.Run(1);
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
		Assert.Equal(16, bullets.Length);
		Assert.True(Vector3.Angle(bullets[0].transform.forward, soldier.transform.position - h.transform.position) < 5);
		bullets[0].SendMessage("OnCollisionEnter", new Collision(soldier.gameObject));
		Assert.Equal(0.9f, soldier.Life, 3);
	}

	[Fact]
	public void EnemiesAlertFireAndDieDroppingAWeaponCache() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Character enemy = Scene.Enemy(0, 400);
		Enemy e = enemy.GetComponent<Enemy>();
		e.bulletResource = Scene.Prefab("EnemyBullet", "EnemyBullet");
		e.bulletResource.AddComponent<Bullet>();
		e.dropResource = Scene.Prefab("Cache", "Cache");
		e.dropResource.AddComponent<WeaponCache>();
		Engine.Run(1.5f);
		Assert.False(e.Alerted);
		Assert.Equal(0, Scene.Count("EnemyBullet"));
		h.transform.position = new Vector3(0, 50, 150);
		Engine.Run(1.5f);
		Assert.True(e.Alerted);
		Assert.Contains(enemy.gameObject, h.Enemies);
		GameObject shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		Assert.Equal(LayerMask.NameToLayer("EnemyBullets"), shot.layer);
		shot.SendMessage("OnCollisionEnter", new Collision(h.gameObject));
		Assert.Equal(0.9f, h.GetComponent<Character>().Life, 3);

		Scene.Strike(enemy.gameObject, 60);
		Engine.Step();
		Assert.Equal(0.4f, enemy.Life, 3);
		Scene.Strike(enemy.gameObject, 60);
		Engine.Step();
		Assert.True(enemy.gameObject == null);
		Assert.Empty(h.Enemies);
		Assert.Equal(400, GameObject.FindGameObjectWithTag("Explosion").transform.position.z);
		GameObject cache = GameObject.FindGameObjectWithTag("Cache");
		Assert.Equal(400, cache.transform.position.z);
		cache.SendMessage("OnCollisionEnter", new Collision(h.gameObject));
		Engine.Step();
		Assert.Equal(10, h.NumOfMissiles);
		Assert.Equal(4, h.NumOfHomingMissiles);
		Assert.Equal(0, Scene.Count("Cache"));
	}

	[Fact]
	public void HelipadRescueLandsWhenClearAndTakesThePlatoon() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Helipad pad = Scene.Pad(30, 0, true);
		Scene.Pad(-2000, 0, false);
		Character enemy = Scene.Enemy(100, 0);
		Scene.Start();
		ParticleSystem flare = pad.transform.FindChild("LandingFlare").GetComponent<ParticleSystem>();
		Assert.False(flare.isPlaying);
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Assert.True(h.collider.enabled);
		Scene.Strike(enemy.gameObject);
		Engine.Run(0.1f);
		Assert.True(flare.isPlaying);
		Assert.True(Engine.Shows("Press space to land!"));
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Assert.False(h.collider.enabled);
		float lowest = 50;
		for (int i = 0; i < 40 * 60 && !h.collider.enabled; i++) {
			Engine.Step();
			lowest = Mathf.Min(lowest, h.transform.position.y);
		}
		Assert.True(lowest < 0.5f);
		Assert.InRange(h.transform.position.y, 49.4f, 50.6f);
		Assert.Equal(6, h.NumberOfPassengers);
	}
}
