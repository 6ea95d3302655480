// Stand-in for the Unity engine's components: see Object.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>For Instantiate: the fields copied, gameObject the copy.</summary>
		internal virtual Component CopyTo(GameObject target) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			return copy;
		}

		internal override void DestroyNow() {
			base.DestroyNow();
			gameObject.components.Remove(this);
		}

		internal bool alive {
			get { return !destroyed && !gameObject.destroyed; }
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		private class Routine {
			public IEnumerator body;
			public long resumeFrame;
		}

		internal bool started;
		private List<Routine> routines = new List<Routine>();

		/// <summary>
		/// Runs the routine to its first yield at once; a WaitForSeconds lets it go on that much game
		/// time later, anything else in the next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Step(new Routine { body = routine });
		}

		private void Step(Routine routine) {
			routines.Remove(routine);
			if (!routine.body.MoveNext()) {
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeFrame = Engine.frames + Math.Max(1, wait == null ? 0 : Engine.FramesOf(wait.seconds));
			routines.Add(routine);
		}

		internal void Resume() {
			foreach (Routine routine in routines.ToArray()) {
				if (alive && Engine.frames >= routine.resumeFrame) {
					Step(routine);
				}
			}
		}

		internal override Component CopyTo(GameObject target) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(target);
			copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	/// <summary>
	/// Position, rotation and scale are kept as they are set: nothing here reads a child's place, so
	/// no parent's transform is applied to it.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
	}
}
