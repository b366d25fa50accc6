using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules the turns rest on, through GameRules.CheckChoice, Hint and the turn on dice set on the table.
public class RuleTests : GameTest
{
	static GameRules Rules => Find<GameRules>();

	public RuleTests() => Start("PlayMode=0", "NumPlayers=1", "NumComp=0", "Animate=0", "ShowInstructions=0");

	// Turns each die to show its face, as the dice art has them: forward 6, back 1, right 2, left 5, up 3, down 4.
	static void Set(params int[] faces)
	{
		var turns = new[] { (90, 0), (0, 90), (0, 0), (180, 0), (0, -90), (-90, 0) };
		for (int n = 1; n <= 5; n++)
			Object("Dice " + n).transform.rotation = Quaternion.Euler(turns[faces[n - 1] - 1].Item1, 0, turns[faces[n - 1] - 1].Item2);
		Engine.Frame();
	}

	static int Scores(int cell, params int[] faces)
	{
		Set(faces);
		Rules.scoreCard[0] = new int[19];
		Rules.CheckChoice(cell);
		return Rules.scoreCard[0][cell];
	}

	[Theory]
	[InlineData(3, 35)]
	[InlineData(2, -1)]
	public void UpperCellsScoreTheirNumberAndTheBonusComesAt63(int ones, int bonus)
	{
		Assert.Equal(9, Scores(2, 3, 3, 3, 1, 2));
		Assert.Equal(9, Rules.scoreCard[0][6]);
		Rules.scoreCard[0] = new int[19];
		for (int n = 1; n <= 6; n++)
		{
			int other = n == 6 ? 5 : 6;
			Set(n, n == 1 && ones == 2 ? other : n, n, other, other);
			TurnTests.Score(Rules, n - 1, Rules.diceResult);
		}
		Assert.Equal(bonus, Rules.scoreCard[0][7]);
		Assert.Equal(bonus > 0 ? 98 : 62, Rules.scoreCard[0][8]);
	}

	[Fact]
	public void PairsScoreTheSumOfThePairsOrOfAllDice()
	{
		GameConfig.oneTwoPair = 1;
		Assert.Equal(6, Scores(9, 2, 2, 3, 3, 5));
		Assert.Equal(10, Scores(10, 3, 2, 5, 2, 3));
		Assert.Equal(0, Scores(10, 2, 2, 3, 4, 5));
		Assert.Equal(10, Scores(9, 2, 2, 5, 5, 1));
		GameConfig.oneTwoPair = 2;
		Assert.Equal(16, Scores(9, 2, 2, 3, 4, 5));
		Assert.Equal(15, Scores(10, 2, 2, 3, 3, 5));
	}

