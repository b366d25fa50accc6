using UnityEngine;

[System.Serializable]
public class GUINavegation : MonoBehaviour 
{
	//GUISkins assigned to each button. have a separate GUI skin for each button if you want seperate
	//Mouseover textures and materials otherwise only required first one.
	public GUISkin skinleft;
	
	public GUISkin skincenter;
	
	public GUISkin skinright;
	
	public GUISkin skinalone;
	
	//GUIStyle refers to the type of text used for the Title, Option Buttons etc. Higher levels of
	//style can be used for subheadings or tips.
	public GUIStyle CustomText;
	
	//Bool for loading state
	private bool loading = false;
	

	private string gamebuttontitle;
	
	private int maxwidth;
	
	private int maxheight;
	
	private bool isMobile = false;
	
	//Bool for the quit that is already saved
	private bool quitSaved = false;
	
	void Start () 
	{	
		StartCoroutine(Analytiks.LogEvent("Load Scene"));
		
		if(Application.loadedLevelName == "Game")
		{
			Analytiks.session++;
			Analytiks.totalsessions++;
			
	//$ GAME FILE	
	
			//Scorecard
	
			GameConfig.total = LanguageManager.GetText("Total");
			
			GameConfig.roll = LanguageManager.GetText("Roll");
			
			GameConfig.turn = LanguageManager.GetText("Turn");
			
			GameConfig.confirm = LanguageManager.GetText("Confirm");
			
			GameConfig.cancel = LanguageManager.GetText("Cancel");
			
			GameConfig.enter = LanguageManager.GetText("Enter Score");
			
			GameConfig.repeat= LanguageManager.GetText(""+"Repeat Roll");
			
			GameConfig.langSelected = GUISettingss.defaultLanguage;
			
			string straight = "Straight";
			
			//Modify the scoreboard names (see LanguageManager for Dice Image icons)
			GameConfig.scoreCardNames = new string[]{" ","Ones","Twos","Threes","Fours","Fives","Sixes","Sum","Bonus","Subtotal","","One Pair","Two Pairs","Three of a Kind",
			"Four of a Kind","Full House","Small "+straight,"Large "+straight,"Yatzy","Chance", "Subtotal" };
	
			//Translate
			for(var i = 0; i < GameConfig.scoreCardNames.Length; i++)
			GameConfig.scoreCardNames[i] = LanguageManager.GetText(GameConfig.scoreCardNames[i]);
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		isMobile = true;
	}
	
	void OnGUI () 
	{	
	//$ NAVIGATION CUSTOMIZABLE
		GUI.depth = 0;
		
		if(GUIAbout.appStore == AppStore.TresDm && !GUIAbout.unlocked && GUIAbout.koins < 1)//If lite trash it
		return;
		
		maxwidth = Screen.width;
		maxheight = Screen.height;
			
		if(Screen.width < GUISettingss.widthLimit || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis (0, new Vector3 (0, 1, 0)), new Vector3 (1.0f *Screen.width / GUISettingss.widthLimit, 1.0f *Screen.width / GUISettingss.widthLimit, 1));
			
			maxwidth = GUISettingss.widthLimit;
			maxheight = GUISettingss.widthLimit*Screen.height / Screen.width;
		}
		
		//Change the title of the game button between New Game and Game, based on page
		if(Application.loadedLevelName == "Game")
		gamebuttontitle = LanguageManager.GetText("New Game");
		else
		gamebuttontitle = LanguageManager.GetText("Game");
		
		//Assign the GUI skin for the button
		GUI.skin = skinleft;
		
		//Check if the button is pressed
		if(GUI.Button(new Rect(maxwidth/2-240, 0, 120, 60), gamebuttontitle))
		{
			if(gamebuttontitle == LanguageManager.GetText("New Game"))
			{
			}
			
			//Save the game user preferences should a new setting be made, but do not exit the game.
			//this function is found at the bottom of this script.
			
			if(Application.loadedLevelName != "Game")
			SavePrefs(false);
			
			Application.LoadLevel("Game");
		}
		
		//Selecting the middle button
		GUI.skin = skincenter;
		
		if(GUI.Button(new Rect(maxwidth/2-120, 0, 120, 60), LanguageManager.GetText("Settings")))
		Application.LoadLevel("Settings");
		
		if(GUI.Button(new Rect(maxwidth/2+0, 0, 120, 60), LanguageManager.GetText("Instructions")))
		Application.LoadLevel("Instructions");
		
		//Selecting the right button
		GUI.skin = skinright;
		
		if(GUI.Button(new Rect(maxwidth/2+120, 0, 120, 60), LanguageManager.GetText("About")))
		Application.LoadLevel("About");
		
		/*Both defaults for showing the button as lit if the player
		is on that particular page*/
		
		//This code attaches to different GUI skins based on the current page.
		//You can have seperate mouseover/normal materials for each settings bar
		//created in the GUI files then assigned to the appropriate button
		//for a GUI skin on each page
		
		GUI.skin = skincenter;
		
		if(Application.loadedLevelName == "Settings")
		GUI.SelectionGrid(new Rect(maxwidth/2-120, 0, 120, 60), 0, new string[]{LanguageManager.GetText("Settings")}, 1);
		
		if(Application.loadedLevelName == "Instructions")
		GUI.SelectionGrid(new Rect(maxwidth/2+0, 0, 120, 60), 0, new string[]{LanguageManager.GetText("Instructions")}, 1);
		
		GUI.skin = skinright;
		
		if(Application.loadedLevelName == "About")
		GUI.SelectionGrid(new Rect(maxwidth/2+120, 0, 120, 60), 0, new string[]{LanguageManager.GetText("About")}, 1);
		
	}
	
