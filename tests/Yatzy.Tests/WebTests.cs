using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WebTests : GameTest
{
	static readonly string www = Path.Combine(Host.Root, "stubs/www");
	string Songs => Path.Combine(GameFolder, "Songs");
	static AudioSource Music => Object("Music").GetComponent<AudioSource>();

	static T Served<T>(Func<T> run, string root = null)
	{
		var server = new WebServer(Port, root ?? www);
		try { return run(); }
		finally { server.Stop(); }
	}

	[Fact]
	public void MusicIsDownloadedCachedInvertedAndPlayedOneSongAfterAnother()
	{
		string first = Served(() =>
		{
			Start("Animate=0");
			Run("wait 4");
			Assert.True(Music.isPlaying);
			Assert.Equal(0.125f, Music.volume);
			string song = Music.clip.name;
			byte[] served = File.ReadAllBytes(Path.Combine(www, "media.example/audio/songs", song));
			Assert.Equal(served.Select(b => (byte)~b), File.ReadAllBytes(Path.Combine(Songs, song)));
			Assert.Equal(File.ReadAllText(Path.Combine(www, "media.example/audio/yatzysongs.txt")), File.ReadAllText(Path.Combine(Songs, "songs.txt")));
			Run("wait 16");
			Assert.True(Music.isPlaying);
			Assert.NotEqual(song, Music.clip.name);
			return song;
		});
		Restart();
		Run("wait 4");
		Assert.True(Music.isPlaying);
		Assert.Equal(3, Directory.GetFiles(Songs).Length);
		Assert.True(SongsLoaded(40) > 2);
	}

	// The songs loaded one after another over the next seconds.
	static int SongsLoaded(int seconds)
	{
		var clips = new HashSet<AudioClip>();
		for (int second = 0; second < seconds; second++)
		{
			Run("wait 1");
			clips.Add(Music.clip);
		}
		return clips.Count(clip => clip != null);
	}

	[Fact]
	public void ALineOfTheSongListThatIsNoSongIsPassedOver()
	{
		string audio = Path.Combine(Home, "www/media.example/audio");
		Directory.CreateDirectory(Path.Combine(audio, "songs"));
		File.Copy(Path.Combine(www, "media.example/audio/yatzyurl.txt"), Path.Combine(audio, "yatzyurl.txt"));
		File.Copy(Path.Combine(www, "media.example/audio/songs/LuckyRoll.ogg"), Path.Combine(audio, "songs/LuckyRoll.ogg"));
		File.WriteAllText(Path.Combine(audio, "yatzysongs.txt"), "Lucky Roll,Dice Band,8\n");
		int loaded = Served(() =>
		{
			Start("Animate=0");
			return SongsLoaded(25);
		}, Path.Combine(Home, "www"));
		Assert.True(loaded > 1);
	}

	[Fact]
	public void WithTheServerDownAndNothingCachedTheGamePlaysOnQuietly()
	{
		Start("Animate=0", "ShowInstructions=0");
		Run("wait 12", "click @Cup", "wait 6");
		Assert.False(Music.isPlaying);
		Assert.Equal(1, Find<GameRules>().numRolls);
	}

	[Fact]
	public void ANewerVersionOffersTheDownloadThatOpensInTheBrowser()
	{
		string opened = Served(() =>
		{
			Host.Start();
			Run("wait 2", "click \"Download New Version\"");
			Assert.Equal("https://www.quabetix.com/Yatzy/downloads/Linux/Yatzy.zip\n", File.ReadAllText(Path.Combine(Home, "browser.txt")));
			Run("wait 6", "click \"Settings\"", "wait 0.5");
			Assert.False(Shows("Download New Version"));
			Run("size 1024 768", "wait 0.1", "click \"Download New Version\"");
			return File.ReadAllText(Path.Combine(Home, "browser.txt"));
		});
		Assert.EndsWith("\nhttps://www.dicegames.example/Yatzy/downloads/Linux/Yatzy.zip\n", opened);
	}
}
