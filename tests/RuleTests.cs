/*
 * Checks single game rules with the same Scene builders and Engine frames as the other tests, each
 * with its own numbers and edge cases. The mission test shares the static h with the Begin and
 * Passengers helpers, and every Begin call discards the previous scene.
 */
using UnityEngine;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Both pads run together. The loop records in seconds, at 60 frames a second, the first frame
	/// each reports Finished, and stops after 15 s or once both are set.
	/// </summary>
	[Fact]
	public void HelipadWalkEndsForLoadingAndUnloadingAndFinishedResetsThePad() {
		Scene.New();
		Helipad loading = Scene.Pad(0, 0, true);
		Helipad unloading = Scene.Pad(1000, 0, false);
		Engine.Step();
		loading.Anim = unloading.Anim = true;
		float loaded = 0, unloaded = 0;
		for (int frame = 1; frame < 15 * 60 && (loaded == 0 || unloaded == 0); frame++) {
			Engine.Step();
			if (loaded == 0 && loading.Finished) {
				loaded = frame / 60f;
			}
			if (unloaded == 0 && unloading.Finished) {
				unloaded = frame / 60f;
			}
		}
		// the last loader starts about 150 out and must get 20 past the pad; the first unloader walks 150
		Assert.InRange(loaded, 11, 11.7f);
		Assert.InRange(unloaded, 9.9f, 10.2f);
		// After finishing, both pads turn Anim off, loading's Finished is reset, and every hostage
		// is below y -95.
		Assert.False(loading.Anim || unloading.Anim || loading.Finished);
		foreach (GameObject hostage in GameObject.FindGameObjectsWithTag("Hostage")) {
			Assert.True(hostage.transform.position.y < -95);
		}
	}

	[Fact]
	public void CanLandFollowsTheLoadRuleAndTheRange() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Helipad pad = Scene.Pad(30, 0, true);
		Engine.Step();
		Assert.True(h.CanLand);
		Assert.Equal("Press space to land!", h.HelipadInstruction);
		h.NumberOfPassengers = 3;
		Assert.False(h.CanLand);
		Assert.Equal("", h.HelipadInstruction);
		pad.load = false;
		Assert.True(h.CanLand);
		h.NumberOfPassengers = 0;
		Assert.False(h.CanLand);
		pad.load = true;
		h.transform.position = new Vector3(300, 50, 0);
		Assert.False(h.CanLand);
		Assert.Equal("All clear! land on the smoke marker!", h.HelipadInstruction);
		h.transform.position = new Vector3(30, 50, 0);
		// On iPhone the in-range prompt becomes a tap instruction.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal("Tap here to land!", h.HelipadInstruction);
	}

	[Fact]
	public void DropOffLandsOnThePadAndClimbsBackToCruiseHeight() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Scene.Pad(30, 0, false);
		Scene.Start();
		h.NumberOfPassengers = 4;
		Scene.LandAndClimb(h);
		Assert.Equal(30, h.transform.position.x, 0);
		Assert.Equal(0, h.NumberOfPassengers);
		Assert.False(h.CanLand);
	}

	[Fact]
	public void EaseAndMissileCaps() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Assert.Equal(3, h.Ease(5, 0, 3));
		Assert.Equal(5, h.Ease(5, 10, 3));
		Assert.Equal(-2, h.Ease(1, -3, 0));
		// The setters cap missiles at 20 and homing missiles at 8.
		h.NumOfMissiles = 25;
		h.NumOfHomingMissiles = 9;
		Assert.Equal(20, h.NumOfMissiles);
		Assert.Equal(8, h.NumOfHomingMissiles);
		h.NumOfMissiles = 15;
		h.NumOfHomingMissiles = 1;
		// A cache ignores a collision with anything but the helicopter. The helicopter's touch
		// brings missiles to the cap of 20 and homing missiles from 1 to 5.
		GameObject cache = Scene.Object("Cache");
		cache.AddComponent<WeaponCache>();
		cache.SendMessage("OnCollisionEnter", new Collision(Scene.Object("Rock")));
		Assert.Equal(15, h.NumOfMissiles);
		cache.SendMessage("OnCollisionEnter", new Collision(h.gameObject));
		Assert.Equal(20, h.NumOfMissiles);
		Assert.Equal(5, h.NumOfHomingMissiles);
	}

	[Fact]
	public void MissionFadesInRunsAndFadesOutWithTheFader() {
		Scene.New();
		HelicopterController h = Scene.Helicopter();
		Mission02 mission = Scene.Mission<Mission02>(h);
		GUITexture fader = mission.transform.FindChild("Fader").GetComponent<GUITexture>();
		Engine.Step();
		Assert.Equal(1, fader.color.a);
		Assert.False(mission.FadingIn || mission.Running || mission.FadingOut);
		Engine.Click(400, 370);
		Engine.Step();
		Engine.Run(1);
		Assert.True(mission.FadingIn && !mission.Running);
		Assert.Equal(0.25f, fader.color.a, 2);
		Engine.Run(1.05f);
		Assert.True(mission.Running && !mission.FadingIn);
		Assert.Equal(0, fader.color.a);
		Scene.Strike(h.gameObject);
		Engine.Step();
		Engine.Run(1);
		Assert.True(mission.FadingOut && !mission.Running);
		Assert.Equal(0.25f, fader.color.a, 2);
	}

	[Fact]
	public void SavingNeverLowersProgressAndSkipsSurvival() {
		float stored = 0;
		Scene.New();
		Globals.levelUnlocked = 5;
		Scene.Mission<Mission02>(Scene.Helicopter());
		Engine.Step();
		FOG.API.LoadStorage(data => stored = data["last_level"].n);
		Assert.Equal(5, Globals.levelUnlocked);
		Assert.Equal(5, stored);
		Scene.New();
		Globals.levelUnlocked = 7;
		Scene.Mission<Survival>(Scene.Helicopter());
		Engine.Step();
		FOG.API.LoadStorage(data => stored = data["last_level"].n);
		Assert.Equal(5, stored);
	}

	[Fact]
	public void PauseRampsTimeAndIsRefusedBeforeStartAndWhileFading() {
		Scene.New();
		Mission02 mission = Scene.Mission<Mission02>(Scene.Helicopter());
		Engine.Step();
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Engine.Click(400, 370);
		Engine.Run(0.5f);
		Engine.Press(KeyCode.P);
		Engine.Run(0.5f);
		Assert.True(mission.FadingIn);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(1.5f);
		Engine.Press(KeyCode.P);
		Engine.Step();
		Engine.Run(10 / 60f);
		Assert.Equal(0.6f, Time.timeScale, 3);
		Engine.Press(KeyCode.P);
		Engine.Step();
		Engine.Run(5 / 60f);
		Assert.Equal(0.76f, Time.timeScale, 3);
		// On Android, Escape still pauses, reaching timeScale 0 within half a second.
		Application.platform = RuntimePlatform.Android;
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PhoneTiltFliesAndTapsChooseFireAndLand() {
		Scene.New();
		Application.platform = RuntimePlatform.IPhonePlayer;
		HelicopterController h = Scene.Helicopter();
		Scene.Mission<Mission02>(h);
		Scene.Pad(-400, 0, true);
		Engine.Tilt(-0.5f, 0);
		Scene.Start();
		Assert.Equal(0, h.transform.position.z, 1);
		Engine.Tilt(0, 0);
		Engine.Run(1);
		Assert.True(h.transform.position.z > 10);
		Engine.Tilt(-0.8f, 0.5f);
		Engine.Run(1);
		Assert.InRange(h.transform.eulerAngles.y, 305, 315);
		Engine.Tilt(-0.5f, 0);
		// With the button held, the pointer acts as a touch: (50, 95) selects weapon 1, (50, 55)
		// selects weapon 0, and a touch mid-screen fires bullets.
		Engine.MouseButton(true);
		Engine.MoveMouse(50, 95);
		Engine.Step();
		Assert.Equal(1, h.Weapon);
		Engine.MoveMouse(50, 55);
		Engine.Step();
		Assert.Equal(0, h.Weapon);
		Engine.MoveMouse(400, 300);
		Engine.Run(0.5f);
		Assert.True(Scene.Count("Bullet") > 5);
		Engine.MouseButton(false);
		// In range of the loading pad, moving the pointer to (300, 80) starts the landing, as the
		// disabled collider shows.
		h.transform.position = new Vector3(-400, 50, 0);
		Engine.MoveMouse(300, 80);
		Engine.Step();
		Assert.False(h.collider.enabled);
	}

	/// <summary>
	/// Helicopter of the latest Begin call, used by Passengers and the mission checks.
	/// </summary>
	static HelicopterController h;

	/// <summary>
	/// Builds a fresh scene with a helicopter and mission T, plus one Enemy at (-450, 450) per tag
	/// with its Enemy component disabled. Objectives that look up tagged objects then find them
	/// without any combat.
	/// </summary>
	static T Begin<T>(params string[] tags) where T : Mission, new() {
		Scene.New();
		h = Scene.Helicopter();
		T mission = Scene.Mission<T>(h);
		foreach (string tag in tags) {
			Scene.Enemy(-450, 450, tag).GetComponent<Enemy>().enabled = false;
		}
		return mission;
	}

	/// <summary>
	/// Setting passengers and stepping one frame replaces a real landing, so each mission's pickup
	/// and drop-off stages advance directly.
	/// </summary>
	static void Passengers(int count) {
		h.NumberOfPassengers = count;
		Engine.Step();
	}

	[Fact]
	public void EachMissionAdvancesOnItsOwnConditions() {
		// Mission01's objective position follows each target in turn: the barrels, the bunker,
		// then the tanks. Blowing up the bunker raises Life from 0.1 to 0.5.
		Mission01 m1 = Begin<Mission01>("OldBunker", "AbandonedTank", "AbandonedTank");
		Character barrels = Scene.Enemy(0, 400, "Barrels");
		Scene.Start();
		Assert.Equal(new Vector2(0, 400), m1.ObjectivePosition);
		h.transform.position = new Vector3(0, 50, 200);
		Engine.Run(0.05f);
		Assert.StartsWith("Use LMB", m1.Objective);
		Scene.Strike(barrels.gameObject);
		Engine.Run(0.05f);
		Assert.StartsWith("Some enemies", m1.Objective);
		h.NumOfMissiles = 1;
		Engine.Step();
		Engine.Press(KeyCode.Alpha2);
		Engine.Run(0.05f);
		Assert.StartsWith("Blow up", m1.Objective);
		Assert.Equal(new Vector2(-450, 450), m1.ObjectivePosition);
		h.GetComponent<Character>().Life = 0.1f;
		Scene.Strike(GameObject.FindGameObjectWithTag("OldBunker"));
		Engine.Run(0.05f);
		Assert.Equal(0.5f, h.GetComponent<Character>().Life);
		Assert.StartsWith("Pick up homing", m1.Objective);
		foreach (GameObject tank in GameObject.FindGameObjectsWithTag("AbandonedTank")) {
			Scene.Strike(tank);
		}
		Engine.Run(0.05f);
		Assert.Equal(new Vector2(-170, 260), m1.ObjectivePosition);
		Assert.Equal("Training accomplished!", m1.Objective);

		// In Mission02, picking up six and dropping them off completes the mission.
		Mission02 m2 = Begin<Mission02>();
		Scene.Start();
		Passengers(6);
		Assert.Equal(new Vector2(-106, -324), m2.ObjectivePosition);
		Passengers(0);
		Assert.Equal("Mission accomplished!", m2.Objective);

		// In Mission03 the pickup removes the hostage group, and the drop-off widens the
		// boundaries and moves the objective. One more pickup then completes it.
		Mission03 m3 = Begin<Mission03>("HostageGroup");
		Scene.Start();
		Passengers(6);
		Assert.Equal(0, Scene.Count("HostageGroup"));
		Passengers(0);
		Assert.Equal(new Rect(-500, -500, 3000, 1000), m3.Boundaries);
		Assert.Equal(new Vector2(2041, -144), m3.ObjectivePosition);
		Passengers(1);
		Assert.Equal("Mission accomplished!", m3.Objective);

		// Mission04 starts with one passenger. Two destroyed enemies turn the objective to
		// returning the captain, a third widens the boundaries, and the drop-off completes it.
		Mission04 m4 = Begin<Mission04>("Enemy", "Enemy", "Enemy", "Enemy");
		Scene.Start();
		Assert.Equal(1, h.NumberOfPassengers);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		Object.Destroy(enemies[0]);
		Object.Destroy(enemies[1]);
		Engine.Run(0.05f);
		Assert.Equal("Return captain back to base.", m4.Objective);
		Object.Destroy(enemies[2]);
		Engine.Run(0.05f);
		Assert.Equal(new Rect(-500, -2500, 1000, 3000), m4.Boundaries);
		Passengers(0);
		Assert.Equal("Mission accomplished!", m4.Objective);

		// Mission05 starts with 10 missiles. After the first drop-off its office pad has load
		// false and six soldiers, and a second pickup and drop-off complete the mission.
		Mission05 m5 = Begin<Mission05>();
		Helipad office = Scene.Pad(0, -2000, true, 4);
		Scene.Start();
		Assert.Equal(10, h.numOfMissiles);
		Passengers(6);
		Assert.Equal(new Rect(-750, -4500, 1500, 3000), m5.Boundaries);
		Passengers(0);
		Assert.False(office.load);
		Assert.Equal(6, office.NumberOfSoldiers);
		Passengers(6);
		Assert.StartsWith("Return them", m5.Objective);
		Passengers(0);
		Assert.Equal("Mission accomplished!", m5.Objective);

		// Mission06 and Mission10 end when their headquarters is destroyed. Mission10, the last
		// scene built, loads Win 2 s later.
		foreach (System.Func<Mission> begin in new System.Func<Mission>[] { () => Begin<Mission06>("Headquarters"), () => Begin<Mission10>("Headquarters") }) {
			Mission m = begin();
			Scene.Start();
			Assert.Equal(new Vector2(-450, 450), m.ObjectivePosition);
			Object.Destroy(GameObject.FindGameObjectWithTag("Headquarters"));
			Engine.Run(0.05f);
			Assert.Equal("Mission accomplished!", m.Objective);
		}
		Engine.Run(2);
		Assert.Equal("Win", Application.loadedLevelName);

		// Mission07 limits movement to (100, 100). It ends once its Enemy6 target reaches z -8100,
		// and the objective marker follows the target there.
		Mission07 m7 = Begin<Mission07>("Enemy6");
		Scene.Start();
		Assert.Equal(new Vector2(100, 100), h.MovementLimit);
		GameObject.FindGameObjectWithTag("Enemy6").transform.position = new Vector3(0, 0, -8100);
		Engine.Run(0.05f);
		Assert.Equal(new Vector2(0, -8100), m7.ObjectivePosition);
		Assert.Equal("Mission accomplished!", m7.Objective);

		// Mission08 ends once the helicopter reaches (96, -2200).
		Mission08 m8 = Begin<Mission08>();
		Scene.Start();
		Assert.Equal("Return to your base.", m8.Objective);
		h.transform.position = new Vector3(96, 50, -2200);
		Engine.Run(0.05f);
		Assert.Equal("Mission accomplished!", m8.Objective);

		// Mission09 starts with 10 missiles.
		Begin<Mission09>();
		Scene.Start();
		Assert.Equal(10, h.numOfMissiles);
	}
}
