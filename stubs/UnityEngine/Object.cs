// Stand-in for the Unity engine (UnityEngine): not the engine, a plain replacement that lets the
// game's scripts run here. Engine.cs is the host's side of it.
namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// Copies the object with its children and components, puts the copy on screen at the given
		/// place and names it "<name>(Clone)".
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) {
			if (obj != null) {
				obj.DestroyNow();
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}
	}
}
