// Not part of the engine's API: the host's side of the stand-in engine (see Object.cs). It keeps
// what is on screen, loads the scenes that the host registers, runs frames on a fixed step of game
// time, and passes on clicks and button presses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		private static readonly List<GameObject> onScreen = new List<GameObject>();
		private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<string> labels = new List<string>();
		internal static readonly List<string> buttons = new List<string>();
		internal static string pressed;
		internal static long frames;

		/// <summary>Set by Application.Quit: the run is over.</summary>
		public static bool quit { get; internal set; }

		/// <summary>The labels and buttons that OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> Labels {
			get { return labels; }
		}

		public static IReadOnlyList<string> Buttons {
			get { return buttons; }
		}

		/// <summary>What is on screen: the objects without a parent, in the order they came.</summary>
		public static GameObject[] Roots() {
			return onScreen.Where(obj => obj.transform.parent == null).ToArray();
		}

		/// <summary>The name of the texture on the object's first Renderer, or null.</summary>
		public static string TextureOf(GameObject obj) {
			Renderer renderer = obj.GetComponentInChildren<Renderer>();
			Texture texture = renderer == null ? null : renderer.material.mainTexture;
			return texture == null ? null : texture.name;
		}

		public static void AddScene(int index, Action build) {
			scenes[index] = build;
		}

		/// <summary>Takes an object and its children off screen, to be copied as an asset.</summary>
		public static void Prefab(GameObject obj) {
			onScreen.Remove(obj);
			foreach (Transform child in obj.transform.children) {
				Prefab(child.gameObject);
			}
		}

		/// <summary>Takes every object off screen, those kept across loads too.</summary>
		public static void Clear() {
			foreach (GameObject obj in Roots()) {
				Object.Destroy(obj);
			}
			quit = false;
			pressed = null;
			labels.Clear();
			buttons.Clear();
		}

		internal static void Add(GameObject obj) {
			onScreen.Add(obj);
		}

		internal static void Remove(GameObject obj) {
			onScreen.Remove(obj);
		}

		internal static void Load(int index) {
			foreach (GameObject obj in Roots()) {
				if (!obj.keep) {
					Object.Destroy(obj);
				}
			}
			scenes[index]();
		}

		/// <summary>
		/// One frame: Start for each new script, every Update, the coroutines whose wait is over,
		/// then every OnGUI (twice after a press); then game time moves on by FrameTime.
		/// </summary>
		public static void Frame() {
			StartNew();
			ForStarted(script => Send(script, "Update"));
			ForStarted(script => script.Resume());
			// As in the engine, a press is an event of its own for OnGUI, before the pass that draws.
			if (pressed != null) {
				ForStarted(script => Send(script, "OnGUI"));
				pressed = null;
			}
			labels.Clear();
			buttons.Clear();
			ForStarted(script => Send(script, "OnGUI"));
			frames++;
		}

		/// <summary>Runs frames for that many seconds of game time, or until the game quits.</summary>
		public static void Run(float seconds) {
			for (long end = frames + FramesOf(seconds); frames < end && !quit; ) {
				Frame();
			}
		}

		/// <summary>How many frames make that many seconds of game time.</summary>
		internal static long FramesOf(float seconds) {
			return (long)Math.Ceiling(seconds / FrameTime - 0.001);
		}

		/// <summary>
		/// Clicks the object on screen that has this name or shows this texture: OnMouseDown goes to
		/// the scripts of its first part that takes it. False when nothing on screen has the name.
		/// </summary>
		public static bool Click(string name) {
			GameObject target = Roots().FirstOrDefault(obj => obj.name == name || TextureOf(obj) == name);
			if (target == null) {
				return false;
			}
			// As in the engine, new scripts start before input reaches any script.
			StartNew();
			GameObject part = Parts(target).FirstOrDefault(obj => obj.GetComponents<MonoBehaviour>().Any(script => Message(script, "OnMouseDown") != null));
			if (part != null) {
				foreach (MonoBehaviour script in part.GetComponents<MonoBehaviour>()) {
					Send(script, "OnMouseDown");
				}
			}
			Frame();
			return true;
		}

		/// <summary>Presses the GUI button showing this text; false when the last frame drew none.</summary>
		public static bool Press(string text) {
			if (!buttons.Contains(text)) {
				return false;
			}
			pressed = text;
			Frame();
			return true;
		}

		private static IEnumerable<GameObject> Parts(GameObject obj) {
			yield return obj;
			foreach (Transform child in obj.transform.children) {
				foreach (GameObject part in Parts(child.gameObject)) {
					yield return part;
				}
			}
		}

		private static void StartNew() {
			foreach (MonoBehaviour script in Scripts()) {
				if (!script.started && script.alive) {
					script.started = true;
					Send(script, "Start");
				}
			}
		}

		private static List<MonoBehaviour> Scripts() {
			return onScreen.SelectMany(obj => obj.GetComponents<MonoBehaviour>()).ToList();
		}

		private static void ForStarted(Action<MonoBehaviour> call) {
			foreach (MonoBehaviour script in Scripts()) {
				if (script.started && script.alive) {
					call(script);
				}
			}
		}

		private static MethodInfo Message(MonoBehaviour script, string name) {
			(Type, string) key = (script.GetType(), name);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			return method;
		}

		/// <summary>Calls a script's message by reflection; an exception is logged and play goes on.</summary>
		private static void Send(MonoBehaviour script, string name) {
			MethodInfo method = Message(script, name);
			try {
				method?.Invoke(script, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
