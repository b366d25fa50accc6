/*
 * Drives the in-game overlay: an instruction panel shown until the first touch or click, and a
 * game-over banner plus a winner or tie tab once GameConfig.gameOver is set. Start hides the
 * tagged splash object and copies the instruction setting. Update orients, skins and sounds the
 * splash once per game over, then shows it after a short delay. OnGUI reads that shared state each
 * GUI pass and draws in a scaled coordinate space on narrow or mobile screens.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TextureControl : MonoBehaviour
{
	public GUISkin skinInst;
	public GUISkin skinRest;
	public bool bShowInstructions;
	public Texture2D showInstructionsTexture;
	public Texture2D lowerTab;
	GameObject gameOverSplash;
	public Material[] gameOverMaterials;
	float	yRot;
	float	yRotHUDMaxim;
	/// <summary>
	/// Guards the one-time splash setup in Update, so the orientation, material and sound happen
	/// once per game over.
	/// </summary>
	bool	runOnceGameOver=true;
	public AudioClip gameOverClip;
	/// <summary>
	/// One-based for display, so GameConfig.winnerPlayer 0 shows as "Player 1 Wins".
	/// </summary>
	public int	winnerPlayer;
	int maxwidth;
	int maxheight;
	bool	isMobile=false;

	// Use this for initialization
	public void Start ()
	{
		if(
			 Application.platform == RuntimePlatform.Android ||
			 Application.platform == RuntimePlatform.IPhonePlayer
		 )
			isMobile = true;
		// The splash must exist with the "GameOver" tag before Start runs, or SetActive below has
		// no object to act on.
		gameOverSplash = GameObject.FindGameObjectWithTag("GameOver");
		gameOverSplash.SetActive(false);
		bShowInstructions=GUISettingss.showInstructions;
		if(bShowInstructions)
			GameConfig.instructionsCleared=true;
		else
			GameConfig.instructionsCleared=false;
    }
	
	// Update is called once per frame
	public void Update ()
	{
		if(GameConfig.gameOver)
		{
            if (runOnceGameOver)
			{
				winnerPlayer=GameConfig.winnerPlayer+1;
				// LookAt faces the splash at the camera, then the next line keeps only its yaw and
				// roll so it stands upright.
				gameOverSplash.transform.LookAt(Camera.main.transform);
				gameOverSplash.transform.eulerAngles=new Vector3(0,gameOverSplash.transform.eulerAngles.y,gameOverSplash.transform.eulerAngles.z);
				// With several players and a camera roll below 271 degrees, the splash yaw follows
				// the camera instead, e.g. camera yaw 180 gives 90.
				if(Camera.main.transform.eulerAngles.z<271 && GameConfig.numPlayer>1)
				{
					yRotHUDMaxim=Camera.main.transform.eulerAngles.y-90;
					gameOverSplash.transform.eulerAngles=new Vector3(gameOverSplash.transform.eulerAngles.x,yRotHUDMaxim,gameOverSplash.transform.eulerAngles.z);
				}
				// Indexed by language, so gameOverMaterials needs an entry for every
				// GameConfig.langSelected value.
				gameOverSplash.GetComponent<Renderer>().material=gameOverMaterials[GameConfig.langSelected];
				GetComponent<AudioSource>().PlayOneShot(gameOverClip,GameConfig.volumeFX);
				runOnceGameOver=false;
			}
			// Started on every frame while the game is over; each coroutine turns the splash on
			// after its 0.8 second wait.
			StartCoroutine_Auto(ActivateGameOverSplash());
		}
        else
        {
        	gameOverSplash.SetActive(false);

        }
		if(
			 Input.touchCount > 0 ||
			 Input.GetMouseButtonDown(0)
		 )
			bShowInstructions=false;
		// Runs every frame, whether or not the click or touch test above matched.
		GameConfig.instructionsCleared=true;
	}

	public IEnumerator ActivateGameOverSplash()
	{
		yield return new WaitForSeconds(0.8f);
		gameOverSplash.SetActive(true);
	}

	public void OnGUI () {
		maxwidth=Screen.width;
		maxheight=Screen.height;
		// Narrow or mobile screens draw in a virtual width of widthLimit: with a 640 by 480 screen
		// and a limit of 1280, the scale is 0.5 and the layout works in 1280 by 960.
		if(Screen.width < GameConfig.widthLimit || isMobile)
		{		
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0,new Vector3(0,1,0)), new Vector3(1f * Screen.width / GUISettingss.widthLimit, 1f * Screen.width / GUISettingss.widthLimit, 1));
			maxwidth=(int)GameConfig.widthLimit;
			maxheight=(int)(GameConfig.widthLimit*Screen.height/Screen.width);
		}	
		if(bShowInstructions)
		{
			GUI.skin = skinInst;
			// An 800 by 800 box centred in the layout area, which the label rectangles below fall
			// inside.
			GUI.Box(new Rect(maxwidth/2-400,maxheight/2-400,800,800), showInstructionsTexture);
			GUI.skin.label.fontSize=44;
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f -300,600,120)
			          , LanguageManager.GetText("GuideTitle"));
			GUI.skin.label.fontSize=24;
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			// Language setting 10 switches the body text to right alignment.
			if(GUISettingss.defaultLanguage==10)
				GUI.skin.label.alignment = TextAnchor.UpperRight;
			if(isMobile)
			{
				GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f -175,450,100)
				          , LanguageManager.GetText("Guide1M"));
				GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f -50,450,100)
				          , LanguageManager.GetText("Guide2M"));
			}
			else
			{
				GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f -175,450,100)
				          , LanguageManager.GetText("Guide1"));
				GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f -50,450,100)
				          , LanguageManager.GetText("Guide2"));
			}
			GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f +75,450,100)
			          , LanguageManager.GetText("Guide3"));
			GUI.Label(new Rect(maxwidth*0.5f - 300,maxheight*0.5f +200,450,100)
			          , LanguageManager.GetText("Guide4"));
			// Resets the shared skin's alignment so later labels drawn with skinInst start
			// left-aligned.
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
		}

		if(GameConfig.gameOver)
		{
			GUI.skin = skinRest;
			// Play mode 0 shows no bottom tab, only the 3D splash.
			if(GameConfig.playMode==0)
			{
			}
			else if(GameConfig.gameTie)
			{
				GUI.skin.label.fontSize=36;
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				GUI.DrawTexture(new Rect(maxwidth/2-150
				                         ,maxheight-75,300,90)
				                ,lowerTab);
				GUI.Label(new Rect(maxwidth/2-100
				                   ,maxheight-60,200,60)
				          , LanguageManager.GetText("Tied Game"));
			}
			else{
				GUI.skin.label.fontSize=32;
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				GUI.DrawTexture(new Rect(maxwidth/2-150
				                         ,maxheight-75,300,90)
				                ,lowerTab);
				GUI.Label(new Rect(maxwidth/2-100
				                   ,maxheight-57,200,60)
				          , LanguageManager.GetText("Player "+winnerPlayer+" Wins"));
			}
			// Restores the font size, since these GUISkin settings stay changed on later draws.
			GUI.skin.label.fontSize=16;
		}
	}
}
