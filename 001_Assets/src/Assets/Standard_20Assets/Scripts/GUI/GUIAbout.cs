using UnityEngine;

[System.Serializable]
public class GUIInstructions : MonoBehaviour 
{
	public GUISkin skinrest;
		
	public GUIStyle CustomTextBox;

	private string instructions;
	
	private int textheight;
	
	private float textscroll = 0;
	
	private Vector2 scrollViewVector = Vector2.zero;
	
	private bool isMobile = false;
	
	public float maxheight;
	
	public float maxwidth;
	
	void Start () 
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		isMobile = true;
		
		maxheight = GUISettingss.widthLimit*Screen.height / Screen.width;
		
		textscroll = 0;
		
	//$ INSTRUCTIONS FILE CUSTOMIZABLE
		
		if(isMobile)
		//Add/Customize Instructions in LanguageManager.cs
		instructions = LanguageManager.GetText("Instructions1")+"\n\n"+LanguageManager.GetText("Instructions2M")+"\n\n"+LanguageManager.GetText("Instructions3")+"\n\n"+LanguageManager.GetText("Instructions4")+"\n\n"+LanguageManager.GetText("Instructions5")+"\n\n"+LanguageManager.GetText("Instructions6");
		else
		instructions = LanguageManager.GetText("Instructions1")+"\n\n"+LanguageManager.GetText("Instructions2")+"\n\n"+LanguageManager.GetText("Instructions3")+"\n\n"+LanguageManager.GetText("Instructions4")+"\n\n"+LanguageManager.GetText("Instructions5")+"\n\n"+LanguageManager.GetText("Instructions6");
		
		GUIContent instructionsContents = new GUIContent(instructions);
		
		textheight = (int)CustomTextBox.CalcHeight(instructionsContents, 950);
	}
	
	void OnGUI () 
	{
		maxwidth = Screen.width;
		maxheight = Screen.height;
		
		if(Screen.width < 1280 || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis (0, new Vector3 (0, 1, 0)), new Vector3 (1.0f *Screen.width / GUISettingss.widthLimit, 1.0f *Screen.width / GUISettingss.widthLimit, 1));
			
			maxwidth = GameConfig.widthLimit;
			maxheight = GameConfig.widthLimit*Screen.height / Screen.width;
		}
		
		GUI.skin = skinrest;
		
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
					textscroll += touch.deltaPosition.y;
					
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
