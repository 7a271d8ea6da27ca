// Stand-in for the game engine (UnityEngine): the transform, with children kept relative to their parent.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Vector3 localPosition = new Vector3(0, 0, 0);
		internal Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Vector3 forward {
			get { return rotation * new Vector3(0, 0, 1); }
		}
		public Vector3 right {
			get { return rotation * new Vector3(1, 0, 0); }
		}
		/// <summary>Setting it keeps the child's place in the world.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		/// <summary>
		/// Only direct children are searched here, by exact name, and destroyed ones are skipped.
		/// Unity's FindChild, like Transform.Find, also accepts a slash-separated path to a deeper
		/// descendant.
		/// </summary>
		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name && !c.gameObject.destroyed);
		}
		public void Rotate(float x, float y, float z) {
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
		public void Translate(float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}
		public void Translate(float x, float y, float z, Space relativeTo) {
			Translate(new Vector3(x, y, z), relativeTo);
		}
		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	public enum Space {
		Self,
		World
	}
}