	// The computer's choice once its time to think has passed, with these cells used.
	static void ComputerChooses(int[] faces, params int[] used)
	{
		Set(faces);
		Rules.isAI = true;
		foreach (int cell in used)
			Rules.patternButton[0][cell] = true;
		Rules.Hint();
		typeof(GameRules).GetField("AIScoreTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Rules, 0f);
		Rules.Hint();
	}

	[Fact]
	public void TheComputerKeepsTheDiceOfTheLongestPatternInReachAndScoresFiveOfAKind()
	{
		ComputerChooses(new[] { 2, 2, 3, 5, 6 }, 0, 1, 2, 3, 4, 5, 9, 17);
		Assert.Equal(new[] { 2, 3, 5, 6 }, Rules.DBList.Select(die => die.faceSideUp).OrderBy(face => face));
		ComputerChooses(new[] { 6, 6, 6, 6, 6 }, 16);
		Assert.True(Rules.patternButton[0][12]);
	}

	[Fact]
	public void ThreeAndFourOfAKindScoreByTheirSetting()
	{
		GameConfig.threeKind = 1;
		Assert.Equal(12, Scores(11, 4, 4, 1, 4, 2));
		Assert.Equal(0, Scores(11, 4, 4, 1, 2, 2));
		GameConfig.threeKind = 2;
		Assert.Equal(15, Scores(11, 4, 4, 1, 4, 2));
		foreach (var (setting, score) in new[] { (1, 45), (2, 20), (3, 21) })
		{
			GameConfig.fourKind = setting;
			Assert.Equal(score, Scores(12, 5, 5, 1, 5, 5));
			Assert.Equal(0, Scores(12, 5, 5, 1, 1, 5));
		}
	}

	[Fact]
	public void AFullHouseScoresByItsSetting()
	{
		foreach (var (setting, score) in new[] { (1, 25), (2, 35), (3, 40), (4, 13) })
		{
			GameConfig.fullHouse = setting;
			Assert.Equal(score, Scores(13, 3, 2, 3, 2, 3));
			Assert.Equal(0, Scores(13, 3, 2, 3, 1, 3));
		}
	}

	[Fact]
	public void StraightsScoreByTheirSettingAndOneThreeFourFiveSixIsSmall()
	{
		GameConfig.smallStraight = 3;
		GameConfig.largeStraight = 4;
		Assert.Equal(30, Scores(14, 4, 2, 3, 1, 6));
		Assert.Equal(30, Scores(14, 6, 5, 4, 3, 1));
		Assert.Equal(30, Scores(14, 2, 2, 3, 4, 5));
		Assert.Equal(0, Scores(14, 1, 2, 3, 5, 6));
		Assert.Equal(40, Scores(15, 2, 3, 4, 5, 6));
		Assert.Equal(0, Scores(15, 1, 2, 3, 4, 6));
		GameConfig.largeStraight = 1;
		Assert.Equal(20, Scores(15, 5, 4, 3, 2, 1));
	}

	[Fact]
	public void ChanceScoresAllDiceLessThePenaltyAfterTheFirstRoll()
	{
		Assert.Equal(16, Scores(17, 1, 2, 3, 4, 6));
		GameConfig.rollPenalty = 5;
		Rules.numRolls = 2;
		Assert.Equal(11, Scores(17, 1, 2, 3, 4, 6));
		Assert.Equal(0, Scores(9, 2, 2, 1, 3, 4));
		GameConfig.rollPenalty = 10;
		Assert.Equal(0, Scores(17, 1, 1, 2, 1, 2));
		Rules.numRolls = 1;
		Assert.Equal(16, Scores(17, 1, 2, 3, 4, 6));
	}

	[Fact]
	public void YatzyScoresFiftyAndExtraYatzysTheirPointsUnderTheJokerRule()
	{
		GameConfig.multipleYatzyAllowed = 99;
		GameConfig.multipleYatzyPoint = 100;
		GameConfig.jokerRule = true;
		GameConfig.fullHouse = 1;
		Set(6, 6, 6, 6, 6);
		Rules.showCard = true;
		TurnTests.Score(Rules, 16, Rules.diceResult);
		Assert.Equal(50, Rules.scoreCard[0][16]);
		TurnTests.Score(Rules, 5, Rules.diceResult);
		Run("wait 0.1");
		Assert.Equal("180", After("P1").text);
		Rules.showCard = true;
		Run("wait 0.1");
		Assert.Equal(1, Rules.joker);
		TurnTests.Score(Rules, 13, Rules.diceResult);
		Assert.Equal(25, Rules.scoreCard[0][13]);
		Run("wait 0.1");
		Assert.Equal("305", After("P1").text);
	}

	[Fact]
	public void ForcedYatzyOffersTheCellsInOrder()
	{
		GameConfig.forcedYatzy = true;
		GameConfig.confirmationWindow = false;
		foreach (string row in new[] { "Ones", "Twos" })
		{
			Run("click @Cup", "wait 6");
			var column = GUI.drawn.Where(c => c.kind == "Button" && c.rect.x == Control("P1").rect.x && c.rect.y > Control("P1").rect.y).ToList();
			Assert.Single(column);
			Assert.Equal(Control(row).rect.center.y, column[0].rect.center.y, 0);
			ClickCell(row);
		}
		Assert.Equal(2, Rules.turnsOut[0]);
	}

	[Fact]
	public void ARollThatLeavesADieUnreadIsRolledAgain()
	{
		Run("click @Cup");
		while (!DiceBehavior.fence) Engine.Frame();
		Run("wait 0.2");
		Object("Dice 1").transform.Rotate(45, 45, 0);
		Run("wait 2");
		Assert.True(Rules.noRoll);
		Assert.Equal(0, Rules.numRolls);
		Assert.True(Shows("Repeat Roll"));
		Run("click @Cup", "wait 6");
		Assert.False(Rules.noRoll);
		Assert.Equal(1, Rules.numRolls);
	}
}
