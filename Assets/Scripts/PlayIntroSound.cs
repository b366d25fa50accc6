/*
 * Runs the intro scene. It plays the attached audio and copies saved player preferences into both
 * GUISettingss and GameConfig. It then checks a stored email and key code, with a server where
 * needed, before choosing the next scene. Awake turns the store chosen in the inspector into
 * GUIAbout flags, and Start marks mobile platforms and launches the InitializeGame coroutine,
 * which sets allchecks when it finishes. Update leaves for "About" or "Game" once the audio has
 * stopped and every check is done, or after a 15-second timeout based only on a local key check.
 * OnGUI draws the status message and, in builds with no store, a download button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PlayIntroSound : MonoBehaviour{
       
    public GUIStyle CustomText;
    /// <summary>
    /// Localized status text drawn by OnGUI; it stays empty unless one of the licence checks sets a
    /// message.
    /// </summary>
    private string messageString=string.Empty;
    /// <summary>
    /// Server reply after trimming and splitting; for the subscription and pay-per-play replies it
    /// holds the device identifier the key is bound to.
    /// </summary>
    private string theresult;
    
    //Game Details
    [System.NonSerialized] public static string publishedversion;
    /// <summary>
    /// Start assigns this value again; publishedversion begins as a copy and is replaced only if
    /// the version file download succeeds.
    /// </summary>
    [System.NonSerialized] public static string gameversion ="2.0.0.0";
    [System.NonSerialized] public static string mayorversion;
    [System.NonSerialized] public static string publmayorversion;
    [System.NonSerialized] public static string gameNameKEY ="Yatzy";
    [System.NonSerialized] public static string gameNameURL ="Yatzy";
    [System.NonSerialized] public static string gameNameZIP ="Yatzy";
    /// <summary>
    /// Set true as the last step of InitializeGame; Update will not leave the scene before that.
    /// </summary>
    [System.NonSerialized] public static bool allchecks;
    public GUISkin skinrest;
    public AppStore appStore;
    /// <summary>
    /// Loaded from the "Email" preference; codes generated from it are compared with thecode,
    /// loaded from "KeyCode".
    /// </summary>
    [System.NonSerialized] public static string theemail=string.Empty;
    [System.NonSerialized] public static string thecode=string.Empty;
    /// <summary>
    /// When true, the device address list is a single null entry, so a reply can only match
    /// SystemInfo.deviceUniqueIdentifier.
    /// </summary>
    [System.NonSerialized] public static bool mobile;

    public virtual void Awake(){
	// Store values 1 to 5 set unibill; 0 and values of 6 or more clear it.
	if((int)appStore>0 && (int)appStore<6)
		GUIAbout.unibill=true;
	else
		GUIAbout.unibill=false;
			
	GUIAbout.appStore=appStore;

    }
	
    public virtual void Start(){
	
	// Only set here, never cleared, so the static keeps its value across scene reloads.
	if(Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android)
		mobile=true;
	
        gameversion="2.0.0.0";
        mayorversion="6";

        allchecks=false;
	StartCoroutine(InitializeGame());    

    }

    public virtual IEnumerator InitializeGame(){
	
	// Update treats the end of this playback as the signal to leave the intro.
	if(!GetComponent<AudioSource>().isPlaying)
        	GetComponent<AudioSource>().Play();
        
	// Published versions start equal to the local ones, so OnGUI hides the download button unless
	// the server returns a different major version.
	publishedversion=gameversion;
        publmayorversion=mayorversion;
        GUIAbout.coincharged=false;
	theemail=string.Empty;
        thecode=string.Empty;
	
        // Each chained assignment writes one stored value to both GUISettingss and GameConfig, so
        // the settings screen and the game start in agreement; the second GetInt argument is used
        // when the key is absent.
        GameConfig.settingsGroup=GUISettingss.settingsGroup=PlayerPrefs.GetInt("SettingsGroup",1);
	GameConfig.playMode=GUISettingss.playMode=PlayerPrefs.GetInt("PlayMode",1);
	GameConfig.numPlayer=GUISettingss.numPlayer=PlayerPrefs.GetInt("NumPlayers",2);
	GameConfig.numComputer=GUISettingss.numComputer=PlayerPrefs.GetInt("NumComp",1);
	GameConfig.numRollsTurn=GUISettingss.numRollsTurn=PlayerPrefs.GetInt("RollsTurn",3);
	
	// Booleans are stored as ints: only 1 reads as true, and any other stored value reads as
	// false.
	bool tempfy=(PlayerPrefs.GetInt("ForcedYatzy",0) ==1);
	GUISettingss.forcedYatzy=tempfy;
	GameConfig.forcedYatzy=tempfy;
	
	bool tempsh=(PlayerPrefs.GetInt("Hints",1) ==1);
	GUISettingss.showHints=tempsh;
	GameConfig.showHints=tempsh;
	
	GameConfig.diceType=GUISettingss.diceType=PlayerPrefs.GetInt("DiceType",0);
	GameConfig.tableType=GUISettingss.tableType=PlayerPrefs.GetInt("TableType",0);
	GameConfig.cupType=GUISettingss.cupType=PlayerPrefs.GetInt("CupType",0);
	GameConfig.volumeFX=GUISettingss.volumeFX=PlayerPrefs.GetFloat("VolumeFX",1f);
	GameConfig.volumeBG=GUISettingss.volumeBG=PlayerPrefs.GetFloat("VolumeBG",0.25f);
	GameConfig.intBonusPoint=GUISettingss.bonusPoint=PlayerPrefs.GetInt("Bonus",1);
	// "Bonus" holds an index into GUISettingss.bonusPoints; the string at that index is parsed to
	// get the point value, and GameConfig keeps both index and value.
	GameConfig.bonusPoint=int.Parse(GUISettingss.bonusPoints[GUISettingss.bonusPoint]);
	GameConfig.intMultipleYatzyAllowed=GUISettingss.multipleYatzyAllowed=PlayerPrefs.GetInt("MultYatzy",0);
	// Same index-to-value pattern, but the value comes from realMultipleYatzyAlloweds without
	// parsing.
	GameConfig.multipleYatzyAllowed=GUISettingss.realMultipleYatzyAlloweds[GUISettingss.multipleYatzyAllowed];
	GameConfig.intMultipleYatzyPoint=GUISettingss.multipleYatzyPoint=PlayerPrefs.GetInt("MultYatzyPoints",0);
	GameConfig.multipleYatzyPoint=int.Parse(GUISettingss.multipleYatzyPoints[GUISettingss.multipleYatzyPoint]);
	
	bool tempj=(PlayerPrefs.GetInt("Joker",0) ==1);
	GUISettingss.jokerRule=tempj;
	GameConfig.jokerRule=tempj;
	
	bool tempy=(PlayerPrefs.GetInt("Jackpot",0) ==1);
	GUISettingss.yatzyJackpot=tempy;
	GameConfig.yatzyJackpot=tempy;
	
	GameConfig.oneTwoPair=GUISettingss.oneTwoPair=PlayerPrefs.GetInt("Pairs",1);
	GameConfig.threeKind=GUISettingss.threeKind=PlayerPrefs.GetInt("ThreeKind",1);
	GameConfig.fourKind=GUISettingss.fourKind=PlayerPrefs.GetInt("FourKind",2);
	GameConfig.fullHouse=GUISettingss.fullHouse=PlayerPrefs.GetInt("Full",1);
	GameConfig.smallStraight=GUISettingss.smallStraight=PlayerPrefs.GetInt("SmallStraight",3);
	GameConfig.largeStraight=GUISettingss.largeStraight=PlayerPrefs.GetInt("LargeStraight",4);
	
	bool tempc=(PlayerPrefs.GetInt("Chance",1) ==1);
	GUISettingss.setChance=tempc;
	GameConfig.setChance=tempc;
	
	GameConfig.intRollPenalty=GUISettingss.rollPenalty=PlayerPrefs.GetInt("Penalty",0);
	// The penalty index selects a string in rollPenaltys, which is parsed into the penalty value.
	GameConfig.rollPenalty=int.Parse(GUISettingss.rollPenaltys[GUISettingss.rollPenalty]);
	
	
	bool tempss= PlayerPrefs.GetInt("ShowInstructions",1) ==1;
	GUISettingss.showInstructions=tempss;
	GameConfig.showInstructions=tempss;
	
	bool tempa= PlayerPrefs.GetInt("Animate",1) ==1;
	GUISettingss.introAnimation=tempa;
	GameConfig.introAnimation=tempa;
	
	bool temps= PlayerPrefs.GetInt("Shake",0) ==1;
	GUISettingss.cupShake=temps;
	GameConfig.cupShake=temps;
	
	bool tempf= PlayerPrefs.GetInt("FastThrow",0) ==1;
	GUISettingss.fastThrow=tempf;
	GameConfig.fastThrow=tempf;
	
	bool tempso= PlayerPrefs.GetInt("SplitScorecard",0) ==1;
	GUISettingss.splitScorecard=tempso;
	GameConfig.splitScorecard=tempso;

	bool tempsc= PlayerPrefs.GetInt("ConfirmationWindow",1) ==1;
	GUISettingss.confirmationWindow=tempsc;
	GameConfig.confirmationWindow=tempsc;

	bool tempr= PlayerPrefs.GetInt("FasterRender",0) ==1;
	GUISettingss.fasterRender=tempr;
	GameConfig.fasterRender=tempr;
	
	// The run counter is read, incremented and saved, so the first launch stores 1.
	Analytiks.runs=PlayerPrefs.GetInt("Runs",0);
        Analytiks.runs++;
        PlayerPrefs.SetInt("Runs",Analytiks.runs);
        // With no default given, a missing key reads as 0.
        Analytiks.totalsessions=PlayerPrefs.GetInt("TotalSessions");
        
	int defaultL=0;
	// TresDm builds default to language 5. The loop below replaces that with the index whose name
	// equals the system language, and a saved "Language" preference overrides both.
	if(appStore==AppStore.TresDm)
		defaultL=5;

	string systemL=Application.systemLanguage.ToString();
        
	for(var k=0; k<12; k++){
		if(LanguageManager.langNames[k]==systemL)
			defaultL=k;
	}

        GUISettingss.defaultLanguage=PlayerPrefs.GetInt("Language", defaultL);
		
	// One "name,version" line for each of the 12 languages.
	string defaultVersion ="Arabic,1\nChinese,1\nEnglish,1\nFrench,1\nGerman,1\nHindi,1\nItalian,1\nJapanese,1\nKorean,1\nPortuguese,1\nRussian,1\nSpanish,1";
        GUISettingss.langsVersions=PlayerPrefs.GetString("LangVersions",defaultVersion);
	
	// A stored value shorter than 50 characters is replaced by the default list.
	if(GUISettingss.langsVersions.Length<50)
		GUISettingss.langsVersions=defaultVersion;
	
	if(GUISettingss.langsVersions==null)
		GUISettingss.langsVersions=defaultVersion;
	theemail=PlayerPrefs.GetString("Email", string.Empty);
        thecode=PlayerPrefs.GetString("KeyCode", string.Empty);
	yield return new WaitForSeconds(1*Time.timeScale);
	
	// Emails of 6 characters or fewer skip every check and leave the game locked.
	if (theemail.Length>6){
		// The stored code is compared with codes generated from the email using three seeds in
		// turn ("Subscription", "PayPerPlay", then gameNameKEY). The first match decides which
		// server is asked and how its reply is read.
		string tecode=GUIAbout.generatePassword(theemail,"Subscription");
		WWW www = null;
		string[] partes=null;
		string ttlive=null;
		string ttdeco=null;
		string[] datos=null;
		
		// datos holds the candidate device identifiers; a reply counts as this machine when its
		// upper-cased value is in this list or equals the device unique identifier.
		if(mobile)
			datos=new string[1];
		else
			datos=MacFinder.GetMacAddress();	
        
		if(tecode==thecode){
	            	WWWForm form=new WWWForm();
	        	form.AddField("id", "null");
	            	form.AddField("Key", thecode);						
	            	www = new WWW(GUIAbout.thesaddress, form);
                	yield return www;
	       	    	if (!string.IsNullOrEmpty(www.error)){ 
    	            		theresult="Error"; 
        	        	}else{
                	    		theresult=www.text;
                    			if(theresult!=null && theresult!=string.Empty){
                        			// Removing "<br" and splitting on '>' turns a reply like
                        			// "<br>A<br>B<br>C" into ["", "A", "B", "C"]. Field 1 is the
                        			// bound identifier, field 2 the expiry and field 3 the status.
                        			theresult=theresult.Replace("<br",string.Empty);
                        			partes = theresult.Split(">"[0]);						
                       				theresult=partes[1];	
		       				ttlive=partes[2];	
                       				ttdeco=partes[3];										

                	    		}
                        	}
				// A null result gets one more request with the same form after a 2-second wait.
				if(theresult==null){
					www = new WWW(GUIAbout.thesaddress, form);
	       	    			yield return new WaitForSeconds(2*Time.timeScale);
                			yield return www;
	       	    	  		if (!string.IsNullOrEmpty(www.error)){ 
    	            				theresult="Error"; 
        	        		}else{
                	    			theresult=www.text;
                    				if(theresult!=null && theresult!=string.Empty){
                        				theresult=theresult.Replace("<br",string.Empty);
                        				partes = theresult.Split(">"[0]);						
                       					theresult=partes[1];	
		       					ttlive=partes[2];	
                       					ttdeco=partes[3];										

                	    			}
                        		}
				}

			
			// Outcomes: an empty reply means not registered, and "Error" asks to validate. A
			// matching identifier with status EXPIRED shows the expired message. With VALID it
			// unlocks the game and stores the expiry.
			if(theresult==string.Empty)			
				messageString=LanguageManager.GetText("IntroNotRegistered");
				
			if(theresult=="Error")			
				messageString=LanguageManager.GetText("IntroValidate");

			if(Containss(datos,theresult.ToUpper()) || theresult==SystemInfo.deviceUniqueIdentifier)
                		if(ttdeco=="EXPIRED")
					messageString=LanguageManager.GetText("IntroExpired");

			if(Containss(datos,theresult.ToUpper()) || theresult==SystemInfo.deviceUniqueIdentifier)
                		if(ttdeco=="VALID"){
					GUIAbout.unlocked=true;
					GUIAbout.expiration=ttlive;
				}
				
			// Any other non-empty identifier that is not "Unassigned" means the key belongs to
			// another computer.
			if(theresult!=null && theresult!="Error" && !Containss(datos,theresult.ToUpper()) && theresult!=SystemInfo.deviceUniqueIdentifier && theresult!=string.Empty && theresult!="Unassigned"){
				messageString=LanguageManager.GetText("IntroComputer");

			}
			Debug.Log("Subscription Unlocked: "+GUIAbout.unlocked);
		}else{
		        // Coins are reset first, so any check that does not match this device leaves zero.
		        GUIAbout.koins=0;
				
			string tecodep=GUIAbout.generatePassword(theemail,"PayPerPlay");		
			int ttcoins = default(int);
			if(tecodep==thecode){	
				WWWForm form=new WWWForm();
			        form.AddField("id", "null");
			        form.AddField("Key", thecode);						
			        www = new WWW(GUIAbout.thepaddress, form);
			        yield return www;
			        if (!string.IsNullOrEmpty(www.error)){ 
			            theresult="Error"; 
			        }else{
			            theresult=www.text;
			            if(theresult!=null && theresult!=string.Empty){
			                theresult=theresult.Replace("<br",string.Empty);
			                partes = theresult.Split(">"[0]);						
			                theresult=partes[1];	
					// Pay-per-play replies use field 1 as the bound identifier and field 2 as the
					// remaining coin count.
					ttcoins=int.Parse(partes[2]);										
			            }
    	            		}
			    	if(theresult==null){
			    	    	www = new WWW(GUIAbout.thepaddress, form);
			    	    	yield return new WaitForSeconds(2*Time.timeScale);
			    	    	yield return www;
			    		if (!string.IsNullOrEmpty(www.error)){ 
			    	    		theresult="Error"; 
			    		}else{
 			    	   		theresult=www.text;
			    			if(theresult!=null && theresult!=string.Empty){
			    	        		theresult=theresult.Replace("<br",string.Empty);
			    	        		partes = theresult.Split(">"[0]);						
			    	        		theresult=partes[1];	
			    				ttcoins=int.Parse(partes[2]);										
			    			}
			    		}
			    	}
                    
			    	if(theresult==string.Empty)			
			    		messageString=LanguageManager.GetText("IntroNotRegistered");
                
			    	if(theresult=="Error")			
			    		messageString=LanguageManager.GetText("IntroCoinsValidate");

			    	if(Containss(datos,theresult.ToUpper()) || theresult==SystemInfo.deviceUniqueIdentifier)
			    		GUIAbout.koins=ttcoins;
				
			    	// On a matching device, a count below 1 shows the coins-finished message and
			    	// clears the coins set just above.
			    	if(Containss(datos,theresult.ToUpper()) || theresult==SystemInfo.deviceUniqueIdentifier)
			    		if(ttcoins<1){
						messageString=LanguageManager.GetText("IntroCoinsFinished");
			                   	GUIAbout.koins=0;
					}
                
			    	if(theresult!=null && theresult!="Error" && !Containss(datos,theresult.ToUpper()) && theresult!=SystemInfo.deviceUniqueIdentifier  && theresult!=string.Empty && theresult!="Unassigned")
			    		messageString=LanguageManager.GetText("IntroComputer");

				Debug.Log("Koins Unlocked: "+GUIAbout.koins);
			}else{
				// Fallback: the code is checked against the plain game key.
				string tKey=GUIAbout.generatePassword(theemail,gameNameKEY);			
		        	// A mismatch locks the game; the message is shown only when the store is not
		        	// handled through unibill.
		        	if (tKey!=thecode){
		            		GUIAbout.unlocked=false;
			    		if(!GUIAbout.unibill)			
		            			messageString=LanguageManager.GetText("IntroEmailKeyCode");
			    	}else{
		            		// The dashboard player unlocks without contacting the server.
		            		if(Application.platform==RuntimePlatform.OSXDashboardPlayer){
		                		GUIAbout.unlocked=true;
		            		}else{	
					WWWForm form=new WWWForm();
				        form.AddField("id", "null");
					form.AddField("Game", gameNameKEY);
			        	form.AddField("Key", thecode);			
			        	// This request also sends the game name, and the reply is used whole,
			        	// without splitting.
			        	www = new WWW(GUIAbout.themaddress, form);
		                	yield return www;
				
		            			if (!string.IsNullOrEmpty(www.error)){ 
		            			    theresult="Error"; 
		            			}else{
		            			    theresult=www.text;
					}
				
					if(theresult==null){
						www = new WWW(GUIAbout.themaddress, form);
						yield return new WaitForSeconds(2*Time.timeScale);
						yield return www;
				
		            				if (!string.IsNullOrEmpty(www.error)){ 
		            				    theresult="Error"; 
		            				}else{
		            				    theresult=www.text;
						}
					}
				
			        	if(theresult==string.Empty){
						messageString=LanguageManager.GetText("IntroNotRegistered");
						GUIAbout.unlocked=false;
					}
				
			        	// In this branch a network error leaves the game unlocked.
			        	if(theresult=="Error"){
						GUIAbout.unlocked=true;
					}
				
			        	if(Containss(datos,theresult.ToUpper()) || theresult==SystemInfo.deviceUniqueIdentifier){
						GUIAbout.unlocked=true;
					}
			        	
			        	// A reply naming a different, assigned machine relocks the game even if an
			        	// earlier step unlocked it.
			        	if(theresult!=null && theresult!="Error" && !Containss(datos,theresult.ToUpper()) && theresult!=SystemInfo.deviceUniqueIdentifier && theresult!=string.Empty && theresult!="Unassigned"){
		        	    		messageString=LanguageManager.GetText("IntroComputer");
			            		GUIAbout.unlocked=false;
					} 
		        	}
		        }	             	
		}	
		}
	}else{	
		GUIAbout.unlocked=false;
	}

        // Only builds with no store read the published version files; if a download fails, the
        // local value set earlier stays.
        if(appStore==AppStore.None){
            WWW wwww =new WWW("http://www.quabetix.com/"+gameNameURL+"/downloads/version.txt");
            yield return wwww;
            if (string.IsNullOrEmpty(wwww.error)){ 
                publishedversion=wwww.text;
            }

            wwww =new WWW("http://www.quabetix.com/"+gameNameURL+"/downloads/mayorversion.txt");
            yield return wwww;
            if (string.IsNullOrEmpty(wwww.error)){ 
                publmayorversion=wwww.text;
            }
        }
        
	// Lets Update leave the scene once the audio and language loading are also done.
	allchecks=true;
        yield return null; 	

    }
    
    public virtual void OnGUI(){        
	int widthF=Screen.width;
	int heightF=Screen.height;
   
	// On screens narrower than widthLimit, the GUI matrix scales everything by Screen.width /
	// widthLimit and layout uses a virtual width of widthLimit. For example, a 400x300 screen with
	// a limit of 800 is scaled by 0.5 and laid out as 800x600.
	if(Screen.width< GUISettingss.widthLimit){
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.AngleAxis(0,new Vector3(0,1,0)), new Vector3(1.0f* Screen.width / GUISettingss.widthLimit,1.0f* Screen.width/GUISettingss.widthLimit, 1));         
		widthF=GUISettingss.widthLimit;
		heightF=GUISettingss.widthLimit*Screen.height/Screen.width;
	}

       	// The label alignment is centred for the message and reset to UpperLeft at the end,
       	// because the skin's label style is shared.
       	GUI.skin = skinrest;
        GUI.skin.label.alignment= TextAnchor.UpperCenter;           
        GUI.Label(new Rect((widthF/2)-200,  heightF*0.1f,  400,  50), messageString);   
        
	// The button appears only in store-less builds whose fetched major version text differs from
	// the local one.
	if(appStore==AppStore.None)
	if(publmayorversion!=mayorversion)
        if(GUI.Button(new Rect((widthF/2)-130,  heightF-80,  260,  60), LanguageManager.GetText("Download New Version"))){           
                // Each desktop platform opens its own archive, with Linux using Shell.shell and
                // xdg-open; on any other platform the button does nothing.
                if(Application.platform==RuntimePlatform.OSXPlayer)
                    Application.OpenURL("https://www.quabetix.com/"+gameNameURL+"/downloads/MacOSX/"+gameNameZIP+".zip");
                if(Application.platform==RuntimePlatform.WindowsPlayer)
                    Application.OpenURL("https://www.quabetix.com/"+gameNameURL+"/downloads/Windows/"+gameNameZIP+".zip");
                if(Application.platform==RuntimePlatform.LinuxPlayer)
                    Shell.shell("xdg-open","https://www.quabetix.com/"+gameNameURL+"/downloads/Linux/"+gameNameZIP+".zip");
        }
        GUI.skin.label.alignment= TextAnchor.UpperLeft;
    }
        
    public virtual void Update(){
        // Normal exit: TresDm builds that are still locked go to "About", and all others go to
        // "Game".
        if(GetComponent<AudioSource>().isPlaying==false && allchecks==true && LanguageManager.allDone==true)
	if(appStore==AppStore.TresDm && GUIAbout.unlocked==false)
        Application.LoadLevel("About");
	else
	Application.LoadLevel("Game");

        // Timeout after 15 seconds multiplied by timeScale. Unlocking is recomputed from the game
        // key alone, so subscription and coin results are not used on this path.
        if(Time.time>15*Time.timeScale){
            GUIAbout.unlocked=false;
            if(theemail.Length>6){
                string tecode=GUIAbout.generatePassword(theemail,gameNameKEY);
                if(tecode==thecode){
                    GUIAbout.unlocked=true; 
                }
            }else{ 
                GUIAbout.unlocked=false;
            }    
	if(appStore==AppStore.TresDm && GUIAbout.unlocked==false)
        Application.LoadLevel("About");
	else
	Application.LoadLevel("Game");
  	  }
      }
	
	/// <summary>
	/// Linear scan that reports whether any element equals the word; an empty array gives false.
	/// </summary>
	public virtual bool Containss(string[] arreglo, string palabra){
		var elsi=false;
		for (var cic1=0; cic1< arreglo.Length; cic1++){
			if(arreglo[cic1]==palabra)
				elsi=true;
		}
		return elsi;
	}
    
}
