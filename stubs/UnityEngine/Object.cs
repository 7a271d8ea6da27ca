// Stand-in for the game engine (UnityEngine): objects, components and behaviours, kept in memory.
// It renders nothing and has no physics; Engine.Step runs a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}
		public static bool operator ==(Object a, Object b) {
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>A live, active copy of a game object with its children and components.</summary>
		public static Object Instantiate(Object original) {
			// A component passed here fails the cast; Unity clones its game object and returns the
			// copy's component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.OnClone();
				if (clone is MonoBehaviour) {
					((MonoBehaviour)clone).startCalled = false;
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in source.transform.children.ToArray()) {
				GameObject childCopy = (GameObject)Instantiate(child.gameObject);
				childCopy.active = child.gameObject.active;
				childCopy.transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) {
			// Only game objects are queued; a component passed here stays, whereas Unity removes
			// it.
			if (o is GameObject && o) {
				Engine.pending.Add((GameObject)o);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("GameObject") {
		}
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool ActiveInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}
		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag && o.ActiveInHierarchy).ToArray();
		}

		/// <summary>Calls the named method on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m != null) {
					m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		public T[] GetComponents<T>() where T : Component {
			return gameObject.GetComponents<T>();
		}
		public Collider collider {
			get { return GetComponent<Collider>(); }
		}
		public Animation animation {
			get { return GetComponent<Animation>(); }
		}
		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}
		/// <summary>Gives a copy made by Instantiate its own state where a field holds a collection.</summary>
		internal virtual void OnClone() {
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool startCalled;
	}
}
