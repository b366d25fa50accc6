/*
 * Draws a settings screen with Unity's immediate-mode GUI. It is laid out as three side-by-side
 * groups (style, play mode and rule options) inside one wide GUI group that slides sideways. Start
 * copies the stored values from GameConfig into static fields and into a prev* snapshot. OnGUI
 * then draws the controls every frame, and most of them write their result straight back to both
 * the static field and GameConfig. Arrow keys, horizontal scrolling and on-screen arrows change
 * settingsGroup, and Update then starts AnimateGroup to ease groupOffset toward that group.
 * Picking a game type loads a preset of rule indices, and editing a rule makes detectGameType map
 * the rules back to a preset or to Custom.
 */
using System;
using UnityEngine;

[Serializable]
public class GUISettingss : MonoBehaviour
{
	/// <summary>
	/// 0 selects the first play mode (one human, no computers) and 1 selects the second (two or
	/// more players). Being static, this field and the other static settings below are shared by
	/// every instance and can be read by other scripts without a reference.
	/// </summary>
	[NonSerialized]
	public static int playMode = 0;
	[NonSerialized]
	public static int numPlayer;
	[NonSerialized]
	public static int numComputer = 0;
	[NonSerialized]
	public static int numRollsTurn = 3;
	[NonSerialized]
	public static bool showHints = false;
	[NonSerialized]
	public static bool confirmationWindow;
	[NonSerialized]
	public static bool fasterRender = false;
	[NonSerialized]
	public static bool lite = false;
	[NonSerialized]
	public static int diceType = 0;
	[NonSerialized]
	public static int tableType = 0;
	[NonSerialized]
	public static int cupType = 0;
	[NonSerialized]
	public static float volumeFX = 0;
	[NonSerialized]
	public static float volumeBG = 0;
	[NonSerialized]
	public static bool splitScorecard = false;
	[NonSerialized]
	public static int selGameType = 0;
	/// <summary>
	/// Set by detectControlChange for the frame in which any of the thirteen rule values differs
	/// from its prev* snapshot.
	/// </summary>
	private bool controlChange = false;
	[NonSerialized]
	public static int bonusPoint = 0;
	/// <summary>
	/// Display strings for the bonus slider index; OnGUI parses the selected one into
	/// GameConfig.bonusPoint, so index 1 becomes 35.
	/// </summary>
	[NonSerialized]
	public static string[] bonusPoints = new string[3] { "0", "35", "50" };
	/// <summary>
	/// Slider index 0 to 4, not a count; realMultipleYatzyAlloweds turns it into the count stored
	/// in GameConfig.multipleYatzyAllowed.
	/// </summary>
	[NonSerialized]
	public static int multipleYatzyAllowed = 0;
	/// <summary>
	/// Counts matching the five labels in multipleYatzyAlloweds; the last label shows "No Limit"
	/// but stores 99.
	/// </summary>
	[NonSerialized]
	public static int[] realMultipleYatzyAlloweds = new int[5] { 1, 2, 3, 5, 99 };
	[NonSerialized]
	public static int multipleYatzyPoint = 0;
	[NonSerialized]
	public static string[] multipleYatzyPoints = new string[3] { "0", "50", "100" };
	[NonSerialized]
	public static bool jokerRule = false;
	[NonSerialized]
	public static bool yatzyJackpot = false;
	[NonSerialized]
	public static int oneTwoPair = 0;
	[NonSerialized]
	public static int threeKind = 0;
	[NonSerialized]
	public static int fourKind = 0;
	[NonSerialized]
	public static int fullHouse = 0;
	[NonSerialized]
	public static int smallStraight = 0;
	[NonSerialized]
	public static int largeStraight = 0;
	[NonSerialized]
	public static bool setChance = false;
	[NonSerialized]
	public static int rollPenalty = 0;
	[NonSerialized]
	public static string[] rollPenaltys = new string[3] { "0", "5", "10" };
	[NonSerialized]
	public static bool forcedYatzy = false;
	/// <summary>
	/// Layout is designed for this many virtual pixels of width. Narrower screens and mobile
	/// platforms are scaled down to fit it in OnGUI.
	/// </summary>
	[NonSerialized]
	public static int widthLimit = 1280;
	/// <summary>
	/// Snapshot of the rule values as last seen by detectControlChange; comparing against it is how
	/// a rule edit is noticed.
	/// </summary>
	private int prevPlayMode = 0;
	private int prevBonusPoint = 0;
	private int prevOneTwoPair = 0;
	private int prevThreeKind = 0;
	private int prevFourKind = 0;
	private int prevFullHouse = 0;
	private int prevSmallStraight = 0;
	private int prevLargeStraight = 0;
	private bool prevSetChance = false;
	private int prevRollPenalty = 0;
	private int prevMultipleYatzyAllowed = 0;
	private int prevMultipleYatzyPoint = 0;
	private bool prevJokerRule = false;
	private bool prevYatzyJackpot = false;
	/// <summary>
	/// Label arrays below are indexed by the matching static index fields. Each slider's maximum in
	/// OnGUI equals its array length minus one, so the label lookup stays in range.
	/// </summary>
	private string[] playModes = new string[2] { "Solitaire", "Match" };
	private string[] numPlayers = new string[6] { "1", "2", "3", "4", "5", "6" };
	private string[] strNumComputers = new string[6] { "0", "1", "2", "3", "4", "5" };
	private int[] intNumComputers = new int[6] { 0, 1, 2, 3, 4, 5 };
	private string[] numRollsTurns = new string[5] { "1", "2", "3", "4", "5" };
	private string[] multipleYatzyAlloweds = new string[5] { "1", "2", "3", "5", "No Limit" };
	private string[] gameTypes = new string[6] { "Yatzy", "Classic", "Generala", "Kniffel", "Yacht", "Custom" };
	private string[] oneTwoPairs = new string[3] { "No", "Sum of pairs", "Sum of all dice" };
	private string[] threeKinds = new string[3] { "No", "Sum of three", "Sum of all dice" };
	private string[] fourKinds = new string[4] { "No", "45", "Sum of four", "Sum of all dice" };
	private string[] fullHouses = new string[5] { "No", "25", "35", "40", "Sum of all dice" };
	private string[] smallStraights = new string[8] { "No", "15", "25", "30", "35", "45", "50", "Sum of all dice" };
	private string[] largeStraights = new string[7] { "No", "20", "25", "30", "40", "50", "Sum of all dice" };
	private string[] diceSets = new string[5] { "White", "Red", "Black", "Numbers", "Wood" };
	private string[] tables = new string[5] { "Leather", "Red", "Marble", "Club Red", "Green Felt" };
	private string[] cups = new string[5] { "Leather", "Contemporary", "Empire", "Modern", "Chalice" };
	public GUISkin skinLeft;
	public GUISkin skinCenter;
	public GUISkin skinRight;
	public GUISkin skinAlone;
	public GUISkin skinTop;
	public GUISkin skinMiddle;
	public GUISkin skinBottom;
	public GUISkin skinRest;
	public GUISkin skinArrowLeft;
	public GUISkin skinArrowRight;
	[NonSerialized]
	public static int settingsGroup = 0;
	private int prevGroup = 0;
	private int prevGameTypeSelection = 0;
	/// <summary>
	/// Horizontal shift of the whole GUI group, eased by AnimateGroup toward (settingsGroup - 1) *
	/// -850. That target is 850 for group 0, 0 for group 1 and -850 for group 2.
	/// </summary>
	private int groupOffset = 0;
	private bool touchmoved = false;
	private int slidelimit = 0;
	private bool scrollreleased = false;
	private bool mousehotareas = false;
	private float tTime = 0;
	public RenderTexture rendTexture;
	[NonSerialized]
	public static bool showInstructions = false;
	[NonSerialized]
	public static bool introAnimation = false;
	[NonSerialized]
	public static bool cupShake = false;
	[NonSerialized]
	public static bool fastThrow = false;
	private int accDeltaX = 0;
	private int prevX = 0;
	private bool GUIchanged = false;
	private int maxwidth = 0;
	private int maxheight = 0;
	[NonSerialized]
	public static string username = string.Empty;
	[NonSerialized]
	public static int defaultLanguage = 0;
	[NonSerialized]
	public static string langsVersions;
	public GUISkin[] skinFlags;
	private int prevLang = 0;
	/// <summary>
	/// True on Android and iPhone players, where OnGUI always applies the widthLimit scaling
	/// regardless of screen width.
	/// </summary>
	private bool isMobile = false;
	[NonSerialized]
	public static bool gamePad = false;
	
