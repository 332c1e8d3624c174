/*
 * Plays the online vs mode against the robot and checks the stage screen, dialogs, coins,
 * experience and score tallying. The match tests go through TestGame commands and wait on
 * GameVar.isMyTurn. The result and experience tests call GameVar and ItemManager directly.
 */
using UnityEngine;
using Xunit;
using zenradex;

public class OnlineTests
{
	// five rounds: the own shot (with a bow sight bought in the game, it hits the centre), then the robot's, which
	// takes its time
	static void PlayFiveRounds(bool sight)
	{
		for (int round = 0; round < 5; round++) {
			if (sight) TestGame.Do("click buttonNavigator", "click dialogWarning/panel/BtOK");
			// Presses at screen point 480, 320, holds for 0.6 seconds, releases, then waits 5
			// seconds.
			TestGame.Do("press 480 320", "wait 0.6", "release", "wait 5");
			// Runs at most 900 frames until it is the player's turn again, so a turn that never
			// comes back cannot hang the test.
			for (int i = 0; i < 900 && !GameVar.isMyTurn; i++) Host.Frame();
			TestGame.Do("wait 2");
		}
	}

	[Fact]
	public void VsOnlineMatchAgainstTheRobot()
	{
		TestGame.Start(1, () => PlayerPrefs.SetInt("UserCoins", 500));
		TestGame.Do("click btVSOnline", "click buttonLeft", "wait 1", "click buttonPlay");
		Assert.NotNull(Host.Find("panelPurchase"));   // stage 5 costs 2000
		TestGame.Do("click panelPurchase/btClose", "click buttonRight", "wait 1", "click buttonRight", "wait 1", "click buttonPlay");
		Assert.NotNull(Host.Find("dialogWarning"));   // stage 2 is 35 m away, the first bow reaches 25 m
		TestGame.Do("click dialogWarning/panel/BtClose", "click buttonLeft", "wait 1", "click buttonPlay", "wait 0.5");
		Assert.Equal("Matching...", TestGame.Label("stageMatching/textName"));
		TestGame.Do("wait 1.5");
		Assert.StartsWith("Lv.", TestGame.Label("stageMatching/textLevel"));
		// Starting the match takes the stage's 20-coin entry fee: 500 - 20 = 480.
		Assert.Equal(480, GameVar.GetUserCoins());
		TestGame.Do("wait 9", "click buttonChat", "click buttonScoreBoard");
		Assert.Equal("hello~", TestGame.Label("textChat0"));
		Assert.Equal(ItemManager.Instance().GetName(1), TestGame.Label("panelScoreBoard/side1/name"));
		PlayFiveRounds(true);
		Assert.Equal("WIN", TestGame.Label("panelVSOnlineGameOver/win"));
		TestGame.Do("click buttonScoreBoard");
		// Twelve in each of the five rounds gives the total of 60.
		Assert.Equal("12", TestGame.Label("panelScoreBoard/side0/round4"));
		Assert.Equal("60", TestGame.Label("panelScoreBoard/side0/total"));
		Assert.Equal("" + GameVar.GetTotalScore(1), TestGame.Label("panelScoreBoard/side1/total"));
		// Each of the five sights costs partsPrices[1], and the win pays 40 coins back.
		Assert.Equal(480 - 5 * Var.partsPrices[1] + 40, PlayerPrefs.GetInt("UserCoins"));
		Assert.Equal(50, PlayerPrefs.GetInt("pvpExp"));

		TestGame.Do("wait 3", "click btRematch", "wait 4");
		// The rematch takes a second 20-coin entry fee out of the starting 500.
		Assert.Equal(500 - 2 * 20 - 5 * Var.partsPrices[1] + 40, GameVar.GetUserCoins());
		Assert.Null(Host.Find("panelVSOnlineGameOver"));   // a new game
		PlayFiveRounds(false);
		TestGame.Do("wait 3", "click btBack", "wait 1");
		Assert.NotNull(Host.Find("mainMenu/btVSOnline"));
	}

