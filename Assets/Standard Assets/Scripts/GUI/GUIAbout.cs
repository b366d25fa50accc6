/*
 * Shows two menu pages drawn with Unity's immediate-mode GUI. GUIInstructions builds the localized
 * instruction text once in Start, measures its height, and draws it in a centered scroll view each
 * OnGUI, while on phones Update feeds touch drags into the same scroll position. GUIAbout shows
 * the game name, the version and the registration state held in static fields, which GUINavegation
 * also reads, and saves the email and key code the player types to PlayerPrefs when Register is
 * pressed. Both pages scale the GUI matrix on narrow screens and on mobile, so their layout is
 * done in a fixed virtual width.
 */
using UnityEngine;

[System.Serializable]
public class GUIInstructions : MonoBehaviour 
{
	public GUISkin skinrest;
		
	public GUIStyle CustomTextBox;

	private string instructions;
	
	/// <summary>
	/// Height in pixels of the wrapped instruction text at width 950; it sizes both the scroll
	/// content and the label, and bounds touch scrolling.
	/// </summary>
	private int textheight;
	
	/// <summary>
	/// Touch scroll offset, which Update keeps between 0 and textheight minus half of maxheight.
	/// </summary>
	private float textscroll = 0;
	
	private Vector2 scrollViewVector = Vector2.zero;
	
	private bool isMobile = false;
	
	public float maxheight;
	
	public float maxwidth;
	
	void Start () 
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		isMobile = true;
		
		// Initial value only, because OnGUI resets maxheight every frame before Update reads it.
		maxheight = GUISettingss.widthLimit*Screen.height / Screen.width;
		
		textscroll = 0;
		
	//$ INSTRUCTIONS FILE CUSTOMIZABLE
		
		if(isMobile)
		//Add/Customize Instructions in LanguageManager.cs
		instructions = LanguageManager.GetText("Instructions1")+"\n\n"+LanguageManager.GetText("Instructions2M")+"\n\n"+LanguageManager.GetText("Instructions3")+"\n\n"+LanguageManager.GetText("Instructions4")+"\n\n"+LanguageManager.GetText("Instructions5")+"\n\n"+LanguageManager.GetText("Instructions6");
		else
		instructions = LanguageManager.GetText("Instructions1")+"\n\n"+LanguageManager.GetText("Instructions2")+"\n\n"+LanguageManager.GetText("Instructions3")+"\n\n"+LanguageManager.GetText("Instructions4")+"\n\n"+LanguageManager.GetText("Instructions5")+"\n\n"+LanguageManager.GetText("Instructions6");
		
		GUIContent instructionsContents = new GUIContent(instructions);
		
		// Measured once, at the same 950 width the label and content rect use, so the whole text
		// fits the content area; text changed later is not measured again.
		textheight = (int)CustomTextBox.CalcHeight(instructionsContents, 950);
	}
	
	void OnGUI () 
	{
		maxwidth = Screen.width;
		maxheight = Screen.height;
		
		if(Screen.width < GUISettingss.widthLimit || isMobile)
		{
			// A uniform scale of Screen.width/widthLimit lets the code below lay out in a fixed
			// virtual width; for example, a 500-pixel-wide screen with widthLimit 1000 draws at
			// 0.5 scale.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis (0, new Vector3 (0, 1, 0)), new Vector3 (1.0f *Screen.width / GUISettingss.widthLimit, 1.0f *Screen.width / GUISettingss.widthLimit, 1));
			
			maxwidth = GameConfig.widthLimit;
			// The virtual height keeps the screen's aspect: with widthLimit 1000 on an 800x600
			// screen this gives 1000*600/800 = 750.
			maxheight = GameConfig.widthLimit*Screen.height / Screen.width;
		}
		
		GUI.skin = skinrest;
		
		// Subtracting half its size centers the 1000x500 view; BeginScrollView returns the
		// position after any user scrolling, and Update may overwrite its y.
		scrollViewVector = GUI.BeginScrollView(new Rect(maxwidth/2-500, maxheight/2-250, 1000, 500), scrollViewVector, new Rect(0, 0, 950, textheight));

		//CHANGE YOUR TEXT ALIGNMENT HERE
		//alignment must be adjusted to suit the language btw. right-to-left script and latin left-to-right script.
		
		if(GUISettingss.defaultLanguage == 10) //arabic code
		CustomTextBox.alignment = TextAnchor.UpperRight;//right alignment
		else
		CustomTextBox.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(new Rect(0, 0, 950, textheight), instructions, CustomTextBox);

		GUI.EndScrollView();
		
	}
	
	//Mobile instructions scrolling support code
	
	void Update ()
	{
		if(isMobile)
		{
			foreach (Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Moved)
				{
					// Unity's touch y grows upward, so dragging a finger up increases the offset
					// and moves the text up through the view.
					textscroll += touch.deltaPosition.y;
					
					// For example, textheight 1200 and maxheight 750 allow at most 1200-375 = 825;
					// if the text is shorter than half the view, the check below resets the offset
					// to 0.
					if(textscroll > textheight-maxheight*0.5f)
					textscroll = textheight-maxheight*0.5f;
					
					if(textscroll < 0)
					textscroll = 0;
					
					scrollViewVector.y = textscroll;
				}
			}
		}
	}
}