	public virtual void Start()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}
		
		// Matching prevLang to the stored language keeps the first OnGUI frame from reloading a
		// language that is already active.
		prevLang = defaultLanguage;
		GUIchanged = false;
		accDeltaX = 0;
		widthLimit = (int)GameConfig.widthLimit;
		// Each chained assignment fills both the live static value and its prev* snapshot. Because
		// they start equal, the first detectControlChange sees no change.
		prevPlayMode = playMode = GameConfig.playMode;
		prevGameTypeSelection = selGameType = GameConfig.selGameType;
		prevBonusPoint = bonusPoint = GameConfig.intBonusPoint;
		prevOneTwoPair = oneTwoPair = GameConfig.oneTwoPair;
		prevThreeKind = threeKind = GameConfig.threeKind;
		prevFourKind = fourKind = GameConfig.fourKind;
		prevFullHouse = fullHouse = GameConfig.fullHouse;
		prevSmallStraight = smallStraight = GameConfig.smallStraight;
		prevLargeStraight = largeStraight = GameConfig.largeStraight;
		prevSetChance = setChance = GameConfig.setChance;
		prevRollPenalty = rollPenalty = GameConfig.intRollPenalty;
		prevMultipleYatzyAllowed = multipleYatzyAllowed = GameConfig.intMultipleYatzyAllowed;
		prevMultipleYatzyPoint = multipleYatzyPoint = GameConfig.intMultipleYatzyPoint;
		prevJokerRule = jokerRule = GameConfig.jokerRule;
		prevYatzyJackpot = yatzyJackpot = GameConfig.yatzyJackpot;
		// Jumps straight to the chosen group's position so the screen opens without sliding; the
		// AnimateGroup started below then has no distance to cover.
		groupOffset = (settingsGroup - 1) * -850;
		touchmoved = false;
		slidelimit = (int)(Screen.height - (0.5f * Screen.height * widthLimit / Screen.width + 260) * Screen.width / widthLimit);
		scrollreleased = true;
		mousehotareas = false;
		// Derives selGameType from the loaded rules, because selGameType itself is read from
		// GameConfig but may not match the rule values stored there.
		this.detectGameType();
		StartCoroutine(AnimateGroup());
		confirmationWindow = GameConfig.confirmationWindow;
	}

	/// <summary>
	/// Arrow keys move between groups with clamping to 0..2. Any change of settingsGroup made here
	/// or in OnGUI is caught by the prevGroup comparison, which stores the group in GameConfig and
	/// starts a new slide animation.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown("left"))
		{
			settingsGroup--;
			if (settingsGroup < 0)
			{
				settingsGroup = 0;
			}
		}
		if (Input.GetKeyDown("right"))
		{
			settingsGroup++;
			if (settingsGroup > 2)
			{
				settingsGroup = 2;
			}
		}
		if (prevGroup != settingsGroup)
		{
			GameConfig.settingsGroup = settingsGroup;
			StartCoroutine(AnimateGroup());
		}
		prevGroup = settingsGroup;
	}

	/// <summary>
	/// Draws the three setting groups, the navigation arrows, an optional download button and the
	/// language flags, in that order. The game type grid must be drawn before the rule sliders,
	/// because gameTypeSelectionsChange rewrites the rule fields and the later sliders copy them
	/// into GameConfig in the same frame.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = 10;
		maxwidth = Screen.width;
		maxheight = Screen.height;
		// Scales the whole GUI uniformly so that widthLimit virtual pixels span the real screen
		// width. For example, a 640x480 screen with widthLimit 1280 gets scale 0.5, maxwidth 1280
		// and maxheight 960, so all the coordinates below keep working in the larger virtual
		// space.
		if (Screen.width < widthLimit || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1.0f * Screen.width / widthLimit, 1.0f * Screen.width / widthLimit, 1));
			maxwidth = widthLimit;
			maxheight = widthLimit * Screen.height / Screen.width;
		}
		
		Event e = Event.current;
		// Horizontal scroll (a trackpad swipe) changes group once per gesture. A delta beyond ±4
		// moves one group and clears scrollreleased, and only a delta back within ±1 rearms it, so
		// one long swipe cannot skip across several groups.
		if (e.type == EventType.ScrollWheel)
		{
			if (e.delta.x < -4 && scrollreleased)
			{
				settingsGroup--;
				if (settingsGroup < 0)
				{
					settingsGroup = 0;
				}
				scrollreleased = false;
			}
			if (e.delta.x > 4 && scrollreleased)
			{
				settingsGroup++;
				if (settingsGroup > 2)
				{
					settingsGroup = 2;
				}
				scrollreleased = false;
			}
			if (e.delta.x < 1)
			{
				if (e.delta.x > -1)
				{
					scrollreleased = true;
				}
			}
		}
		// The group is 2*w wide and shifted by groupOffset - w + maxwidth/2, so local x = w/2 + X
		// lands at groupOffset + maxwidth/2 - w/2 + X. With group 1 (offset 0) and X = 500, the
		// play-mode column starts 250 units left of centre.
		int w = 1500;
		GUI.BeginGroup(new Rect(groupOffset - w + maxwidth * 0.5f, -20, w * 2, maxheight));
		
		// Play Mode
		
		GUI.skin = skinTop;
		GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f - 250, 200, 30), LanguageManager.GetText("Play Mode"));
		// Two one-cell SelectionGrids act as one radio pair. The first is passed playMode, which
		// is out of its range when playMode is 1, and returns 0 only when clicked. The second is
		// passed playMode - 1, so clicking it gives 1 + 0 = 1 and otherwise it returns playMode
		// unchanged.
		GameConfig.playMode = playMode = GUI.SelectionGrid(new Rect(w * 0.5f + 500, maxheight * 0.5f - 210, 120, 60), playMode, new string[1] { LanguageManager.GetText(playModes[0]) }, 1);
		GUI.skin = skinBottom;
		GameConfig.playMode = playMode = 1 + GUI.SelectionGrid(new Rect(w * 0.5f + 500, maxheight * 0.5f - 150, 120, 60), playMode - 1, new string[1] { LanguageManager.GetText(playModes[1]) }, 1);
		GUI.skin = skinRest;
		// Switching mode resets the player counts: 1 human and 0 computers for mode 0, 2 and 0 for
		// mode 1.
		if (prevPlayMode != playMode)
		{
			if (playMode == 0)
			{
				GameConfig.numPlayer = numPlayer = 1;
				GameConfig.numComputer = numComputer = 0;
				prevPlayMode = playMode;
			}
			if (playMode == 1)
			{
				GameConfig.numPlayer = numPlayer = 2;
				GameConfig.numComputer = numComputer = 0;
				prevPlayMode = playMode;
			}
		}
		// In mode 0 the player controls are drawn disabled, with labels fixed to the first entries
		// "1" and "0".
		if (playMode == 0)
		{
			GUI.enabled = false;
			GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f - 70, 200, 30), LanguageManager.GetText("Number of Players") + ": " + numPlayers[0]);
			GameConfig.numPlayer = numPlayer = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 500, maxheight * 0.5f - 30, 180, 40), numPlayer, 1, 6));
			GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f + 20, 200, 30), LanguageManager.GetText("Computer Opponents") + ": " + strNumComputers[0]);
			GameConfig.numComputer = numComputer = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 500, maxheight * 0.5f + 60, 200, 40), numComputer, 0, 5));
			GUI.enabled = true;
		}
		if (playMode == 1)
		{
			// The label index GameConfig.numPlayer - 1 relies on the slider keeping the count
			// within 1 to 6.
			GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f - 70, 200, 30), LanguageManager.GetText("Number of Players") + ": " + numPlayers[(GameConfig.numPlayer - 1)]);
			GameConfig.numPlayer = numPlayer = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 500, maxheight * 0.5f - 30, 200, 40), numPlayer, 1, 6));
			// Raises the local count to at least 2 for the next frame's slider and caps computers
			// at one fewer than players. For example, 3 players with 5 computers gives 2, which
			// keeps the strNumComputers lookup in range.
			numPlayer = Mathf.Max(GameConfig.numPlayer, 2);
			numComputer = Mathf.Min((GameConfig.numPlayer - 1), numComputer);
			GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f + 20, 200, 30), LanguageManager.GetText("Computer Opponents") + ": " + strNumComputers[numComputer]);
			GameConfig.numComputer = numComputer = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 500, maxheight * 0.5f + 60, 200, 40), numComputer, 0, 5));
		}
		GUI.skin = skinRest;
		GameConfig.showHints = showHints = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f - 230, 200, 60), showHints, LanguageManager.GetText("Show Hints"));
		GameConfig.showInstructions = showInstructions = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f - 140, 200, 60), showInstructions, LanguageManager.GetText("Show Guide"));
		GameConfig.introAnimation = introAnimation = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f - 50, 200, 60), introAnimation, LanguageManager.GetText("Intro Animation"));
		GameConfig.confirmationWindow = confirmationWindow = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f + 40, 200, 60), confirmationWindow, LanguageManager.GetText("Confirm Score"));
		GameConfig.fastThrow = fastThrow = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f + 130, 200, 60), fastThrow, LanguageManager.GetText("Fast Throw"));
		// With fast throw on, cup shake is forced off and its toggle is drawn disabled, so the two
		// are never both on.
		if (fastThrow)
		{
			GUI.enabled = false;
			GameConfig.cupShake = cupShake = false;
		}
		GameConfig.cupShake = cupShake = GUI.Toggle(new Rect(w * 0.5f + 850, maxheight * 0.5f + 220, 200, 60), cupShake, LanguageManager.GetText("Cup Shake"));
		if (fastThrow)
		{
			GUI.enabled = true;
		}
		// numRollsTurn must stay between 1 and 5 for this label lookup; the slider below enforces
		// that range.
		GUI.Label(new Rect(w * 0.5f + 500, maxheight * 0.5f + 110, 200, 30), LanguageManager.GetText("Rolls per Turn") + ": " + numRollsTurns[(numRollsTurn - 1)]);
		GameConfig.numRollsTurn = numRollsTurn = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 500, maxheight * 0.5f + 150, 200, 40), numRollsTurn, 1, 5));
		GUI.skin = skinRest;
		GameConfig.forcedYatzy = forcedYatzy = GUI.Toggle(new Rect(w * 0.5f + 500, maxheight * 0.5f + 220, 200, 60), forcedYatzy, LanguageManager.GetText("Forced Yatzy"));
		GUI.skin = null;
		GUI.depth = 1;
		// The render texture is drawn at 700x700 in the style column's area, behind the style
		// buttons.
		GUI.DrawTexture(new Rect(w * 0.5f - 380, maxheight * 0.5f - 280, 700, 700), rendTexture, ScaleMode.StretchToFill, false);
		GUI.skin = skinRest;
		GUI.Label(new Rect(w * 0.5f - 500, maxheight * 0.5f - 250, 200, 30), LanguageManager.GetText("Style"));
		GUI.depth = 0;
		// Each style button steps its index through the matching name array and wraps to 0 after
		// the last entry, writing GameConfig only when clicked.
		if (GUI.Button(new Rect(w * 0.5f - 500, maxheight * 0.5f - 210, 120, 60), LanguageManager.GetText("Dice")))
		{
			diceType++;
			if (diceType >= diceSets.Length)
			{
				diceType = 0;
			}
			GameConfig.diceType = diceType;
		}
		if (GUI.Button(new Rect(w * 0.5f - 370, maxheight * 0.5f - 210, 120, 60), LanguageManager.GetText("Cup")))
		{
			cupType++;
			if (cupType >= cups.Length)
			{
				cupType = 0;
			}
			GameConfig.cupType = cupType;
		}
		if (GUI.Button(new Rect(w * 0.5f - 240, maxheight * 0.5f - 210, 120, 60), LanguageManager.GetText("Table")))
		{
			tableType++;
			if (tableType >= tables.Length)
			{
				tableType = 0;
			}
			GameConfig.tableType = tableType;
		}
		GUI.skin = skinRest;
		GUI.Label(new Rect(w * 0.5f - 500, maxheight * 0.5f - 70, 150, 30), LanguageManager.GetText("Sounds Volume"));
		GameConfig.volumeFX = volumeFX = GUI.HorizontalSlider(new Rect(w * 0.5f - 500, maxheight * 0.5f - 30, 200, 40), volumeFX, 0, 1);
		GUI.Label(new Rect(w * 0.5f - 500, maxheight * 0.5f + 20, 150, 30), LanguageManager.GetText("Music Volume"));
		GameConfig.volumeBG = volumeBG = GUI.HorizontalSlider(new Rect(w * 0.5f - 500, maxheight * 0.5f + 60, 200, 40), volumeBG, 0, 1);
		GameConfig.splitScorecard = splitScorecard = GUI.Toggle(new Rect(w * 0.5f - 500, maxheight * 0.5f + 130, 200, 60), splitScorecard, LanguageManager.GetText("Split Scorecard"));
		GameConfig.fasterRender = fasterRender = GUI.Toggle(new Rect(w * 0.5f - 500, maxheight * 0.5f + 220, 200, 60), fasterRender, LanguageManager.GetText("Faster Render"));
		
		GUI.skin = skinRest;
		GUI.Label(new Rect(w * 0.5f + 1340, maxheight * 0.5f - 250, 200, 30), LanguageManager.GetText("Game Type"));
		GUI.skin = skinTop;
		// Same radio trick as the play mode grids, split over three skins: the three grids
		// together cover indices 0, 1 to 4 and 5. A changed selection loads that preset's rules
		// through gameTypeSelectionsChange; Custom (5) changes nothing.
		selGameType = GUI.SelectionGrid(new Rect(w * 0.5f + 1340, maxheight * 0.5f - 210, 130, 60), selGameType, new string[1] { LanguageManager.GetText(gameTypes[0]) }, 1);
		GUI.skin = skinMiddle;
		selGameType = 1 + GUI.SelectionGrid(new Rect(w * 0.5f + 1340, maxheight * 0.5f - 150, 130, 240), selGameType - 1, new string[4] { LanguageManager.GetText(gameTypes[1]), LanguageManager.GetText(gameTypes[2]), LanguageManager.GetText(gameTypes[3]), LanguageManager.GetText(gameTypes[4]) }, 1);
		GUI.skin = skinBottom;
		selGameType = 5 + GUI.SelectionGrid(new Rect(w * 0.5f + 1340, maxheight * 0.5f + 90, 130, 60), selGameType - 5, new string[1] { LanguageManager.GetText(gameTypes[5]) }, 1);
		if (prevGameTypeSelection != selGameType)
		{
			prevGameTypeSelection = selGameType;
			this.gameTypeSelectionsChange();
		}
		GUI.skin = skinRest;
		GameConfig.yatzyJackpot = yatzyJackpot = GUI.Toggle(new Rect(w * 0.5f + 1340, maxheight * 0.5f + 220, 200, 60), yatzyJackpot, LanguageManager.GetText("Yatzy Wins All"));
		// The slider stores the index in intBonusPoint, and bonusPoints converts it to the points
		// stored in bonusPoint.
		GUI.Label(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 250, 200, 30), LanguageManager.GetText("Bonus Points") + ": " + bonusPoints[bonusPoint]);
		GameConfig.intBonusPoint = bonusPoint = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 210, 200, 30), bonusPoint, 0, 2));
		GameConfig.bonusPoint = int.Parse(bonusPoints[bonusPoint]);
		// The jackpot option disables the extra-Yatzy controls. When only one Yatzy is allowed
		// (index 0), the extra points and joker rule are also drawn disabled. The two enabled
		// flags are restored in reverse order below.
		if (yatzyJackpot)
		{
			GUI.enabled = false;
		}
		GUI.Label(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 160, 240, 30), LanguageManager.GetText("Yatzys Allowed") + ": " + LanguageManager.GetText(multipleYatzyAlloweds[multipleYatzyAllowed]));
		GameConfig.intMultipleYatzyAllowed = multipleYatzyAllowed = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 120, 200, 40), multipleYatzyAllowed, 0, 4));
		// Index 4 maps to 99 here while its label reads "No Limit".
		GameConfig.multipleYatzyAllowed = realMultipleYatzyAlloweds[multipleYatzyAllowed];
		if (multipleYatzyAllowed < 1)
		{
			GUI.enabled = false;
		}
		GUI.Label(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 70, 200, 30), LanguageManager.GetText("Extra Yatzy Points") + ": " + multipleYatzyPoints[multipleYatzyPoint]);
		GameConfig.intMultipleYatzyPoint = multipleYatzyPoint = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1590, maxheight * 0.5f - 30, 200, 40), multipleYatzyPoint, 0, 2));
		GameConfig.multipleYatzyPoint = int.Parse(multipleYatzyPoints[multipleYatzyPoint]);
		GameConfig.jokerRule = jokerRule = GUI.Toggle(new Rect(w * 0.5f + 1590, maxheight * 0.5f + 40, 200, 60), jokerRule, LanguageManager.GetText("Joker Rule"));
		if (multipleYatzyAllowed < 1)
		{
			GUI.enabled = true;
		}
		if (yatzyJackpot)
		{
			GUI.enabled = true;
		}
		GameConfig.setChance = setChance = GUI.Toggle(new Rect(w * 0.5f + 1590, maxheight * 0.5f + 130, 200, 60), setChance, LanguageManager.GetText("Chance Box"));
		// Each category slider's maximum is its label array length minus one, for example 0 to 7
		// for the eight small-straight entries.
		GUI.Label(new Rect(w * 0.5f + 1590, maxheight * 0.5f + 200, 300, 30), LanguageManager.GetText("One & Two Pairs") + ": " + LanguageManager.GetText(oneTwoPairs[oneTwoPair]));
		GameConfig.oneTwoPair = oneTwoPair = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1590, maxheight * 0.5f + 240, 200, 40), oneTwoPair, 0, 2));
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 250, 300, 30), LanguageManager.GetText("Three of a Kind") + ": " + LanguageManager.GetText(threeKinds[threeKind]));
		GameConfig.threeKind = threeKind = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 210, 200, 40), threeKind, 0, 2));
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 160, 300, 30), LanguageManager.GetText("Four of a Kind") + ": " + LanguageManager.GetText(fourKinds[fourKind]));
		GameConfig.fourKind = fourKind = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 120, 200, 40), fourKind, 0, 3));
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 70, 300, 30), LanguageManager.GetText("Full House") + ": " + LanguageManager.GetText(fullHouses[fullHouse]));
		GameConfig.fullHouse = fullHouse = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f - 30, 200, 40), fullHouse, 0, 4));
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 20, 300, 30), LanguageManager.GetText("Small Straight") + ": " + LanguageManager.GetText(smallStraights[smallStraight]));
		GameConfig.smallStraight = smallStraight = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 60, 200, 40), smallStraight, 0, 7));
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 110, 300, 30), LanguageManager.GetText("Large Straight") + ": " + LanguageManager.GetText(largeStraights[largeStraight]));
		GameConfig.largeStraight = largeStraight = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 150, 200, 40), largeStraight, 0, 6));
		// Roll penalty controls are disabled when only one roll per turn is allowed.
		if (numRollsTurn < 2)
		{
			GUI.enabled = false;
		}
		GUI.Label(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 200, 200, 30), LanguageManager.GetText("Roll Penalty Points") + ": " + rollPenaltys[rollPenalty]);
		GameConfig.intRollPenalty = rollPenalty = Mathf.FloorToInt(GUI.HorizontalSlider(new Rect(w * 0.5f + 1910, maxheight * 0.5f + 240, 200, 40), rollPenalty, 0, 2));
		GameConfig.rollPenalty = int.Parse(rollPenaltys[rollPenalty]);
		if (numRollsTurn < 2)
		{
			GUI.enabled = true;
		}
		GUI.EndGroup();
		// Below a 1.6 width-to-height ratio only one group fits, so the arrows frame a title for
		// the current group and the arrow at either end is disabled. Wider screens show bare
		// arrows at the top, disabled at the ends.
		float screenRatio = 1.0f * Screen.width / Screen.height;
		if (screenRatio < 1.6f)
		{
			if (settingsGroup == 0)
			{
				GUI.skin = skinArrowLeft;
				GUI.enabled = false;
				if (GUI.Button(new Rect(maxwidth / 2 - 180, 100, 60, 60), string.Empty))
				{
				}
				GUI.enabled = true;
				GUI.Label(new Rect(maxwidth / 2 - 300, 100, 600, 60), LanguageManager.GetText("Style"));
				GUI.skin = skinArrowRight;
				if (GUI.Button(new Rect(maxwidth / 2 + 120, 100, 60, 60), string.Empty))
				{
					settingsGroup++;
				}
			}
			if (settingsGroup == 1)
			{
				GUI.skin = skinArrowLeft;
				if (GUI.Button(new Rect(maxwidth / 2 - 180, 100, 60, 60), string.Empty))
				{
					settingsGroup--;
				}
				GUI.Label(new Rect(maxwidth / 2 - 300, 100, 600, 60), LanguageManager.GetText("Play Mode"));
				GUI.skin = skinArrowRight;
				if (GUI.Button(new Rect(maxwidth / 2 + 120, 100, 60, 60), string.Empty))
				{
					settingsGroup++;
				}
			}
			if (settingsGroup == 2)
			{
				GUI.skin = skinArrowLeft;
				if (GUI.Button(new Rect(maxwidth / 2 - 180, 100, 60, 60), string.Empty))
				{
					settingsGroup--;
				}
				GUI.Label(new Rect(maxwidth / 2 - 300, 100, 600, 60), LanguageManager.GetText("Options"));
				GUI.skin = skinArrowRight;
				GUI.enabled = false;
				if (GUI.Button(new Rect(maxwidth / 2 + 120, 100, 60, 60), string.Empty))
				{
				}
				GUI.enabled = true;
			}
		}
		else
		{
			if (settingsGroup == 0)
			{
				GUI.enabled = false;
			}
			GUI.skin = skinArrowLeft;
			if (GUI.Button(new Rect(maxwidth / 2 - 360, 0, 60, 60), string.Empty))
			{
				settingsGroup--;
			}
			if (settingsGroup == 0)
			{
				GUI.enabled = true;
			}
			if (settingsGroup == 2)
			{
				GUI.enabled = false;
			}
			GUI.skin = skinArrowRight;
			if (GUI.Button(new Rect(maxwidth / 2 + 300, 0, 60, 60), string.Empty))
			{
				settingsGroup++;
			}
			if (settingsGroup == 2)
			{
				GUI.enabled = true;
			}
		}
		// Runs after every rule control has been drawn, so it sees this frame's slider and toggle
		// results.
		detectControlChange();
		GUI.skin = skinRest;
		// The button needs the two version values to differ, both flags to be false and a narrow
		// aspect ratio. When clicked it opens a per-platform download address, and on Linux it
		// goes through Shell.shell with xdg-open.
		if (PlayIntroSound.publmayorversion != PlayIntroSound.mayorversion && !GUIAbout.unibill && !PlayIntroSound.mobile && screenRatio < 1.6f && GUI.Button(new Rect(maxwidth / 2 - 130, maxheight - 140, 260, 60), LanguageManager.GetText("Download New Version")))
		{
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				Application.OpenURL("https://www.dicegames.example/Yatzy/downloads/MacOSX/Yatzy.zip");
			}
			if (Application.platform == RuntimePlatform.WindowsPlayer)
			{
				Application.OpenURL("https://www.dicegames.example/Yatzy/downloads/Windows/Yatzy.zip");
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				Shell.shell("xdg-open", "https://www.dicegames.example/Yatzy/downloads/Linux/Yatzy.zip");
			}
		}
		
		// Twelve one-cell grids form one radio set over languages 0 to 11 using the same offset
		// trick; skinFlags needs at least twelve entries.
		GUI.skin = skinFlags[0];
		defaultLanguage = GUI.SelectionGrid(new Rect(maxwidth / 2 - 360, maxheight - 60, 60, 60), defaultLanguage, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[1];
		defaultLanguage = 1 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 300, maxheight - 60, 60, 60), defaultLanguage - 1, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[2];
		defaultLanguage = 2 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 240, maxheight - 60, 60, 60), defaultLanguage - 2, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[3];
		defaultLanguage = 3 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 180, maxheight - 60, 60, 60), defaultLanguage - 3, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[4];
		defaultLanguage = 4 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 120, maxheight - 60, 60, 60), defaultLanguage - 4, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[5];
		defaultLanguage = 5 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 60, maxheight - 60, 60, 60), defaultLanguage - 5, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[6];
		defaultLanguage = 6 + GUI.SelectionGrid(new Rect(maxwidth / 2 - 0, maxheight - 60, 60, 60), defaultLanguage - 6, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[7];
		defaultLanguage = 7 + GUI.SelectionGrid(new Rect(maxwidth / 2 + 60, maxheight - 60, 60, 60), defaultLanguage - 7, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[8];
		defaultLanguage = 8 + GUI.SelectionGrid(new Rect(maxwidth / 2 + 120, maxheight - 60, 60, 60), defaultLanguage - 8, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[9];
		defaultLanguage = 9 + GUI.SelectionGrid(new Rect(maxwidth / 2 + 180, maxheight - 60, 60, 60), defaultLanguage - 9, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[10];
		defaultLanguage = 10 + GUI.SelectionGrid(new Rect(maxwidth / 2 + 240, maxheight - 60, 60, 60), defaultLanguage - 10, new string[1] { string.Empty }, 1);
		GUI.skin = skinFlags[11];
		defaultLanguage = 11 + GUI.SelectionGrid(new Rect(maxwidth / 2 + 300, maxheight - 60, 60, 60), defaultLanguage - 11, new string[1] { string.Empty }, 1);
		// A new language starts the LanguageManager.LoadLanguage coroutine once, and prevLang then
		// blocks a repeat on later frames.
		if (defaultLanguage != prevLang)
		{
			StartCoroutine(LanguageManager.LoadLanguage(defaultLanguage));
		}
		prevLang = defaultLanguage;
	}

	/// <summary>
	/// Eases groupOffset toward the current group's target for 1.5 seconds. Each frame, SmoothStep
	/// starts from the current offset with t = 0.25 * elapsed, so every step covers a fraction of
	/// the remaining distance that grows over time. At 0.4 s, t is 0.1 and the weight is 3t² - 2t³
	/// = 0.028, about 24 units of an 850-unit move.
	/// </summary>
	public virtual System.Collections.IEnumerator AnimateGroup()
	{
		float tTime = Time.time;
		while (Time.time < tTime + 1.5f)
		{
			// The target is read every frame, so changing group mid-slide redirects the offset;
			// the int cast truncates each step.
			groupOffset = (int)Mathf.SmoothStep(groupOffset, (settingsGroup - 1) * -850, 0.25f * (Time.time - tTime));
			yield return null;
		}
	}

	/// <summary>
	/// Compares the thirteen rule values with their snapshot. On a difference it refreshes the
	/// whole snapshot and runs detectGameType once, so the game type follows manual edits.
	/// </summary>
	public virtual void detectControlChange()
	{
		if (prevBonusPoint != bonusPoint || prevOneTwoPair != oneTwoPair || prevThreeKind != threeKind || prevFourKind != fourKind || prevFullHouse != fullHouse || prevSmallStraight != smallStraight || prevLargeStraight != largeStraight || prevSetChance != setChance || prevRollPenalty != rollPenalty || prevMultipleYatzyAllowed != multipleYatzyAllowed || prevMultipleYatzyPoint != multipleYatzyPoint || prevJokerRule != jokerRule || prevYatzyJackpot != yatzyJackpot)
		{
			prevBonusPoint = bonusPoint;
			prevOneTwoPair = oneTwoPair;
			prevThreeKind = threeKind;
			prevFourKind = fourKind;
			prevFullHouse = fullHouse;
			prevSmallStraight = smallStraight;
			prevLargeStraight = largeStraight;
			prevSetChance = setChance;
			prevRollPenalty = rollPenalty;
			prevMultipleYatzyAllowed = multipleYatzyAllowed;
			prevMultipleYatzyPoint = multipleYatzyPoint;
			prevJokerRule = jokerRule;
			prevYatzyJackpot = yatzyJackpot;
			controlChange = true;
		}
		else
		{
			controlChange = false;
		}
		if (controlChange)
		{
			this.detectGameType();
		}
	}

	/// <summary>
	/// Matches all thirteen rule values against the five presets in order and falls back to 5
	/// (Custom). After a manual edit selGameType usually becomes 5. On the next frame OnGUI sees
	/// the changed selection and calls gameTypeSelectionsChange, which does nothing for 5 and
	/// rewrites identical values for a matched preset.
	/// </summary>
	public virtual void detectGameType()
	{
		if (bonusPoint == 1 && oneTwoPair == 1 && threeKind == 1 && fourKind == 2 && fullHouse == 1 && smallStraight == 3 && largeStraight == 4 && setChance == true && rollPenalty == 0 && multipleYatzyAllowed == 0 && multipleYatzyPoint == 0 && jokerRule == false && yatzyJackpot == false)
		{
			selGameType = 0;
		}
		else if (bonusPoint == 1 && oneTwoPair == 0 && threeKind == 2 && fourKind == 3 && fullHouse == 1 && smallStraight == 3 && largeStraight == 4 && setChance == true && rollPenalty == 0 && multipleYatzyAllowed == 4 && multipleYatzyPoint == 2 && jokerRule == true && yatzyJackpot == false)
		{
			selGameType = 1;
		}
		else if (bonusPoint == 0 && oneTwoPair == 0 && threeKind == 0 && fourKind == 1 && fullHouse == 2 && smallStraight == 0 && largeStraight == 2 && setChance == false && rollPenalty == 1 && multipleYatzyAllowed == 0 && multipleYatzyPoint == 0 && jokerRule == false && yatzyJackpot == true)
		{
			selGameType = 2;
		}
		else if (bonusPoint == 1 && oneTwoPair == 0 && threeKind == 2 && fourKind == 3 && fullHouse == 1 && smallStraight == 3 && largeStraight == 4 && setChance == true && rollPenalty == 0 && multipleYatzyAllowed == 0 && multipleYatzyPoint == 0 && jokerRule == false && yatzyJackpot == false)
		{
			selGameType = 3;
		}
		else if (bonusPoint == 1 && oneTwoPair == 0 && threeKind == 1 && fourKind == 2 && fullHouse == 3 && smallStraight == 2 && largeStraight == 3 && setChance == true && rollPenalty == 0 && multipleYatzyAllowed == 0 && multipleYatzyPoint == 0 && jokerRule == false && yatzyJackpot == false)
		{
			selGameType = 4;
		}
		else
		{
			selGameType = 5;
		}
	}

	/// <summary>
	/// Writes one preset's rule indices into the static fields; these must stay identical to the
	/// conditions in detectGameType for round trips to work. For 5 or any other value no branch
	/// runs and the current rules are kept. GameConfig receives the new values when OnGUI draws the
	/// rule controls later in the same frame.
	/// </summary>
	public virtual void gameTypeSelectionsChange()
	{
		if (selGameType == 0)
		{
			bonusPoint = 1;
			oneTwoPair = 1;
			threeKind = 1;
			fourKind = 2;
			fullHouse = 1;
			smallStraight = 3;
			largeStraight = 4;
			setChance = true;
			rollPenalty = 0;
			multipleYatzyAllowed = 0;
			multipleYatzyPoint = 0;
			jokerRule = false;
			yatzyJackpot = false;
		}
		if (selGameType == 1)
		{
			bonusPoint = 1;
			oneTwoPair = 0;
			threeKind = 2;
			fourKind = 3;
			fullHouse = 1;
			smallStraight = 3;
			largeStraight = 4;
			setChance = true;
			rollPenalty = 0;
			multipleYatzyAllowed = 4;
			multipleYatzyPoint = 2;
			jokerRule = true;
			yatzyJackpot = false;
		}
		if (selGameType == 2)
		{
			bonusPoint = 0;
			oneTwoPair = 0;
			threeKind = 0;
			fourKind = 1;
			fullHouse = 2;
			smallStraight = 0;
			largeStraight = 2;
			setChance = false;
			rollPenalty = 1;
			multipleYatzyAllowed = 0;
			multipleYatzyPoint = 0;
			jokerRule = false;
			yatzyJackpot = true;
		}
		if (selGameType == 3)
		{
			bonusPoint = 1;
			oneTwoPair = 0;
			threeKind = 2;
			fourKind = 3;
			fullHouse = 1;
			smallStraight = 3;
			largeStraight = 4;
			setChance = true;
			rollPenalty = 0;
			multipleYatzyAllowed = 0;
			multipleYatzyPoint = 0;
			jokerRule = false;
			yatzyJackpot = false;
		}
		if (selGameType == 4)
		{
			bonusPoint = 1;
			oneTwoPair = 0;
			threeKind = 1;
			fourKind = 2;
			fullHouse = 3;
			smallStraight = 2;
			largeStraight = 3;
			setChance = true;
			rollPenalty = 0;
			multipleYatzyAllowed = 0;
			multipleYatzyPoint = 0;
			jokerRule = false;
			yatzyJackpot = false;
		}
	}
}
