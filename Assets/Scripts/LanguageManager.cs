using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LanguageManager : MonoBehaviour{
    
    //Order of the flags in Settings; the names are compared with Application.systemLanguage
    [System.NonSerialized] public static string[] langNames = new string[]{"English","Spanish","French","German","Italian","Chinese","Japanese","Korean","Portuguese","Russian","Arabic","Hindi"};
    [System.NonSerialized] public static bool allDone = false;
    private static Dictionary<string,string> texts = new Dictionary<string,string>();

    public virtual IEnumerator Start(){
	//PlayIntroSound sets the saved or system language first
	while(GUISettingss.langsVersions==null)
		yield return null;
	yield return StartCoroutine(LoadLanguage(GUISettingss.defaultLanguage));
    }

    //StreamingAssets/Languages/<Name>.txt: key=text lines, \n for a line break
    public static IEnumerator LoadLanguage(int language){
	allDone=false;
	WWW www = new WWW("file://"+Application.streamingAssetsPath+"/Languages/"+langNames[language]+".txt");
	yield return www;
	Dictionary<string,string> loaded = new Dictionary<string,string>();
	foreach(string line in www.text.Split('\n')){
		int separator=line.IndexOf('=');
		if(separator>0)
			loaded[line.Substring(0,separator)]=line.Substring(separator+1).TrimEnd('\r').Replace("\\n","\n");
	}
	texts=loaded;
	allDone=true;
    }

    public static string GetText(string key){
	string text;
	if(texts.TryGetValue(key, out text))
		return text;
	return key;
    }
}