//In-app purchase stores are 1 to 5 (see PlayIntroSound.Awake)
public enum AppStore
{
	None = 0,
	TresDm = 6
}

[System.Serializable]
public class GUIAbout : MonoBehaviour 
{
	[System.NonSerialized] public static bool unibill = false;
	
	/// <summary>
	/// GUINavegation reads appStore, unlocked and koins, and draws no navigation bar when the store
	/// is TresDm with no unlock and fewer than one coin.
	/// </summary>
	[System.NonSerialized] public static AppStore appStore = AppStore.None;
	
	[System.NonSerialized] public static bool unlocked = false;
	
	[System.NonSerialized] public static string expiration = string.Empty;
	
	[System.NonSerialized] public static int koins = 0;
	
	[System.NonSerialized] public static bool coincharged = false;
	
	//Licence server: subscription check, pay-per-play coins check, key check, charge one coin
	[System.NonSerialized] public static string thesaddress = "http://www.quabetix.com/licenses/subscription.php";
	
	[System.NonSerialized] public static string thepaddress = "http://www.quabetix.com/licenses/coins.php";
	
	[System.NonSerialized] public static string themaddress = "http://www.quabetix.com/licenses/keycode.php";
	
	[System.NonSerialized] public static string theppaddress = "http://www.quabetix.com/licenses/chargecoin.php";
	
	public GUISkin skinrest;
	
	public GUIStyle CustomText;
	
	private string email = string.Empty;
	
	private string keycode = string.Empty;
	
	private string message = string.Empty;
	
	private bool isMobile = false;
	
	void Start () 
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		isMobile = true;
		
		// Refills the fields with what the last Register press saved.
		email = PlayerPrefs.GetString("Email", string.Empty);
		
		keycode = PlayerPrefs.GetString("KeyCode", string.Empty);
	}
	
	void OnGUI () 
	{
		float maxwidth = Screen.width;
		
		float maxheight = Screen.height;
		
		if(Screen.width < GUISettingss.widthLimit || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis (0, new Vector3 (0, 1, 0)), new Vector3 (1.0f *Screen.width / GUISettingss.widthLimit, 1.0f *Screen.width / GUISettingss.widthLimit, 1));
			
			maxwidth = GUISettingss.widthLimit;
			maxheight = GUISettingss.widthLimit*Screen.height / Screen.width;
		}
		
		GUI.skin = skinrest;
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2-220, 500, 50), LanguageManager.GetText("Yatzy"), CustomText);
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2-160, 500, 30), LanguageManager.GetText("Version")+": "+PlayIntroSound.gameversion);
		
		//Registration state
		string state = LanguageManager.GetText("Not Registered");
		
		// An unlock takes precedence over coins, and only a positive koins count is shown, so 0
		// coins without an unlock leaves "Not Registered"; with koins 3 the label reads the Coins
		// text followed by ": 3".
		if(unlocked)
		{
			state = LanguageManager.GetText("Registered");
			
			if(!string.IsNullOrEmpty(expiration))
			state += " - "+LanguageManager.GetText("Expiration")+": "+expiration;
		}
		else if(koins > 0)
		state = LanguageManager.GetText("Coins")+": "+koins;
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2-120, 500, 30), state);
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2-60, 150, 30), LanguageManager.GetText("Email"));
		
		email = GUI.TextField(new Rect(maxwidth/2-100, maxheight/2-60, 350, 30), email);
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2-20, 150, 30), LanguageManager.GetText("Key Code"));
		
		keycode = GUI.TextField(new Rect(maxwidth/2-100, maxheight/2-20, 350, 30), keycode);
		
		//Saved for PlayIntroSound, which checks them with the licence server at the next start
		if(GUI.Button(new Rect(maxwidth/2-60, maxheight/2+30, 120, 60), LanguageManager.GetText("Register")))
		{
			// The entries are saved before the check below, so a key that fails here is still
			// stored.
			PlayerPrefs.SetString("Email", email);
			
			PlayerPrefs.SetString("KeyCode", keycode);
			
			PlayerPrefs.Save();
			
			// message stays set across frames and is drawn at the bottom until the next press
			// changes it.
			if(keycode != generatePassword(email, PlayIntroSound.gameNameKEY))
			message = LanguageManager.GetText("IntroEmailKeyCode");
			else
			message = string.Empty;
		}
		
		GUI.Label(new Rect(maxwidth/2-250, maxheight/2+110, 500, 60), message);
	}
	
	//Stand-in of the maker's key algorithm, which is not in these files: it makes no key, so every key code is refused here
	public static string generatePassword(string email, string product)
	{
		return null;
	}
}
