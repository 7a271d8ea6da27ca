/*
 * Drives whole game screens and missions frame by frame through Engine, then checks what they
 * draw, which level they load and the state of the helicopter, enemies and pickups. Every test
 * starts with Scene.New, which resets Engine and the unlocked level and mute flag in Globals, then
 * builds only the objects the scripts look up with Scene's helpers. Each press, click or
 * mouse-button change is followed by at least one Step or Run before its result is asserted.
 * Engine, Globals, FOG.API and static fields such as Survival.battlePoints are shared, so the
 * tests cannot run in parallel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// The grid has twelve cells, four to a row: missions 1 to 10, then Survival as cell 11 and
	/// back as cell 12. With levelUnlocked 3, cells 4 to 10 are the seven drawn as locked.
	/// </summary>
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
		// (480, 165) gives column (480 - 160) / 160 = 2 in row 0, so n = 3.
		Engine.Click(480, 165);
		Engine.Step();
		Assert.Equal("Mission03", Application.loadedLevelName);
		// Raising the unlock while the screen is open takes effect by the next frame. Cell 10
		// (column 1, row 2) then opens without rebuilding the scene.
		Globals.levelUnlocked = 10;
		Engine.Click(320, 435);
		Engine.Step();
		Assert.Equal("Mission10", Application.loadedLevelName);
		// Cells 11 and 12, at columns 2 and 3 of the last row, load Survival and the main menu.
		Engine.Click(480, 435);
		Engine.Step();
		Assert.Equal("Survival", Application.loadedLevelName);
		Engine.Click(640, 435);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// The intro saves the mission number as last_level on its first frame. It also offers a store
	/// link while the mission waits for the continue button.
	/// </summary>
	[Fact]
	public void MissionIntroStartsTheMissionAndSavesProgress() {
		Scene.New();
		Mission02 mission = Scene.Mission<Mission02>(Scene.Helicopter());
		Engine.Step();
		Assert.True(Engine.Shows("RESCUE") && Engine.Shows("continue"));
		Assert.Contains(Engine.Drawn, d => d.Value.StartsWith("This is your first assignment"));
		// The callback must run before the assertion, so storage reads are synchronous here; n is
		// the stored number, the 2 of Mission02.
		float saved = 0;
		FOG.API.LoadStorage(data => saved = data["last_level"].n);
		Assert.Equal(2, saved);
		// The store button only records a URL on FOG.API; it must not start the mission.
		Engine.Click(600, 500);
		Engine.Step();
		Assert.Contains("play.google.com", FOG.API.url);
		Assert.False(mission.Started);
		// Continue at (400, 370) starts a fade-in. The mission is still fading after 0.5 s and
		// running by 2.1 s.
		Engine.Click(400, 370);
		Engine.Run(0.5f);
		Assert.True(mission.Started && mission.FadingIn);
		Engine.Run(1.6f);
		Assert.True(mission.Running);
	}

	/// <summary>
	/// Scene.Start lifts the helicopter from ground level to 50 and waits out the fade, so every
	/// movement check begins in a running mission at the origin.
	/// </summary>
	[Fact]
	public void FlyingEasesEachMoveAndKeepsInsideTheBoundaries() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Scene.Start();
		Transform t = h.transform;
		Assert.Equal(50, t.position.y, 0);
		// Holding W for one second must cover 15 to 25 units.
		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Assert.InRange(t.position.z, 15, 25);
		Engine.Release(KeyCode.W);
		Engine.Run(1);
		// After release the helicopter must stop within a second, so z then holds to three
		// decimals.
		float z = t.position.z;
		Engine.Run(1);
		Assert.Equal(z, t.position.z, 3);
		// Q moves the helicopter toward negative x.
		Engine.Press(KeyCode.Q);
		Engine.Run(1);
		Engine.Release(KeyCode.Q);
		Assert.True(t.position.x < -5);
		// Twenty seconds of reverse would go far past the edge, so z must be held at -500 by the
		// mission's boundary.
		Engine.Press(KeyCode.S);
		Engine.Run(20);
		Engine.Release(KeyCode.S);
		Assert.Equal(-500, t.position.z, 1);
		// D for one second turns the yaw to 45 to 55 degrees, and the MainRotor child must have
		// turned too.
		Engine.Press(KeyCode.D);
		Engine.Run(1);
		Engine.Release(KeyCode.D);
		Assert.InRange(t.eulerAngles.y, 45, 55);
		Assert.NotEqual(0, t.FindChild("MainRotor").eulerAngles.y);
	}

	/// <summary>
	/// Only the enemy at (0, 400) gets a Soldier component. The assertions show that homing
	/// missiles pick the other enemy while the machine gun picks the soldier.
	/// </summary>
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
		// At the origin both enemies are 400 or more away, and weapon 3 starts with no target.
		Engine.Step();
		Assert.Null(h.Target);
		// From z 300 the soldier is 100 away and the other enemy about 201 (the square root of 20²
		// + 200²), yet the homing weapon picks the farther one, so the nearest enemy is not simply
		// chosen.
		h.transform.position = new Vector3(0, 50, 300);
		Engine.Run(0.05f);
		Assert.Same(tank.gameObject, h.Target);
		// Tab moves to the soldier, and a second Tab returns to the first target before firing.
		Engine.Press(KeyCode.Tab);
		Engine.Step();
		Assert.Same(soldier.gameObject, h.Target);
		Engine.Press(KeyCode.Tab);
		Engine.MouseButton(true);
		Engine.Step();
		Engine.MouseButton(false);
		HomingMissile homing = GameObject.FindGameObjectWithTag("HomingMissile").GetComponent<HomingMissile>();
		Assert.Same(tank.gameObject, homing.Target);
		// The launch heading is kept so the test can check that 0.2 s later the missile has turned
		// more than 5 degrees toward its target. One of the two homing missiles is used.
		Vector3 launched = homing.transform.forward;
		Engine.Run(0.2f);
		Vector3 toTank = tank.transform.position - homing.transform.position;
		Assert.True(Vector3.Angle(homing.transform.forward, toTank) < Vector3.Angle(launched, toTank) - 5);
		Assert.Equal(1, h.NumOfHomingMissiles);

		// Weapon 2 fires nothing with no missiles, even with the button held. Once stock is 3, two
		// more seconds of holding fire all three and no more.
		Engine.Press(KeyCode.Alpha2);
		Engine.MouseButton(true);
		Engine.Run(1);
		Assert.Equal(0, Scene.Count("Missile"));
		h.NumOfMissiles = 3;
		Engine.Run(2);
		Assert.Equal(3, Scene.Count("Missile"));

		// Switching to the machine gun retargets the soldier.
		Engine.Press(KeyCode.Alpha1);
		Engine.Step();
		Assert.Same(soldier.gameObject, h.Target);
		Engine.Run(1);
		// One second of fire gives 16 bullets aimed within 5 degrees of the soldier. One hit
		// leaves its Life at 0.9.
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
		Assert.Equal(16, bullets.Length);
		Assert.True(Vector3.Angle(bullets[0].transform.forward, soldier.transform.position - h.transform.position) < 5);
		bullets[0].SendMessage("OnCollisionEnter", new Collision(soldier.gameObject));
		Assert.Equal(0.9f, soldier.Life, 3);
	}

	/// <summary>
	/// There is no Scene.Start here, so the enemy acts during the intro. At 400 units it neither
	/// alerts nor fires within 1.5 s.
	/// </summary>
	[Fact]
	public void EnemiesAlertFireAndDieDroppingAWeaponCache() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Character enemy = Scene.Enemy(0, 400);
		Enemy e = enemy.GetComponent<Enemy>();
		// The shot and drop prefabs are set on the Enemy component, since Scene.Enemy gives only
		// the Character an explosion prefab.
		e.bulletResource = Scene.Prefab("EnemyBullet", "EnemyBullet");
		e.bulletResource.AddComponent<Bullet>();
		e.dropResource = Scene.Prefab("Cache", "Cache");
		e.dropResource.AddComponent<WeaponCache>();
		Engine.Run(1.5f);
		Assert.False(e.Alerted);
		Assert.Equal(0, Scene.Count("EnemyBullet"));
		// At z 150 the helicopter is 250 away, which is close enough to alert the enemy, register
		// it in h.Enemies and draw fire on the EnemyBullets layer. One hit leaves the helicopter
		// at 0.9.
		h.transform.position = new Vector3(0, 50, 150);
		Engine.Run(1.5f);
		Assert.True(e.Alerted);
		Assert.Contains(enemy.gameObject, h.Enemies);
		GameObject shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		Assert.Equal(LayerMask.NameToLayer("EnemyBullets"), shot.layer);
		shot.SendMessage("OnCollisionEnter", new Collision(h.gameObject));
		Assert.Equal(0.9f, h.GetComponent<Character>().Life, 3);

		// One 60-damage strike leaves Life at 0.4, so the second equal strike must destroy the
		// enemy. That drops it from h.Enemies and leaves an explosion and a cache at its z of 400.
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
		// The helicopter's touch sets the stocks to 10 missiles and 4 homing missiles and removes
		// the cache.
		cache.SendMessage("OnCollisionEnter", new Collision(h.gameObject));
		Engine.Step();
		Assert.Equal(10, h.NumOfMissiles);
		Assert.Equal(4, h.NumOfHomingMissiles);
		Assert.Equal(0, Scene.Count("Cache"));
	}

	/// <summary>
	/// The far unloading pad at (-2000, 0) is present as well, so the rescue must use the loading
	/// pad 30 away. The enemy 100 away must be destroyed before landing is allowed.
	/// </summary>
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
		// With the enemy alive, Space must not start a landing, which would show as a disabled
		// collider.
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Assert.True(h.collider.enabled);
		// Destroying the last enemy lights the pad's flare and shows the prompt. Landing then
		// takes the pad's default six soldiers.
		Scene.Strike(enemy.gameObject);
		Engine.Run(0.1f);
		Assert.True(flare.isPlaying);
		Assert.True(Engine.Shows("Press space to land!"));
		Scene.LandAndClimb(h);
		Assert.Equal(6, h.NumberOfPassengers);
	}

	/// <summary>
	/// Two enemies give two radar marks, and half Life gives a health bar layer 67 wide.
	/// </summary>
	[Fact]
	public void HudShowsRadarHealthObjectiveWeaponsAndTogglesSound() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Mission02 mission = Scene.Mission<Mission02>(h);
		Scene.Enemy(0, 100);
		Scene.Enemy(50, 150);
		Scene.Start();
		h.GetComponent<Character>().Life = 0.5f;
		h.NumOfMissiles = 5;
		h.NumOfHomingMissiles = 2;
		Engine.Step();
		Assert.Equal(2, Engine.Drawn.FindAll(d => d.Value == "GUI/Radar/Mark").Count);
		Assert.True(Engine.Shows("GUI/Radar/RadarLayer01") && Engine.Shows("GUI/Radar/Crosshairs"));
		Assert.Equal(67, Engine.Drawn.Find(d => d.Value == "GUI/HealthBar/HealthBarLayer02").Key.width);
		Assert.True(Engine.Shows(mission.Objective) && Engine.Shows("0") && Engine.Shows("5") && Engine.Shows("2"));
		Assert.True(Engine.Shows("GUI/Weapons/BulletActive") && Engine.Shows("GUI/Weapons/MissileInactive"));
		// Selecting weapon 2 swaps which weapon icons are drawn active.
		Engine.Press(KeyCode.Alpha2);
		Engine.Step();
		Assert.True(Engine.Shows("GUI/Weapons/MissileActive") && Engine.Shows("GUI/Weapons/BulletInactive"));
		// The toggle at (790, 10) flips the mute flag in Globals and sets AudioListener.volume to
		// 0 or 1 to match.
		Engine.Click(790, 10);
		Engine.Step();
		Assert.True(Globals.getMute());
		Assert.Equal(0, AudioListener.volume);
		Engine.Click(790, 10);
		Engine.Step();
		Assert.False(Globals.getMute());
		Assert.Equal(1, AudioListener.volume);
	}

	/// <summary>
	/// Escape brings timeScale to 0 within half a second. In the pause menu, retry reloads the
	/// current mission and the other button goes to MainMenu.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndOffersRetryAndMainMenu() {
		Scene.New();
		Scene.Mission<Mission02>(Scene.Helicopter());
		Scene.Start();
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Engine.Shows("Press esc or p to continue") && Engine.Shows("retry") && Engine.Shows("mainMenu"));
		Engine.Click(650, 495);
		Engine.Step();
		Assert.Equal("Mission02", Application.loadedLevelName);
		Engine.Click(100, 495);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// P resumes, bringing timeScale back to 1 within half a second.
		Engine.Press(KeyCode.P);
		Engine.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// A collision with an object on the Obsticles layer is a crash. The MI24 object is gone after
	/// one frame, one explosion is left, and Lose loads between 1 and 2.1 s later with the mission
	/// recorded as failed.
	/// </summary>
	[Fact]
	public void CrashDestroysTheHelicopterAndLosesTheMission() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Mission02 mission = Scene.Mission<Mission02>(h);
		Scene.Start();
		GameObject rock = Scene.Object("Rock");
		rock.layer = LayerMask.NameToLayer("Obsticles");
		h.gameObject.SendMessage("OnCollisionEnter", new Collision(rock));
		Engine.Step();
		Assert.Equal("Mission failed!", mission.Objective);
		Assert.Equal(0, Scene.Count("MI24"));
		Assert.Equal(1, Scene.Count("Explosion"));
		Engine.Run(1);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(1.1f);
		Assert.Equal("Lose", Application.loadedLevelName);
		Assert.Equal("Mission02", Globals.FAILED_MISSION);
	}

	/// <summary>
	/// Keys I, U and O load the previous, the same and the next mission. loadedLevelName is then
	/// cleared so the later checks see only the load that finishing the mission makes.
	/// </summary>
	[Fact]
	public void CampaignMissionEndsAtItsLastObjectiveAndLoadsTheNext() {
		Scene.New();
		Mission09 mission = Scene.Mission<Mission09>(Scene.Helicopter());
		// Mission09's cache objective holds until its only enemy, at (-3000, -2000), is destroyed.
		// The next mission then loads up to about 2 s later, not at once.
		Character enemy = Scene.Enemy(-3000, -2000);
		Scene.Start();
		Engine.Press(KeyCode.I);
		Engine.Step();
		Assert.Equal("Mission08", Application.loadedLevelName);
		Engine.Press(KeyCode.U);
		Engine.Step();
		Assert.Equal("Mission09", Application.loadedLevelName);
		Engine.Press(KeyCode.O);
		Engine.Step();
		Assert.Equal("Mission10", Application.loadedLevelName);
		Application.loadedLevelName = null;
		Assert.Equal("Secure the weapon cache.", mission.Objective);
		Scene.Strike(enemy.gameObject);
		Engine.Run(0.1f);
		Assert.Equal("Mission accomplished!", mission.Objective);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(2);
		Assert.Equal("Mission10", Application.loadedLevelName);
	}

	/// <summary>
	/// LoseHelicopter turns the MainRotor child it finds by name, while the screen offers store and
	/// main menu buttons.
	/// </summary>
	[Fact]
	public void LoseScreenOffersStoreAndMainMenuWhileTheRotorTurns() {
		Scene.New();
		Scene.Screen<LoseGUI>();
		GameObject helicopter = Scene.Object("Helicopter");
		Scene.Object("MainRotor", "Untagged", helicopter.transform);
		helicopter.AddComponent<LoseHelicopter>();
		Engine.Step();
		Assert.True(Engine.Shows("failed") && Engine.Shows("mainMenu") && Engine.Shows("androidButton"));
		Assert.NotEqual(0, helicopter.transform.FindChild("MainRotor").eulerAngles.y);
		Engine.Click(600, 480);
		Engine.Step();
		Assert.Contains("play.google.com", FOG.API.url);
		Engine.Click(100, 515);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// The win screen adds the survival hint; its store and main menu buttons behave as on the lose
	/// screen.
	/// </summary>
	[Fact]
	public void WinScreenOffersSurvivalHintStoreAndMainMenu() {
		Scene.New();
		Scene.Screen<WinGUI>();
		Engine.Step();
		Assert.True(Engine.Shows("complete") && Engine.Shows("TRY SURVIVAL MODE TO\nCOMPETE FOR A HIGH SCORE"));
		Engine.Click(600, 500);
		Engine.Step();
		Assert.Contains("play.google.com", FOG.API.url);
		Engine.Click(100, 515);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Starting Survival resets battlePoints from 5 to 0, and one kill makes it 1. The field is
	/// static, so it outlives Scene.New for the survivalEnd screen.
	/// </summary>
	[Fact]
	public void SurvivalCountsBattlePointsUntilLostThenSubmitsThem() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Survival>(h);
		Character first = Scene.Enemy(0, 100);
		Scene.Enemy(0, 200);
		Survival.battlePoints = 5;
		Scene.Start();
		Assert.Equal(0, Survival.battlePoints);
		Scene.Strike(first.gameObject);
		Engine.Run(0.1f);
		Assert.Equal(1, Survival.battlePoints);
		// Ten seconds alive do not end the run. The helicopter's destruction leads to survivalEnd
		// within 2.2 s.
		Engine.Run(10);
		Assert.Null(Application.loadedLevelName);
		Scene.Strike(h.gameObject);
		Engine.Run(2.2f);
		Assert.Equal("survivalEnd", Application.loadedLevelName);

		Scene.New();
		Scene.Screen<survivalEnd>();
		Engine.Step();
		Assert.True(Engine.Shows("\n\n1") && Engine.Shows("total"));
		// Submit at (650, 515) sends the score of 1 to FOG.API and restarts Survival.
		Engine.Click(650, 515);
		Engine.Step();
		Assert.Equal(1, FOG.API.score);
		Assert.Equal("Survival", Application.loadedLevelName);
		Engine.Click(100, 515);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
