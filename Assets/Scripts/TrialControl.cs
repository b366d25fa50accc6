/*
 * Checks trial credit once per level: after five seconds and five turns, an unlocked game or one
 * with credit may go on, and otherwise the "About" scene loads. With credit not yet charged, a
 * coroutine posts the stored key to one address and parses an identifier and a credit count from
 * the reply. It matches that identifier against this machine, then posts to a second address to
 * spend one credit, updating GUIAbout's shared counters and playing a sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrialControl : MonoBehaviour
{
	bool firstpass;
	public AudioClip koinClip;
	// Use this for initialization
	public void Start ()
	{
		firstpass=true;
		// Cleared each level, so each level can spend one credit.
		GUIAbout.coincharged=false;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(firstpass && Time.timeSinceLevelLoad>5 && GameConfig.currentTurn>5)
		{
			firstpass=false;
			if(GUIAbout.unlocked || GUIAbout.koins>0)
			{
				if(!GUIAbout.coincharged && GUIAbout.koins>0)
					StartCoroutine(checkPPPRegister());
			}
			else
				Application.LoadLevel("About");
		}	
	}	

	public IEnumerator checkPPPRegister()
	{
		int tempkoins=0;
		string theresult=string.Empty;
		WWWForm myform = new WWWForm();
		myform.AddField( "id", "null" );				
		myform.AddField( "Key", PlayerPrefs.GetString("KeyCode", string.Empty) );
		WWW macaddress_post = new WWW(GUIAbout.thepaddress,myform);
		yield return macaddress_post;
		if (!string.IsNullOrEmpty(macaddress_post.error)) 
			theresult="Error";
		else
		{
			theresult=macaddress_post.text;
			if(theresult!=null && theresult!=string.Empty)
			{
				theresult=theresult.Replace("<br", string.Empty);
				string[] lines;
				// The reply is split on '>' after removing "<br": "a<br>ID<br>5" becomes "a",
				// "ID", "5", so element 1 is the identifier and element 2 the count.
				lines=theresult.Split(">"[0]);
				theresult=lines[1];
				tempkoins=UnityScript.Lang.UnityBuiltins.parseInt(lines[2]);
			}
		}
		// Retried once after two seconds when no text was read.
		if(theresult==null)
		{
			yield return new WaitForSeconds(2);
			macaddress_post = new WWW(GUIAbout.thepaddress,myform);
			yield return macaddress_post;
			if (!string.IsNullOrEmpty(macaddress_post.error)) 
				theresult="Error";
			else
			{
				theresult=macaddress_post.text;
				if(theresult!=null && theresult!=string.Empty)
				{
					theresult=theresult.Replace("<br", string.Empty);
					string[] lines;
					lines=theresult.Split(">"[0]);
					theresult=lines[1];
					tempkoins=UnityScript.Lang.UnityBuiltins.parseInt(lines[2]);
				}
			}
		}
		if(theresult=="Error")
			GUIAbout.koins=0;
		
		string[] themacaddress;
		// On mobile the array holds a single null, so only the device identifier can match.
		if(PlayIntroSound.mobile)
			themacaddress=new string[1];
		else
			themacaddress=MacFinder.GetMacAddress();
		if(
			Containss(themacaddress,theresult.ToUpper()) ||
			theresult==SystemInfo.deviceUniqueIdentifier
			)
		{
			if(tempkoins<1)
				GUIAbout.koins=0;
			else
			{
				WWWForm myform2 = new WWWForm();
				myform2.AddField( "id", "null" );				
				myform2.AddField( "Key", PlayIntroSound.thecode );
				
				WWW macaddress_post2 = new WWW(GUIAbout.theppaddress,myform2);
				
				yield return macaddress_post2;
				
				if (string.IsNullOrEmpty(macaddress_post2.error)) 
				{
					// Credit is lowered only after the second request returns without error, e.g.
					// 3 becomes 2.
					GUIAbout.koins=tempkoins-1;
					GUIAbout.coincharged=true;
					GetComponent<AudioSource>().clip = koinClip;
					GetComponent<AudioSource>().volume=GUISettingss.volumeFX;
					GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	/// <summary>
	/// Scans every element and returns true if any equals the word; an empty array gives false.
	/// </summary>
	public bool Containss(string[] arreglo, string palabra)
	{
		bool encontro=false;
		for(var i=0; i<arreglo.Length;i++)
			if(arreglo[i] == palabra)
				encontro=true;
		return encontro;
	}
}
