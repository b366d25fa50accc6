/*
 * Plays background music that survives scene loads. It fetches a base URL and a song list, picks
 * random unplayed songs, and plays each from a download or a cached copy. PlaySongs coordinates
 * the other coroutines through status: empty means busy, and the other values are "failed",
 * "loaded", "downloading" (clip ready) and "playing". If the list fetch fails or times out, the
 * player goes offline and uses the saved songs.txt and cached files. Cached songs are stored with
 * every byte inverted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class bi : MonoBehaviour
{
	private string song;
	private float tduration;
	private string status;
	/// <summary>
	/// Lines chosen in the current cycle, checked by played and cleared once all have been used.
	/// </summary>
	private UnityScript.Lang.Array playedSongs;
	private WWW www;
	private string songfilename;
	private string songspath;
	/// <summary>
	/// Separator used to build file paths, a backslash only on the Windows player.
	/// </summary>
	private string separator;
	private bool offline;
	private string songs;
	private string theurl;
	private string ext;
	private string audioURL;
	private string songsURL;
	private string gameName;
	[NonSerialized]
	public static bool paused;

	public bi()
	{
		this.status = string.Empty;
		this.playedSongs = new UnityScript.Lang.Array();
		this.songs = string.Empty;
		this.gameName = "Yatzy";
	}

	public virtual void Awake()
	{
		// Keeping the object across scene loads lets the music continue while levels change.
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
		// Mobile platforms use mp3 files, and every other platform uses ogg.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			ext = ".mp3";
			audioURL = "http://media.example/audio/yyatzyurl.txt";
			songsURL = "http://media.example/audio/yatzysongs.txt";
		}
		else
		{
			ext = ".ogg";
			audioURL = "http://media.example/audio/yatzyurl.txt";
			songsURL = "http://media.example/audio/yatzysongs.txt";
		}
	}

	public virtual void Start()
	{
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			// Each platform block picks a songs folder and creates it if it is missing; any other
			// platform leaves songspath unset.
			songspath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/Library/Application Support/quabeTix Games/" + this.gameName + "/Songs";
			if (!Directory.Exists(this.songspath))
			{
				Directory.CreateDirectory(this.songspath);
			}
		}
		this.offline = false;
		this.separator = "/";
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			this.songspath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/Library/Application Support/quabeTix Games/" + this.gameName + "/Songs";
			if (!Directory.Exists(this.songspath))
			{
				Directory.CreateDirectory(this.songspath);
			}
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			this.songspath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Library/Caches") + "/" + this.gameName + "/Songs";
			if (!Directory.Exists(this.songspath))
			{
				Directory.CreateDirectory(this.songspath);
			}
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			this.songspath = Application.persistentDataPath + "/Songs";
			if (!Directory.Exists(this.songspath))
			{
				Directory.CreateDirectory(this.songspath);
			}
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			string dataPath = Application.dataPath;
			dataPath = dataPath.Replace("/", "\\");
			this.songspath = dataPath + "\\Songs";
			this.separator = "\\";
			// CreateDirectory does nothing for an existing folder, so no Exists check is needed
			// before the folder is marked hidden.
			Directory.CreateDirectory(this.songspath);
			File.SetAttributes(this.songspath, File.GetAttributes(this.songspath) | FileAttributes.Hidden);
		}
		if (Application.platform == RuntimePlatform.LinuxPlayer)
		{
			this.songspath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/Library/Application Support/quabeTix Games/" + this.gameName + "/Songs";
			if (!Directory.Exists(this.songspath))
			{
				Directory.CreateDirectory(this.songspath);
			}
		}
		this.StartCoroutine_Auto(this.PlaySongs());
	}

	public virtual IEnumerator PlaySongs()
	{
		while (Application.loadedLevelName == "Splash")
		{
			yield return new WaitForSeconds(1f * Time.timeScale);
		}
		this.StartCoroutine_Auto(this.GetSongsInfo());
		float starttime = Time.time;
		// Waits up to 10 s×timeScale for GetSongsInfo to set status. A failure or timeout switches
		// to offline mode, which reads the saved list and cached files.
		while (this.status == string.Empty && Time.time - starttime < 10f * Time.timeScale)
		{
			yield return null;
		}
		if (this.status == "failed" || Time.time - starttime >= 10f * Time.timeScale)
		{
			this.offline = true;
		}
		this.StartCoroutine_Auto(this.GetNewSong());
		// GetNewSong clears status first, so this waits for its result.
		while (this.status == string.Empty)
		{
			yield return null;
		}
		if (this.status != "failed")
		{
			while (true)
			{
				// After a ready clip has waited 3 s, it plays only while background volume is
				// above zero, then waits the listed duration before fetching the next song.
				// Setting "playing" stops this branch from repeating; at zero volume, status stays
				// "downloading" and the check repeats.
				if (this.song != string.Empty && this.GetComponent<AudioSource>().clip.isReadyToPlay && this.status == "downloading")
				{
					yield return new WaitForSeconds(3f * Time.timeScale);
					if (GUISettingss.volumeBG > 0f)
					{
						this.GetComponent<AudioSource>().Play();
						this.status = "playing";
						yield return new WaitForSeconds(this.tduration * Time.timeScale);
						this.StartCoroutine_Auto(this.GetNewSong());
					}
				}
				yield return null;
			}
		}
		yield break;
	}

	public virtual void Update()
	{
		// Volume follows the setting live only in the Settings scene; elsewhere it is set when a
		// clip loads. It is half the setting, so 0.8 gives 0.4.
		if (Application.loadedLevelName == "Settings")
		{
			this.GetComponent<AudioSource>().volume = GUISettingss.volumeBG * 0.5f;
		}
	}

	public virtual IEnumerator GetSongsInfo()
	{
		this.song = string.Empty;
		this.songfilename = string.Empty;
		this.tduration = 0f;
		// The first response is the base URL songs download from, and the second is the song list.
		// An error in either, or an empty list, sets "failed".
		WWW urlsongs = new WWW(this.audioURL);
		yield return urlsongs;
		if (!string.IsNullOrEmpty(urlsongs.error))
		{
			this.status = "failed";
		}
		else
		{
			this.theurl = urlsongs.text;
			WWW getsongs = new WWW(this.songsURL);
			yield return getsongs;
			if (!string.IsNullOrEmpty(getsongs.error))
			{
				this.status = "failed";
			}
			else
			{
				this.songs = getsongs.text;
				// The saved copy of the list is what offline mode reads later.
				File.WriteAllBytes(this.songspath + this.separator + "songs.txt", getsongs.bytes);
				if (this.songs == string.Empty)
				{
					this.status = "failed";
				}
				else
				{
					this.status = "loaded";
				}
			}
		}
	}

	public virtual IEnumerator GetNewSong()
	{
		this.status = string.Empty;
		if (this.offline)
		{
			// Offline play needs songs.txt plus at least three files in the folder, songs.txt
			// included.
			if (!File.Exists(this.songspath + this.separator + "songs.txt"))
			{
				this.status = "failed";
				yield break;
			}
			this.www = new WWW("file://" + this.songspath + this.separator + "songs.txt");
			yield return this.www;
			this.songs = this.www.text;
			if (Directory.GetFiles(this.songspath).Length < 3)
			{
				this.status = "failed";
				yield break;
			}
		}
		// Each line is comma-separated, with field 0 the name (its spaces removed give the file
		// name) and field 2 the duration. Duplicate lines count once in distinctLines, since
		// played keeps any line from being stored twice.
		string[] lines = this.songs.Split('\n');
		int distinctLines = new HashSet<string>(lines).Count;
		string line = lines[UnityEngine.Random.Range(0, lines.Length)];
		string[] fields = line.Split(',');
		string baseName = fields[0].Replace(" ", string.Empty);
		this.songfilename = baseName + this.ext;
		// Redraws until a line is unplayed, has at least three fields and, when offline, has a
		// cached file. For a list "a,x,120\nb,x,90\n", the empty last line has one field, so it is
		// marked played and redrawn.
		while (this.played(line) || fields.Length < 3 || (this.offline && !File.Exists(this.SongFilePath())))
		{
			// A line that can't be played counts as played; once every line has, the list starts again.
			if (!this.played(line))
			{
				this.playedSongs.Add(line);
			}
			if (distinctLines == this.playedSongs.length)
			{
				this.playedSongs.Clear();
			}
			line = lines[UnityEngine.Random.Range(0, lines.Length)];
			fields = line.Split(',');
			baseName = fields[0].Replace(" ", string.Empty);
			this.songfilename = baseName + this.ext;
			yield return null;
		}
		this.playedSongs.Add(line);
		if (lines.Length == this.playedSongs.length)
		{
			this.playedSongs.Clear();
		}
		// The raw name, spaces kept, is stored; PlaySongs only checks that it is not empty.
		this.song = fields[0];
		if (fields.Length < 3)
		{
			yield break;
		}
		// The parsed duration is how many seconds PlaySongs waits before fetching the next song.
		this.tduration = UnityBuiltins.parseInt(fields[2]);
		// An uncached song is downloaded and played from memory while SaveSong writes the cached
		// copy. A cached song is inverted back, written to a temporary file, loaded from there and
		// then deleted.
		if (!File.Exists(this.SongFilePath()))
		{
			this.www = new WWW(this.theurl + this.songfilename);
			yield return this.www;
			this.StartCoroutine_Auto(this.SaveSong());
		}
		else
		{
			this.www = new WWW("file://" + this.SongFilePath());
			yield return this.www;
			byte[] bytes = this.www.bytes;
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (byte)~bytes[i];
			}
			File.WriteAllBytes(this.songspath + this.separator + "Temp" + this.ext, bytes);
			this.www = new WWW("file://" + this.songspath + this.separator + "Temp" + this.ext);
			yield return this.www;
			File.Delete(this.songspath + this.separator + "Temp" + this.ext);
		}
		// The clip is created as streamed, in the format that matches the platform extension.
		if (this.ext == ".mp3")
		{
			this.GetComponent<AudioSource>().clip = this.www.GetAudioClip(false, true, AudioType.MPEG);
		}
		else if (this.ext == ".ogg")
		{
			this.GetComponent<AudioSource>().clip = this.www.GetAudioClip(false, true, AudioType.OGGVORBIS);
		}
		else
		{
			yield break;
		}
		this.GetComponent<AudioSource>().volume = GUISettingss.volumeBG * 0.5f;
		// "downloading" tells PlaySongs the clip is assigned and can be checked for readiness.
		this.status = "downloading";
	}

	private string SongFilePath()
	{
		// GetFileName strips any directory parts in the list's name, so the file always resolves
		// inside songspath.
		return this.songspath + this.separator + Path.GetFileName(this.songfilename);
	}

	public virtual bool played(object line)
	{
		// object.Equals compares the stored strings by content, so an identical line read again
		// counts as played.
		bool found = false;
		for (int i = 0; i < this.playedSongs.length; i++)
		{
			if (object.Equals(this.playedSongs[i], line))
			{
				found = true;
			}
		}
		return found;
	}

	/// <summary>
	/// Inverting each byte a second time restores the original. That is why this transform matches
	/// the one GetNewSong applies to read cached files, and the file is written only when the
	/// download had no error.
	/// </summary>
	public virtual IEnumerator SaveSong()
	{
		while (!this.www.isDone)
		{
			yield return new WaitForSeconds(0.5f * Time.timeScale);
		}
		byte[] bytes = this.www.bytes;
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = (byte)~bytes[i];
		}
		if (string.IsNullOrEmpty(this.www.error))
		{
			File.WriteAllBytes(this.SongFilePath(), bytes);
		}
		else
		{
			Debug.Log("Error: " + this.www.error);
		}
	}
}
