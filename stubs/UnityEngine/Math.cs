// Stand-in for the Unity engine's value types: see Object.cs.
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>
	/// Keeps a rotation as its Euler angles in degrees: nothing here turns one rotation by another.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion identity {
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			return Euler(new Vector3(x, y, z));
		}

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	/// <summary>Nothing is drawn here, so a rect only marks where the game asked to draw.</summary>
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}
}
