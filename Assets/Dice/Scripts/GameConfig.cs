using UnityEngine;

/// <summary>
/// Every field is static, so values are shared by all instances and survive scene loads. Attaching
/// this component adds no per-object state. Unset ints start at 0 and bools at false, so each rule
/// stays off until something assigns it.
/// </summary>
public class GameConfig : MonoBehaviour {
	// Number of Players. Max 4.
	public static int numPlayer;
	// Number of Computer Players. Max 2.
	public static int numComputer;
	// Rolls per turn allowed
	public static int numRollsTurn;
	// Points for Bonus
	public static int bonusPoint;
	public static int intBonusPoint;
	//		NEW RULES
	// One Pair and Two Pair: Yatzy Scandinavia
	public static int oneTwoPair;
	// Three of a Kind: Yatzy Provincial
	public static int threeKind;
	// Four of a Kind: Yatzy Barra
	public static int fourKind;
	// Full House: Yatzy Barra
	public static int fullHouse;
	public static int smallStraight;
	public static int largeStraight;
 	// Hints extra mode
	public static bool showHints;
	public static bool forcedYatzy;
	public static bool setChance;
	//		ADVANCED RULES
	// Multiple Yatzy Allowed: Yatzy Barra
	public static int intMultipleYatzyAllowed;
	public static int multipleYatzyAllowed;
	public static int multipleYatzyPoint;
	public static int intMultipleYatzyPoint;
	// Roll penalty after first: Yatzi Speed
	public static int rollPenalty;
	public static int intRollPenalty;
	// Joker Rule: All
	public static bool jokerRule;
	// Yatzy Jackpot Rule: Yatzy Speed
	public static bool yatzyJackpot;
	
	// Type of Dice, Cup and Table
	public static int diceType;
	public static int cupType;
	public static int tableType;

    public static int settingsGroup;

    //		MULTIPLAYER
    // 1 = Local, 2 = Facebook, 3 = Google+, 4 = iOS GameCenter
    public static int selGameType;
    // 1 = 2 Players (Same Device), 2 = 2 Players (Different Device)
    public static int playMode;

    //		CONFIG
    // Audio Volume
    public static float volumeFX;
	public static float volumeBG;
	// Game Settings
	public static bool introAnimation;
	public static bool cupShake;
	public static bool fastThrow;
	public static bool camLocked;
	public static bool splitScorecard;
	public static bool confirmationWindow;
	public static bool fasterRender;

    //		SINGLE USE
    // Game Over
    public static bool gameOver;
	// Show instructions to choose a dice
	public static bool showInstructions;
	public static bool instructionsCleared;
	// Yatzy Score = 50
	public static bool yatzyScored;
	// One sound is enough to celebrate Yatzy
	public static bool runYatzyAudioOnce;
	//First Time a Player go Scoring
	public static bool firstTime;
	//Control for the cup Shaking
	public static bool shakeCup;
	public static float initShakeTime;
	public static bool shakingCup;
	public static float shakeDuration;
	//Turn for the current player, and Winner Player
	public static int currentTurn;
	public static int winnerPlayer;
	//In case of a tie.
	public static bool gameTie;
	//When Confirmation Window show up, camera has to rotate slowly facing the board.
	public static bool cameraRotateToCenter;
	public static float cameraRotationAngle;
	public static bool rotateOnce;
	public static bool minimizedHUD;
	public static bool settingsTouchSlide;
	// Slow Motion
	public static bool zen;

	// Optional Parabolic Jump
	public static bool parabolicDice;

	// Language
	public static float widthLimit = 1280;
	/// <summary>
	/// Stays null until assigned, so index it only after the names are loaded.
	/// </summary>
	public static string[] scoreCardNames;
	/// <summary>
	/// These English strings are only starting values. A language change that overwrites them
	/// changes the text for every reader at once.
	/// </summary>
	public static string total = "Total";
	public static string roll = "Roll";
	public static string turn = "Turn";
	public static string confirm = "Confirm";
	public static string cancel = "Cancel";
	public static string enter = "Enter Score";
	public static string repeat = "Repeat Roll";
	/// <summary>
	/// Starts at 0 before any language is chosen.
	/// </summary>
	public static int langSelected;
}
