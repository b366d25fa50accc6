using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TurnTests : GameTest
{
	static GameRules Rules => Find<GameRules>();
	static DiceBehavior Die(int n) => Object("Dice " + n).GetComponent<DiceBehavior>();
	static readonly string[] quiet = { "Animate=0", "ShowInstructions=0" };

	[Fact]
	public void AHumanRollsKeepsADieRollsTheOthersAndScoresAfterConfirming()
	{
		Start(quiet);
		Run("click @Cup", "wait 2");
		Assert.True(Object("Dice 1").transform.position.y > 0.1f);
		Run("wait 5");
		Assert.Equal(1, Rules.numRolls);
		Assert.Equal(Enumerable.Range(1, 5).Select(n => Die(n).faceSideUp), Rules.diceResult);
		Assert.All(Rules.diceResult, face => Assert.InRange(face, 1, 6));
		Run("click @Dice 1");
		Assert.True(Die(1).locked && Shows($"White {Die(1).faceSideUp}"));
		Run($"click \"White {Die(1).faceSideUp}\"", "click @Dice 2");
		Assert.False(Die(1).locked);
		Assert.True(Die(2).locked);
		int kept = Die(2).faceSideUp;
		Run("click @Cup", "wait 6", "click @Cup", "wait 6");
		Assert.Equal(3, Rules.numRolls);
		Assert.Equal(kept, Die(2).faceSideUp);
		Assert.True(Shows("Enter Score"));
		ClickCell("Chance");
		Run("click \"Cancel\"");
		Assert.Equal(0, Rules.player);
		ClickCell("Chance");
		Run("click \"Confirm\"");
		Assert.Equal(Rules.diceResult.Sum(), Rules.scoreCard[0][17]);
		Assert.Equal(Rules.diceResult.Sum().ToString(), After("P1").text);
		Assert.Equal(1, Rules.player);
	}

	[Fact]
	public void FastThrowShootsTheDiceUpWithoutTheCup()
	{
		Start("FastThrow=1", "Animate=0", "ShowInstructions=0");
		Run("click @Cup", "wait 0.3");
		Assert.True(Object("Dice 1").transform.position.y > 0.1f);
		Assert.False(Object("Cup").GetComponent<Animation>().isPlaying);
		Run("wait 2");
		Assert.Equal(1, Rules.numRolls);
		Assert.All(Rules.diceResult, face => Assert.InRange(face, 1, 6));
		Run("click @Cup", "wait 4", "click @Cup", "wait 4");
		foreach (int a in Enumerable.Range(1, 5))
			foreach (int b in Enumerable.Range(a + 1, 5 - a))
				Assert.True(Vector3.Distance(Die(a).transform.position, Die(b).transform.position) >= 0.06f - 1e-4f);
		foreach (int n in Enumerable.Range(1, 5))
		{
			Run($"click @Dice {n}");
			Assert.True(Die(n).locked);
		}
	}

	[Fact]
	public void HoldingTheMouseOnTheCupShakesItAndReleasingThrows()
	{
		Start("Shake=1", "Animate=0", "ShowInstructions=0");
		Run("click @Cup", "wait 4", "down @Cup", "wait 1");
		Assert.NotEqual(new Vector3(0, 0.15f, 0.9f), Object("Cup").transform.position);
		Assert.Equal("Shake Cup", Object("Cup").GetComponent<AudioSource>().clip.name);
		Assert.Equal(0, Rules.numRolls);
		Run("up @Cup", "wait 3");
		Assert.Equal(1, Rules.numRolls);
		Assert.All(Rules.diceResult, face => Assert.InRange(face, 1, 6));
	}

	[Fact]
	public void TheComputerShakesThrowsKeepsDiceScoresAndGivesTheTurnBack()
	{
		Start("Shake=1", "Animate=0", "ShowInstructions=0");
		Run("click @Cup", "wait 4", "click @Cup", "wait 3");
		ClickCell("Chance");
		Run("click \"Confirm\"", "wait 0.1");
		Assert.True(Rules.player == 1 && Rules.isAI);
		bool shook = false, kept = false;
		for (int second = 0; second < 60 && Rules.player == 1; second++)
		{
			Run("wait 1");
			shook |= GameConfig.shakingCup;
			kept |= Enumerable.Range(1, 5).Any(n => Die(n).locked);
		}
		Assert.Equal(0, Rules.player);
		Assert.True(shook);
		Assert.True(kept);
		Assert.Equal(1, Rules.turnsOut[1]);
		Assert.True(Vector3.Distance(new Vector3(0, 0.15f, 0.9f), Object("Cup").transform.position) < 0.1f);
		Object("Cup").transform.position = new Vector3(0, 0.18f, 0.9f);
		Run("click @Cup", "wait 4", "click @Cup", "wait 3");
		Assert.Equal(1, Rules.numRolls);
	}

	[Fact]
	public void HintsShowWhatTheDiceWouldScoreInTheFreeCells()
	{
		Start(quiet);
		Run("click @Cup", "wait 6");
		int[] dice = Rules.diceResult;
		Assert.Equal(dice.Sum().ToString(), Cell("Chance").text);
		int sixes = dice.Count(d => d == 6) * 6;
		Assert.Equal(sixes == 0 ? "Cell Free" : sixes.ToString(), Cell("Sixes").text);
	}

	internal static void Score(GameRules rules, int cell, params int[] dice)
	{
		rules.diceResult = dice;
		typeof(GameRules).GetMethod("ResetTurn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rules, new object[] { cell });
	}

	[Theory]
	[InlineData(6, "Player 2 Wins")]
	[InlineData(1, "Tied Game")]
	public void WhenEveryCardIsFullTheGameOverSplashNamesTheWinner(int face, string words)
	{
		Start("NumComp=0", "Language=2", "Animate=0", "ShowInstructions=0");
		for (int turn = 0; turn < 30; turn++)
		{
			int cell = System.Array.IndexOf(Rules.patternButton[Rules.player], false);
			Score(Rules, cell, Rules.player == 0 ? new[] { 1, 1, 2, 3, 4 } : new[] { face, 1, 2, 3, 4 });
		}
		Run("wait 2.5");
		Assert.True(GameConfig.gameOver && Object("Game Over").activeInHierarchy);
		Assert.Equal("Game Over French", Object("Game Over").GetComponent<Renderer>().material.name);
		Assert.True(Shows(LanguageManager.GetText(words)));
		Assert.Equal(face == 6 ? 1 : 2, GUI.drawn.Count(c => c.text == "Highlight"));
	}

	[Fact]
	public void AYatzyWithYatzyWinsAllEndsTheGame()
	{
		Start("NumComp=0", "Jackpot=1", "Animate=0", "ShowInstructions=0");
		Score(Rules, 16, 4, 4, 4, 4, 4);
		Run("wait 1");
		Assert.True(GameConfig.gameOver);
		Assert.True(Shows("Player 1 Wins"));
	}

	[Fact]
	public void TheHudButtonsMinimizeRestoreRenameAndSplitTheScorecard()
	{
		Start("SplitScorecard=1", "Animate=0", "ShowInstructions=0");
		float yaw = Camera.main.transform.eulerAngles.y, top = Control("HUD Handle").rect.y;
		Run("click \"HUD Handle\"", "wait 2");
		Assert.True(Rules.minimize && GameConfig.minimizedHUD);
		Assert.True(Control("HUD Handle").rect.y > top);
		Assert.NotEqual(yaw, Camera.main.transform.eulerAngles.y, 0);
		Run("click \"HUD Handle\"", "wait 2");
		Assert.False(Rules.minimize);
		Assert.True(Shows("1s"));
		Run("click \"Arrow Full Names\"", "wait 2");
		Assert.True(Shows("Ones") && !Shows("1s"));
		Run("click \"Split\"", "wait 2");
		Assert.True(Rules.split && Shows("Unsplit"));
	}
}
