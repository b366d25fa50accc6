using System.IO;
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
	[Fact]
	public void TheSavedLanguageChoosesTheTexts()
	{
		Start("Language=2");
		Assert.True(Shows("Nouvelle partie") && Shows("Paramètres") && Shows("À propos"));
		Assert.Equal("As", GameConfig.scoreCardNames[1]);
	}

	[Fact]
	public void AFlagPickedInSettingsChangesTheTextsAtOnceAndInTheNextGame()
	{
		Start("Animate=0");
		Run("click \"Settings\"", "wait 1", "click \"flag 6\"", "wait 0.1");
		Assert.True(Shows("設定") && Shows("ゲーム"));
		Run("click \"ゲーム\"", "wait 0.5");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("1の目", GameConfig.scoreCardNames[1]);
		Assert.Equal("6", Pref("Language"));
	}

	[Fact]
	public void AKeyNoFileHoldsComesBackAsItIs()
	{
		Application.dataPath = Path.Combine(Host.Root, "Assets");
		var load = LanguageManager.LoadLanguage(3);
		while (load.MoveNext()) { }
		Assert.True(LanguageManager.allDone);
		Assert.Equal("Einstellungen", LanguageManager.GetText("Settings"));
		Assert.Equal("No Such Text", LanguageManager.GetText("No Such Text"));
		Assert.Equal("45", LanguageManager.GetText("45"));
	}
}
