using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, as a player does: a new home folder, the game's statics as at
// the start of the process, the engine reset; then it drives the example's scenes with typed commands.
public abstract class GameTest : IDisposable
{
	public static readonly int Port;
	static readonly List<(FieldInfo field, object value)> initial;
	protected readonly string Home;

	static GameTest()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
		Environment.SetEnvironmentVariable("BROWSER", Path.Combine(Host.Root, "stubs/browser"));
		Type[] types = typeof(GameRules).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToArray();
		foreach (Type t in types) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
		initial = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
	}

	static object Copy(object value) => value is System.Array a ? a.Clone() : value;

	protected GameTest()
	{
		Home = Path.Combine(Path.GetTempPath(), "yatzy-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(Home, "Documents"));
		Environment.SetEnvironmentVariable("HOME", Home);
		Environment.SetEnvironmentVariable("YATZY_BROWSER_LOG", Path.Combine(Home, "browser.txt"));
		Fresh();
	}

	// The game's statics as at the start of the process.
	protected static void Fresh()
	{
		foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
		Screen.SetResolution(1280, 720, false);
		UnityEngine.Random.InitState(1);
	}

	// No callback of the game failed on the way.
	public void Dispose()
	{
		Directory.Delete(Home, true);
		Assert.Equal(0, Engine.exceptions);
	}

	protected string PrefsFile => Path.Combine(Home, ".config/unity3d/quabeTix Games/Yatzy/prefs");
	protected string GameFolder => Path.Combine(Home, "Documents/Library/Application Support/quabeTix Games/Yatzy");

	// Saved settings, as key=value lines of the prefs file.
	protected void Prefs(params string[] lines)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(PrefsFile));
		File.AppendAllLines(PrefsFile, lines);
	}

	protected string Pref(string key) =>
		File.ReadAllLines(PrefsFile).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();

	protected static string Run(params string[] commands) => string.Concat(commands.Select(Host.Run));

	// Starts the program with these saved settings and waits through the splash.
	protected void Start(params string[] prefs)
	{
		Prefs(prefs);
		Restart();
	}

	protected static void Restart()
	{
		Fresh();
		Host.Start();
		Run("wait 7.5");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	protected static T Find<T>() where T : Component =>
		Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	protected static GameObject Object(string name) => Engine.objects.First(o => o.name == name);

	protected static GUIControl Control(string text) => GUI.drawn.LastOrDefault(c => c.text == text);

	protected static bool Shows(string text) => Control(text) != null;

	protected static GUIControl After(string textStart) => GUI.drawn[GUI.drawn.FindIndex(c => c.text.StartsWith(textStart)) + 1];

	// Clicks the slider drawn after that label at a value: over its width less the thumb, as the stand-in's.
	protected static string Slide(string label, float value, float min, float max)
	{
		Rect r = After(label).rect;
		return Run($"click {r.x + 5 + Math.Min(1, (value - min + 0.5f) / (max - min)) * (r.width - 10):0} {r.center.y:0}");
	}

	// Clicks a player's cell in the row of that name.
	protected static string ClickCell(string row, int player = 1) =>
		Run($"click {Control("P" + player).rect.center.x:0} {Control(row).rect.center.y:0}");

	// A player's cell in the row of that name: the score button while the dice can score there, else its label.
	protected static GUIControl Cell(string row, int player = 1) => GUI.drawn.First(c =>
		Math.Abs(c.rect.center.x - Control("P" + player).rect.center.x) < 2 && Math.Abs(c.rect.center.y - Control(row).rect.center.y) < 2);
}
