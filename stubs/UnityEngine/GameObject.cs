// Stand-in for the Unity engine's GameObject: see Object.cs.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public Transform transform { get; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component component in components) {
				if (component is T match) {
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		/// <summary>The first match on this object, else on its children in order.</summary>
		public T GetComponentInChildren<T>() {
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) {
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components) {
				if (!(component is Transform)) {
					copy.components.Add(component.CopyTo(copy));
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Destroy acts at once here: the object leaves its parent and the screen, and its children
		/// are destroyed with it. Unity instead delays destruction until after the current Update
		/// loop.
		/// </summary>
		internal override void DestroyNow() {
			base.DestroyNow();
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.DestroyNow();
			}
			Engine.Remove(this);
		}
	}
}
