using UnityEngine;
using Xunit;

public class AboutTests : GameTest
{
	static void Register(string email, string code)
	{
		Run("click \"About\"", "wait 0.5");
		Run($"click {After("Email").rect.center.x:0} {After("Email").rect.center.y:0}", "type " + email);
		Run($"click {After("Key Code").rect.center.x:0} {After("Key Code").rect.center.y:0}", "type " + code, "click \"Register\"");
	}

	[Fact]
	public void AboutShowsTheVersionAndNotRegisteredAtAFirstStart()
	{
		Start();
		Run("click \"About\"", "wait 0.5");
		Assert.True(Shows("Version: 2.0.0.0") && Shows("Not Registered"));
	}

	[Fact]
	public void AMadeUpKeyIsSavedRefusedAndTheNextStartStaysLocked()
	{
		Start();
		Register("someone@example.com", "1234-5678");
		Assert.Equal("someone@example.com", Pref("Email"));
		Assert.Equal("1234-5678", Pref("KeyCode"));
		Assert.True(Shows("The email or the key code is not valid."));
		Fresh();
		Host.Start();
		Run("wait 2");
		Assert.True(Shows("The email or the key code is not valid."));
		Run("wait 6");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(GUIAbout.unlocked);
		Run("click \"About\"", "wait 0.5");
		Assert.True(Shows("Not Registered"));
	}

	[Fact]
	public void RegisteringWithNoEmailUnlocksNothing()
	{
		Start();
		Register("", "1234-5678");
		Assert.Equal("", Pref("Email"));
		Restart();
		Assert.False(GUIAbout.unlocked);
		Assert.Equal(0, GUIAbout.koins);
	}

	[Fact]
	public void AnUnregisteredPlayerIsSentToAboutOnceTheTurnPassesFive()
	{
		Start("PlayMode=0", "NumPlayers=1", "NumComp=0", "FastThrow=1", "ConfirmationWindow=0", "Animate=0", "ShowInstructions=0");
		foreach (string row in new[] { "Ones", "Twos", "Threes", "Fours", "Fives" })
		{
			Assert.Equal("Game", Application.loadedLevelName);
			Run("click @Cup", "wait 3");
			ClickCell(row);
			Run("wait 1");
		}
		Assert.Equal("About", Application.loadedLevelName);
	}
}
