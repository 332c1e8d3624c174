/*
 * Plays whole levels of the game scene through the test host and checks what the game shows and
 * saves. Play starts scene 2 with the mode and level set through a setup callback. Shoot waits for
 * the arrow to be idle, then draws the bow and steers the drag until the sight's line meets the
 * wanted spot on the target, and finally reads the result label. Each fact combines these helpers
 * with TestGame.Do clicks and waits. It then compares labels, the objects Host.Find reaches, and
 * the PlayerPrefs values the game has written.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The game scene played through the host: shots are press, draw, drag, release.
public class GameTests
{
    static GameController Gc { get { return GameController.Instance(); } }

    static void Play(int small, GameMode mode = GameMode.Single, Action setup = null)
    {
        TestGame.Start(2, () =>
        {
            GameVar.gameMode = mode;
            GameVar.levelSmall = small;
            // With the tutorial key at 1 the first-play hints are skipped; the tutorial fact
            // starts without Play and so sees them.
            PlayerPrefs.SetInt("tutorial", 1);
            if (setup != null) setup();
        });
    }

    static bool Shown(string path) { return Host.Find(path) != null; }

    /// <summary>
    /// The invariant culture makes a "." decimal point parse the same on any machine locale.
    /// </summary>
    static float Wind() { return float.Parse(TestGame.Label("textAirSpeed"), CultureInfo.InvariantCulture); }

    // Waits for the aim, presses and draws, then drags (the drag steers the aim) until the sight's line meets
    // the target's plane at centre + (dx, dy), releases and returns the shot's result as shown.
    static string Shoot(float dx = 0, float dy = 0, int frames = 300)
    {
        // Gives up after 300 frames and shoots anyway, so a stuck arrow state cannot hang the
        // test.
        for (int i = 0; i < 300 && Gc.arrowState != GameState.Idle; i++) Host.Frame();
        Host.Press(480, 320);
        // Holding for half a second draws the bow before steering starts; the drag below is
        // measured from this same press point.
        Host.Wait(0.5f);
        Vector3 eye = Camera.main.transform.position;
        for (int i = 0; i < frames; i++)
        {
            Vector3 t = Gc.targetTransform.position + new Vector3(dx, dy, 0);
            Vector3 sight = PlayerAiming.Instance().getLastAimDirection();
            // The line from the eye through the sight point is stretched to the target's plane, z
            // = t.z, and e is what it still misses by: with the eye at z 0, the sight at z 1 and
            // the target at z 20, the sight's offset from the eye is stretched 20 times.
            Vector3 e = t - (eye + (sight - eye) * ((t.z - eye.z) / (sight.z - eye.z)));
            // Steering stops once the line lands within 0.004 units of the wanted spot; with
            // frames = 0 the shot goes wherever the aim already points.
            if (e.magnitude < 0.004f) break;
            // Turns the error into pixels, more for near targets: at t.z = 25 an error of 0.01
            // becomes 2 px, and the clamp keeps the finger within 250 px of the press point.
            e *= 5000f / t.z;
            Host.Move(480 + Mathf.Clamp(e.x, -250, 250), 320 + Mathf.Clamp(e.y, -250, 250));
        }
        Host.Release();
        Host.Wait(1.5f);
        // The 1.5 s wait lets the arrow land before the result label is read.
        return TestGame.Label("shoot_result");
    }

    [Fact]
    public void SingleLevelWinShowsStarGoalsAndSavesProgress()
    {
        Play(1, setup: () => PlayerPrefs.SetInt("LevelCount0", 1));
        // levelSmall counts from 0, so small 1 is shown as level 2.
        Assert.Equal("2", TestGame.Label("panelGameBegin/panel/TextLevel"));
        Assert.Equal("More Than 10 Rings", TestGame.Label("panelGameBegin/panel/textGameBeginTip2"));
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Shoot();
        Assert.Equal("More Than 9 Rings", TestGame.Label("panelShowStarEffect/xx"));
        for (int i = 1; i < 8; i++) Shoot();
        Host.Wait(6);
        Assert.Equal("210", TestGame.Label("panel/win/spriteLeft/score"));
        Assert.Equal("31", TestGame.Label("panel/win/spriteRight/TextScore"));
        Assert.Equal("star", Host.Find("win/bar/star3").GetComponent<UISprite>().spriteName);
        // The coins saved must equal the 31 the win panel shows.
        Assert.Equal(31, PlayerPrefs.GetInt("UserCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("StarCount1"));
        Assert.Equal(210, PlayerPrefs.GetInt("Score1"));
        // Winning small 1 raises LevelCount0 from the preset 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCount0"));
    }

    [Fact]
    public void OutOfArrowsBuysMoreThenLosesWhenTheScoreIsMissed()
    {
        Play(1, setup: () => PlayerPrefs.SetInt("UserCoins", 60));
        TestGame.Do("click panelGameBegin/panel/BtOK");
        // Aiming one unit to the side of the centre misses every time, which uses up the level's
        // arrows.
        for (int i = 0; i < 5; i++) Assert.Equal("MISS", Shoot(1));
        Host.Wait(1);
        Assert.Contains("3 more arrows with 50 gold", TestGame.Label("panelBuyCoins/panel/bar/Label"));
        TestGame.Do("click panelBuyCoins/panel/BtOK");
        // Buying takes 50 of the 60 coins, which fits the 3 arrows for 50 gold that the dialog
        // named.
        Assert.Equal(10, PlayerPrefs.GetInt("UserCoins"));
        Shoot(1);
        // One of the three bought arrows is spent, leaving 2.
        Assert.Equal("2", TestGame.Label("textArrowCount"));
        Shoot(1);
        Shoot(1);
        Host.Wait(1);
        Assert.Equal("0", TestGame.Label("panel/lose/TextScore"));
        // The remaining misses lose the level with score 0, and LevelCount0 stays unset at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("LevelCount0"));
    }

    [Fact]
    public void RewardLevelBalloonsGivePointsAndCoins()
    {
        Play(5, GameMode.Reward);
        Vector3 start = new Vector3(0.05f, 1.30f, 0.5f), b = Host.Find("balloon0").transform.position, t = Gc.targetTransform.position;
        // Stretches the line from (0.05, 1.30, 0.5) through the balloon onto the target's plane
        // and takes away the target's centre, giving the offset Shoot must reach for the arrow to
        // pass through the balloon.
        Vector3 aim = start + (b - start) * ((t.z - start.z) / (b.z - start.z)) - t;
        Assert.Equal("+50", Shoot(aim.x, aim.y));
        Assert.False(Shown("balloon0"));
        // Half a unit below the centre misses, so only the balloon scores.
        for (int i = 1; i < 8; i++) Assert.Equal("MISS", Shoot(0, -0.5f));
        Host.Wait(1);
        Assert.Equal("100", TestGame.Label("panel/reward/TextScore"));
        // The saved coins match the 100 the reward panel shows.
        Assert.Equal(100, PlayerPrefs.GetInt("UserCoins"));
    }

    [Fact]
    public void VsComputerTakesTurnsAndUnlocksTheNextOpponent()
    {
        Play(0, GameMode.Vs);
        Assert.Equal("YOUR TURN!", TestGame.Label("panelVSTurn/Label"));
        float wind = Wind();
        // Each shot is moved to the side in proportion to the wind to make up for its drift, and
        // each must still score 10.
        for (int i = 0; i < 5; i++) Assert.Equal("10", Shoot(wind * 0.061f));
        TestGame.Do("wait 1", "click panelBuyCoins/panel/BtClose");
        Assert.Equal(Var.vsOppoNames[0] + "'S TURN!", TestGame.Label("panelVSTurn/Label"));
        // the opponent turns the bow until its sight, seen from the camera, lies on the spot its arrow hits
        for (int i = 0; i < 300 && Gc.arrowState != GameState.Flying; i++) Host.Frame();
        Vector3 eye = Camera.main.transform.position, sign = Host.Find("bowDefault/sign1").transform.position, t = Gc.targetTransform.position;
        // The same projection as in Shoot, but through the bow's sign1 point, gives where the
        // computer's sight meets the target's plane.
        Vector3 aim = eye + (sign - eye) * ((t.z - eye.z) / (sign.z - eye.z));
        for (int i = 0; i < 300 && Gc.arrowState == GameState.Flying; i++) Host.Frame();
        Vector3 hit = PlayerAiming.Instance().arrowTransform.position;
        // The arrow must land within 0.08 units of that point on both axes.
        Assert.True(Math.Abs(aim.x - hit.x) < 0.08f && Math.Abs(aim.y - hit.y) < 0.08f);
        Host.Wait(30);
        // The player's five 10s add up to 50, while the computer's score may fall anywhere from 30
        // to 45.
        Assert.Equal("50", TestGame.Label("panelGameOverVS/panel/bar/Score0Text"));
        Assert.InRange(int.Parse(TestGame.Label("panelGameOverVS/panel/bar/Score1Text")), 30, 45);
        Assert.True(Shown("panelGameOverVS/panel/TitleWin"));
        Assert.Equal(TestGame.Label("panelGameOverVS/panel/TextScore"), "" + PlayerPrefs.GetInt("UserCoins"));
        // Winning against opponent 0 saves VS1 as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("VS1"));
    }

    [Fact]
    public void PauseResumesRetriesGoesToMenuAndSavesSwitches()
    {
        Play(1);
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Shoot();
        TestGame.Do("wait 4", "click buttonPause");
        Assert.Equal("Require Score", TestGame.Label("panelNormal/tasks/task0"));
        TestGame.Do("click panelNormal/BtResume", "wait 1");
        Assert.False(Shown("panelGamePaused"));
        TestGame.Do("click buttonPause", "click panelNormal/btMusic", "click panelNormal/btSound");
        Assert.Equal("shengyin hei", Host.Find("panelNormal/btMusic").GetComponent<UISprite>().spriteName);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
        // Each button toggles its switch and saves it as 0 straight away.
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        TestGame.Do("click panelNormal/BtRetry", "wait 1");
        Assert.Equal("0", TestGame.Label("textScoreCurrent"));
        TestGame.Do("click panelGameBegin/panel/BtOK", "wait 1", "click buttonPause", "click panelNormal/BtMenu", "wait 2");
        // BtMenu leaves the game for scene 1.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BowSightAndStabiliserAreBoughtForTheNextShot()
    {
        // with the top bow, which has no next bow for the stabiliser's aim speed
        Play(1, setup: () => { PlayerPrefs.SetInt("UserCoins", 100); PlayerPrefs.SetInt("BuyBow6", 1); PlayerPrefs.SetInt("BowDefault", 6); });
        TestGame.Do("click panelGameBegin/panel/BtOK", "wait 1", "click buttonNavigator");
        Assert.Equal("Do you want to buy 1 Bow sight with 50 gold?", TestGame.Label("warnText"));
        TestGame.Do("click dialogWarning/panel/BtOK", "wait 1", "click buttonStabiliser", "click dialogWarning/panel/BtOK", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("UserCoins"));
        Assert.True(Shown("effectNavigator") && Shown("effectStability"));
        // With the sight bought, a shot with no steering still scores 10.
        Assert.Equal("10", Shoot(frames: 0));
        // Neither part is saved as owned; they last for that one shot.
        Assert.Equal(0, PlayerPrefs.GetInt("BuyPart1") + PlayerPrefs.GetInt("BuyPart2"));
        TestGame.Do("wait 4", "click buttonNavigator", "click dialogWarning/panel/BtOK");
        // Buying again with 0 coins opens the purchase panel instead.
        Assert.True(Shown("panelPurchase"));
        TestGame.Do("click panelPurchase/btClose", "wait 1");
        Assert.False(Shown("panelPurchase"));
    }

    [Fact]
    public void WindShiftsTheArrowUnlessTheSpecialArrowsStabilityCoversIt()
    {
        Play(28);
        TestGame.Do("click panelGameBegin/panel/BtOK");
        // The ring lost equals the wind's whole part: a wind of 2.7 gives 10 - 2 = 8.
        Assert.Equal("" + (10 - (int)Math.Abs(Wind())), Shoot());
        Play(28, setup: () => PlayerPrefs.SetInt("UserCoins", 200));
        TestGame.Do("click panelGameBegin/panel/BtOK", "click buttonBuyArrows0", "click panelBuyArrow/btArrow9");
        Assert.Equal("Do you want to buy arrows with 150 gold for this round?", TestGame.Label("warnText"));
        TestGame.Do("click dialogWarning/panel/BtOK");
        Assert.Equal("5", TestGame.Label("effectWindText"));
        // Arrow 9 costs 150, so 200 coins fall to 50.
        Assert.Equal(50, PlayerPrefs.GetInt("UserCoins"));
        // Its stability of 5 outweighs this level's wind, so an unsteered shot scores 10.
        Assert.Equal("10", Shoot());
    }

    [Fact]
    public void RingsBullsEyeAndExtraArrows()
    {
        Play(1);
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Assert.Equal("10", Shoot());
        Assert.Equal("6", TestGame.Label("textArrowCount"));
        Assert.Equal("10", Shoot(0.045f));
        Assert.Equal("9", Shoot(0, 0.1f));
        // The count stays at 6 across a 10 and a 9, then drops to 5 after a 7.
        Assert.Equal("6", TestGame.Label("textArrowCount"));
        Assert.Equal("7", Shoot(-0.2f));
        Assert.Equal("5", TestGame.Label("textArrowCount"));
    }

    [Fact]
    public void TrialArrowOfDialogReadyEndsAfterTheFirstShot()
    {
        Play(3, setup: () => GameVar.PressNextEnterScence = true);
        Assert.Equal(Var.arrowNames[1], TestGame.Label("DialogReady/text"));
        TestGame.Do("click DialogReady/BtOK", "wait 1");
        // The trial arrow's wind label shows 1, the same as arrowStability[1].
        Assert.Equal("1", TestGame.Label("effectWindText"));
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Shoot();
        Host.Wait(4);
        Assert.False(Shown("effectWind"));
        // After the first shot the wind effect is gone, and the arrow is never saved as bought.
        Assert.Equal(0, PlayerPrefs.GetInt("BuyArrow1"));
    }

    [Fact]
    public void TutorialHintsOnTheFirstLevelThenTheBuyTutorial()
    {
        TestGame.Start(2, () => GameVar.levelSmall = 0);
        Host.Wait(1);
        Assert.Equal(Var.tutorialText[1], TestGame.Label("tutorialText"));
        Host.Press(480, 320);
        Host.Wait(0.5f);
        Assert.Equal(Var.tutorialText[2], TestGame.Label("tutorialText"));
        TestGame.Do("release", "wait 1");
        Assert.False(Shown("tutorialText"));
        // Releasing the bow ends the hints and saves tutorial as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Play(13);
        TestGame.Do("click panelGameBegin/panel/BtOK", "wait 2");
        Assert.Equal(Var.partDesp[1], TestGame.Label("panelTutorial/Sprite/Label"));
        TestGame.Do("click panelTutorial/panel/btNavigator");
        // The tutorial's button gives the sight, so an unsteered shot scores 10.
        Assert.Equal("10", Shoot(frames: 0));
    }

    [Fact]
    public void SnowButtonsAndFestivalShow()
    {
        Play(1);
        // FestivalShow is found only when the festival is Christmas.
        Assert.Equal(GameHelper.GetFestivalType() == Festivals.Christmas, Shown("FestivalShow"));
        TestGame.Do("gui Blizzard");
        Assert.True(Shown("Snow/Blizzard") && !Shown("Snow/FastSnow"));
        TestGame.Do("gui FluffySnow");
        // Only one snow effect is shown at a time, and Close hides the one that is showing.
        Assert.True(Shown("Snow/FluffySnow") && !Shown("Snow/Blizzard"));
        TestGame.Do("gui Close");
        Assert.False(Shown("Snow/FluffySnow"));
    }

    [Fact]
    public void SoundsPlayOnlyWhileSoundIsOn()
    {
        Play(1, setup: () => PlayerPrefs.SetInt("SoundOn", 0));
        int plays = AudioSource.playCount;
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Shoot();
        TestGame.Do("wait 4", "click buttonPause", "click panelNormal/btMusic");
        // With SoundOn at 0, neither the shot nor the pause and music clicks add any play.
        Assert.Equal(plays, AudioSource.playCount);
        TestGame.Do("click panelNormal/BtResume");
        // Resume then adds exactly one play, and it is the button sound.
        Assert.Equal(plays + 1, AudioSource.playCount);
        Assert.True(Host.Find("SoundManager/SOUND_BUTTON").GetComponent<AudioSource>().isPlaying);
    }
}
