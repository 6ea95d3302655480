// Stand-in for the Unity engine's runtime classes: see Object.cs.
using System;

namespace UnityEngine {
	public static class Application {
		public static void LoadLevel(int index) {
			Engine.Load(index);
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Screen {
		public static int width {
			get { return 800; }
		}

		public static int height {
			get { return 600; }
		}
	}

	public static class Time {
		/// <summary>Game time at the start of this frame, in seconds.</summary>
		public static float time {
			get { return (float)(Engine.frames * (double)Engine.FrameTime); }
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>There is no sound device: a clip played is named on standard output.</summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("(sound) " + clip.name);
		}
	}

	/// <summary>Keeps what is drawn in a frame for the host to show, and the host's presses.</summary>
	public static class GUI {
		public static void BeginGroup(Rect position) {
		}

		public static void EndGroup() {
		}

		public static void Label(Rect position, string text) {
			Engine.labels.Add(text);
		}

		/// <summary>True in the frame after the host pressed a button showing this text.</summary>
		public static bool Button(Rect position, string text) {
			Engine.buttons.Add(text);
			if (text != Engine.pressed) {
				return false;
			}
			Engine.pressed = null;
			return true;
		}
	}
}
