using System;using System.Collections;using System.IO;using UnityEngine;
[System.Serializable]
public class Analytiks : MonoBehaviour
	{
		[System.NonSerialized]
		public static int totalsessions;	
		[System.NonSerialized]
		public static int session = 1;	
		[System.NonSerialized]
		public static int runs;	
		[System.NonSerialized]
		public static string gameName = "Yatzy";
		[System.NonSerialized]
		public static string logDate;
		[System.NonSerialized]
		public static string timeZone;
		[System.NonSerialized]
		public static bool uploadOk;
		[System.NonSerialized]
		public static string logspath;
		[System.NonSerialized]
		public static string separator;
		
		public virtual void Start()
		{
			separator = "/";			
			// Log System
			if (Application.platform == RuntimePlatform.OSXEditor){
				logspath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Library/Application Support/quabeTix Games/"+gameName+"/Logs";
				if (!Directory.Exists(logspath))
					Directory.CreateDirectory(logspath);
			}
			
			if (Application.platform == RuntimePlatform.OSXPlayer){
				logspath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Library/Application Support/quabeTix Games/"+gameName+"/Logs";
				if (!Directory.Exists(logspath))
					Directory.CreateDirectory(logspath);
			}
			
			if (Application.platform == RuntimePlatform.IPhonePlayer){
				logspath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Library/Caches")+"/"+gameName+"/Logs";
				if (!Directory.Exists(logspath))
					Directory.CreateDirectory(logspath);
			}
			
			if (Application.platform == RuntimePlatform.Android){
				logspath = Application.persistentDataPath+"/Logs";
				if (!Directory.Exists(logspath))
					Directory.CreateDirectory(logspath);
			}
			
			if (Application.platform == RuntimePlatform.WindowsPlayer){
				string logspath1 = Application.dataPath;
				logspath1 = logspath1.Replace("/","\\");
				logspath = logspath1+"\\Logs";
				separator = "\\";
				Directory.CreateDirectory(logspath);
			}
			
			if (Application.platform == RuntimePlatform.LinuxPlayer){
				logspath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Library/Application Support/quabeTix Games/"+gameName+"/Logs";
				if (!Directory.Exists(logspath))
					Directory.CreateDirectory(logspath);
			}
			
			
			runs = PlayerPrefs.GetInt("Runs", 0);
			StartCoroutine(LogEvent("Start Game"));
			StartCoroutine(reportDevice());
		}
		
		public static IEnumerator reportDevice ()
		{	
			logDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (logspath != null)
				File.AppendAllText(logspath+separator+gameName+".log", logDate+" Device: "+Application.platform+" "+SystemInfo.deviceUniqueIdentifier+Environment.NewLine);
			yield break;
		}	
		
		public static IEnumerator LogEvent (string @event)
		{	
			logDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (logspath != null)
				File.AppendAllText(logspath+separator+gameName+".log", logDate+" "+@event+" Runs: "+runs+" Session: "+session+Environment.NewLine);
			yield break;
		}
	}
