// Stand-in for the Unity engine's rendering and assets: see Object.cs. Nothing is drawn; the host
// lists what is on screen instead.
using System;
using System.IO;

namespace UnityEngine {
	public class Renderer : Component {
		public Material material { get; set; } = new Material();

		/// <summary>Each copy gets its own material, as material does in the engine.</summary>
		internal override Component CopyTo(GameObject target) {
			Renderer copy = (Renderer)base.CopyTo(target);
			copy.material = new Material(material);
			return copy;
		}
	}

	public class Material : Object {
		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			mainTexture = source.mainTexture;
		}

		public Texture mainTexture { get; set; }
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class TextMesh : Component {
		public string text { get; set; }
	}

	public static class Resources {
		/// <summary>
		/// A texture named path when Resources/&lt;path&gt;.png ships beside the program, else null,
		/// as the engine gives for a missing asset.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) || !File.Exists(file)) {
				return null;
			}
			return new Texture2D { name = path };
		}
	}
}
