// The host's part: starts the player on the Splash scene, turns typed commands into input and frames,
// and prints what a screen would show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public static string Root
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			while (dir != null && !File.Exists(Path.Combine(dir, "Yatzy.sln"))) dir = Path.GetDirectoryName(dir);
			return dir ?? Directory.GetCurrentDirectory();
		}
	}

	public static void Start()
	{
		Engine.Reset();
		Application.dataPath = Path.Combine(Root, "Assets");
		Engine.sceneBuilder = Scenes.Build;
		Engine.Start("Splash");
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.hasQuit; i++) Engine.Frame();
	}

	// Runs one command; returns what it prints.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return string.Empty;
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "wait": Wait(Number(rest)); return string.Empty;
			case "click":
			case "down":
			case "up":
				Vector2? point = Target(rest, out string why);
				if (point == null) return "refused: " + why + "\n";
				// The pointer moves there first, a frame before the button goes down.
				if (Input.mousePosition.x != point.Value.x || Screen.height - Input.mousePosition.y != point.Value.y)
				{
					Input.SetMouse(point.Value.x, point.Value.y);
					Engine.Frame();
				}
				if (words[0] != "up") { Input.SetButton(0, true); Engine.Frame(); }
				if (words[0] != "down") { Input.SetButton(0, false); Engine.Frame(); }
				return string.Empty;
			case "key": Input.SetKey(rest, true); Engine.Frame(); Input.SetKey(rest, false); Engine.Frame(); return string.Empty;
			case "hold": Input.SetKey(args[0], true); Wait(Number(args[1])); Input.SetKey(args[0], false); return string.Empty;
			case "type": GUI.Type(rest); Engine.Frame(); return string.Empty;
			case "scroll": Input.Scroll(Number(args[0]), Number(args[1])); Engine.Frame(); Input.Scroll(0, 0); Engine.Frame(); return string.Empty;
			case "size": Screen.SetResolution((int)Number(args[0]), (int)Number(args[1]), false); Engine.Frame(); return string.Empty;
			case "seed": UnityEngine.Random.InitState((int)Number(rest)); return string.Empty;
			case "screen": return ScreenText();
			case "quit": Engine.Quit(); Engine.Frame(); return string.Empty;
			default: return "unknown command: " + words[0] + "\n";
		}
	}

	// "Label": the centre of the control drawn last frame with that text; X Y: a screen point (origin
	// top left); @Name: the point where the named object is seen. A point off the screen is refused.
	static Vector2? Target(string target, out string why)
	{
		why = null;
		Vector2 p;
		if (target.StartsWith("\""))
		{
			string text = target.Trim('"');
			GUIControl control = GUI.drawn.LastOrDefault(c => c.text == text);
			if (control == null) { why = "no control \"" + text + "\" on the screen"; return null; }
			p = control.rect.center;
		}
		else if (target.StartsWith("@"))
		{
			GameObject o = Engine.objects.FirstOrDefault(g => g.name == target.Substring(1) && g.activeInHierarchy);
			Camera camera = Camera.main;
			if (o == null || camera == null) { why = "no object " + target.Substring(1) + " in view"; return null; }
			Vector3 s = SeenAt(camera, o);
			p = new Vector2(s.x, Screen.height - s.y);
		}
		else
		{
			string[] xy = target.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			p = new Vector2(Number(xy[0]), Number(xy[1]));
		}
		if (p.x < 0 || p.y < 0 || p.x >= Screen.width || p.y >= Screen.height) { why = $"{p.x:0},{p.y:0} is off the screen"; return null; }
		return p;
	}

	// Where an object is seen: its centre, which stays on it when it moves a little; where another object
	// hides the centre, the middle of its top, which a neighbour of the same height never hides from above.
	static Vector3 SeenAt(Camera camera, GameObject o)
	{
		Vector3 centre = camera.WorldToScreenPoint(o.transform.position);
		bool hidden = centre.z > 0 && Physics.Raycast(camera.ScreenPointToRay(centre), out RaycastHit hit, float.MaxValue) && hit.transform != o.transform;
		return hidden ? camera.WorldToScreenPoint(o.transform.position + new Vector3(0, Math.Abs(o.transform.localScale.y) / 2, 0)) : centre;
	}

	// The face a die shows on top, from the dice art: forward 6, back 1, right 2, left 5, up 3, down 4.
	static int TopFace(Transform t)
	{
		var faces = new[] { (t.forward, 6), (-t.forward, 1), (t.right, 2), (-t.right, 5), (t.up, 3), (-t.up, 4) };
		return faces.OrderByDescending(f => f.Item1.y).First().Item2;
	}

	public static string ScreenText()
	{
		var s = new StringBuilder();
		s.AppendLine($"level {Application.loadedLevelName}, time {Time.time:0.0} s, screen {Screen.width}x{Screen.height}");
		foreach (GUIControl c in GUI.drawn) s.AppendLine("  " + c);
		Camera camera = Camera.main;
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Renderer>() != null))
		{
			s.Append($"  object {o.name} at {o.transform.position} turned {o.transform.rotation} {o.GetComponent<Renderer>().material}");
			if (o.tag == "Dice") s.Append(" shows " + TopFace(o.transform));
			Vector3 p = camera != null ? SeenAt(camera, o) : new Vector3(-1, -1, -1);
			if (p.z > 0 && p.x >= 0 && p.x < Screen.width && p.y > 0 && p.y <= Screen.height) s.Append($", seen at {p.x:0},{Screen.height - p.y:0}");
			s.AppendLine();
		}
		if (camera != null) s.AppendLine($"  camera at {camera.transform.position} turned {camera.transform.rotation}");
		foreach (Light l in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Light>()).Where(l => l != null))
			s.AppendLine($"  light {l.name} shadows {l.shadows}");
		foreach (AudioSource a in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying))
			s.AppendLine($"  playing {a.clip.name} on {a.name}, volume {a.volume:0.00}" + (a.mute ? ", muted" : ""));
		return s.ToString();
	}
}
