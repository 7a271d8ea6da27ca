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

	/// <summary>An inactive object, as a prefab is: neither updated nor found until copied.</summary>
	public static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject o = Object(name, tag);
		o.active = false;
		return o;
	}

	/// <summary>The helicopter with the children, sounds and prefabs its controller looks up.</summary>
	public static HelicopterController Helicopter(float x = 0, float z = 0) {
		GameObject o = Object("MI24", "MI24");
		o.transform.position = new Vector3(x, 0, z);
		foreach (string child in new[] { "Body", "MainRotor", "TailRotor", "DefaultTarget", "LeftMissileLauncher", "RightMissileLauncher", "LeftHomingMissileLauncher", "RightHomingMissileLauncher" }) {
			Object(child, "Untagged", o.transform);
		}
		o.transform.FindChild("Body").gameObject.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
		Object("LeftMachineGun", "Untagged", o.transform).AddComponent<ParticleSystem>();
		Object("RightMachineGun", "Untagged", o.transform).AddComponent<ParticleSystem>();
		Sounds(o, "HelicopterEngine", "BackgroundWar");
		o.AddComponent<Animation>();
		o.AddComponent<Collider>();
		o.AddComponent<Character>().explosionResource = Prefab("Explosion", "Explosion");
		HelicopterController h = o.AddComponent<HelicopterController>();
		h.bulletResource = Prefab("Bullet", "Bullet");
		h.bulletResource.AddComponent<Bullet>();
		h.missileResource = Prefab("Missile", "Missile");
		h.missileResource.AddComponent<Bullet>();
		h.homingMissileResource = Prefab("HomingMissile", "HomingMissile");
		h.homingMissileResource.AddComponent<HomingMissile>();
		return h;
	}

	/// <summary>The mission object with its fader, and the HUD showing the helicopter's Character.</summary>
	public static T Mission<T>(HelicopterController helicopter) where T : Mission, new() {
		GameObject o = Object("Mission", "Mission");
		Object("Fader", "Untagged", o.transform).AddComponent<GUITexture>();
		InGameGUI hud = Screen<InGameGUI>();
		hud.character = helicopter.GetComponent<Character>();
		return o.AddComponent<T>();
	}

	/// <summary>Starts the mission through the intro's continue button and waits out the fade.</summary>
	public static void Start() {
		Engine.Step();
		Engine.Click(400, 370);
		Engine.Run(2.1f);
	}

	public static Character Enemy(float x, float z, string tag = "Enemy") {
		GameObject o = Object("Enemy", tag);
		o.transform.position = new Vector3(x, 0, z);
		o.AddComponent<Enemy>();
		Character c = o.AddComponent<Character>();
		c.explosionResource = Prefab("Explosion", "Explosion");
		return c;
	}

	/// <summary>Sends the collision that the engine would report when a shot strikes the target.</summary>
	public static void Strike(GameObject target, float damage = 1000) {
		GameObject shot = Object("Shot");
		shot.AddComponent<Bullet>().damage = damage;
		shot.SendMessage("OnCollisionEnter", new Collision(target));
	}

	public static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	public static Helipad Pad(float x, float z, bool load, int soldiers = 6) {
		GameObject o = Object("Helipad", "Helipad");
		o.transform.position = new Vector3(x, 0, z);
		Object("LandingFlare", "Untagged", o.transform).AddComponent<ParticleSystem>();
		Helipad pad = o.AddComponent<Helipad>();
		pad.hostageResource = Prefab("Hostage", "Hostage");
		pad.hostageResource.AddComponent<Animation>();
		pad.hostageResource.AddComponent<Hostage>();
		pad.load = load;
		pad.numberOfSoldiers = soldiers;
		return pad;
	}

	/// <summary>Lands on the pad in range with Space, waits for the walk, and checks the descent and the climb back to cruise height.</summary>
	public static void LandAndClimb(HelicopterController h) {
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
	}
}
