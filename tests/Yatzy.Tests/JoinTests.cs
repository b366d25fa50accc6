using System.IO;
using UnityEngine;
using Xunit;

public class JoinTests : GameTest
{
	[Fact]
	public void PickingAGameTypeSetsItsRulesAndCustomKeepsThem()
	{
		Start();
		Run("click \"Settings\"", "key right", "wait 2", "click \"Generala\"", "wait 0.1");
		Assert.True(GameConfig.yatzyJackpot && !GameConfig.setChance);
		Assert.Equal((1, 2, 0, 5), (GameConfig.fourKind, GameConfig.fullHouse, GameConfig.bonusPoint, GameConfig.rollPenalty));
		Assert.Equal("selected", Control("Generala").value);
		Run("click \"Custom\"", "wait 0.1");
		Assert.True(GameConfig.yatzyJackpot);
		Assert.Equal("selected", Control("Custom").value);
		Run("click \"Yatzy\"", "wait 0.1");
		Assert.Equal((1, 1, 35, 0), (GameConfig.oneTwoPair, GameConfig.fullHouse, GameConfig.bonusPoint, GameConfig.rollPenalty));
		Assert.False(GameConfig.yatzyJackpot);
	}

	[Fact]
	public void SettingsOpensOnTheGroupLastShownAfterARestart()
	{
		Start("Animate=0");
		Run("click \"Settings\"", "wait 0.5", "key left", "wait 1", "click \"Game\"", "wait 0.5");
		Assert.Equal("0", Pref("SettingsGroup"));
		Restart();
		Run("click \"Settings\"", "wait 2");
		Assert.Equal(0, GUISettingss.settingsGroup);
		Assert.Equal("", Run("click \"Dice\""));
	}

	[Fact]
	public void AnalytiksLogsTheEventsAndTheDevice()
	{
		Start();
		Run("quit");
		string[] log = File.ReadAllLines(Path.Combine(GameFolder, "Logs/Yatzy.log"));
		Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d Start Game Runs: 1 Session: 1$", log[0]);
		Assert.EndsWith("Device: LinuxPlayer " + SystemInfo.deviceUniqueIdentifier, log[1]);
		Assert.EndsWith("Load Scene Runs: 1 Session: 1", log[2]);
		Assert.EndsWith("Quit Game Runs: 1 Session: 2", log[3]);
	}
}
