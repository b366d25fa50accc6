using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TheSplashFliesTheCameraDropsTheCubesAndStartsTheSavedGame()
	{
		Prefs("NumPlayers=3", "Hints=1");
		Host.Start();
		Run("wait 2");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.NotEqual(new Vector3(0, 1.48f, -1), Camera.main.transform.position);
		Assert.True(Object("Cube 1").transform.position.y > 1);
		Run("wait 3");
		Assert.Equal(0.075f, Object("Cube 1").transform.position.y, 3);
		Assert.False(GUIAbout.unlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Runs"));
		Run("wait 2.5");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(Shows("P3") && !Shows("P4") && GameConfig.showHints);
	}

	[Fact]
	public void TheNavigationBarOpensEachScreenAndLeavingSettingsForTheGameSaves()
	{
		Start("Animate=0");
		Run("wait 1", "click \"New Game\"");
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		foreach (string screen in new[] { "Instructions", "About", "Settings" })
		{
			Run($"click \"{screen}\"", "wait 0.5");
			Assert.Equal(screen, Application.loadedLevelName);
		}
		Run("click \"Show Hints\"", "click \"Game\"", "wait 0.5");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("0", Pref("Hints"));
	}

	[Fact]
	public void QuittingSavesEverySetting()
	{
		Start();
		Run("click \"Settings\"", "wait 1", "click \"Fast Throw\"", "quit");
		Assert.True(Engine.hasQuit);
		Assert.Equal("1", Pref("FastThrow"));
		Assert.Equal("0", Pref("Shake"));
	}

	[Fact]
	public void TheStyleButtonsChangeThePreviewAndThenTheGame()
	{
		Start("Animate=0");
		Run("click \"Settings\"", "wait 1", "click \"Arrow Left\"", "wait 2");
		Run("click \"Dice\"", "click \"Dice\"", "click \"Cup\"", "click \"Table\"", "wait 0.1");
		Assert.Equal("Dice Black", Object("Preview Dice").GetComponent<Renderer>().material.name);
		Assert.Equal("Cup Contemporary", Object("Preview Cup").GetComponent<Renderer>().material.name);
		Assert.Equal("Table Red", Object("Preview Table").GetComponent<Renderer>().material.name);
		Run("click \"Game\"", "wait 0.5");
		Assert.Equal("Dice Black", Object("Dice 3").GetComponent<Renderer>().material.name);
		Assert.Equal("Cup Contemporary", Object("Cup").GetComponent<Renderer>().material.name);
		Assert.Equal("Table Red", Object("Table").GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void SettingsGroupsMoveWithTheArrowsTheKeysAndTheWheel()
	{
		Start();
		Run("click \"Settings\"", "wait 2");
		Assert.StartsWith("refused", Run("click \"Dice\""));
		Run("key left", "wait 2");
		Assert.Equal("", Run("click \"Dice\""));
		Assert.Equal(1, GameConfig.diceType);
		Run("key right", "click \"Arrow Right\"", "wait 2");
		Assert.Equal(2, GUISettingss.settingsGroup);
		Assert.Equal("", Run("click \"Generala\""));
		Run("scroll -5 0", "wait 2");
		Assert.Equal(1, GUISettingss.settingsGroup);
		Assert.StartsWith("refused", Run("click \"Kniffel\""));
	}

	[Fact]
	public void FasterRenderTurnsTheShadowsOffAndThePreviewTableTurns()
	{
		Start();
		Run("click \"Settings\"", "key left", "wait 2", "click \"Faster Render\"", "wait 0.1");
		Assert.Contains("light Light shadows None", Run("screen"));
		float turned = Object("Preview Table").transform.eulerAngles.y;
		Run("wait 1");
		Assert.Equal(20, Object("Preview Table").transform.eulerAngles.y - turned, 0);
	}

	[Fact]
	public void PlayersComputersAndRollsChosenInSettingsPlayTheGame()
	{
		Start("Animate=0");
		Run("click \"Settings\"", "wait 2", "click \"Solitaire\"");
		Assert.Equal((0, 1, 0), (GameConfig.playMode, GameConfig.numPlayer, GameConfig.numComputer));
		Run("click \"Match\"");
		Slide("Number of Players", 4, 1, 6);
		Slide("Computer Opponents", 2, 0, 5);
		Rect rolls = After("Rolls per Turn").rect;
		Run($"click {rolls.x + rolls.width - 1:0} {rolls.center.y:0}");
		Assert.Equal(5, GameConfig.numRollsTurn);
		Slide("Rolls per Turn", 2, 1, 5);
		Run("key left", "wait 2");
		Run($"click {After("Music Volume").rect.x:0} {After("Music Volume").rect.center.y:0}");
		Assert.Equal(0, GameConfig.volumeBG, 2);
		Run("key right", "key right", "wait 2");
		Slide("Full House", 3, 0, 4);
		Assert.Equal(3, GameConfig.fullHouse);
		Assert.Equal("selected", Control("Custom").value);
		Run("click \"Game\"", "wait 0.5");
		Assert.True(Shows("P4") && !Shows("P5") && Shows("Roll: 0 / 2"));
		Assert.Equal(2, Find<GameRules>().playerTurns.Count(ai => ai));
	}

	[Fact]
	public void InstructionsScrollWithTheWheel()
	{
		Start();
		Run("click \"Instructions\"", "wait 0.5", "click 640 400");
		Assert.Contains(LanguageManager.GetText("Instructions6"), GUI.drawn.Single(c => c.kind == "Label").text);
		Run("scroll 0 5");
		Assert.Equal("100", GUI.drawn.Single(c => c.kind == "ScrollView").value);
	}

	[Fact]
	public void TheGuideShowsUntilTheFirstClick()
	{
		Start();
		Assert.True(Shows("Guide") && Shows(LanguageManager.GetText("Guide1")));
		Run("click 1200 600");
		Assert.False(Shows("Guide"));
	}

	[Fact]
	public void TheCameraOrbitsInThenTurnsZoomsAndCentresWithTheKeys()
	{
		Start();
		Assert.True(CameraControl.animating);
		Run("wait 10");
		Assert.False(CameraControl.animating);
		Transform camera = Camera.main.transform, table = Object("Table").transform;
		Vector3 seen = camera.position;
		Run("hold left 0.5");
		Assert.NotEqual(seen, camera.position);
		float distance = Vector3.Distance(camera.position, table.position);
		Run("hold a 1");
		Assert.Equal(distance + 0.3f, Vector3.Distance(camera.position, table.position), 2);
		Run("hold z 0.5");
		Assert.Equal(distance + 0.15f, Vector3.Distance(camera.position, table.position), 2);
		Run("scroll 0 -3");
		Assert.Equal((distance + 0.15f) * 29 / 30, Vector3.Distance(camera.position, table.position), 2);
		Run("key c");
		Assert.Equal(new Vector3(0, 2.49f, 0), camera.position);
	}
}
