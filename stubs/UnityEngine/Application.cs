// Stand-in of the Unity engine (UnityEngine): Application, PlayerPrefs, Time, Screen, Debug, SystemInfo.
// PlayerPrefs are kept in memory and read from and written to persistentDataPath/prefs as key=value lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXDashboardPlayer, IPhonePlayer, Android, LinuxPlayer }

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Hindi, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static string dataPath = string.Empty;
		public static string streamingAssetsPath => dataPath + "/StreamingAssets";
		static string _persistent;
		public static string persistentDataPath
		{
			get => _persistent ?? Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".config/unity3d/quabeTix Games/Yatzy");
			set { _persistent = value; PlayerPrefs.Reset(); }
		}
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				var names = new Dictionary<string, SystemLanguage> {
					{ "ar", SystemLanguage.Arabic }, { "zh", SystemLanguage.Chinese }, { "en", SystemLanguage.English },
					{ "fr", SystemLanguage.French }, { "de", SystemLanguage.German }, { "hi", SystemLanguage.Hindi },
					{ "it", SystemLanguage.Italian }, { "ja", SystemLanguage.Japanese }, { "ko", SystemLanguage.Korean },
					{ "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian }, { "es", SystemLanguage.Spanish } };
				return names.TryGetValue(code, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}
		internal static void Reset() { loadedLevelName = string.Empty; }
		// Done at the end of the frame: the objects not kept by DontDestroyOnLoad go, the host builds the scene.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void Quit() => Engine.quitRequested = true;
		public static void CancelQuit() => Engine.quitCancelled = true;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string File => Path.Combine(Application.persistentDataPath, "prefs");
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int i = line.IndexOf('=');
						if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
					}
				return prefs;
			}
		}
		internal static void Reset() => prefs = null;
		static string Get(string key) => Prefs.TryGetValue(key, out string v) ? v : null;
		public static int GetInt(string key, int defaultValue = 0) =>
			int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) =>
			float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => Prefs[key] = value ?? string.Empty;
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
		}
	}

	public static class Time
	{
		static float levelLoad;
		public static float time { get; private set; }
		public static float timeScale = 1;
		public static float deltaTime => Engine.FrameTime * timeScale;
		public static float timeSinceLevelLoad => time - levelLoad;
		internal static void Advance(float dt) => time += dt * timeScale;
		internal static void LevelLoaded() => levelLoad = time;
		internal static void Reset() { time = 0; levelLoad = 0; timeScale = 1; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier =>
			System.IO.File.Exists("/etc/machine-id") ? System.IO.File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
	}
}
