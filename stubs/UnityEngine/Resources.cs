// Stands in for Unity's Resources: loads assets from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static string _root = Path.Combine(AppContext.BaseDirectory, "Resources");
		private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		private static List<string> listed;

		public static string root {
			get { return _root; }
			set { _root = value; loaded.Clear(); listed = null; }
		}

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		/// <summary>
		/// The path is relative to the Resources folder, without extension, in any case.
		/// </summary>
		public static Object Load(string path, Type type) {
			foreach (string file in files()) {
				if (string.Equals(assetPath(file), path.Replace('\\', '/'), StringComparison.OrdinalIgnoreCase)) {
					Object asset = load(file);
					if (asset != null && type.IsInstanceOfType(asset))
						return asset;
				}
			}
			return null;
		}

		/// <summary>
		/// Every asset of the type in the folder and below it, in path order.
		/// </summary>
		public static Object[] LoadAll(string path, Type type) {
			string folder = path.Replace('\\', '/').TrimEnd('/') + "/";
			List<Object> found = new List<Object>();
			foreach (string file in files()) {
				if (assetPath(file).StartsWith(folder, StringComparison.OrdinalIgnoreCase)) {
					Object asset = load(file);
					if (asset != null && type.IsInstanceOfType(asset))
						found.Add(asset);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// The folder is listed once for each root.
		/// </summary>
		private static List<string> files() {
			if (listed != null)
				return listed;
			listed = new List<string>();
			if (Directory.Exists(_root))
				listed.AddRange(Directory.GetFiles(_root, "*", SearchOption.AllDirectories));
			listed.Sort(StringComparer.Ordinal);
			return listed;
		}

		private static string assetPath(string file) {
			string relative = Path.GetRelativePath(_root, file).Replace('\\', '/');
			int dot = relative.LastIndexOf('.');
			return dot > relative.LastIndexOf('/') ? relative.Substring(0, dot) : relative;
		}

		private static Object load(string file) {
			Object asset;
			if (loaded.TryGetValue(file, out asset))
				return asset;
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant()) {
			case ".txt":
			case ".lua":
			case ".json":
			case ".xml":
			case ".bytes":
				asset = new TextAsset(File.ReadAllText(file));
				break;
			case ".png":
				// Only the width and height from the PNG header are read into the texture. No
				// pixels are loaded, unlike Unity, which imports the whole image.
				byte[] png = File.ReadAllBytes(file);
				asset = new Texture2D(readInt(png, 16), readInt(png, 20));
				break;
			case ".mat":
				// The .mat file's contents are ignored and an empty material is returned, whereas
				// Unity loads the material's saved properties.
				asset = new Material();
				break;
			case ".wav":
				asset = new AudioClip();
				break;
			case ".prefab":
				asset = new GameObject(name, false);
				break;
			default:
				return null;
			}
			asset.name = name;
			loaded[file] = asset;
			return asset;
		}

		private static int readInt(byte[] data, int offset) {
			return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Plain data: named colours and textures. color is the "_Color" entry.
	/// </summary>
	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string property, Color value) {
			colors[property] = value;
		}

		public Color GetColor(string property) {
			Color c;
			return colors.TryGetValue(property, out c) ? c : Color.white;
		}

		public void SetTexture(string property, Texture value) {
			textures[property] = value;
		}

		public Texture GetTexture(string property) {
			Texture t;
			return textures.TryGetValue(property, out t) ? t : null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Nothing is played: the call only prints the clip name and volume, unlike Unity's
		/// AudioSource, which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Console.WriteLine("PlayOneShot: " + clip.name + " volume " + volumeScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
