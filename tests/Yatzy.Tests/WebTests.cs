using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WebTests : GameTest
{
	static readonly string www = Path.Combine(Host.Root, "stubs/www");
	string Songs => Path.Combine(GameFolder, "Songs");
	static AudioSource Music => Object("Music").GetComponent<AudioSource>();

	static T Served<T>(Func<T> run)
	{
		var server = new WebServer(Port, www);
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
		Served(() =>
		{
			Host.Start();
			Run("wait 2", "click \"Download New Version\"");
			Assert.Equal("http://www.quabetix.com/Yatzy/downloads/Linux/Yatzy.zip\n", File.ReadAllText(Path.Combine(Home, "browser.txt")));
			Run("wait 6", "click \"Settings\"", "wait 0.5");
			Assert.False(Shows("Download New Version"));
			Run("size 1024 768", "wait 0.1");
			return Assert.IsType<GUIControl>(Control("Download New Version"));
		});
	}
}
