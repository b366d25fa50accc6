// The host's part: builds each scene the game loads by name, as Unity's scene files would, with the
// objects, tags, components and inspector references that the scene holds. Art is blank placeholders
// named after their slot ("Dice Red", "Table Marble", "flag 3"); clips have a length and events.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static readonly string[] diceSets = { "White", "Red", "Black", "Numbers", "Wood" };
	static readonly string[] tables = { "Leather", "Red", "Marble", "Club Red", "Green Felt" };
	static readonly string[] cups = { "Leather", "Contemporary", "Empire", "Modern", "Chalice" };
	public static readonly string[] languages = { "English", "Spanish", "French", "German", "Italian", "Chinese", "Japanese", "Korean", "Portuguese", "Russian", "Arabic", "Hindi" };

	public static void Build(string level)
	{
		switch (level)
		{
			case "Splash": Splash(); break;
			case "Game": Game(); break;
			case "Settings": Settings(); break;
			case "Instructions": Instructions(); break;
			case "About": About(); break;
			default: Debug.LogError("No scene " + level); break;
		}
	}

	static GameObject Obj(string name, Vector3 position, float scale = 1, string tag = "Untagged", Transform parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		go.transform.localScale = new Vector3(scale, scale, scale);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static void Solid(GameObject go, string material)
	{
		Add<Renderer>(go, r => r.material = new Material(material));
		Add<Collider>(go);
	}

	static AudioSource Audio(GameObject go, AudioClip clip = null) => Add<AudioSource>(go, a => a.clip = clip);
	static AudioClip Clip(string name, float length = 1) => new AudioClip(name, length);
	static Texture2D Tex(string name) => new Texture2D(name);
	static Texture2D[] Texs(int n, Func<int, string> name) => Enumerable.Range(0, n).Select(i => Tex(name(i))).ToArray();
	static Material[] Mats(string kind, string[] names) => names.Select(n => new Material(kind + " " + n)).ToArray();
	static GUISkin Skin(string name, string button = null)
	{
		var skin = new GUISkin { name = name };
		if (button != null) skin.button.normal.background = Tex(button);
		return skin;
	}
	static GUIStyle Style(string background) => new GUIStyle { normal = { background = Tex(background) } };

	static AnimationClip Anim(string name, float length, params (float time, string function)[] events)
	{
		var clip = new AnimationClip { name = name, length = length };
		foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.function });
		return clip;
	}

	static void Navigation(GameObject go) => Add<GUINavegation>(go, n =>
	{
		n.skinleft = Skin("nav left"); n.skincenter = Skin("nav center"); n.skinright = Skin("nav right"); n.skinalone = Skin("nav alone");
	});

	static void Splash()
	{
		GameObject camera = Obj("Camera", new Vector3(0, 1.48f, -1), 1, "MainCamera");
		Add<Camera>(camera);
		GameObject logo = Obj("quabeTix Logo", new Vector3(0, 1.48f, 0.5f));
		GameObject gameLogo = Obj("Yatzy Logo", new Vector3(0, 0.3f, 0.5f));
		GameObject cubes = Obj("quabeTix Cubes", logo.transform.position);
		GameObject letters = Obj("Yatzy Letters", new Vector3(0, 1.2f, 0.5f));
		for (int i = 0; i < 5; i++)
		{
			GameObject cube = Obj("Cube " + (i + 1), new Vector3(-0.4f + 0.2f * i, 1.48f, 0.5f), 0.15f, parent: cubes.transform);
			Add<Rigidbody>(cube, b => b.isKinematic = true);
			Add<Renderer>(cube, r => r.material = new Material("quabeTix Cube"));
			GameObject letter = Obj("Letter " + "Yatzy"[i], new Vector3(-0.4f + 0.2f * i, 1.2f, 0.5f), 0.15f, parent: letters.transform);
			Add<Rigidbody>(letter, b => b.isKinematic = true);
			Add<Renderer>(letter, r => r.material = new Material("Letter " + "Yatzy"[i]));
		}
		Add<RandomCamera>(camera, c =>
		{
			c._target = Obj("Camera Target", Vector3.zero).transform;
			c.quabetixLogo = logo.transform; c.gameLogo = gameLogo.transform;
			c.quabetix = logo.transform; c.cubes = cubes.transform; c.games = letters.transform;
		});
		GameObject intro = Obj("Intro", Vector3.zero);
		Audio(intro, Clip("Intro", 6));
		Add<PlayIntroSound>(intro, p => { p.appStore = AppStore.None; p.skinrest = Skin("intro"); });
		Add<LanguageManager>(intro);
		Add<Analytiks>(intro);
		GameObject music = Obj("Music", Vector3.zero);
		Audio(music);
		Add<bi>(music);
	}

	static void Game()
	{
		GameObject table = Obj("Table", new Vector3(0, -0.01f, 0), 1, "Table");
		table.transform.localScale = new Vector3(2.4f, 0.02f, 2.4f);
		Solid(table, "Table Leather");
		Obj("Table Collider", Vector3.zero, 1, "TableCollider");
		GameObject hidden = Obj("Dice Hidden Location", new Vector3(3, 0.01f, 3));
		foreach (Vector3 p in new[] { new Vector3(0.5f, 0.03f, -0.5f), new Vector3(-0.5f, 0.03f, -0.5f), new Vector3(0.5f, 0.03f, 0.2f) })
			Obj("Dice Safe Position", p, 1, "DiceSafePos");

		GameObject rules = Obj("Game Rules", Vector3.zero, 1, "GameRules");
		Audio(rules);
		Add<GameRules>(rules, g =>
		{
			g.diceHiddenLocation = hidden.transform;
			g.diceFaces = Texs(30, i => diceSets[i / 6] + " " + (i % 6 + 1));
			g.diceFacesOn = Texs(6, i => "Die On " + (i + 1));
			g.diceFacesOff = Texs(6, i => "Die Off " + (i + 1));
			g.playerColors = Texs(6, i => "Player " + (i + 1));
			g.playerOffColors = Texs(6, i => "Player " + (i + 1) + " Off");
			g.playerActiveColors = Texs(6, i => "Player " + (i + 1) + " Active");
			g.AIOffColors = Texs(6, i => "Computer " + (i + 1) + " Off");
			g.AIActiveColors = Texs(6, i => "Computer " + (i + 1) + " Active");
			g.arrowList = new[] { Tex("Arrow Minimized"), Tex("Arrow Short Names"), Tex("Arrow Full Names") };
			g.splitList = new[] { Tex("Split"), Tex("Unsplit") };
			g.scoreCardTextures = Texs(15, i => "Icon " + (i + 1));
			g.cells = new[] { Tex("Cell Free"), Tex("Cell Hint"), Tex("Cell Empty"), Tex("Cell Score"), Tex("Cell Total"), Tex("Cell Unused") };
			g.lowerTabTexture = Tex("Lower Tab");
			g.HUDStyle = Style("HUD Handle");
			g.scoreNameStyle = Style("Score Names");
			g.windows = Style("Scorecard");
			g.setScoreStyle = Style("Highlight");
			g.confWindowStyle = Style("Confirm Window");
			g.chipStyle = Style("Yatzy Chip");
			g.introGameClip = Clip("Intro Game"); g.newGameClip = Clip("New Game"); g.lockDice = Clip("Lock Die");
			g.unlockDice = Clip("Unlock Die"); g.setScore = Clip("Set Score"); g.firstYatzyScoredClip = Clip("Yatzy");
		});

		GameObject cup = Obj("Cup", new Vector3(0, 0.15f, 0.9f), 1, "DiceCup");
		cup.transform.localScale = new Vector3(0.25f, 0.3f, 0.25f);
		Solid(cup, "Cup Leather");
		Audio(cup);
		Add<Animation>(cup, a =>
		{
			a.AddClip(Anim("FirstDicesToCup", 1), "FirstDicesToCup");
			a.AddClip(Anim("DicesToCup", 1), "DicesToCup");
			a.AddClip(Anim("DicesOnCup", 1, (0.9f, "EndGather")), "DicesOnCup");
			a.AddClip(Anim("DiceCupThrow", 2, (0.1f, "shakeDiceinCup"), (0.6f, "ThrowDices"), (1.5f, "EndThrowing")), "DiceCupThrow");
		});
		Add<DiceCup>(cup, c => c.shakeCup = Clip("Shake Cup"));
		Add<CupShake>(cup, c => c.shakeCup = Clip("Shake Cup"));
		var targets = new Transform[5];
		for (int i = 0; i < 5; i++)
			targets[i] = Obj("Target " + (i + 1), new Vector3(-0.4f + 0.2f * i, 0.3f, i == 2 ? 0.5f : 0.6f), 1, parent: cup.transform).transform;
		Obj("Cup Mouth", new Vector3(0, 0.3f, 0.9f), 1, parent: cup.transform);

		for (int i = 0; i < 5; i++)
		{
			GameObject die = Obj("Dice " + (i + 1), new Vector3(-0.5f + 0.25f * i, 0.03f, -0.3f + 0.1f * (i % 2)), 0.06f, "Dice");
			Add<Rigidbody>(die);
			Audio(die);
			Solid(die, "Dice White");
			int n = i + 1;
			Add<DiceBehavior>(die, d =>
			{
				d.diceNumber = n; d.Target = targets[n - 1]; d.Parent = cup.transform; d.table = table.transform;
				d.diceToCup = Clip("Die To Cup"); d.oneDieWoodenTable = Clip("Die On Table");
			});
		}

		GameObject camera = Obj("Camera", Vector3.zero, 1, "MainCamera");
		camera.transform.rotation = Quaternion.Euler(30, 290, 0);
		Add<Camera>(camera);
		Add<CameraControl>(camera, c => c.target = table.transform);
		GameObject gameOver = Obj("Game Over", new Vector3(0, 0.5f, 0), 1, "GameOver");
		gameOver.transform.localScale = new Vector3(1, 0.5f, 0.01f);
		Add<Renderer>(gameOver, r => r.material = new Material("Game Over"));
		Add<DisableShadows>(Add<Light>(Obj("Light", new Vector3(0, 3, 0))).gameObject);

		Navigation(Obj("Navigation", Vector3.zero));
		Add<StyleChange>(Obj("Styles", Vector3.zero), s =>
		{
			s.aDiceMaterials = Mats("Dice", diceSets); s.aTableMaterials = Mats("Table", tables); s.aCupMaterials = Mats("Cup", cups);
		});
		GameObject guide = Obj("Guide", Vector3.zero);
		Audio(guide);
		Add<TextureControl>(guide, t =>
		{
			t.skinInst = Skin("guide"); t.skinRest = Skin("game over");
			t.showInstructionsTexture = Tex("Guide"); t.lowerTab = Tex("Lower Tab");
			t.gameOverMaterials = languages.Select(l => new Material("Game Over " + l)).ToArray();
			t.gameOverClip = Clip("Game Over");
		});
		GameObject trial = Obj("Trial", Vector3.zero);
		Audio(trial);
		Add<TrialControl>(trial, t => t.koinClip = Clip("Coin"));
	}

	static void Settings()
	{
		GameObject gui = Obj("Settings", Vector3.zero);
		Add<GUISettingss>(gui, s =>
		{
			s.skinLeft = Skin("left"); s.skinCenter = Skin("center"); s.skinRight = Skin("right"); s.skinAlone = Skin("alone");
			s.skinTop = Skin("top"); s.skinMiddle = Skin("middle"); s.skinBottom = Skin("bottom"); s.skinRest = Skin("rest");
			s.skinArrowLeft = Skin("arrow left", "Arrow Left"); s.skinArrowRight = Skin("arrow right", "Arrow Right");
			s.skinFlags = Enumerable.Range(0, 12).Select(i => Skin("flag " + i, "flag " + i)).ToArray();
			s.rendTexture = new RenderTexture("Style Preview");
		});
		Navigation(gui);
		GameObject table = Obj("Preview Table", new Vector3(0, -0.01f, 0), 1, "SettingsTable");
		Add<Renderer>(table);
		Add<RotateTable>(table, r => r.rotSpeed = 20);
		Add<Renderer>(Obj("Preview Dice", new Vector3(0.2f, 0.03f, 0), 0.06f, "SettingsDice"));
		Add<Renderer>(Obj("Preview Cup", new Vector3(-0.2f, 0.15f, 0), 0.3f, "SettingsCup"));
		GameObject styles = Obj("Styles", Vector3.zero);
		Add<SettingsStyleControl>(styles, s => { s.ObjectType = objectType.Table; s.objectMaterials = Mats("Table", tables); });
		Add<SettingsStyleControl>(styles, s => { s.ObjectType = objectType.Dice; s.objectMaterials = Mats("Dice", diceSets); });
		Add<SettingsStyleControl>(styles, s => { s.ObjectType = objectType.Cup; s.objectMaterials = Mats("Cup", cups); });
		Add<DisableShadows>(Add<Light>(Obj("Light", new Vector3(0, 3, 0))).gameObject);
	}

	static void Instructions()
	{
		GameObject gui = Obj("Instructions", Vector3.zero);
		Add<GUIInstructions>(gui, g => { g.skinrest = Skin("rest"); g.CustomTextBox.fontSize = 20; });
		Navigation(gui);
	}

	static void About()
	{
		GameObject gui = Obj("About", Vector3.zero);
		Add<GUIAbout>(gui, g => { g.skinrest = Skin("rest"); g.CustomText.fontSize = 32; });
		Navigation(gui);
	}
}