	//User closed the game by 'Force Quit' not through a quit button.
	void OnApplicationQuit() 
	{
		if (quitSaved) return;
		quitSaved = true;
		Application.CancelQuit();
		StartCoroutine(Analytiks.LogEvent("Quit Game"));
		SavePrefs(true);
	}
	
	//Save prefs whenever a new preference is altered on the settings page or by the GUI
	public void SavePrefs(bool quitting)
	{
		PlayerPrefs.SetInt("SettingsGroup", GameConfig.settingsGroup);
		
		PlayerPrefs.SetInt("PlayMode", GameConfig.playMode);
		
		PlayerPrefs.SetInt("NumPlayers", GameConfig.numPlayer);
		
		PlayerPrefs.SetInt("NumComp", GameConfig.numComputer);
		
		PlayerPrefs.SetInt("RollsTurn", GameConfig.numRollsTurn);
		
		PlayerPrefs.SetInt("Hints", GameConfig.showHints ? 1 : 0);
		
		PlayerPrefs.SetInt("DiceType", GameConfig.diceType);
		
		PlayerPrefs.SetInt("TableType", GameConfig.tableType);
		
		PlayerPrefs.SetInt("CupType", GameConfig.cupType);
		
		PlayerPrefs.SetFloat("VolumeFX", GameConfig.volumeFX);
		
		PlayerPrefs.SetFloat("VolumeBG", GameConfig.volumeBG);
		
		PlayerPrefs.SetInt("Bonus", GameConfig.intBonusPoint);
		
		PlayerPrefs.SetInt("ForcedYatzy", GameConfig.forcedYatzy ? 1 : 0);
		
		PlayerPrefs.SetInt("MultYatzy", GameConfig.intMultipleYatzyAllowed);
		
		PlayerPrefs.SetInt("MultYatzyPoints", GameConfig.intMultipleYatzyPoint);
		
		PlayerPrefs.SetInt("Joker", GameConfig.jokerRule ? 1 : 0);
		
		PlayerPrefs.SetInt("Jackpot", GameConfig.yatzyJackpot ? 1 : 0); 
		
		PlayerPrefs.SetInt("Pairs", GameConfig.oneTwoPair);
		
		PlayerPrefs.SetInt("ThreeKind", GameConfig.threeKind);
		
		PlayerPrefs.SetInt("FourKind", GameConfig.fourKind);
		
		PlayerPrefs.SetInt("Full", GameConfig.fullHouse);
		
		PlayerPrefs.SetInt("SmallStraight", GameConfig.smallStraight);
		
		PlayerPrefs.SetInt("LargeStraight", GameConfig.largeStraight);
		
		PlayerPrefs.SetInt("Chance", GameConfig.setChance ? 1 : 0);
		
		PlayerPrefs.SetInt("Penalty", GameConfig.intRollPenalty); 
		
		PlayerPrefs.SetInt("ShowInstructions", GameConfig.showInstructions ? 1 : 0); 
		
		PlayerPrefs.SetInt("Animate", GameConfig.introAnimation ? 1 : 0); 
		
		PlayerPrefs.SetInt("Shake", GameConfig.cupShake ? 1 : 0); 
		
		PlayerPrefs.SetInt("FastThrow", GameConfig.fastThrow ? 1 : 0);
		
		PlayerPrefs.SetInt("SplitScorecard", GameConfig.splitScorecard ? 1 : 0);
		
		PlayerPrefs.SetInt("ConfirmationWindow", GameConfig.confirmationWindow ? 1 : 0);
		
		PlayerPrefs.SetInt("FasterRender", GameConfig.fasterRender ? 1 : 0);
		
		PlayerPrefs.SetInt("Language", GUISettingss.defaultLanguage);
		
		PlayerPrefs.SetString("LangVersions", GUISettingss.langsVersions);
	
		PlayerPrefs.Save();
		
		if(quitting)
		Application.Quit();
	}
}
