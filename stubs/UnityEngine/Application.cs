// Stands in for Unity's application, screen, log, layers and player preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed, settable sizes here; in Unity, width and height are read-only and report the
		/// actual screen.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 854;
	}

	public static class Application
	{
		/// <summary>
		/// Set by Quit; the start program ends its run when it sees it.
		/// </summary>
		public static bool quitRequested;

		/// <summary>
		/// Only prints the URL; no browser is opened.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}

		/// <summary>
		/// Only prints and sets quitRequested; unlike Unity, the process keeps running until the
		/// start program checks the flag.
		/// </summary>
		public static void Quit() {
			Console.WriteLine("Application.Quit");
			quitRequested = true;
		}

		public static SystemLanguage systemLanguage {
			get {
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != culture)
					culture = culture.Parent;
				SystemLanguage language;
				if (Enum.TryParse(culture.EnglishName, out language))
					return language;
				return SystemLanguage.Unknown;
			}
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem {
			get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
		English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
		Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public static class Debug
	{
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class LayerMask
	{
		private static List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// <summary>
		/// A name not seen before gets the next free user layer.
		/// </summary>
		public static int NameToLayer(string layerName) {
			// Unity returns -1 for a name that is not a defined layer; this stub adds the name
			// instead and returns its new index.
			if (!layers.Contains(layerName))
				layers.Add(layerName);
			return layers.IndexOf(layerName);
		}
	}

	/// <summary>
	/// Values are kept in a text file, written at every change, so they survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string> values;

		public static string path {
			get { return _path; }
			set { _path = value; values = null; }
		}

		public static bool HasKey(string key) {
			return load().ContainsKey(key);
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			string s;
			return load().TryGetValue(key, out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "") {
			string s;
			return load().TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void SetString(string key, string value) {
			set(key, value);
		}

		private static Dictionary<string, string> load() {
			if (values != null)
				return values;
			values = new Dictionary<string, string>();
			if (File.Exists(_path)) {
				foreach (string line in File.ReadAllLines(_path)) {
					int tab = line.IndexOf('\t');
					if (tab > 0)
						values[unescape(line.Substring(0, tab))] = unescape(line.Substring(tab + 1));
				}
			}
			return values;
		}

		private static void set(string key, string value) {
			load()[key] = value;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in values)
				sb.Append(escape(kv.Key)).Append('\t').Append(escape(kv.Value)).Append('\n');
			File.WriteAllText(_path, sb.ToString());
		}

		private static string escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string unescape(string s) {
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
				} else {
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}
	}
}
