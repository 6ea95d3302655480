// Stand-in for the iTween tween library: a small working replacement, not the library. A tween is
// a script on the object it moves: it goes from where the object is to the target over the given
// seconds of game time, in even steps frame by frame, ends exactly at the target, and stops with
// its object. A new tween of the same kind replaces one still running.
using UnityEngine;

public class iTween : MonoBehaviour {
	private enum Kind { Move, Rotate, Scale }

	private Kind kind;
	private Vector3 from;
	private Vector3 to;
	private float start;
	private float time;

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Launch(target, Kind.Move, target.transform.position, position, time);
	}

	/// <summary>Turns the object to these Euler angles.</summary>
	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		Launch(target, Kind.Rotate, target.transform.rotation.eulerAngles, rotation, time);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, Kind.Scale, target.transform.localScale, scale, time);
	}

	private static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, float time) {
		foreach (iTween running in target.GetComponents<iTween>()) {
			if (running.kind == kind) {
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.start = Time.time;
		tween.time = time;
	}

	void Update() {
		float done = time > 0 ? (Time.time - start) / time : 1;
		Vector3 value = done >= 1 ? to : from + (to - from) * done;
		switch (kind) {
			case Kind.Move:
				transform.position = value;
				break;
			case Kind.Rotate:
				transform.rotation = Quaternion.Euler(value);
				break;
			case Kind.Scale:
				transform.localScale = value;
				break;
		}
		if (done >= 1) {
			Destroy(this);
		}
	}
}