	[Fact]
	public void OnlineStageScreenAndDialogs()
	{
		TestGame.Start(1, () => {
			PlayerPrefs.SetInt("pvpLevel", 3);
			PlayerPrefs.SetInt("pvpExp", 150);
			PlayerPrefs.SetInt("MaxLoginDays", 7);
		});
		TestGame.Do("click btVSOnline");
		Assert.True(Host.Find("vsOnline/buttonAchievements").GetComponent<TweenScale>().enabled);   // the login-days reward waits
		// These two numbers match the 20 taken and the 40 paid in the match test.
		Assert.Equal("20", TestGame.Label("stage0/Bottom/text1"));
		Assert.Equal("40", TestGame.Label("stage0/Bottom/text2"));
		Assert.StartsWith("Archer", TestGame.Label("vsOnline/playerName"));
		Assert.Equal("Lv.3", TestGame.Label("vsOnline/playerLevel"));
		// At level 3, 150 xp fills half of the level bar.
		Assert.Equal(0.5f, Host.Find("playerLevelProgress").GetComponent<UISprite>().fillAmount);

		TestGame.Do("click buttonHead");
		Assert.Equal("Lv.3", TestGame.Label("dialogProfile/textLevel"));
		Assert.Equal("Wins: 0", TestGame.Label("dialogProfile/textWins"));
		TestGame.Do("click dialogProfile/buttonAchievements");
		Assert.Null(Host.Find("dialogProfile"));
		Assert.Equal("7/7", TestGame.Label("task1301/progress"));
		Assert.Equal("0/10", TestGame.Label("task1001/progress"));
		TestGame.Do("click task1301/btCollect");
		// PlayerPrefs start empty, so the collected reward alone gives the 100 coins.
		Assert.Equal(100, PlayerPrefs.GetInt("UserCoins"));
		Assert.Null(Host.Find("task1301/btCollect"));
		TestGame.Do("click dialogAchivements/buttonClose");
		Assert.Null(Host.Find("dialogAchivements"));

		TestGame.Do("key escape", "wait 1", "click btVSOnline");
		// Once the login-days reward is collected, the button's scale tween is off.
		Assert.False(Host.Find("vsOnline/buttonAchievements").GetComponent<TweenScale>().enabled);
	}

	[Fact]
	public void GameResultComparesTheRoundScoresAfterTheLastRound()
	{
		GameVar.InitScoreArray();
		for (int round = 0; round < 10; round++) {
			// Even rounds give the first side 8 and odd rounds give the other side 9, so each side
			// gets five scores.
			GameVar.SetTwoScoreArray(round % 2 == 0, round, 8 + round % 2);
		}
		GameVar.roundIndex = 8;
		// Before round index 9, no result is given (-1).
		Assert.Equal(-1, GameVar.CalcuGameResult());
		GameVar.roundIndex = 9;
		Assert.Equal(2, GameVar.CalcuGameResult());   // 40 against 45
		CCScoreArray scores = new CCScoreArray { Score1 = 10, Score2 = 9, Score3 = 9, Score4 = 9, Score5 = 8 };
		GameVar.SetScoreArray(0, scores);
		// 10 + 9 + 9 + 9 + 8 makes 45, equal to the other side's 45.
		Assert.Equal(1, GameVar.CalcuGameResult());   // a tie goes to the player
		scores.InitScoreArray();
		GameVar.SetScoreArray(0, scores);
		Assert.Equal(0, GameVar.GetTotalScore(0));
	}

	[Fact]
	public void ExperienceLevelsThePlayerUp()
	{
		TestGame.Start();
		ItemManager manager = ItemManager.Instance();
		GameVar.SaveExp(250);   // level 1 needs 100 xp, level 2 needs 200
		// Of the 250 xp, 100 go to level 1, leaving 150 of the 200 that level 2 needs, which is
		// the 0.75 progress.
		Assert.Equal(2, manager.GetLevel(0));
		Assert.Equal(0.75f, manager.GetLevelProgress(0));
		Assert.Equal(2, PlayerPrefs.GetInt("pvpLevel"));
	}
}
