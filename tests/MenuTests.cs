/*
 * Drives the menu scene through TestGame commands and checks its labels, its saved PlayerPrefs and
 * the scene it loads. Each test presets progress or menu flags in the setup action, which runs
 * before the scene starts. It then clicks through the shop, the scene cards, the vs opponents or
 * the pause menu.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ShopBuysEquipsUpgradesTheQuiverAndAsksForCoinsWhenShort()
	{
		TestGame.Start(1, () => PlayerPrefs.SetInt("UserCoins", 3000));
		TestGame.Do("click btShop", "click buttonBuy");
		Assert.Equal("Hunter Bow", TestGame.Label("uiBowContrainer/textName"));
		Assert.Equal("EQUIPPED", TestGame.Label("buttonEquip/label"));
		// Moving left and equipping saves that bow as the default, index 0.
		TestGame.Do("click uiBowContrainer/left", "click buttonEquip");
		Assert.Equal("EQUIPPED", TestGame.Label("buttonEquip/label"));
		Assert.Equal(0, PlayerPrefs.GetInt("BowDefault", -1));
		// The quiver tab's buy and first upgrade here, plus four more upgrades in the loop, bring
		// it to Lv.5. Together with the bow, these leave 300 of the 3000 coins.
		TestGame.Do("click buttonHeaders2", "click buttonBuy", "click buttonUpgradeOK");
		for (int i = 1; i < 5; i++) {
			TestGame.Do("click buttonEquip", "click buttonUpgradeOK");
		}
		Assert.Equal("Lv.5", TestGame.Label("arrowPackageLevelText"));
		Assert.Equal("MAX", TestGame.Label("buttonEquip/label"));
		Assert.Equal("300", TestGame.Label("top/textCoins"));
		TestGame.Do("click buttonInfo");
		Assert.Contains("Quiver", TestGame.Label("textInfo"));
		// With only 300 coins left, buying the bow two places to the right opens the purchase
		// panel instead, and the coin count stays unchanged.
		TestGame.Do("click buttonHeaders0", "click uiBowContrainer/right", "click uiBowContrainer/right", "click buttonBuy");
		Assert.NotNull(Host.Find("panelPurchase"));
		Assert.Equal("300", TestGame.Label("top/textCoins"));
	}

	[Fact]
	public void SceneCardsShowLocksStarsMedalsAndStartTheNextLevel()
	{
		TestGame.Start(1, () => {
			for (int i = 0; i < 10; i++) {
				PlayerPrefs.SetInt("StarCount" + i, 3);
			}
			PlayerPrefs.SetInt("Score0", 100);
			PlayerPrefs.SetInt("LevelCount0", 10);
			PlayerPrefs.SetInt("LevelCount1", 5);
		});
		TestGame.Do("click btPlay");
		// Ten levels with three stars each give 30 of the 75 stars, and LevelCount0 of 10 shows as
		// 10/30.
		Assert.Equal("30/75", TestGame.Label("0/Content/stars/Label"));
		Assert.Equal("1/25", TestGame.Label("0/Content/stars/medalCount"));
		Assert.Equal("10/30", TestGame.Label("0/Content/levelCountText"));
		Assert.Equal("0/75", TestGame.Label("1/Content/stars/Label"));
		// Scene 2 stays locked because scene 1 has 0 of the 35 stars it asks for.
		Assert.Equal("35 OF PREVIOUSE SCENE TO UNLOCK", TestGame.Label("2/Content/unlockStars/label"));
		TestGame.Do("click buttonright", "click buttonright", "click 2/Content", "wait 1");
		Assert.Equal("yuandian1", Host.Find("dot2").GetComponent<UISprite>().spriteName);
		Assert.Contains("35 stars", TestGame.Label("textTips"));
		TestGame.Do("click buttonleft", "click 1/Content", "wait 1");
		// Opening scene 1 loads game scene 2 in reward mode at small level 5, which is the saved
		// LevelCount1.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(GameMode.Reward, GameVar.gameMode);
		Assert.Equal(5, GameVar.levelSmall);
	}

	[Fact]
	public void OnlyAnUnlockedVsOpponentStartsTheVsGame()
	{
		TestGame.Start(1, () => PlayerPrefs.SetInt("VS0", 1));
		TestGame.Do("click btVS", "click vs/btRight", "click vs/btPlay", "wait 1");
		// Only VS0 is set, so the second opponent is locked and clicking play leaves scene 1
		// loaded.
		Assert.Equal("LOCKED: beat TOM to unlock", TestGame.Label("textVsLock"));
		Assert.Equal(1, Application.loadedLevel);
		TestGame.Do("click vs/btLeft", "click vs/btPlay", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(GameMode.Vs, GameVar.gameMode);
	}

	[Theory]
	[InlineData(1, "vs")]
	[InlineData(2, "shop")]
	[InlineData(7, "vsOnline")]
	public void TheMenuOpensTheScreenAskedForAndEscapeGoesBack(int id, string screen)
	{
		// The click id is set before the scene starts, so the menu opens straight on that screen.
		TestGame.Start(1, () => GameHelper.menuButtonClickId = id);
		Assert.NotNull(Host.Find("LevelScene/" + screen));
		TestGame.Do("key escape", "wait 1");
		Assert.NotNull(Host.Find("LevelScene/mainMenu"));
	}

	[Fact]
	public void ShopFromTheGameShowsTheBowAskedFor()
	{
		// Presetting the shop ids as the game would makes the shop open on bow index 3.
		TestGame.Start(1, () => { GameHelper.menuButtonClickId = 2; GameHelper.shopButtonId = 0; GameHelper.shopBowIndex = 3; });
		Assert.Equal("Long Bow", TestGame.Label("uiBowContrainer/textName"));
	}

	[Fact]
	public void PauseMenuInALevelLandsOnTheSceneCards()
	{
		TestGame.Start(1);
		TestGame.Do("click btPlay", "click 0/Content", "wait 1", "click buttonPause", "click panelNormal/BtMenu", "wait 1");
		Assert.NotNull(Host.Find("LevelScene/levelBig"));
	}
}
