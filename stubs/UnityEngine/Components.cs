// Stand-in for the game engine (UnityEngine): sound, particles, animation, colliders, renderers and the
// collision report. They keep their state and play nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState {
		public float time;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown name gets a new state here and Play always returns true; Unity gives null and
		/// false.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}
		public bool Play(string name) {
			this[name].time = 0;
			return true;
		}
		internal override void OnClone() {
			Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) {
				own[s.Key] = new AnimationState { time = s.Value.time, speed = s.Value.speed };
			}
			states = own;
		}
		public IEnumerator GetEnumerator() {
			return states.Values.GetEnumerator();
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material[] materials = new Material[0];
	}

	public class GUITexture : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>What the engine hands to OnCollisionEnter; a test or run sends it with SendMessage.</summary>
	public class Collision {
		public GameObject gameObject;

		public Collision(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}
}
