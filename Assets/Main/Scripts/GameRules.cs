/*
 * Runs a dice-scoring game for one to six seats, some of them played by the computer. It tracks
 * rolls, turns and a 19-slot score card per player, draws the scoring HUD with immediate-mode GUI,
 * and scores a slot either on a human click or by a timed automatic choice. Update reads the face
 * values in diceResult, sets isAI from playerTurns, pulses the hint alpha, works out the roll
 * penalty and joker state, and detects game end. OnGUI reads that state, draws the cells, and
 * sends a clicked slot through an optional confirmation popup to ResetTurn. The scoring helpers
 * both return a slot's value and fill AIViablesDices with the faces worth keeping, which Hint,
 * BestChoice and AIDiceLocker use to decide between scoring and holding dice for a reroll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameRules : MonoBehaviour {
    /// <summary>
    /// Seat count. Start replaces it with GameConfig.numPlayer and clamps it to 1..6 after the
    /// per-player arrays have been sized.
    /// </summary>
    public int numPlayers = 1;

    /// <summary>
    /// Index of the seat whose turn it is. It is advanced after each scoring and wraps to 0 after
    /// the last seat.
    /// </summary>
    public int player;
    /// <summary>
    /// Rolls taken this turn. It is reset to 0 when a slot is scored and decremented by CheckRoll
    /// when a roll reports a zero face. TurnChecker compares it with GameConfig.numRollsTurn.
    /// </summary>
    public int numRolls;
    /// <summary>
    /// Per-player number of scorable slots, counted in Start as the slots left open. With every
    /// optional category enabled, that is slots 0-5 and 9-17, giving 15.
    /// </summary>
    public int[] numTurns;
    /// <summary>
    /// Turns each player has finished. It drives the "T: k / n" label, the game-over test, and the
    /// index into forcedYaztyPatterns in forced mode.
    /// </summary>
    public int[] turnsOut;
    /// <summary>
    /// Points subtracted from a lower-section score. Update sets it to GameConfig.rollPenalty once
    /// more than one roll was used this turn, and to 0 otherwise.
    /// </summary>
    private int penalty;
    /// <summary>
    /// Joker state: 0 means none. Update sets 1 when a repeat Yatzy lands on a face whose upper
    /// slot is already filled. CheckBonus sets 2 while upper slots are still open. With
    /// GameConfig.jokerRule, 1 lets every lower category match and 2 zeroes the scores.
    /// </summary>
    public int joker;
    /// <summary>
    /// Number of times each player's dice were counted as a Yatzy. A value of 2 or more makes OnGUI
    /// draw a chip showing the extra Yatzys (value minus 1).
    /// </summary>
    public int[] yatzyUsed;
    private int multipleAux;

    public int AINumShakes = 0;
    /// <summary>
    /// One face value from 1 to 6 per die; its length is the number of objects tagged "Dice". A 0
    /// means that die gave no result (see CheckRoll). The scoring helpers read only the first five
    /// entries.
    /// </summary>
    public int[] diceResult; //	DiceResult
    /// <summary>
    /// One 19-int row per player. Slots 0-5 are ones to sixes, 6 is the upper subtotal, 7 is the
    /// bonus (-1 marks a missed bonus and is drawn as "0"), and 8 is the upper total. Slots 9-17
    /// are one pair, two pair, three kind, four kind, full house, small straight, large straight,
    /// Yatzy and chance, and 18 is the lower total.
    /// </summary>
    public int[][] scoreCard; //	Player ScoreCard
    /// <summary>
    /// What each slot would score with the current dice. Hint fills it, Update clears it on human
    /// turns, OnGUI shows it as previews, and BestChoice compares it.
    /// </summary>
    public int[] auxPattern;

    /// <summary>
    /// Open slot indices, gathered in Start from every player's row in turn. In forced mode, entry
    /// turnsOut[player] is the one slot the current player may take. All rows start the same, so
    /// the first numTurns entries give the order for every seat.
    /// </summary>
    public List<int> forcedYaztyPatterns = new List<int> ();

    /// <summary>
    /// Target slot the computer keeps working toward across rerolls. It is read by AIDiceLocker and
    /// by the zero-score fallback in Hint.
    /// </summary>
    public int AIPatternChoice = 0;

    //GUI Vars
    private int[] playersTotals;
    /// <summary>
    /// Used as the x origin of the player columns; column j starts at j * cellWidth + yOffset +
    /// windowsOffset.
    /// </summary>
    private int yOffset = 140;
    /// <summary>
    /// Seat whose column shows the score highlight while ChoiceTime has not yet passed.
    /// </summary>
    private int playerChoice;

    private int winnerIndex;
    private int winnerScore;

    //GUI Sizes
    private int playersTotalsHeight;
    private int totalLabelHeight;
    private int totalHighlightHeight;
    private int penaltyOffset;
    private int chipOffset;
    private int chipSize;
    /// <summary>
    /// Slot clicked while the confirmation popup is open; the Confirm button passes it to
    /// ResetTurn.
    /// </summary>
    private int pendingChoice;
    private int cellsYOffset;
    private int playersHeaderYOffset;
    /// <summary>
    /// Target x offset for MoveHUDLeft when the HUD collapses to short names: -70 in split layout,
    /// -100 otherwise.
    /// </summary>
    private int lateralHUDMove;

    /// <summary>
    /// Virtual GUI width and height. OnGUI scales the GUI matrix by Screen.height / heightLimit, so
    /// every rect in this class uses a virtual screen 560 units tall.
    /// </summary>
    public static float widthLimit;
    public static float heightLimit;
    /// <summary>
    /// Extra vertical gap added to rows from the lower section (slot 9 and up). It is shared
    /// scratch state: it is set inside loops and reset to 0 after them, so a stale value would
    /// shift rows.
    /// </summary>
    private float buttonSpace;
    /// <summary>
    /// Animated vertical offset of the whole HUD. It is 0 when the HUD is open and rises to
    /// heightLimit - 20 when minimized.
    /// </summary>
    private float windowHeight;
    /// <summary>
    /// Animated x offset of the HUD, moved between 0 and lateralHUDMove by the lateral handle.
    /// </summary>
    private float windowsOffset;
    /// <summary>
    /// Animated vertical shift used by the split button in split layout, moving between 0 and -245.
    /// </summary>
    private float windowSplit;

    //Time
    private float ChoiceRate = 2.0f;
    /// <summary>
    /// Seconds the computer waits after its dice settle before acting, timed by AIScoreTime.
    /// </summary>
    private float AIScoreRate = 2.0f;

    /// <summary>
    /// Time until which the last scored cell is highlighted; it is set to Time.time + ChoiceRate
    /// after each scoring.
    /// </summary>
    private float ChoiceTime;
    private float AIScoreTime;

    /// <summary>
    /// Y position of the highlighted or pending cell, computed with the same formula as the slot
    /// buttons.
    /// </summary>
    private float choiceHeight;
    /// <summary>
    /// Alpha used for previews and highlights; Update pulses it between 0 and 1.
    /// </summary>
    private float _alpha = 1f;

    /// <summary>
    /// cellHeight is a fraction of windowsBase.height, not pixels: 576 * 0.035 ≈ 20.2 units per row
    /// normally, and 1152 * 0.038 ≈ 43.8 in split layout.
    /// </summary>
    private float cellWidth;
    private float cellHeight;
    public float rayThickness = 0.1f;
    private float repeatHeight = Screen.height * 2;
    private float scoreHeight = Screen.height * 2;

    //Windows Sizes
    private float maxHeight;
    /// <summary>
    /// Virtual screen width. For 1920x1080 it is 560 * 1920 / 1080 ≈ 995.6, while maxHeight stays
    /// 560.
    /// </summary>
    private float maxWidth;

    private float buttonSpaceConf;
    /// <summary>
    /// Size of the confirmation window in cells: confScaleWidth cell widths by confScaleHeight row
    /// heights.
    /// </summary>
    private float confScaleHeight;
    private float confScaleWidth;
    /// <summary>
    /// Height of the HUD window in virtual units; split layout doubles it.
    /// </summary>
    private float windowsBaseHeight;

    private float auxSizeAdjust;
    private float aspRatio;

    //Windows Pos
    public static Rect windowsBase;
    private Rect windowTab;
    private Rect upperHandleHUD;
    private Rect lateralHandleHUD;

    //Score Names
    private string abbrevStraights;
    private string[] scoreCardNames;
    /// <summary>
    /// Short row labels for the resized HUD. Entry i is drawn one row above slot i, so "1s" (index
    /// 1) sits beside slot 0, and "1P" (index 11) lines up with slot 9 through the negative label
    /// gap.
    /// </summary>
    private string[] scoreCardShortNames;

    /// <summary>
    /// Suffix after the roll penalty figure, shown only in split layout.
    /// </summary>
    private string penaltyPointsString;

    //Textures
    public Texture2D[] diceFaces = new Texture2D[6];
    public Texture2D[] diceFacesOn = new Texture2D[6];
    public Texture2D[] diceFacesOff = new Texture2D[6];
    public Texture2D[] playerColors = new Texture2D[6];
    public Texture2D[] playerOffColors = new Texture2D[6];
    public Texture2D[] playerActiveColors = new Texture2D[6];
    public Texture2D[] AIOffColors = new Texture2D[6];
    public Texture2D[] AIActiveColors = new Texture2D[6];
    public Texture2D[] arrowList = new Texture2D[3];
    public Texture2D[] splitList = new Texture2D[2];
    /// <summary>
    /// Icons used, in order, for the upper rows when scoreNameToggle replaces names with pictures.
    /// i2 counts through them each frame.
    /// </summary>
    public Texture2D[] scoreCardTextures = new Texture2D[15];
    /// <summary>
    /// Cell backgrounds: 0 is an empty preview, 1 a preview with a value, 2 an empty card cell, 3 a
    /// filled cell, 4 a total row, and 5 a slot disabled by the game options.
    /// </summary>
    public Texture2D[] cells = new Texture2D[6];

    public Texture2D lowerTabTexture;

    public GUIStyle HUDStyle;
    public GUIStyle HUDDices;
    public GUIStyle HUDplayers;
    public GUIStyle scoreFont;
    public GUIStyle scoreLabel;
    public GUIStyle scoreNameStyle;
    public GUIStyle chipStyle;
    public GUIStyle penaltyStyle;
    public GUIStyle arrows;
    public GUIStyle windows;
    public GUIStyle setScoreStyle;
    public GUIStyle splitTexture;
    public GUIStyle confWindowStyle;
    public GUIStyle lowerTabStyle;

    //Controls
    public bool[] playerTurns;
    /// <summary>
    /// For each of the 19 slots, the face values the computer should hold to score or improve that
    /// slot. The scoring helpers fill these lists as a side effect, so Hint must run them before
    /// AIDiceLocker reads a list.
    /// </summary>
    private List<int>[] AIViablesDices = new List<int>[19];

    //Booleans
    public bool beginPlay;
    /// <summary>
    /// Copied each Update from playerTurns[player]. It blocks human input on computer turns and
    /// switches the scoring helpers into recording dice to keep.
    /// </summary>
    public bool isAI;
    public bool AIWait;
    /// <summary>
    /// Marks that AIScoreTime is running for the current result, so the delay is set once and not
    /// pushed back every frame.
    /// </summary>
    public bool AIScoreAux;
    /// <summary>
    /// Set when no open slot scores above zero. Then the pair and straight helpers record partial
    /// patterns to build toward.
    /// </summary>
    public bool AINoOptions;
    /// <summary>
    /// Set after the computer has picked a zero-score target through BestViablePossibility; later
    /// rerolls keep locking toward AIPatternChoice.
    /// </summary>
    public bool AIChoice;
    public bool AIUpperChoice;
    /// <summary>
    /// Set when the computer judges the current score improvable and will lock dice and roll again
    /// instead of scoring.
    /// </summary>
    public bool AICouldBeBetter;
    /// <summary>
    /// Set by TurnChecker when the last allowed roll is used. It shows the scoring tab and, on
    /// computer turns, forces a score.
    /// </summary>
    public bool setScoreButton;
    public bool firstThrow;
    public bool secondThrow;
    public bool thirdThrow;
    /// <summary>
    /// True while a roll result is on show. Scoring and computer rerolls set it back to false.
    /// </summary>
    public bool showCard;
    /// <summary>
    /// Per player and slot: true means closed, either already scored, computed (6, 7, 8, 18) or
    /// disabled by options. Only slots that are false get a score button.
    /// </summary>
    public bool[][] patternButton; //PatternButton
    /// <summary>
    /// Set when a Yatzy is scored with GameConfig.yatzyJackpot on; Update then ends the game.
    /// </summary>
    public bool jackpot;
    public bool endGame;
    public bool minimize;
    public bool resized; //for the resizeable window
    public bool split;
    public bool scoreNameToggle;
    /// <summary>
    /// Scratch flag of PairsThreeFourFullHouseYatzy, marking that the first pair face has been
    /// found.
    /// </summary>
    public bool pairsFlag;
    public bool endHint;
    public bool endHintAux;
    private bool fadeIn = false;
    public bool checkList;
    private bool finalChoice;
    /// <summary>
    /// Set by CheckRoll when some die reads 0. It hides the score buttons and shows the repeat tab.
    /// </summary>
    public bool noRoll;
    /// <summary>
    /// Lets CheckRoll run once per result while DC.canUnlock holds.
    /// </summary>
    public bool rollFlag;
    /// <summary>
    /// Set by CheckBonus once all six upper slots are filled. It stops Update from calling
    /// CheckBonus again for the joker check.
    /// </summary>
    public bool upperJokerRule;
    /// <summary>
    /// Toggles that make sure each lower tab animation starts once per state change, not on every
    /// OnGUI call.
    /// </summary>
    public bool showLabel_1 = false;
    public bool showLabel_2 = false;
    /// <summary>
    /// Once set, the scoring or repeat tab is drawn each frame, and its animated height decides
    /// whether it is on screen. RepeatRollBool clears both.
    /// </summary>
    private bool setScoreButtonAux;
    private bool noRollAux;
    public static bool splitHUD;
    /// <summary>
    /// True while the mouse is over the HUD, so DiceLocker ignores clicks that pass through it onto
    /// dice.
    /// </summary>
    public static bool overHUD;
    /// <summary>
    /// Set by the Confirm button just before ResetTurn, and reset there, so that each scoring needs
    /// its own confirmation.
    /// </summary>
    private bool confirmedScore;
    /// <summary>
    /// While true, the confirmation popup is drawn and the handles, slot buttons and dice clicks
    /// are ignored.
    /// </summary>
    public static bool paintConfirmation;

    /// <summary>
    /// Locked dice move to this position multiplied by a die number, so each gets its own spot:
    /// with (0,-10,0), die 3 goes to (0,-30,0).
    /// </summary>
    public Transform diceHiddenLocation;
    public DiceCup DC;
    /// <summary>
    /// Dice locked this turn, in lock order. Position i in this list also sets the x of that die's
    /// HUD icon.
    /// </summary>
    public List<DiceBehavior> DBList = new List<DiceBehavior>(); // Find all the diceLocked
    /// <summary>
    /// Fallback spots, tagged "DiceSafePos", that CheckSafePlaceForDice uses when a released die
    /// would land on another die.
    /// </summary>
    public List<GameObject> safeDicePos = new List<GameObject>();

    public AudioClip introGameClip;
    public AudioClip newGameClip;
    public AudioClip lockDice;
    public AudioClip unlockDice;
    public AudioClip setScore;
    public AudioClip firstYatzyScoredClip;

    //______________________________________________________________________________________START
    void Start () {

        // Sets up a new game: picks the layout sizes, sizes the per-player arrays, marks disabled
        // and computed slots as closed, counts each player's turns, picks the computer seats and
        // sets the camera angle from the aspect ratio.
        GameConfig.currentTurn = 0;
        //SET UP WIDTH LIMIT
        widthLimit = GameConfig.widthLimit;

        if (GameConfig.splitScorecard) {
            splitHUD = true;
        } else {
            splitHUD = false;
        }

        // Split layout doubles the card (windowsBaseHeight 1152 against 576) and the fonts, and
        // uses shortened labels.
        if (splitHUD) {
            heightLimit = 560;
            resized = true;
            windowsOffset = -70;
            playersTotalsHeight = 190;
            totalLabelHeight = 180;
            totalHighlightHeight = 190;
            penaltyOffset = 38;
            penaltyPointsString = "Pts.  ";
            chipOffset = 40;
            chipStyle.fontSize = 14;
            chipSize = 12;
            cellWidth = 80;
            cellHeight = 0.038f;
            cellsYOffset = 100;
            scoreLabel.fontSize = 24;
            scoreFont.fontSize = 24;
            penaltyStyle.fontSize = 14;
            HUDplayers.fontSize = 26;
            windowsBaseHeight = 1152.0f;
            playersHeaderYOffset = 60;
            lateralHUDMove = -70;
            abbrevStraights = "Str.";
            confScaleHeight = 3;
            confScaleWidth = 5;

        } else {
            heightLimit = 560;
            resized = false;
            windowsOffset = 0;
            playersTotalsHeight = 95;
            totalLabelHeight = 95;
            totalHighlightHeight = 95;
            penaltyOffset = 24;
            penaltyPointsString = string.Empty;
            chipOffset = 27;
            chipStyle.fontSize = 12;
            chipSize = 8;
            cellWidth = 40;
            cellHeight = 0.035f;
            cellsYOffset = 60;
            scoreLabel.fontSize = 12;
            scoreFont.fontSize = 12;
            penaltyStyle.fontSize = 12;
            HUDplayers.fontSize = 14;
            windowsBaseHeight = 576.0f;
            playersHeaderYOffset = 40;
            lateralHUDMove = -100;
            abbrevStraights = "Straight";
            confScaleHeight = 4;
            confScaleWidth = 6;
        }

        scoreCardShortNames = new string[] { " ", "1s", "2s", "3s", "4s", "5s", "6s", "SM", "BN", "SUB", string.Empty,
            "1P", "2P", "3K", "4K", "FH", "SS",  "LS", "YZ", "CH", "SUB" };

        // Copies endGame, which is still false here, so the shared game-over flag starts cleared.
        GameConfig.gameOver = endGame;
        GameConfig.runYatzyAudioOnce = true;

        // The intro clip plays only on the first game after launch; later games play the new-game
        // clip.
        if (GameConfig.firstTime) {
            GameConfig.firstTime = false;
            GetComponent<AudioSource> ().PlayOneShot (introGameClip, GameConfig.volumeFX); //INTRO
        } else {
            GetComponent<AudioSource> ().PlayOneShot (newGameClip, GameConfig.volumeFX);
        }

        numPlayers = GameConfig.numPlayer;

        firstThrow = true;

        DC = GameObject.FindGameObjectWithTag ("DiceCup").GetComponent<DiceCup> ();

        // One result entry per die found in the scene.
        diceResult = new int[GameObject.FindGameObjectsWithTag ("Dice").Length];
        scoreCard = new int[numPlayers][];
        numTurns = new int[numPlayers];
        turnsOut = new int[numPlayers];
        yatzyUsed = new int[numPlayers];
        patternButton = new bool[numPlayers][];
        playersTotals = new int[numPlayers];

        // Clamp to the 1..6 seats that the texture arrays and colour slots support.
        if (numPlayers > 6) {
            numPlayers = 6;
        } else if (numPlayers < 1) {
            numPlayers = 1;
        }

        //INICIALIZAÇÃO

        for (int j = 0; j < numPlayers; j++) {
            scoreCard[j] = new int[19];
            patternButton[j] = new bool[19];

            // CheckPatternAvailability returns true for categories disabled in GameConfig, so
            // those slots start closed.
            for (int i = 0; i < patternButton[j].Length; i++) {
                if (CheckPatternAvailability (i)) {
                    patternButton[j][i] = true;
                }
            }

            // Subtotal, bonus, upper total and lower total are computed, never picked, so they
            // start closed.
            patternButton[j] [6] = true;
            patternButton[j] [7] = true;
            patternButton[j] [8] = true;
            patternButton[j] [18] = true;
        }

        // Counts the open slots per row, which is the number of turns. The same loop builds
        // forcedYaztyPatterns in slot order.
        for (int i = 0; i < patternButton.Length; i++) {

            for (int j = 0; j < patternButton[i].Length; j++) {

                if (patternButton[i] [j] == false) {
                    numTurns[i]++;
                    forcedYaztyPatterns.Add (j);
                }
            }
        }

        auxPattern = new int[19];

        // Each slot gets an empty keep-list, so the scoring helpers can call Clear and Add without
        // null checks.
        for (int i = 0; i < AIViablesDices.Length; i++) {
            AIViablesDices[i] = new List<int>();
        }

        playerTurns = new bool[numPlayers];

        //Random Turn
        for (int i = 1; i < GameConfig.numComputer + 1; i++) {
            // playerTurns marks the computer seats. Random.Range with ints excludes the upper
            // bound, so seats 1..numPlayers-1 are drawn and seat 0 stays human. A seat already
            // taken makes i-- retry that draw.
            var x = UnityEngine.Random.Range (1, numPlayers);

            if (!playerTurns[x]) {
                playerTurns[x] = true;
            } else {
                i--;
            }
        }

        windowHeight = 0;

        foreach (GameObject pos in GameObject.FindGameObjectsWithTag("DiceSafePos")) {
            safeDicePos.Add (pos);
        }

        confirmedScore = false;
        paintConfirmation = false;
        // Sets the camera tilt from the aspect ratio. At 16:9 (≈1.78) one player gets 0, two get
        // -5 and three or more get -10. At 4:3 (≈1.33) the tilt is -3.
        aspRatio = (float)Screen.width / Screen.height;
        if (aspRatio >= 1.7f) {
            if (GameConfig.numPlayer >= 2) {
                GameConfig.cameraRotationAngle = -10f;
            }
            if (GameConfig.numPlayer == 2) {
                GameConfig.cameraRotationAngle	= -5f;
            }
            if (GameConfig.numPlayer == 1) {
                GameConfig.cameraRotationAngle	= 0f;
            }
            GameConfig.settingsTouchSlide	= false;
        } else if (aspRatio >= 1.5f && aspRatio < 1.7f) {
            GameConfig.cameraRotationAngle = -5f;
            GameConfig.settingsTouchSlide = true;
        } else if (aspRatio >= 1.2f && aspRatio < 1.5f) {
            GameConfig.cameraRotationAngle = -3f;
            GameConfig.settingsTouchSlide = true;
        } else {
            GameConfig.cameraRotationAngle = 0;
            GameConfig.settingsTouchSlide = true;
        }

        GameConfig.minimizedHUD = false;
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    private void OnGUI() {

        // Turn number shown as "T: k / n". It is turnsOut + 1, capped at numTurns, so after the
        // last turn it reads 15 / 15 and not 16 / 15.
        int k = 0;

        // Scales all GUI to the 560-unit virtual height. On a 1080-pixel screen each unit is 1080
        // / 560 ≈ 1.93 pixels.
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis (0, new Vector3 (0, 1, 0)),
            new Vector3 (1 * Screen.height / heightLimit, 1 * Screen.height / heightLimit, 1));

        maxWidth = heightLimit * Screen.width / Screen.height;
        maxHeight = heightLimit;

        // Arrow icon for the lateral handle: collapsed when minimized, otherwise by the resized
        // state.
        if (minimize) {
            arrows.normal.background = arrowList[0];
        } else if (resized) {
            arrows.normal.background = arrowList[2];
        } else {
            arrows.normal.background = arrowList[1];
        }

        if (splitHUD) {
            if (!split) {
                splitTexture.normal.background = splitList[0];
            } else {
                splitTexture.normal.background = splitList[1];
            }
        }

        // Also published to GameConfig.currentTurn before the cap below, so it can be one more
        // than numTurns at the very end.
        k = turnsOut[player] + 1;
        GameConfig.currentTurn = k;

        if (k > numTurns[player]) {
            k = numTurns[player];
        }

        // maxHeight equals heightLimit, so y reduces to windowHeight + windowSplit. Width is 180
        // plus one cell per seat, for example 180 + 4 * 40 = 340 with four players in the normal
        // layout.
        windowsBase = new Rect (windowsOffset, maxHeight - (heightLimit - windowHeight) + windowSplit, numPlayers * cellWidth + 180, windowsBaseHeight);
        // Recomputed every GUI event, so DiceLocker always tests the HUD rect of the current
        // layout.
        overHUD = windowsBase.Contains (Event.current.mousePosition);

        GUI.Label (windowsBase, string.Empty, windows);

        // Play starts once GameConfig.instructionsCleared is set; the dice cup is told to gather
        // the dice one time only.
        if (!beginPlay) {

            if (GameConfig.instructionsCleared) {
                DC.GatherDicesButton = true;
                beginPlay = true;
            }
        }

        //Minimize Version

        if (splitHUD) {
            // Top handle that toggles minimizing. Its width depends on the layout and the number
            // of seats.
            if (numPlayers == 1) {
                upperHandleHUD = new Rect (yOffset - 100, maxHeight - (heightLimit - windowHeight) + windowSplit, 1 * cellWidth, 20);
            } else {
                upperHandleHUD = new Rect (yOffset - 100, maxHeight - (heightLimit - windowHeight) + windowSplit, 1.5f * cellWidth, 20);
            }
        } else if (numPlayers < 3) {
            upperHandleHUD = new Rect (yOffset + windowsOffset, maxHeight - (heightLimit - windowHeight) + windowSplit, cellWidth * numPlayers, 20);
        } else {
            upperHandleHUD = new Rect (yOffset + windowsOffset, maxHeight - (heightLimit - windowHeight) + windowSplit, 2 * cellWidth, 20);
        }

        // Minimizing animates windowHeight from 0 to heightLimit - 20 = 540 at 500 units/s, about
        // 1.1 s. This moves the window down until only its 20-unit handle row is visible, and
        // restoring reverses it.
        if (GUI.Button (upperHandleHUD, string.Empty, HUDStyle)) {
            if (!paintConfirmation) {
                if (minimize) {
                    MoveHUDDown (heightLimit - 20, 0);
                    minimize = false;
                    GameConfig.cameraRotateToCenter = true;
                    GameConfig.minimizedHUD = false;
                    GameConfig.rotateOnce = true;
                } else {
                    MoveHUDUp (heightLimit - 20, 0);
                    minimize = true;
                    GameConfig.cameraRotateToCenter = false;
                    GameConfig.minimizedHUD = true;
                    GameConfig.rotateOnce = true;
                }
            }
        }

        //ResizeVersion
        if (splitHUD) {
            // Lateral handle on the right edge of the card. It is taller with more seats outside
            // split layout.
            lateralHandleHUD = new Rect (windowsBase.width - 25 + windowsOffset + 5, maxHeight - (heightLimit - windowHeight) + 40 + windowSplit, 20, 60);
        } else if (numPlayers == 1) {
            lateralHandleHUD = new Rect (windowsBase.width - 25 + windowsOffset + 5, maxHeight - (heightLimit - windowHeight) + 40 + windowSplit, 20, 40);
        } else {
            lateralHandleHUD = new Rect (windowsBase.width - 25 + windowsOffset + 5, maxHeight - (heightLimit - windowHeight) + 40 + windowSplit, 20, 80);
        }

        // Collapsing slides windowsOffset from its current x to lateralHUDMove at 200 units/s.
        // Setting resized also switches the labels to short names. Both need the popup closed and
        // the HUD open.
        if (GUI.Button (lateralHandleHUD, string.Empty, arrows)) {
            if (!paintConfirmation && !minimize) {
                if (resized) {
                    MoveHUDRight (0, windowsBase.x);
                    resized = false;
                } else {
                    MoveHUDLeft (windowsBase.x, lateralHUDMove);
                    resized = true;
                }
            }
        }

        //Begin Split Window

        if (splitHUD) {
            // Split button, in split layout only: it moves windowSplit between 0 and -heightLimit
            // + 315 = -245 at 400 units/s.
            if (GUI.Button (new Rect (windowsBase.width - 35 + windowsOffset, maxHeight - (heightLimit - windowHeight) + 480, 30, 60), string.Empty, splitTexture)) {
                if (!paintConfirmation && !minimize) {

                    if (!split) {
                        MoveSplitWindowUp (0, -heightLimit + 315);
                        split = true;
                    } else {
                        MoveSplitWindowDown (0, -heightLimit + 315);
                        split = false;
                    }
                }
            }
        }

        // Draws an extra-Yatzy chip for each player with yatzyUsed of 2 or more, showing yatzyUsed
        // - 1.
        for (int j = 0; j < yatzyUsed.Length; j++) {
            if (yatzyUsed[j] >= 2) {
                string cc = string.Empty + (yatzyUsed[j] - 1);

                if (j == player) {
                    if (GameConfig.showHints) {
                        // For the current player, the chip is left blank while another Yatzy is on
                        // the table with hints on, because the preview code below draws its own
                        // count then.
                        if (showCard && (yatzyUsed[player] < GameConfig.multipleYatzyAllowed && PairsThreeFourFullHouseYatzy (16) == 50)) {
                            cc = string.Empty;
                        }
                    }
                } else {
                    cc = string.Empty + (yatzyUsed[j] - 1);
                }

                GUI.Label (new Rect (j * cellWidth + yOffset + windowsOffset, 10 * windowsBase.height * cellHeight +
                    windowsBase.y + chipOffset + maxHeight * 0.03f + windowSplit, chipSize, chipSize), "    " + cc, chipStyle);
            }
        }

        if (showCard) {

            //Penalties
            if (GameConfig.rollPenalty > 0 && numRolls > 1) {
                // Roll penalty badge in the current player's column, shown from the second roll
                // on.
                GUI.Label (new Rect (player * cellWidth + yOffset + windowsOffset, 10 * windowsBase.height * cellHeight +
                    windowsBase.y + penaltyOffset + maxHeight * 0.03f + windowSplit, cellWidth, windowsBase.height * cellHeight),
                "-" + GameConfig.rollPenalty + penaltyPointsString, penaltyStyle);
            }

            //Score Choices
            if (!noRoll) {
                // Every row has 19 slots, so any player's row length works as the bound.
                for (int j = 0; j < patternButton[numPlayers - 1].Length; j++) {

                    // Lower-section rows get the extra gap; the value stays set for the rest of
                    // this loop.
                    if (j >= 9) {
                        buttonSpace = maxHeight * 0.012f;
                    }

                    // A preview of 0 is drawn as an empty cell with no text.
                    string labelString = auxPattern[j].ToString();

                    if (labelString == "0") {
                        scoreLabel.normal.background = cells[0];
                        labelString = string.Empty;
                    } else {

                        scoreLabel.normal.background = cells[1];
                        GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, _alpha);

                        // While a second or later Yatzy is on show and the limit is not reached,
                        // the chip shows the current count as a preview.
                        if (yatzyUsed[player] >= 1 && PairsThreeFourFullHouseYatzy (16) == 50 && yatzyUsed[player] < GameConfig.multipleYatzyAllowed && scoreCard[player][16] == 50) {
                            int m = yatzyUsed[player];
                            if (m == GameConfig.multipleYatzyAllowed) {
                                m--;
                            }

                            GUI.Label (new Rect (player * cellWidth + yOffset + windowsOffset, 10 * windowsBase.height * cellHeight +
                                windowsBase.y + chipOffset + maxHeight * 0.03f + windowSplit, chipSize, chipSize), "    " + m, chipStyle);
                        }
                    }

                    // In forced mode only the slot forcedYaztyPatterns[turnsOut[player]] gets a
                    // button. The alpha is reset before skipping so the pulse does not leak into
                    // later rows.
                    if (j <= 17 && GameConfig.forcedYatzy) {
                        if (j != forcedYaztyPatterns[turnsOut[player]]) {
                            GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
                            continue;
                        }
                    }

                    // Closed slots draw no button, because the && stops before GUI.Button is
                    // called.
                    if (patternButton[player] [j] == false && GUI.Button (new Rect (player * cellWidth + yOffset +
                        windowsOffset, j * windowsBase.height * cellHeight + windowsBase.y + cellsYOffset +
                        buttonSpace * 2 + windowSplit, cellWidth, windowsBase.height * cellHeight), labelString, scoreLabel)) {
                        if (!paintConfirmation && !isAI) {
					
                            // With confirmation enabled, the first click only records the slot and
                            // opens the popup. The Confirm button then calls ResetTurn, since
                            // confirmedScore stays false until it is pressed.
                            if (GameConfig.confirmationWindow && !confirmedScore) {
                                pendingChoice = j;
                                paintConfirmation = true;
                            }

                            if (!GameConfig.confirmationWindow || confirmedScore) {
                                ResetTurn (j);
                            }
                        }

                    }
                    GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
                }
            }

            // Hint both fills the preview values and, on computer turns, makes the computer's
            // move.
            if (GameConfig.showHints || isAI) {
                Hint ();
            }
            buttonSpace = 0;
        }

        //SCORE VALUES
        for (int j = 0; j < scoreCard.Length; j++) {

            // Draws every player's card; buttonSpace adds the gap from slot 9 down.
            for (int i = 0; i < scoreCard[j].Length; i++) {

                string valueString = string.Empty;

                if (i >= 9) {
                    if (splitHUD) {
                        buttonSpace = maxHeight * 0.012f;
                    } else {
                        buttonSpace = maxHeight * 0.012f;
                    }
                }

                // Cell text: a closed slot worth 0 or less shows "--" (scored as zero). Bonus,
                // subtotal and totals are exempt. A bonus of -1 falls to the "0" branch, and
                // disabled slots are blanked further down.
                if (scoreCard[j] [i] <= 0 && patternButton[j] [i] && i != 6 && i != 7 && i != 8 && i != 18) {
                    valueString = "--";
                    scoreLabel.normal.background = cells[3];
                } else if (scoreCard[j] [i] == 0) {
                    valueString = string.Empty;
                    scoreLabel.normal.background = cells[2];
                } else if (scoreCard[j] [i] == -1) {
                    valueString = "0";
                    scoreLabel.normal.background = cells[3];
                } else {
                    valueString = scoreCard[j] [i].ToString();
                    scoreLabel.normal.background = cells[3];
                }

                // Total rows keep their own background whatever their value.
                if (i == 8 || i == 18) {
                    scoreLabel.normal.background = cells[4];
                }

                // Slots disabled by options are drawn blank with the disabled texture, overriding
                // everything above.
                if (CheckPatternAvailability (i)) {
                    valueString = string.Empty;
                    scoreLabel.normal.background = cells[5];
                }

                GUI.Label (new Rect (j * cellWidth + yOffset + windowsOffset, i * windowsBase.height * cellHeight +
                    windowsBase.y + cellsYOffset + buttonSpace * 2 + windowSplit, cellWidth, windowsBase.height * cellHeight), valueString, scoreLabel);
            }

            //Score Total Place

            if (!endGame) {
                // Header colours: the seat to move gets its active colour, computer seats their
                // own set. After the game, every seat holding the top score is highlighted.
                if (playerTurns[j] == true) {
                    if (j == player) {
                        playerColors[j] = AIActiveColors[player];
                    } else {
                        playerColors[j] = AIOffColors[j];
                    }
                } else {
                    if (j == player) {
                        playerColors[j] = playerActiveColors[player];
                    }
                    if (j != player) {
                        playerColors[j] = playerOffColors[j];
                    }
                }

            } else {
                if (playerTurns[j] == true) {
                    if (playersTotals[j] == winnerScore) {
                        playerColors[j] = AIActiveColors[j];
                    } else {
                        playerColors[j] = AIOffColors[j];
                    }
                } else {
                    if (playersTotals[j] == winnerScore) {
                        playerColors[j] = playerActiveColors[j];
                    }
                    if (playersTotals[j] != winnerScore) {
                        playerColors[j] = playerOffColors[j];
                    }
                }
            }

            HUDplayers.normal.background = playerColors[j];
            // Column header "P1", "P2" and so on, in the colour chosen above.
            GUI.Label (new Rect (j * cellWidth + yOffset + windowsOffset, windowsBase.y + playersHeaderYOffset +
                windowSplit, cellWidth, windowsBase.height * cellHeight), "P" + (j + 1), HUDplayers);

            // Running total, drawn at playersTotalsHeight above the window's bottom edge.
            GUI.Label (new Rect (j * cellWidth + yOffset + windowsOffset, windowsBase.yMax - playersTotalsHeight +
                windowSplit, cellWidth, windowsBase.height * cellHeight), string.Empty + playersTotals[j], scoreLabel);
            buttonSpace = 0;
        }

        //SCORENAMES

        int i2 = 0;
        string scoreNames = string.Empty;

        // The name column is itself a button that switches between text names and icons.
        if (GUI.Button (new Rect (windowsBase.x, windowsBase.y + 40, 140, windowsBase.height - 150), string.Empty, scoreNameStyle)) {
            if (!paintConfirmation) {
                if (scoreNameToggle) {
                    scoreNameToggle = false;
                } else {
                    scoreNameToggle = true;
                }
            }
        }

        // Row label i is drawn at row i - 1, with a negative gap from label 10 on. In the normal
        // layout, label 11 sits at 10 * 20.16 - 6.72 = 194.88 below the row origin. Slot 9 sits at
        // 9 * 20.16 + 2 * 6.72 = 194.88, so they line up.
        for (int i = 0; i < GameConfig.scoreCardNames.Length; i++) {
            if (i >= 10) {
                if (splitHUD) {
                    buttonSpace = -maxHeight * 0.05f;
                } else {
                    buttonSpace = -maxHeight * 0.012f;
                }
            }

            if (!resized) {
                scoreNames = GameConfig.scoreCardNames[i];
            } else {
                scoreNames = scoreCardShortNames[i];
            }

            // Icons replace the names of the six upper rows only; the header, subtotal, bonus, sum
            // and spacer rows keep text or stay blank.
            if (scoreNameToggle && !splitHUD) {
                if (!resized) {
                    if (i != 0 && i != 7 && i != 8 && i != 9 && i != 10 && i != 20) {
                        scoreNames = string.Empty;
                        scoreFont.normal.background = scoreCardTextures[i2];
                        i2 = i2 + 1;
                    } else {
                        scoreFont.normal.background = null;
                    }
                } else {
                    if (i != 0 && i < 7) {
                        scoreNames = string.Empty;
                        scoreFont.normal.background = scoreCardTextures[i2];
                        i2 = i2 + 1;
                    } else {
                        scoreFont.normal.background = null;
                    }
                }
            }

            GUI.Label (new Rect (windowsOffset + 16, (i - 1) * windowsBase.height * cellHeight + windowsBase.y + cellsYOffset +
                buttonSpace + windowSplit, 110, windowsBase.height * cellHeight), scoreNames, scoreFont);
        }

        // Total label, replaced by "TOT" when the HUD is collapsed.
        string totalString = GameConfig.total;

        if (resized) {
            totalString = "TOT";
        }

        GUI.Label (new Rect (windowsOffset + 16, windowsBase.yMax - totalLabelHeight + windowSplit, 110, maxHeight * 0.03f), totalString, scoreFont);

        i2 = 0;
        buttonSpace = 0;

        if (!noRoll) {
            // When rolls are used up and the card is on show, the "enter" tab slides from
            // maxHeight up to maxHeight - 40 at 50 units/s, taking 0.8 s. Otherwise it slides back
            // down.
            if (setScoreButton && !endGame && showCard) {
                if (showLabel_1 == true) {
                    MoveSetScoreUp (maxHeight, maxHeight - 40);
                    showLabel_1 = false;
                    setScoreButtonAux = true;
                }
            } else {
                if (showLabel_1 == false) {
                    MoveSetScoreDown (maxHeight, maxHeight - 40);
                    showLabel_1 = true;
                }
            }
        }

        if (setScoreButtonAux) {
            GUI.DrawTexture (new Rect (maxWidth * 0.5f - 150, scoreHeight, 300, 60), lowerTabTexture);
            GUI.Label (new Rect (maxWidth * 0.5f - 120, scoreHeight - 3, 240, 50), GameConfig.enter, lowerTabStyle);
        }

        // A failed roll raises the repeat tab and cancels the scoring tab for this turn.
        if (noRoll) {
            if (showLabel_2 == true) {
                MoveRepeatRollUp (maxHeight, maxHeight - 40);
                showLabel_2 = false;
                noRollAux = true;
            }
            setScoreButton = false;
        } else {
            if (showLabel_2 == false) {
                MoveRepeatRollDown (maxHeight, maxHeight - 40);
                showLabel_2 = true;
            }
        }

        if (noRollAux) {
            GUI.DrawTexture (new Rect (maxWidth * 0.5f - 150, repeatHeight, 300, 60), lowerTabTexture);
            GUI.Label (new Rect (maxWidth * 0.5f - 120, repeatHeight - 3, 240, 50), GameConfig.repeat, lowerTabStyle);
        }

        //Locked Dices
        Rect diceImage = new Rect (maxWidth * 0.7f, maxHeight - 50, 50, 50);

        // Icons of locked dice run leftward from 0.9 * maxWidth, 55 units apart.
        int lockOffset = 55;

        // Icons are drawn only when DC.unlockedDices is 5 or less.
        if (DC.unlockedDices <= 5) {

            for (int i = 0; i < DBList.Count; i++) {
                if (DBList[i].GetComponent<DiceBehavior>().locked) {
                    // Four dice skins of six faces share one array: face 4 of skin 1 is index 4 -
                    // 1 + 6 = 9.
                    HUDDices.normal.background = diceFaces[DBList[i].GetComponent<DiceBehavior>().faceSideUp - 1 + GameConfig.diceType * 6];
                    diceImage.x = maxWidth * 0.9f - i * lockOffset;

                    if (GUI.Button (diceImage, string.Empty, HUDDices)) {
                        // Clicking an icon releases that die, for humans only and while the cup
                        // allows unlocking.
                        if (!isAI) { 	//então se não for AI
                            if (!paintConfirmation) {
                                if (DC.canUnlock) {
                                    //Previne o Dado de ir pra área visivel
                                    CheckSafePlaceForDice (i, DBList[i].GetComponent<DiceBehavior>().prevPos);

                                    // CheckSafePlaceForDice may rewrite prevPos, so it runs first;
                                    // the die is then restored to prevPos with physics re-enabled
                                    // and dropped from DBList.
                                    GetComponent<AudioSource> ().PlayOneShot (unlockDice, GameConfig.volumeFX);

                                    DBList[i].transform.position = DBList[i].GetComponent<DiceBehavior> ().prevPos;
                                    DBList[i].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
                                    DBList[i].GetComponent<Rigidbody> ().isKinematic = false;
                                    DBList[i].GetComponent<DiceBehavior> ().locked = false;
                                    DBList.Remove (DBList[i]);
                                    DC.NumDicesLocked ();
                                }
                            }
                        }
                    }
                }
            }
        }

        //Labels

        string rStr = GameConfig.roll + ": ";
        string tStr = GameConfig.turn + ": ";

        // Short "R:"/"T:" prefixes when the collapsed HUD leaves no room for the full words.
        if ((resized && splitHUD) || (resized && numPlayers == 1)) {
            rStr = "R: ";
            tStr = "T: ";
        }

        if (!splitHUD) {
            GUI.Label (new Rect (windowsBase.width - 157 + windowsOffset, windowsBase.yMax - 55, 110, maxHeight * 0.03f),
                rStr + numRolls + " / " + GameConfig.numRollsTurn, scoreFont);

            GUI.Label (new Rect (windowsBase.width - 157 + windowsOffset, windowsBase.yMax - 35, 110, maxHeight * 0.03f),
                tStr + k + " / " + numTurns[player], scoreFont);
        } else {
            // The split layout draws these labels at 16 and restores the layout's 24 afterwards.
            scoreFont.fontSize = 16;
            GUI.Label (new Rect (windowsBase.width - 120 + windowsOffset, windowsBase.yMax - 130 + windowSplit, 110, maxHeight * 0.03f),
                rStr + numRolls + " / " + GameConfig.numRollsTurn, scoreFont);

            GUI.Label (new Rect (windowsBase.width - 220 + windowsOffset, windowsBase.yMax - 130 + windowSplit, 110, maxHeight * 0.03f),
                tStr + k + " / " + numTurns[player], scoreFont);

            scoreFont.fontSize = 24;
        }

        // Finds the top total and counts how many seats share it. For totals {200, 210, 210},
        // winnerScore is 210, the tie count is 2 and gameTie is true, while winnerIndex is the
        // first match, 1.
        if (endGame) {

            winnerScore = playersTotals.Max ();
            int tieOcurrence = 0;

            foreach (int pts in playersTotals) {
                if (pts == winnerScore)
                    tieOcurrence++;
            }

            if (tieOcurrence > 1) {
                GameConfig.gameTie = true;
            } else {
                GameConfig.gameTie = false;
            }

            winnerIndex = System.Array.IndexOf (playersTotals, winnerScore);
            GameConfig.winnerPlayer = winnerIndex;

            for (int j = 0; j < numPlayers; j++) {
                if (playersTotals[j] == winnerScore) {
                    GUI.Label (new Rect (j * cellWidth + yOffset + windowsOffset, windowsBase.yMax - totalHighlightHeight +
                        windowSplit, cellWidth, windowsBase.height * cellHeight), string.Empty, setScoreStyle);
                }
            }
            GameConfig.gameOver = true;
        }

        // Highlights the last scored cell for ChoiceRate seconds with the pulsing alpha.
        // finalChoice keeps Update pulsing while it shows.
        if (ChoiceTime > Time.time) {
            finalChoice = true;
            GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, _alpha);
            GUI.Label (new Rect (playerChoice * cellWidth + yOffset + windowsOffset, choiceHeight, cellWidth, windowsBase.height * cellHeight), string.Empty, setScoreStyle);
        } else {
            finalChoice = false;
        }

        // Confirmation popup. It highlights the pending cell, then draws a window confScaleWidth
        // by confScaleHeight cells around the screen centre.
        if (paintConfirmation) {
            _alpha = 1f;
            buttonSpaceConf = 0;

            if (pendingChoice >= 9) {
                buttonSpaceConf = maxHeight * 0.012f;
            }

            choiceHeight = pendingChoice * windowsBase.height * cellHeight + windowsBase.y + cellsYOffset + buttonSpaceConf * 2 + windowSplit;
            GUI.Label (new Rect (player * cellWidth + yOffset + windowsOffset, choiceHeight, cellWidth, windowsBase.height * cellHeight), string.Empty, setScoreStyle);

            GUI.Label (new Rect (maxWidth * 0.5f - confScaleWidth * 0.5f * cellWidth, maxHeight * 0.5f - windowsBase.height * cellHeight *
                confScaleHeight * 0.5f, confScaleWidth * cellWidth, confScaleHeight * windowsBase.height * cellHeight), string.Empty, confWindowStyle);

            // Confirm sits 2 cells left of centre and Cancel 0.25 cells right of it, each 1.75
            // cells wide. Confirm closes the popup and scores pendingChoice.
            if (GUI.Button (new Rect (maxWidth * 0.5f - 2 * cellWidth, maxHeight * 0.5f - 0.5f * windowsBase.height * cellHeight,
                1.75f * cellWidth, windowsBase.height * cellHeight), GameConfig.confirm, scoreLabel)) {
                paintConfirmation = false;
                confirmedScore = true;
                ResetTurn (pendingChoice);
            }

            if (GUI.Button (new Rect (maxWidth * 0.5f + 0.25f * cellWidth, maxHeight * 0.5f - 0.5f * windowsBase.height * cellHeight,
                1.75f * cellWidth, windowsBase.height * cellHeight), GameConfig.cancel, scoreLabel)) {
                paintConfirmation = false;
                confirmedScore = false;
            }
        }
    }

    //______________________________________________________________________________________END

    private void ResetTurn (int i) {
        // Scores slot i for the current human seat, then hands the turn on: the roll count resets,
        // the dice reset, the slot closes, the bonus is checked, the seat advances, the end is
        // tested and the choice highlight starts.
        GetComponent<AudioSource> ().PlayOneShot (setScore, GameConfig.volumeFX);
        playerChoice = player;
        CheckChoice (i);

        // The first Yatzy uses up a turn here. The general increment below skips slot 16, so the
        // two do not double count.
        if (i == 16 && yatzyUsed[player] == 0) {
            turnsOut[player]++;
        }

        // An extra Yatzy rolled after Yatzy already holds 50 raises the count while below the
        // limit. With a limit of 3, a second Yatzy scored as Sixes makes the count 2, and the
        // check below adds multipleYatzyPoint once.
        if (yatzyUsed[player] > 0 && GameConfig.multipleYatzyAllowed > 1 && yatzyUsed[player] < GameConfig.multipleYatzyAllowed && PairsThreeFourFullHouseYatzy (16) == 50 && scoreCard[player][16] == 50) {
            yatzyUsed[player]++;
        }

        if (i == 16) {
            yatzyUsed[player]++;

            // Jackpot needs the Yatzy slot to have actually scored (above 4), not to have been
            // taken as zero.
            if (GameConfig.yatzyJackpot && scoreCard[player][16] > 4) {
                jackpot = true;
            }
        }

        if (i != 16) {
            turnsOut[player]++;
        }

        // Clears the roll state before the next seat starts.
        numRolls = 0;
        setScoreButton = false;
        DC.ResetDices ();

        // Yatzy points were already added to the total in CheckChoice, so only other slots are
        // added here.
        if (i != 16) {
            playersTotals[player] += scoreCard[player] [i];

            if (yatzyUsed[player] >= 2 && yatzyUsed[player] < GameConfig.multipleYatzyAllowed && PairsThreeFourFullHouseYatzy (16) == 50) {
                playersTotals[player] += GameConfig.multipleYatzyPoint;
            }
        }

        // Closes the slot so no button is drawn for it again.
        patternButton[player] [i] = true;

        // Upper slots can complete the bonus, but only when a bonus is configured.
        if (i < 6 && GameConfig.bonusPoint > 0) {
            CheckBonus ();
        }

        player++;

        if (player > numPlayers - 1) {
            player = 0;
        }

        // Hides the card until the next roll and lets CheckScore end the game once every slot of
        // every player is closed.
        showCard = false;
        AIWait = false;
        DBList.Clear ();
        CheckScore ();
        ChoiceTime = Time.time + ChoiceRate;

        _alpha = 1f;

        // choiceHeight uses the same row formula as the buttons, so the highlight lands on the
        // scored cell.
        if (i >= 9) {
            buttonSpace = maxHeight * 0.012f;
        }

        choiceHeight = i * windowsBase.height * cellHeight + windowsBase.y + cellsYOffset + buttonSpace * 2 + windowSplit;
        confirmedScore = false;
    }

    //______________________________________________________________________________________START

    private void Update() {

        // Checks the dice for a zero face once per result, while the cup allows unlocking.
        if (DC.canUnlock) {
            if (!rollFlag) {
                CheckRoll ();
            }
        }

        //Dice Locker

        if (Camera.main != null) {
            // Clicks lock dice only after a roll, on a human turn, with the cup idle and a valid
            // result.
            if (!DC.bDicesOnCup) {
                if (numRolls != 0) {
                    if (!isAI) {
                        if (DC.canUnlock) {
                            if (!noRoll) {
                                DiceLocker ();
                            }
                        }
                    }
                }
            }
        }
        //End Dice Locker

        if (playerTurns[player] == true) {
            // Human turns clear auxPattern, so previews and BestChoice never see values left over
            // from the computer's turn.
            isAI = true;
        } else {
            isAI = false;
            System.Array.Clear (auxPattern, 0, auxPattern.Length);

        }

        // Pulses the alpha while previews or the highlight show. Each frame Lerp closes 5 *
        // deltaTime of the gap (about 8% at 60 fps), and the direction flips at 0.98 and 0.01.
        if ((showCard && (GameConfig.showHints || isAI)) || finalChoice) {

            if (fadeIn) {
                _alpha = Mathf.Lerp (_alpha, 1f, Time.deltaTime * 5f);

                if (_alpha > 0.98f) {
                    fadeIn = false;
                }
            } else {
                _alpha = Mathf.Lerp (_alpha, 0f, Time.deltaTime * 5f);

                if (_alpha < 0.01f) {
                    fadeIn = true;
                }
            }
        } else {
            _alpha = 1f;
        }

        // The penalty applies from the second roll of a turn, and only when one is configured.
        if (GameConfig.rollPenalty > 0) {
            if (numRolls > 1) {
                penalty = GameConfig.rollPenalty;
            } else {
                penalty = 0;
            }
        } else {
            penalty = 0;
        }

        // Joker test for a repeat Yatzy. If the upper slot for the rolled face is open, joker is
        // 0. If it is closed, joker is 1.
        if (GameConfig.jokerRule && showCard && PairsThreeFourFullHouseYatzy (16) == 50 && yatzyUsed[player] > 0) {
            if (!patternButton[player][diceResult[0] - 1]) {
                joker = 0;
            } else {
                joker = 1;
            }

            // While the upper section is incomplete and the face's own slot is open, CheckBonus
            // finds an open upper slot and sets joker to 2, so the lower categories score 0.
            if (!upperJokerRule) {
                if (!patternButton[player][diceResult[0] - 1]) {
                    CheckBonus ();
                }
            }
        } else {
            joker = 0;
        }

        //GameOver
        if (turnsOut[turnsOut.Length - 1] == numTurns[numTurns.Length - 1] || (GameConfig.yatzyJackpot && jackpot)) {
            // The game ends when the last seat has used all its turns, or at once on a jackpot.
            endGame = true;
        }

        // Plays the Yatzy clip once per roll on human turns. CheckRoll sets runYatzyAudioOnce
        // again on the next valid result.
        if (PairsThreeFourFullHouseYatzy (16) == 50 && !isAI && GameConfig.runYatzyAudioOnce && rollFlag) {
            GetComponent<AudioSource> ().PlayOneShot (firstYatzyScoredClip, GameConfig.volumeFX);
            GameConfig.runYatzyAudioOnce = false;
        }
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    private void DiceLocker() {

        // Locks a die the player clicks. The ray reaches 200 units, and clicks over the HUD or
        // with the popup open are ignored.
        if (Input.GetMouseButtonDown (0)) {
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast (ray, out hit, 200)) {
                if (hit.transform.tag == "Dice" && !overHUD) {
                    if (!paintConfirmation) {
                        GetComponent<AudioSource> ().PlayOneShot (lockDice, GameConfig.volumeFX);

                        DiceBehavior db = hit.transform.gameObject.GetComponent<DiceBehavior>();

                        // Saves prevPos so the die can be restored, then parks it at
                        // diceHiddenLocation scaled by its diceNumber, frozen and kinematic so
                        // physics no longer moves it.
                        if (!db.locked) {
                            db.locked = true;
                            db.afterLand = false;
                            db.prevPos = db.transform.position;

                            if (diceHiddenLocation != null) {
                                db.transform.position = diceHiddenLocation.position * db.diceNumber;	//Move to Safe Place
                            } else {
                                Debug.LogError ("There is no diceHiddenLocation assigned");
                            }

                            DC.NumDicesLocked ();
                            db.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY |
                            RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
                            db.GetComponent<Rigidbody> ().isKinematic = true;

                            DBList.Add (db);
                        }
                    }
                }
            }
        }
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    private void AIDiceLocker(int AIListPos) {
        // Locks the dice the computer wants to keep for slot AIListPos. All dice are first reset
        // and DBList cleared, then one unlocked die is locked for each face value in the
        // keep-list. With {5,5,5}, the first three unlocked fives are locked; the break stops one
        // entry from locking two dice.
        GameObject[] go_Dices = GameObject.FindGameObjectsWithTag("Dice");

        DC.ResetDices ();
        DBList.Clear ();

        for (int i = 0; i < AIViablesDices[AIListPos].Count; i++) {

            for (int j = 0; j < go_Dices.Length; j++) {
                if (go_Dices[j].GetComponent<DiceBehavior>().faceSideUp == AIViablesDices[AIListPos][i] && !go_Dices[j].GetComponent<DiceBehavior>().locked) {
                    GetComponent<AudioSource> ().PlayOneShot (lockDice, GameConfig.volumeFX);
                    go_Dices[j].GetComponent<DiceBehavior>().locked = true;
                    go_Dices[j].GetComponent<DiceBehavior>().prevPos = go_Dices[j].transform.position;
                    // The hidden spot is scaled by j + 1 here, the die's place in the tag search,
                    // and not by diceNumber.
                    go_Dices[j].transform.position = diceHiddenLocation.position * (j + 1);
                    go_Dices[j].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY |
                    RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
                    go_Dices[j].GetComponent<Rigidbody>().isKinematic = true;

                    DBList.Add (go_Dices[j].GetComponent<DiceBehavior>());

                    break;
                }
            }
        }
        DC.NumDicesLocked ();
    }

    //______________________________________________________________________________________END

    public void TurnChecker() {
        // On the last allowed roll with a valid result, setScoreButton forces scoring. Hint uses
        // it to make the computer stop rerolling.
        if (numRolls == GameConfig.numRollsTurn && !noRoll) {
            setScoreButton = true;
        }
    }

    //______________________________________________________________________________________START

    public void CheckChoice(int choice) {
        //UPPER SCORE
        if (choice == 0 || choice == 1 || choice == 2 || choice == 3 || choice == 4 || choice == 5) {

            // Writes the score for slot choice into the current player's row and keeps the running
            // sums. Upper slots add into 6 and 8; lower slots add into 18. Yatzy also adds to
            // playersTotals here, and only when yatzyUsed is 0, so ResetTurn skips it.
            scoreCard[player] [choice] = AcesToSixes (choice + 1);
            scoreCard[player] [6] += scoreCard[player] [choice];
            scoreCard[player] [8] += scoreCard[player] [choice];
        }

        //LOWER SCORE

        //PAIR
        if (choice == 9 || choice == 10 || choice == 11 || choice == 12 || choice == 13) {
            // Lower scores lose the roll penalty and are clamped at 0: a pair of sixes worth 12
            // with a penalty of 15 scores 0, not -3.
            scoreCard[player] [choice] = PairsThreeFourFullHouseYatzy (choice) - penalty;

            if (scoreCard[player] [choice] < 0) {
                scoreCard[player] [choice] = 0;
            }

            scoreCard[player] [18] += scoreCard[player] [choice];
        }

        //STRAIGHT
        switch (choice) {
            case 14: //SMALL
                        // Small and large straight share one helper; the flag picks the category.
                        scoreCard[player] [choice] = SmallAndLargeStraight (false, choice) - penalty;

                        if (scoreCard[player][choice] < 0) {
                            scoreCard[player][choice] = 0;
                        }

                        scoreCard[player][18] += scoreCard[player][choice];
                        break;

            case 15: //LARGE
                        scoreCard[player][choice] = SmallAndLargeStraight(true, choice) - penalty;

                        if (scoreCard[player][choice] < 0) {
                            scoreCard[player][choice] = 0;
                        }

                        scoreCard[player][18] += scoreCard[player][choice];
                        break;

            case 16: //YATZY
                        // A Yatzy is written only the first time; later Yatzys are counted through
                        // yatzyUsed.
                        if (yatzyUsed[player] == 0) {
                            scoreCard[player][choice] = PairsThreeFourFullHouseYatzy(choice) - penalty;

                            if (scoreCard[player][choice] < 0) {
                                scoreCard[player][choice] = 0;
                            }

                            playersTotals[player] += scoreCard[player][choice];
                            scoreCard[player][18] += scoreCard[player][choice];
                        }
                        break;

            case 17: //CHANCE
                        // Chance(true) also fills the computer's keep-list for slot 17.
                        scoreCard[player][choice] = Chance(true) - penalty;

                        if (scoreCard[player][choice] < 0) {
                            scoreCard[player][choice] = 0;
                        }

                        scoreCard[player][18] += scoreCard[player][choice];
                        break;
        }
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    //UPPER CARD
    private int AcesToSixes(int index) {
        // Sums the dice showing face index. For {3,3,5,3,1} and index 3, the result is 9 with
        // three matches.
        int diceScore = 0;
        int diceOccurrence = 0;

        for (int i = 0; i < diceResult.Length; i++) {
            if (diceResult[i] == index) {
                diceOccurrence++;
                diceScore += index;
            }
        }

        // On computer turns the matching faces become the keep-list for slot index - 1. index * 3
        // is above 5 for faces 2-6, so those always record. Ones record only when fewer than three
        // are showing.
        if (isAI) {
            if (diceOccurrence < index * 3 && diceScore != 0) {
                AIViablesDices[index - 1].Clear();

                for (int i = 0; i < diceOccurrence; i++) {
                    AIViablesDices[index - 1].Add(index);
                }
            }
        }
            
        return diceScore;
    }

    //LOWER CARD

    //PAIR
    private int PairsThreeFourFullHouseYatzy(int index) {
        // Scores slots 9-13 and 16 from the sorted first five dice, and fills
        // AIViablesDices[index] with the faces to keep. gp/_pair and gp_2/_pair_2 hold two faces
        // and their counts, found by counting each position's face across all five dice.
        int[] localResults = new int[5];
        int _get = 0;
        int _bonus = 0;
        int _count = 0;
        int _pair = 0;
        int _pair_2 = 0;
        int gp = 0;
        int gp_2 = 0;
        List<int> list = new List<int>();
        // The flag is a shared field and is cleared on entry, so a previous call cannot leak into
        // this one.
        pairsFlag = false;

        for (int i = 0; i < localResults.Length; i++) {
            localResults[i] = diceResult[i];
        }

        // Sorting ascending means later matches have higher faces, so an overwrite keeps the
        // higher face.
        System.Array.Sort(localResults);

        for (int j = 0; j < localResults.Length; j++) {
            _get = localResults[j];
            for (int i = 0; i < localResults.Length; i++) {
                if (localResults[i] == _get) {
                    _count++;
                }
            }

            // In build-toward mode on an open slot, the first face seen twice becomes gp and the
            // last different repeated face becomes gp_2, with no early exit.
            if (AINoOptions && !patternButton[player][index]) {
                if (_count >= 2) {
                    if (!pairsFlag) {
                        gp = _get;
                        _pair = _count;
                        pairsFlag = true;
                    } else if (_get != gp) {
                        gp_2 = _get;
                        _pair_2 = _count;
                    }
                }
            } else if (index == 9 || index == 10) {
                // For one and two pair, the first repeated face and the next different one are
                // kept. For {2,2,5,5,5}: gp = 2 with count 2, then gp_2 = 5 with count 3, then the
                // loop stops.
                if (_count >= 2) {
                    if (!pairsFlag) {
                        gp = _get;
                        _pair = _count;
                        pairsFlag = true;
                    } else if (_get != gp) {
                        gp_2 = _get;
                        _pair_2 = _count;
                        pairsFlag = false;
                        break;
                    }
                }
            } else {
                // For the other slots, gp is the face seen three or more times and gp_2 the face
                // seen exactly twice. For {2,2,5,5,5}: gp = 5 (3) and gp_2 = 2 (2).
                if (_count >= 3) {
                    gp = _get;
                    _pair = _count;
                }

                if (_count == 2) {
                    gp_2 = _get;
                    _pair_2 = _count;
                }
            }

            _count = 0;
        }

        // The keep-list for this slot is rebuilt on each call.
        AIViablesDices[index].Clear();

        //ONE-PAIR
        if ((_pair >= 2 || _pair_2 >= 2) && (gp != 0 || gp_2 != 0) || (GameConfig.jokerRule && joker == 1)) {

            // One pair keeps the higher of the two found faces. In mode 2 the score is the sum of
            // all dice, in mode 1 twice the higher face: {2,2,5,5,5} gives 10.
            if (index == 9) {
                int _tempCount = 0;
                int _tempDice = 0;

                if (gp > gp_2) {
                    _tempDice = gp;
                    _tempCount = _pair;
                } else {
                    _tempDice = gp_2;
                    _tempCount = _pair_2;
                }

                for (int i = 0; i < _tempCount; i++) {
                    AIViablesDices[index].Add(_tempDice);
                }

                // oneTwoPair 0 disables the slot through CheckPatternAvailability, so only modes 1
                // and 2 set a score here.
                if (GameConfig.oneTwoPair == 2) {
                    _bonus = Chance(false);
                } else if (GameConfig.oneTwoPair == 1) {
                    if (gp > gp_2) {
                        _bonus = gp * 2;
                    } else {
                        _bonus = gp_2 * 2;
                    }
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _bonus = 0;
                }

                pairsFlag = false;

                return _bonus;
            }
        }

        //TWO-PAIR
        if ((_pair >= 2 && _pair_2 >= 2 && gp != 0 && gp_2 != 0) ||
            (GameConfig.jokerRule && joker == 1)) {

            // Two pair keeps both faces. In mode 1, {2,2,5,5,6} scores 2 * 2 + 5 * 2 = 14.
            if (index == 10) {
                int _tempCount = 0;

                for (_tempCount = 0; _tempCount < _pair; _tempCount++) {
                    AIViablesDices[index].Add(gp);
                }

                for (_tempCount = 0; _tempCount < _pair_2; _tempCount++) {
                    AIViablesDices[index].Add(gp_2);
                }

                if (GameConfig.oneTwoPair == 2) {
                    _bonus = Chance(false);
                }

                if (GameConfig.oneTwoPair == 1) {
                    _bonus = gp * 2 + gp_2 * 2;
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _bonus = 0;
                }

                pairsFlag = false;

                return _bonus;
            }
        }

        //THREE KIND
        if ((_pair >= 3 && gp != 0) ||
            (GameConfig.jokerRule && joker == 1)) {

            // Three kind scores the sum in mode 2 or three times the face in mode 1. A joker of 1
            // always scores the sum.
            if (index == 11) {

                for (int i = 0; i < _pair; i++) {
                    AIViablesDices[index].Add(gp);
                }

                if (GameConfig.threeKind == 2) {
                    _bonus = Chance(false);
                }

                if (GameConfig.threeKind == 1) {
                    _bonus = gp * 3;
                }

                if (joker == 1) {
                    _bonus = Chance(false);
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _bonus = 0;
                }

                return _bonus;
            }
        }

        //FOUR KIND
        if ((_pair >= 4 && gp != 0) ||
            (GameConfig.jokerRule && joker == 1)) {
            // Four kind needs a count of 4 or more. Mode 3 scores the sum, mode 2 four times the
            // face and mode 1 a fixed 45.
            if (index == 12) {

                for (int i = 0; i < _pair; i++) {
                    AIViablesDices[index].Add(gp);
                }

                if (GameConfig.fourKind == 3) {
                    _bonus = Chance(false);
                }

                if (GameConfig.fourKind == 2) {
                    _bonus = gp * 4;
                }

                if (GameConfig.fourKind == 1) {
                    _bonus = 45;
                }

                if (joker == 1) {
                    _bonus = Chance(false);
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _bonus = 0;
                }

                return _bonus;
            }
        }

        //FULL HOUSE
        if ((_pair == 3 && _pair_2 == 2 && gp != 0 && gp_2 != 0) ||
            (GameConfig.jokerRule && joker == 1)) {
            // A full house needs exactly 3 plus 2, so five of a kind (count 5 and no second face)
            // counts only through the joker. Mode 4 scores the sum; modes 3, 2 and 1 score 40, 35
            // and 25.
            if (index == 13) {

                if (GameConfig.fullHouse == 4) {
                    _bonus = Chance(false);
                }

                if (GameConfig.fullHouse == 3) {
                    _bonus = 40;
                }

                if (GameConfig.fullHouse == 2) {
                    _bonus = 35;
                }

                if (GameConfig.fullHouse == 1) {
                    _bonus = 25;
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _bonus = 0;
                }

                return _bonus;
            }
        }

        //YATZY
        if (_pair == 5 && gp != 0 && index == 16) {
            // Other code calls this with 16 and compares with 50 to ask whether the current dice
            // are a Yatzy.
            _bonus = 50;
        } else {
            // With no scoring option, this builds a partial pattern to hold for the next roll, and
            // the list replaces the slot's keep-list.
            if (AINoOptions && !patternButton[player][index]) {
                int k = 0;
                AIViablesDices[index].Clear();

                if (index == 10) {
                    if ((_pair >= 2 && _pair_2 <= 2) || (_pair <= 2 && _pair_2 >= 2)) {
                        int gb = 0;

                        if (gp > gp_2) {
                            gb = gp;
                        } else {
                            gb = gp_2;
                        }

                        for (k = 0; k < 2; k++) {
                            list.Add (gb);
                        }
                    }
                }

                // Three kind builds on an exact pair, keeping two of the higher face.
                if (index == 11) //check index
                {
                    if (_pair == 2 || _pair_2 == 2) {
                        int gb = 0;

                        if (gp > gp_2) {
                            gb = gp;
                        } else {
                            gb = gp_2;
                        }

                        for (k = 0; k < 2; k++) {
                            list.Add (gb);
                        }

                    }
                }

                if (index == 12) //check index
                { 
                    // Four kind keeps an exact pair of the higher face, or else the larger group
                    // of 2 or 3 dice.
                    if ((_pair >= 2 && _pair < 4) || (_pair_2 >= 2 && _pair_2 < 4)) {
                        int gb = 0;
                        int bs = 0;

                        if (_pair == 2 || _pair_2 == 2) {
                            bs = 2;

                            if (gp > gp_2) {
                                gb = gp;
                            } else {
                                gb = gp_2;
                            }
                        } else if (_pair > _pair_2) {
                            bs = _pair;
                            gb = gp;

                        } else {
                            bs = _pair_2;
                            gb = gp_2;
                        }

                        for (k = 0; k < bs; k++) {
                            list.Add (gb);
                        }
                    }
                }

                if (index == 13) {
                    if ((_pair >= 2 && _pair_2 <= 2) || (_pair <= 2 && _pair_2 >= 2)) //4 || 2
                    { 
                        int gb = 0;
                        int bs = 0;

                        // Full house keeps both faces when there are two pairs, or else up to
                        // three of the larger group.
                        if (_pair == 2 && _pair_2 == 2) {
                            for (k = 0; k < 2; k++) {
                                list.Add (gp);
                                list.Add (gp_2);
                            }
                        } else {
                            if (_pair > _pair_2) {
                                if (_pair > 3) {
                                    bs = 3;
                                } else {
                                    bs = _pair;
                                }

                                gb = gp;
                            } else {
                                if (_pair_2 > 3) {
                                    bs = 3;
                                } else {
                                    bs = _pair_2;
                                }

                                gb = gp_2;
                            }

                            for (k = 0; k < bs; k++) {
                                list.Add (gb);
                            }

                        }
                    }
                }

                if (index == 16) //check index
                { 
                    if ((_pair >= 2 && _pair < 5) || (_pair_2 >= 2 && _pair_2 < 5)) {
                        int gb = 0;
                        int bs = 0;

                        // Yatzy keeps the higher face when there are two pairs, or else every die
                        // of the larger group. {2,2,4,4,6} gives {4,4}.
                        if (_pair == 2 && _pair_2 == 2) {
                            if (gp > gp_2) {
                                gb = gp;
                            } else {
                                gb = gp_2;
                            }

                            for (k = 0; k < 2; k++) {
                                list.Add (gb);
                            }
                        } else if (_pair > _pair_2) {
                            bs = _pair;
                            gb = gp;

                            for (k = 0; k < bs; k++) {
                                list.Add (gb);
                            }
                        } else {
                            bs = _pair_2;
                            gb = gp_2;

                            for (k = 0; k < bs; k++) {
                                list.Add (gb);
                            }
                        }
                    }
                }

                // Done only in build-toward mode; otherwise the list set by the category branches
                // above stays.
                AIViablesDices[index] = list;
                pairsFlag = false;
            }
        }

        return _bonus;
    }

    //STRAIGHT
    private int SmallAndLargeStraight(bool isLarge, int index) {
        // Counts rising steps in the sorted first five dice; _value starts at 1 and grows per
        // step. Small straight checks 3 gaps and large 4, and a repeated face adds one gap to the
        // bound. {1,2,2,3,4} gives _value 4, a small straight.
        int[] localResults = new int[5];
        int _value = 1;
        int _index = 2;
        int _bonus = 0;
        var _tempList = new List<int>();

        if (isLarge) {
            _index = 1;
        }

        for (int i = 0; i < localResults.Length; i++) {
            localResults[i] = diceResult[i];
        }

        // Sorting lets a straight appear as consecutive neighbours.
        System.Array.Sort(localResults);

        // The bound is re-read every pass, so setting _index to 1 on a repeated face makes room
        // for one more comparison.
        for (int i = 0; i < localResults.Length - _index; i++) {

            if (localResults[i] == localResults[i + 1]) {//S9 - LS5 - SS5
                _index = 1;
            } else {
                if (localResults[i] == localResults[i + 1] - 1) {
                    // On computer turns, both faces of each step are recorded; duplicates are
                    // dropped later with Distinct.
                    if (isAI)
                    {
                        _tempList.Add(localResults[i]);
                        _tempList.Add(localResults[i + 1]);
                    }

                    _value++;
                }
            }
        }

        // A large straight needs 5 in a row, for example {2,3,4,5,6}. Modes 6 to 1 score the sum,
        // 50, 40, 30, 25 or 20.
        if ((_value == 5) || (GameConfig.jokerRule && joker == 1)) {		//WIN

            if (isLarge) {
                if (GameConfig.largeStraight == 6) {
                    _bonus = Chance(false);
                }

                if (GameConfig.largeStraight == 5) {
                    _bonus = 50;
                }

                if (GameConfig.largeStraight == 4) {
                    _bonus = 40;
                }

                if (GameConfig.largeStraight == 3) {
                    _bonus = 30;
                }

                if (GameConfig.largeStraight == 2) {
                    _bonus = 25;
                }

                if (GameConfig.largeStraight == 1) {
                    _bonus = 20;
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _value = 0;
                }

                return _bonus;
            }
        }

        // A small straight needs 4 in a row. The three-gap scan misses {1,3,4,5,6} (1→3 breaks it
        // and gives 3), so SpecialCase adds that run. Modes 7 to 1 score the sum, 50, 45, 40, 30,
        // 25 or 15.
        if ((_value == 4 && !isLarge) || (SpecialCase () || (GameConfig.jokerRule && joker == 1))) {
            if (!isLarge) {
                AIViablesDices[index].Clear();
                // The distinct step faces become the dice to hold for slot 14.
                AIViablesDices[index] = _tempList.Distinct().ToList<int>();

                if (GameConfig.smallStraight == 7) {
                    _bonus = Chance(false);
                }

                if (GameConfig.smallStraight == 6) {
                    _bonus = 50;
                }

                if (GameConfig.smallStraight == 5) {
                    _bonus = 45;
                }

                if (GameConfig.smallStraight == 4) {
                    _bonus = 40;
                }

                if (GameConfig.smallStraight == 3) {
                    _bonus = 30;
                }

                if (GameConfig.smallStraight == 2) {
                    _bonus = 25;
                }

                if (GameConfig.smallStraight == 1) {
                    _bonus = 15;
                }

                if (GameConfig.jokerRule && joker == 2) {
                    _value = 0;
                }

                return _bonus;
            }
        }

        // With no scoring option, keeps up to four distinct faces of the partial run, to roll for
        // the missing ones.
        if (AINoOptions && !patternButton[player][index]) {
            AIViablesDices[index].Clear();

            if (index == 14) {
                if (_value > 1 && _value <= 3) {
                    AIViablesDices[index] = _tempList.Distinct().ToList<int>();

                    if (AIViablesDices[index].Count == 5) {
                        AIViablesDices[index].RemoveAt(AIViablesDices[index].Count - 1);
                    }
                }
            }

            if (index == 15) {
                if (_value > 1 && _value <= 4) {
                    AIViablesDices[index] = _tempList.Distinct().ToList<int>();

                    if (AIViablesDices[index].Count == 5) {
                        AIViablesDices[index].RemoveAt(AIViablesDices[index].Count - 1);
                    }
                }
            }
        }

        return 0;
    }

    //SpecialCase
    private bool SpecialCase() {
        // True only for the sorted dice {1,3,4,5,6}, the one four-run the straight scan cannot
        // see.
        int[] localResults = new int[5];

        for (int i = 0; i < localResults.Length; i++) {
            localResults[i] = diceResult[i];
        }

        System.Array.Sort(localResults);

        if (localResults[0] == 1 && localResults[1] == 3 && localResults[2] == 4 && localResults[3] == 5 && localResults[4] == 6) {
            return true;
        }

        return false;
    }

    //CHANCE
    private int Chance(bool realChance) {
        // Sums all dice; other categories call it to get a "sum of dice" score. With realChance,
        // up to four dice above 3 are recorded for slot 17: {6,2,5,4,1} scores 18 and keeps
        // {6,5,4}.
        int diceBonus = 0;

        AIViablesDices[17].Clear();

        for (int i = 0; i < diceResult.Length; i++) {

            if (realChance && diceResult[i] > 3 && AIViablesDices[17].Count < 4) {
                AIViablesDices[17].Add(diceResult[i]);
            }

            diceBonus += diceResult[i];
        }

        if (GameConfig.jokerRule && joker == 2) {
            diceBonus = 0;
        }

        return diceBonus;
    }

    //BestBonus
    private void BestBonus() {

    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    //HINT
    public void Hint() {

        // Works out every slot's value for the current dice. The local array hides the field of
        // the same name. Slot order matters: Chance(true) is evaluated last, so its keep-list for
        // slot 17 replaces those cleared by the Chance(false) calls inside the other categories.
        int[] auxPattern = new int[]{ AcesToSixes(1), AcesToSixes(2), AcesToSixes(3),
                                      AcesToSixes(4), AcesToSixes(5), AcesToSixes(6),
                                      0, 0, 0,
                                      PairsThreeFourFullHouseYatzy(9), PairsThreeFourFullHouseYatzy(10),
                                      PairsThreeFourFullHouseYatzy(11), PairsThreeFourFullHouseYatzy(12),
                                      PairsThreeFourFullHouseYatzy(13), SmallAndLargeStraight(false, 14),
                                      SmallAndLargeStraight(true, 15), PairsThreeFourFullHouseYatzy(16),
                                      Chance(true), 0 };

        var AIList = new List<int>();
        var viableList = new List<int>();

        int choice = 0;
        int _AIOption = 0;

        // Copies the values into the field for OnGUI and BestChoice, and sorts the computer's open
        // slots into two lists: AIList for slots that score now, viableList for zero-value slots
        // that have dice worth keeping.
        for (int i = 0; i < auxPattern.Length; i++)
        {
            this.auxPattern[i] = auxPattern[i];

            if (!GameConfig.forcedYatzy)
            {
                if (isAI && auxPattern[i] > 0 && !patternButton[player][i])
                {
                    AIList.Add(i);
                    _AIOption++;
                }

                if (isAI && auxPattern[i] == 0 && !patternButton[player][i] && AIViablesDices[i].Count != 0)
                {
                    viableList.Add(i);
                }
            }
            else
            {
                // In forced mode each open slot appends the forced slot again, so AIList and
                // viableList may hold that one slot several times.
                if (isAI && auxPattern[forcedYaztyPatterns[turnsOut[player]]] > 0 && !patternButton[player][i])
                {
                    AIList.Add(forcedYaztyPatterns[turnsOut[player]]);
                    _AIOption++;
                }

                if (isAI && auxPattern[forcedYaztyPatterns[turnsOut[player]]] == 0 && !patternButton[player][i] && AIViablesDices[i].Count != 0)
                {
                    viableList.Add(forcedYaztyPatterns[turnsOut[player]]);
                }
            }
        }

        // No scoring option this pass, so the next calls of the helpers build toward patterns
        // instead.
        if (isAI && _AIOption == 0) {
            AINoOptions = true;
        }

        if (isAI) {

            // The delay is started once per result, and the computer waits AIScoreRate seconds
            // before acting.
            if (!AIScoreAux) {
                AIScoreTime = Time.time + AIScoreRate;
                AIScoreAux = true;
            }

            if (AIScoreTime < Time.time) {
                if (AIList.Count != 0 && !noRoll) {

                    bool skipScoring = false;

                    // BestChoice returns a position in AIList, not a slot number.
                    choice = BestChoice (AIList);

                    if (AIList[choice] <= 5) {
                        AIPatternChoice = choice;

                        // An upper score is improvable below three of that face, or below five
                        // while rolls remain. Fives worth 10 are under 15, so they are improvable.
                        if (this.auxPattern[AIList[choice]] < (AIList[choice] + 1) * 3 || (numRolls < GameConfig.numRollsTurn && this.auxPattern[AIList[choice]] < (AIList[choice] + 1) * 5)) {
                            AICouldBeBetter = true;
                        }
                    }

                    // With rolls left, the computer holds dice for the upper slot instead of
                    // scoring.
                    if (AIList[choice] <= 5 || AIUpperChoice) {
                        if (AICouldBeBetter && !setScoreButton) {
                            choice = AIPatternChoice;
                            AIUpperChoice = true;
                            skipScoring = true;
                        }
                    }

                    // A pair, three kind or four kind with a richer lower slot still open and
                    // rolls left is held for a reroll unless all five dice already count.
                    if (!skipScoring && (AIList[choice] == 9 || AIList[choice] == 11 || AIList[choice] == 12)) {//Two pair check
                        if (!patternButton[player][10] || !patternButton[player][11] || !patternButton[player][12] ||
									!patternButton[player][13] || !patternButton[player][16]) {
                            if (numRolls < GameConfig.numRollsTurn && AIViablesDices[AIList[choice]].Count < 5) {
                                AICouldBeBetter = true;
                                skipScoring = true;
                            }
                        }
                    }

                    if (!skipScoring) {
                        // Two pair is rerolled while the full house is open, small straight while
                        // the large straight is open, and chance while rolls remain.
                        if (AIList[choice] == 10 && !patternButton[player][13] && numRolls < GameConfig.numRollsTurn) {
                            AICouldBeBetter = true;
                        } else if (AIList[choice] == 14 && !patternButton[player][15] && numRolls < GameConfig.numRollsTurn) {
                            AICouldBeBetter = true;
                        } else if (AIList[choice] == 17 && numRolls < GameConfig.numRollsTurn) {
                            AICouldBeBetter = true;
                        } else {
                            // Scores the chosen slot the same way ResetTurn does, but from
                            // auxPattern and without CheckChoice; a first Yatzy is written further
                            // down.
                            if (AIList[choice] != 16) {
                                if (yatzyUsed[player] > 0 && GameConfig.multipleYatzyAllowed > 1 && yatzyUsed[player] < GameConfig.multipleYatzyAllowed && PairsThreeFourFullHouseYatzy (16) == 50 && scoreCard[player][16] == 50) {
                                    yatzyUsed[player]++;
                                }

                                scoreCard[player] [AIList[choice]] = auxPattern[AIList[choice]] - penalty;

                                if (scoreCard[player] [AIList[choice]] < 0) {
                                    scoreCard[player] [AIList[choice]] = 0;
                                }

                                playersTotals[player] += scoreCard[player] [AIList[choice]];

                                if (yatzyUsed[player] >= 2 && yatzyUsed[player] < GameConfig.multipleYatzyAllowed && PairsThreeFourFullHouseYatzy (16) == 50) {
                                    playersTotals[player] += GameConfig.multipleYatzyPoint;
                                }
                            }

                            // Closes the slot and resets the dice before the sums are updated.
                            patternButton[player] [AIList[choice]] = true;
                            DC.ResetDices ();

                            // Upper slots feed the subtotal and upper total and may earn the
                            // bonus; lower slots feed slot 18.
                            if (AIList[choice] <= 5) {
                                scoreCard[player] [6] += scoreCard[player] [AIList[choice]];
                                scoreCard[player] [8] += scoreCard[player] [AIList[choice]];

                                CheckBonus ();
                            } else {
                                if (AIList[choice] >= 9 && AIList[choice] <= 17) {
                                    if (AIList[choice] != 16) {
                                        scoreCard[player] [18] += scoreCard[player] [AIList[choice]];
                                    }

                                    // A first Yatzy is written only here and also added straight
                                    // to the total.
                                    if (AIList[choice] == 16 && yatzyUsed[player] == 0) {
                                        scoreCard[player] [AIList[choice]] = auxPattern[AIList[choice]];
                                        scoreCard[player] [18] += scoreCard[player] [AIList[choice]];
                                        playersTotals[player] += scoreCard[player] [AIList[choice]];
                                    }
                                }
                            }

                            // Same turn bookkeeping as ResetTurn: a first Yatzy and every other
                            // slot each use one turn.
                            if (AIList[choice] == 16 && yatzyUsed[player] == 0) {
                                turnsOut[player]++;
                            }

                            if (AIList[choice] == 16) {
                                yatzyUsed[player]++;

                                if (GameConfig.yatzyJackpot) {
                                    jackpot = true;
                                }
                            }

                            if (AIList[choice] != 16) {
                                turnsOut[player]++;
                            }

                            // Hands the turn on and clears all computer decision flags, so the
                            // next computer seat starts fresh.
                            playerChoice = player;
                            numRolls = 0;
                            setScoreButton = false;
                            GetComponent<AudioSource> ().PlayOneShot (setScore, GameConfig.volumeFX);
                            player++;

                            if (player > numPlayers - 1) {
                                player = 0;
                            }

                            showCard = false;

                            DBList.Clear ();
                            CheckScore ();

                            AIWait = false;
                            AIScoreAux = false;
                            AIPatternChoice = 0;
                            AIChoice = false;
                            AICouldBeBetter = false;
                            AIUpperChoice = false;
                            ChoiceTime = Time.time + ChoiceRate;

                            _alpha = 1f;

                            // Places the score highlight on the chosen row with the lower-section
                            // gap.
                            if (AIList[choice] >= 9) {
                                buttonSpace = maxHeight * 0.012f;
                            } else {
                                buttonSpace = 0;
                            }

                            choiceHeight = AIList[choice] * windowsBase.height * cellHeight + windowsBase.y + cellsYOffset +
                                buttonSpace * 2 + windowSplit;
                        }
                    }

                    // Rerolling: locks the dice to keep (the forced slot's list in forced mode)
                    // and hides the card so Hint waits for the next result.
                    if (AICouldBeBetter) {

                        if (GameConfig.forcedYatzy) {
                            AIDiceLocker (forcedYaztyPatterns[turnsOut[player]]);
                        } else {
                            AIDiceLocker (AIList[choice]);
                        }

                        showCard = false;
                        AINoOptions = false;
                        AIScoreAux = false;
                        AIWait = false;
                        AICouldBeBetter = false;
                    }
                } else if (AIScoreTime < Time.time && !noRoll) {

                    // No scoring option: the first pass picks the zero-score slot with the most
                    // dice to keep, and later passes keep locking toward it until rolls run out.
                    if (!GameConfig.forcedYatzy) {
                        if (!AIChoice) {
                            AIDiceLocker (BestViablePossibility (viableList));
                            AIChoice = true;
                        } else {
                            if (!setScoreButton) {
                                AIDiceLocker (this.AIPatternChoice);
                            }
                        }
                    } else {
                        // In forced mode, dice are locked toward the forced slot only when it is a
                        // lower slot.
                        if (forcedYaztyPatterns[turnsOut[player]] > 5) {
                            AIDiceLocker (forcedYaztyPatterns[turnsOut[player]]);
                        }

                        AIPatternChoice = forcedYaztyPatterns[turnsOut[player]];
                        AIChoice = true;
                    }

                    // Rolls are used up, so the target slot is closed with nothing written. Its
                    // cell stays 0 and OnGUI shows it as "--".
                    if (setScoreButton) {
                        playerChoice = player;
                        numRolls = 0;
                        turnsOut[player]++;
                        GetComponent<AudioSource> ().PlayOneShot (setScore, GameConfig.volumeFX);
                        setScoreButton = false;
                        DC.ResetDices ();
                        
                        patternButton[player][AIPatternChoice] = true;
                        player++;

                        if (player > numPlayers - 1) {
                            player = 0;

                        }
                        showCard = false;

                        DBList.Clear ();
                        CheckScore ();

                        AIChoice = false;
                        ChoiceTime = Time.time + ChoiceRate;

                        _alpha = 1f;

                        if (AIPatternChoice >= 9) {
                            buttonSpace = widthLimit * Screen.height / Screen.width * 0.012f;
                        } else {
                            buttonSpace = 0;
                        }

                        choiceHeight = AIPatternChoice * windowsBase.height * cellHeight + windowsBase.y +
                            cellsYOffset + buttonSpace * 2 + windowSplit;
                    }
                    // Resets the computer's flags so the next result starts a new decision.
                    showCard = false;
                    AINoOptions = false;
                    AIScoreAux = false;
                    AIWait = false;
                }

                // On a failed roll the flags are cleared and the computer waits for a valid
                // result.
                if (AIScoreTime < Time.time && noRoll) //repeat scoring when no option is available
                {
                    AINoOptions = false;
                    AIScoreAux = false;
                    AIWait = false;
                }
            }
        }
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    //BESTCHOICE
    private int BestChoice(List<int> AIList) {

        // Picks the position in AIList whose slot scores highest; >= gives ties to the later
        // entry. Hint adds slots in rising order and 17 is the highest that can score, so Chance
        // is last. Shortening the scan by one ignores it when other options exist. With slots
        // {2,9,17} worth {6,6,20}, slot 9 wins.
        int best = 0;
        int auxChance = 0;

        if (AIList.Count > 1) {
            for (int i = 0; i < AIList.Count; i++) {				//check for CHANCE before decent choice (sum of pair ver.)
                if (AIList[i] == 17) {
                    auxChance = 1;
                }
            }
        }

        for (int i = 0; i < (AIList.Count - auxChance); i++) {		

            if (auxPattern[AIList[i]] >= auxPattern[AIList[best]]) {
                best = i;
            }

        }

        // If the best slot would keep a single die, the open slot with the longest keep-list is
        // appended and chosen instead.
        if (AIViablesDices[AIList[best]].Count == 1) {
            AIList.Add(BestOption());
            best = AIList.Count - 1;
        }

        return best;
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    //BestViablePossibility
    private int BestViablePossibility(List<int> viableList) {

        // Chooses the zero-score slot with the longest keep-list (ties go to the later one) and
        // stores it as AIPatternChoice. On the last turn, LastPattern picks the slot instead.
        int best = 0;
        int counter = 0;

        for (int i = 0; i < viableList.Count; i++) {
            if (AIViablesDices[viableList[i]].Count >= counter && turnsOut[player] < numTurns[player]) {
                counter = AIViablesDices[viableList[i]].Count;
                best = viableList[i];
            }
        }

        if (turnsOut[player] == numTurns[player] - 1) {
            best = LastPattern(best);
        }

        AIPatternChoice = best;

        return best;
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    //BestChance
    private int BestOption() {
        // Returns the open slot with the longest keep-list; > keeps the lower slot on ties, and 0
        // is returned when every list is empty.
        int best = 0;
        int counter = 0;

        for (int i = 0; i < AIViablesDices.Length; i++) {
            if (AIViablesDices[i].Count > counter && !patternButton[player][i]) {
                counter = AIViablesDices[i].Count;
                best = i;
            }
        }

        return best;
    }

    //______________________________________________________________________________________END

    private bool CheckPatternAvailability(int index) {
        // True means the slot's category is switched off in GameConfig (a setting of 0 or false).
        // Slots 0-6, 8, 16 and 18 never return true here.
        bool state = false;

        if (index == 7) {
            if (GameConfig.bonusPoint == 0) {
                state = true;
            }
        } else if (index == 9 || index == 10) {
            if (GameConfig.oneTwoPair == 0) {
                state = true;
            }
        } else if (index == 11) {
            if (GameConfig.threeKind == 0) {
                state = true;
            }
        } else if (index == 12) {
            if (GameConfig.fourKind == 0) {
                state = true;
            }
        } else if (index == 13) {
            if (GameConfig.fullHouse == 0) {
                state = true;
            }
        } else if (index == 14) {
            if (GameConfig.smallStraight == 0) {
                state = true;
            }
        } else if (index == 15) {
            if (GameConfig.largeStraight == 0) {
                state = true;
            }
        } else if (index == 17) {
            if (GameConfig.setChance == false) {
                state = true;
            }
        } else {
            state = false;
        }

        return state;
    }

    //______________________________________________________________________________________START

    //UPPER-FULL-DICE-BONUS
    private void CheckBonus() {

        // When all six upper slots are closed, awards the bonus if they total at least 63,
        // otherwise writes -1. Three of each face gives 3 * 21 = 63. Any open upper slot instead
        // sets joker to 2 and returns.
        int sum = 0;

        for (int i = 0; i < 6; i++) {
            if (patternButton[player][i] == false) {
                joker = 2;
                return;
            } else {
                sum += scoreCard[player] [i];
            }
        }

        if (sum >= 63) {
            scoreCard[player] [7] = GameConfig.bonusPoint;
            scoreCard[player] [8] += GameConfig.bonusPoint; //MOD
            playersTotals[player] += GameConfig.bonusPoint;
        } else {
            scoreCard[player] [7] = -1;
        }

        // Marks the upper section as settled, so Update stops calling this for the joker check.
        upperJokerRule = true;
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START
    //Check Score

    private void CheckScore () {
        // Sets endGame once every slot of every player is closed; the first open slot found
        // returns at once.
        for (int i = 0; i < patternButton.Length; i++) {
            for (int j = 0; j < patternButton[i].Length; j++) {
                if (patternButton[i] [j] == false) {
                    return;
                }
            }
        }
        endGame = true;
    }

    //______________________________________________________________________________________END

    //______________________________________________________________________________________START

    private void CheckRoll() {
        // A 0 in any die marks the roll as failed and takes it off numRolls, so it does not count.
        // rollFlag is set either way, which makes the check run once per result.
        foreach (int value in diceResult) {
            if (value == 0) {
                noRoll = true;
                rollFlag = true;
                numRolls--;
                break;
            } else {
                rollFlag = true;
                noRoll = false;
                GameConfig.runYatzyAudioOnce = true;
            }
        }
    }

    /// <summary>
    /// Before die diceNum is released, its saved position is compared with every unlocked die. If
    /// one lies within 0.12 units, the target moves to a safe spot not itself within 0.12 of the
    /// current target. Later safe spots overwrite earlier ones, and DBList[diceNum].prevPos is
    /// updated only when a move happened.
    /// </summary>
    public void CheckSafePlaceForDice (int diceNum, Vector3 startPos) {

        GameObject[] go_Dices = GameObject.FindGameObjectsWithTag ("Dice");

        bool AuxBool = false;

        for (int i = 0; i < safeDicePos.Count; i++) {
            foreach (GameObject dice in go_Dices) {
                if (!dice.GetComponent<DiceBehavior> ().locked) {
                    if (Vector3.Distance (startPos, dice.transform.position) < .12f) {
                        if (Vector3.Distance (safeDicePos[i].transform.position, startPos) > .12f) {
                            startPos = safeDicePos[i].transform.position;
                            AuxBool = true;
                        }
                    }
                }
            }
        }

        if (AuxBool) {
            DBList[diceNum].prevPos = startPos;
        }
    }

    //______________________________________________________________________________________START

    private void RepeatRollBool() {
        // Drops both lower tabs by clearing their draw flags.
        noRollAux = false;
        setScoreButtonAux = false;
    }

    /// <summary>
    /// Returns the highest-numbered open slot for the current player, or 0 if none is open;
    /// prevBest does not affect the result.
    /// </summary>
    private int LastPattern(int prevBest) {
        int newBest = 0;

        for (int i = 0; i < patternButton[player].Length; i++) {
            if (!patternButton[player][i]) {
                newBest = i;
            }

        }

        return newBest;
    }

    //HUD Smooth Movement
    public void MoveHUDDown(float valueHi, float valueLo) {
        // Each Move* wrapper starts a coroutine that steps one layout field toward a target once
        // per frame.
        StartCoroutine (this.MoveHUDDownIE (valueHi, valueLo));
    }

    /// <summary>
    /// Lowers valueHi by 500 units/s and writes it to windowHeight until it passes valueLo; the
    /// last step can go past valueLo by up to one frame's movement.
    /// </summary>
    private IEnumerator MoveHUDDownIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueHi > valueLo) {
                valueHi -= Time.deltaTime * 500;
                windowHeight = valueHi;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveHUDUp(float valueHi, float valueLo) {
        StartCoroutine (this.MoveHUDUpIE (valueHi, valueLo));
    }

    /// <summary>
    /// Raises windowHeight from valueLo toward valueHi at 500 units/s; minimizing moves from 0 to
    /// 540 this way.
    /// </summary>
    private IEnumerator MoveHUDUpIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueLo < valueHi) {
                valueLo += Time.deltaTime * 500;
                windowHeight = valueLo;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveHUDLeft(float valueHi, float valueLo) {
        StartCoroutine (this.MoveHUDLeftIE (valueHi, valueLo));
    }

    /// <summary>
    /// Slides windowsOffset from valueHi down to valueLo at 200 units/s, for example 0 to -100 in
    /// about 0.5 s.
    /// </summary>
    private IEnumerator MoveHUDLeftIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueHi > valueLo) {
                valueHi -= Time.deltaTime * 200;
                windowsOffset = valueHi;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveHUDRight(float valueHi, float valueLo) {
        StartCoroutine (this.MoveHUDRightIE (valueHi, valueLo));
    }

    /// <summary>
    /// Slides windowsOffset back up from valueLo to valueHi at 200 units/s.
    /// </summary>
    private IEnumerator MoveHUDRightIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueLo < valueHi) {
                valueLo += Time.deltaTime * 200;
                windowsOffset = valueLo;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveSetScoreUp(float valueHi, float valueLo) {
        StartCoroutine (this.MoveSetScoreUpIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves scoreHeight from valueHi down to valueLo at 50 units/s; from 560 to 520 that takes 0.8
    /// s.
    /// </summary>
    private IEnumerator MoveSetScoreUpIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueHi > valueLo) {
                valueHi -= Time.deltaTime * 50;
                scoreHeight = valueHi;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveSetScoreDown(float valueHi, float valueLo) {
        StartCoroutine (this.MoveSetScoreDownIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves scoreHeight back up from valueLo to valueHi at 50 units/s.
    /// </summary>
    private IEnumerator MoveSetScoreDownIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueLo < valueHi) {
                valueLo += Time.deltaTime * 50;
                scoreHeight = valueLo;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveRepeatRollUp(float valueHi, float valueLo) {
        StartCoroutine (this.MoveRepeatRollUpIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves repeatHeight from valueHi down to valueLo at 50 units/s.
    /// </summary>
    private IEnumerator MoveRepeatRollUpIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueHi > valueLo) {
                valueHi -= Time.deltaTime * 50;
                repeatHeight = valueHi;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveRepeatRollDown(float valueHi, float valueLo) {
        StartCoroutine (this.MoveRepeatRollDownIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves repeatHeight back up from valueLo to valueHi at 50 units/s.
    /// </summary>
    private IEnumerator MoveRepeatRollDownIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueLo < valueHi) {
                valueLo += Time.deltaTime * 50;
                repeatHeight = valueLo;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveSplitWindowUp(float valueHi, float valueLo) {
        StartCoroutine (this.MoveSplitWindowUpIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves windowSplit from valueHi down toward valueLo at 400 units/s; for the split button that
    /// is 0 to -245 in about 0.6 s.
    /// </summary>
    private IEnumerator MoveSplitWindowUpIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueHi > valueLo) {
                valueHi -= Time.deltaTime * 400;
                windowSplit = valueHi;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    public void MoveSplitWindowDown(float valueHi, float valueLo) {
        StartCoroutine (this.MoveSplitWindowDownIE (valueHi, valueLo));
    }

    /// <summary>
    /// Moves windowSplit back up from valueLo toward valueHi at 400 units/s.
    /// </summary>
    private IEnumerator MoveSplitWindowDownIE(float valueHi, float valueLo) {
        bool moving = true;

        while (moving) {
            if (valueLo < valueHi) {
                valueLo += Time.deltaTime * 400;
                windowSplit = valueLo;
            } else {
                moving = false;
            }
            yield return null;
        }
    }

    //______________________________________________________________________________________END
}
