/*
 * Runs one archery match scene: it keeps each side's arrows and score, reacts to every shot
 * result, picks the panel that ends a turn or a level, and handles the scene's UI buttons through
 * one id switch. A shot result enters through AddScore, which updates totals, goal counters and a
 * queue of star banners, then schedules CheckGameEnd to choose the buy, game over, versus turn or
 * online result panel by game mode. The shot phase lives in arrowState and is normally changed a
 * frame late through ChangeState and the CHANGESTATE coroutine; ShowEffectStatus then redraws the
 * equipment buttons for that phase. ShowPanel opens and closes dialogs and, through Pause and
 * HasPanelActive, holds time almost still while a blocking dialog is up. OnEnable ends by calling
 * LoadLevel, which resets every per-level counter from GameVar.dataLevel before play starts.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameController : MonoBehaviour, InputDelegate, OnButtonClickListener
{
    /// <summary>
    /// Shown instead of the level begin panel when a level is entered through the Next button; its
    /// static useingame flag is cleared both on destroy and by CheckArrowFirst after the first
    /// shot.
    /// </summary>
    public DialogReady DialogReady;
    public Transform targetTransform;
    public Transform playerTransform;
    /// <summary>
    /// Shot phase as last applied by CHANGESTATE; LoadLevel, StartVsOnlineRound and the versus turn
    /// panels also write it directly, always together with arrowChangeToState so the two agree.
    /// </summary>
    public GameState arrowState;
    public TargetSetPosition targetSetPositionTarget;
    public PlayerAnimation playerAnimation;
    public UIWidget uiUpperNormal;
    public UIWidget uiUpperVSOnline;
    public UISprite spriteAirSpeedVs;
    public UISprite spriteAirSpeedBackgroundVs;
    public UILabel textAirSpeedVs;
    public UISprite spriteAirSpeed;
    public UISprite spriteAirSpeedBackground;
    public UILabel textAirSpeed;
    public UILabel textArrowCount;
    public UILabel textScoreCurrent;
    public UILabel textScoreTotal;
    public GameObject textScoreSingleContainer;
    public UILabel textScoreVSContainer;
    /// <summary>
    /// Seconds left in an online turn: StartVsOnlineRound sets 25, Update counts it down while
    /// aiming, clamps it at zero and then blocks touch, and ShowNoticeTips shows the hurry tip once
    /// it falls under 10.
    /// </summary>
    private float timeCountingDown;
    public UILabel textEffectArrowCountTwo;
    /// <summary>
    /// Three label slots for the begin panel's goals; slot 0 always holds the score target and
    /// ShowPanel fills at most two more from the level's other goals.
    /// </summary>
    public UILabel[] textGameBeginTip;
    public UILabel[] textGameBeginCount;
    /// <summary>
    /// Whose turn it is: 0 is the local player and 1 the opponent; Single, Reward and Gift play
    /// stay on 0, while Vs and VsOnline switch it between turns.
    /// </summary>
    private int playerCurrent;
    /// <summary>
    /// Arrows left for each side; in Single, Reward and Gift only the player 0 count is used, and
    /// LoadLevel sets both from the level's arrowCount.
    /// </summary>
    private int arrowCountPlayer0;
    private int arrowCountPlayer1;
    /// <summary>
    /// Score on screen, which Update raises by 20 points a second until it meets the current side's
    /// total, so a 30 point gain takes about a second and a half to show.
    /// </summary>
    private float scoreCurrent;
    /// <summary>
    /// Running totals per side; AddScore adds to player 0 in every mode but Vs and VsOnline, where
    /// the opponent's shots go to player 1.
    /// </summary>
    private int scoreTotalPlayer0;
    private int scoreTotalPlayer1;
    public UIWidget panelGameBegin;
    public UIWidget panelGameOver;
    public UIWidget panelGameOverVS;
    public UIWidget panelGamePaused;
    public UIWidget panelBuyCoins;
    public UIWidget panelPurchase;
    public UIWidget panelVSTurn;
    public Transform panelVSTurnOnline;
    public Transform panelVSOnlineGameOver;
    public Transform panelVSOnlineRematch;
    private UILabel textVSOnlineGameOverCoin;
    public GameObject panelRate;
    public DialogProfile dialogProfile;
    public UIWidget dialogWarning;
    public UILabel warnText;
    public UILabel warnTextTips;
    public UILabel textTips;
    public UISprite arrowMaxSprite;
    public UILabel arrowMaxText;
    public UILabel tutorialText;
    public UISprite tutorialHand;
    public UITexture tutorialHandBg;
    private float tutorialHandAngle;
    private float tutorialHandTimer;
    public GameObject buttonPause;
    /// <summary>
    /// Public tuning value; no code in this class reads it.
    /// </summary>
    public float speed = 1f;
    private int sceneCurrentIndex;
    public InputManager inputManager;
    private PlayerAiming playerAiming;
    /// <summary>
    /// While true, Update forces Time.timeScale to 0.00001 every frame; only Pause changes it, so
    /// pausedTimeScale stays in step with it.
    /// </summary>
    public bool paused;
    /// <summary>
    /// Seconds spent in the Dead phase, measured as deltaTime divided by timeScale; Update moves
    /// the camera back once it passes timeDeadShow, and CHANGESTATE zeroes it on entering Dead.
    /// </summary>
    private float timer;
    /// <summary>
    /// Chooses both the text of the warning dialog in ShowPanel and the action of its OK button: 0
    /// and 1 offer the two parts, 2 ends the tutorial, 3 reports short bow range, 5 to 13 offer
    /// arrows 1 to 9, and 100 asks to leave an online game.
    /// </summary>
    private int warnType = -1;
    public PlayerChangeEquiptment playerChangeEquipmentMale;
    public PlayerChangeEquiptment playerChangeEquipmentFemale;
    private EffectCloud sceneEffectCloud;
    /// <summary>
    /// Gates touch and key input; AddScore clears it for the shot's wait and CheckGameEnd,
    /// ShowPanel and the online countdown set it again.
    /// </summary>
    private bool touchable = true;
    public SoundManager soundManager;
    public ParticleManager particleManager;
    public GameObject panelScoreBoard;
    public GameObject buttonScoreBoard;
    public GameObject buttonPlayerMine;
    public GameObject buttonPlayerOppo;
    public GameObject buttonPlayerOppoGameOver;
    /// <summary>
    /// Time scale saved by Pause when pausing and put back on resume; closing the begin or game
    /// over panels forces it to 1 so play resumes at normal speed.
    /// </summary>
    private float pausedTimeScale = 1f;
    /// <summary>
    /// Lets Update send the camera back on its own after an arrow lands; OnEnable turns it off for
    /// online play and LoadLevel turns it back on for the other modes.
    /// </summary>
    public bool autoMoveBack = true;
    /// <summary>
    /// These five values index starStrings and are the entries pushed onto pendingArray for the
    /// star banner.
    /// </summary>
    private const int STAR_TYPE_9_RING = 0;
    private const int STAR_TYPE_10_RING = 1;
    private const int STAR_TYPE_HIT_BULLEYE = 2;
    private const int STAR_TYPE_SCORE = 3;
    private const int STAR_TYPE_MISS = 4;
    /// <summary>
    /// Goal labels indexed by the STAR_TYPE values; the star banner, the begin panel tips and the
    /// pause task list all read them by those indexes.
    /// </summary>
    private static string[] starStrings = new string[] { "More Than 9 Rings", "More Than 10 Rings", "Hit The Bull's Eye", "Require Score", "Missed arrows less than" };
    /// <summary>
    /// Seconds of real time an arrow stays in the Dead phase before Update asks for CameraMoveBack.
    /// </summary>
    private float timeDeadShow = 2.2f;
    /// <summary>
    /// Coin multiplier for Reward and Gift levels: LoadLevel sets 10 when the current day stamp is
    /// later than the one stored for this level, else 1; GetRewardCoinScale exposes it.
    /// </summary>
    private int rewardCoinScale = 1;
    public GameObject panelRight;
    public GameObject buttonNavigator;
    public GameObject buttonStabiliser;
    public GameObject[] buttonBuyArrows;
    public GameObject panelBuyArrow;
    public GameObject[] bowMaterials;
    /// <summary>
    /// ChangeBow skips its work only when the requested index equals this value, which starts at
    /// -1.
    /// </summary>
    private int bowIndex = -1;
    public UILabel effectWindText;
    public GameObject effectWind;
    public GameObject effectStability;
    public GameObject effectNavigator;
    public GameObject effectShadow;
    public GameObject panelShowStarEffect;
    public GameObject panelTutorial;
    /// <summary>
    /// Per-level goal counters for Single play, reset by LoadLevel and compared with the level's
    /// targets by AddScore, CheckGameEnd and the game over and pause panels.
    /// </summary>
    private int count9Ring;
    private int count10Ring;
    private int countHitBullEye;
    private int countMiss;
    /// <summary>
    /// Shots still allowed in a Single level: LoadLevel sets it to arrowCountMax, each AddArrow
    /// with a negative count takes one off and stops at zero, and reaching zero ends the level in
    /// CheckGameEnd.
    /// </summary>
    private int countTotalShoot;
    /// <summary>
    /// Start value of countTotalShoot, kept so CheckArrowFirst can tell when exactly one shot has
    /// been used.
    /// </summary>
    private int countTotalShootStart;
    /// <summary>
    /// Set by the first AddScore of a level; from then on ShowEffectStatus greys out the arrow
    /// choice button if a special arrow is fitted.
    /// </summary>
    private bool isShooted;
    private Vector3 tutorialHandPos;
    /// <summary>
    /// Stack of STAR_TYPE values waiting for the star banner; pendingTop is the count, every push
    /// checks it is under 10, and ShowNextStar takes the newest first.
    /// </summary>
    private int[] pendingArray = new int[10];
    private TweenPosition arrowMaxSpriteAction;
    public GameObject seagullEffect;
    /// <summary>
    /// Set in Awake and returned by Instance; the scene's last awakened controller wins.
    /// </summary>
    private static GameController _instance;
    /// <summary>
    /// Coin total last written into the game over panels, so Update only rewrites those labels when
    /// GameVar reports a different amount.
    /// </summary>
    private int userCoins;
    /// <summary>
    /// Raw score given to the last AddScore call, stored before negatives are clamped; CheckGameEnd
    /// shows the bow range warning only when it is -1.
    /// </summary>
    private int lastShotScore = -1;
    /// <summary>
    /// Makes the buy more arrows offer appear at most once per level; LoadLevel clears it and
    /// ShowPanel(PANEL_BUY) sets it.
    /// </summary>
    private bool isPanelBuyShowed;
    /// <summary>
    /// Limits the part buying tutorial check in CHANGESTATE to the first Idle of each level load.
    /// </summary>
    private bool isBuyTutorialShow;
    /// <summary>
    /// Passed to SetVsTarget for the Vs opponent's first shot and cleared after it, and set again
    /// whenever the turn passes to the opponent.
    /// </summary>
    private bool isOpponentFirstShoot;
    /// <summary>
    /// Turn banner pictures for online play: indexed by playerCurrent, with index 2 used on the
    /// local player's turn in the fifth round.
    /// </summary>
    public Texture2D[] turnTexture;
    /// <summary>
    /// Online result pictures indexed by GameVar.gameResult minus one, so a result of 1 shows entry
    /// 0.
    /// </summary>
    public Texture2D[] resultTexture;
    private bool isDialogDistanceWarnShow;
    /// <summary>
    /// Ensures the score goal banner is queued once per level even though later shots keep the
    /// total above the target.
    /// </summary>
    private bool starScoreShowed;
    /// <summary>
    /// Set by the game over panels; the shop button opens the bow tab after a win and the arrow tab
    /// after a loss.
    /// </summary>
    private bool isGameWin;
    private bool isGameOver;
    /// <summary>
    /// State requested by ChangeState and applied one frame later by CHANGESTATE; IsInState treats
    /// it as already reached.
    /// </summary>
    private GameState arrowChangeToState;
    private int pendingTop;

    /// <summary>
    /// Adds count to the current side's arrows (player 0 in Single). A negative count marks a spent
    /// shot: it also lowers the Single shot allowance and animates its counter. A positive count
    /// shows an ADD banner a second later.
    /// </summary>
    public void AddArrow(int count)
    {
        if ((GameVar.gameMode == GameMode.Single) || (playerCurrent == 0))
        {
            this.arrowCountPlayer0 += count;
            this.textArrowCount.text = string.Empty + this.arrowCountPlayer0;
        }
        else
        {
            this.arrowCountPlayer1 += count;
            this.textArrowCount.text = string.Empty + this.arrowCountPlayer1;
        }
        // Only a spent shot reaches this branch; the effect label is hidden at once so an ADD
        // banner still on screen does not stay over the new count.
        if (count < 0)
        {
            this.textEffectArrowCountTwo.gameObject.SetActiveRecursively(false);
            this.countTotalShoot--;
            // Clamped so repeated spent shots never push the allowance below zero, which
            // CheckGameEnd and IsLastArrow test with less than or equal to zero.
            if (this.countTotalShoot < 0)
            {
                this.countTotalShoot = 0;
            }
            this.UpdateArrowMaxCount(true);
        }
        else
        {
            this.textEffectArrowCountTwo.gameObject.SetActiveRecursively(false);
            // Builds the banner text with the right plural, such as ADD 1 ARROW or ADD 2 ARROWS;
            // the label is shown only when ShowAddArrowEffect runs one second later.
            this.textEffectArrowCountTwo.text = "ADD " + count + ((count != 1) ? " ARROWS" : " ARROW");
            base.Invoke("ShowAddArrowEffect", 1f);
        }
    }

    /// <summary>
    /// Turns each arrow left into 10 points, one every 0.2 seconds by invoking itself, then shows
    /// the game over panel. With 3 arrows left the total gains 30 over about 0.6 seconds before the
    /// panel opens.
    /// </summary>
    private void AddExtraScore()
    {
        if (this.arrowCountPlayer0 > 0)
        {
            this.scoreTotalPlayer0 += 10;
            this.arrowCountPlayer0--;
            this.UpdateGameText();
            // Kept active on each step while arrows are converted, and turned off once the last
            // one is used.
            this.effectShadow.SetActiveRecursively(true);
            base.Invoke("AddExtraScore", 0.2f);
        }
        else
        {
            this.effectShadow.SetActiveRecursively(false);
            this.ShowPanel(Panels.PANEL_GAME_OVER, true);
        }
    }

    /// <summary>
    /// Takes one shot's score, adds it to the shooter's total and, in Single play, counts goals,
    /// queues star banners and grants bonus arrows. It always blocks input and schedules
    /// CheckGameEnd, which decides what follows the shot.
    /// </summary>
    public void AddScore(int score)
    {
        lastShotScore = score;
        isShooted = true;
        // Negative scores count as a zero score from here on, so they add nothing and a miss is
        // counted.
        if (score < 0)
            score = 0;
        // Reward and Gift score as a solo player; in Vs and VsOnline the total of whoever is
        // shooting goes up.
        if ((GameVar.gameMode == GameMode.Single) || (GameVar.gameMode == GameMode.Reward) || (GameVar.gameMode == GameMode.Gift) || (this.playerCurrent == 0))
        {
            this.scoreTotalPlayer0 += score;
        }
        else
        {
            this.scoreTotalPlayer1 += score;
        }
        bool isSaveArrow = false;
        if (GameVar.gameMode == GameMode.Single)
        {
            if (score <= 0)
            {
                this.countMiss++;
            }
            // Queues the score goal banner the first time the total reaches the target: with a
            // target of 50, going from 48 to 57 pushes STAR_TYPE_SCORE once.
            if (this.starScoreShowed == false && this.scoreTotalPlayer0 >= GameVar.dataLevel.scoreTarget && this.pendingTop < 10)
            {
                this.pendingArray[this.pendingTop++] = STAR_TYPE_SCORE;
                this.starScoreShowed = true;
                if (this.panelShowStarEffect.active == false)
                {
                    this.ShowNextStar();
                }
            }
            // A score of 10 also passes this test, so a 10 counts toward both the 9 ring and the
            // 10 ring goals.
            if (score >= 9)
            {
                this.count9Ring++;
                // Compared with equality so the banner is pushed only on the shot that reaches the
                // goal, not on every later shot; a zero target means the level has no such goal.
                if ((GameVar.dataLevel.target9Count > 0) && (GameVar.dataLevel.target9Count == this.count9Ring) && (this.pendingTop < 10))
                {
                    this.pendingArray[this.pendingTop++] = STAR_TYPE_9_RING;
                    if (this.panelShowStarEffect.active == false)
                    {
                        this.ShowNextStar();
                    }
                }
            }
            if (score >= 10)
            {
                this.count10Ring++;
                if ((GameVar.dataLevel.target10Count > 0) && (GameVar.dataLevel.target10Count == this.count10Ring) && (this.pendingTop < 10))
                {
                    this.pendingArray[this.pendingTop++] = STAR_TYPE_10_RING;
                    if (this.panelShowStarEffect.active == false)
                    {
                        this.ShowNextStar();
                    }
                }
                // A bull's eye is counted only for a 10 that the aiming component marks as a
                // center shot.
                if (this.playerAiming.IsTargetCenterShoot())
                {
                    this.countHitBullEye++;
                    if ((GameVar.dataLevel.bullEyeCount > 0) && (GameVar.dataLevel.bullEyeCount == this.countHitBullEye) && (this.pendingTop < 10))
                    {
                        this.pendingArray[this.pendingTop++] = STAR_TYPE_HIT_BULLEYE;
                        if (this.panelShowStarEffect.active == false)
                        {
                            this.ShowNextStar();
                        }
                    }
                }
            }
            // Bonus arrows are given only without the navigator fitted: a 10 on center gives 2,
            // any other 9 or 10 gives 1; a 10 off center takes the second branch and gives 1.
            if (this.playerAiming.HasEquipNavigator() == false)
            {
                if ((score == 10) && this.playerAiming.IsTargetCenterShoot())
                {
                    this.AddArrow(2);
                    isSaveArrow = true;
                }
                else if (score >= 9)
                {
                    this.AddArrow(1);
                    isSaveArrow = true;
                }
            }
        }
        // Input stays blocked until CheckGameEnd runs; the wait is 2 seconds after a bonus instead
        // of 1.5 so the ADD banner, shown one second later, has time on screen.
        this.touchable = false;
        if (isSaveArrow == false)
        {
            base.Invoke("CheckGameEnd", 1.5f);
        }
        else
        {
            base.Invoke("CheckGameEnd", 2f);
        }
    }

    /// <summary>
    /// Runs once before the scene plays: registers for input, caches components, loads level tables
    /// and globals, registers with GameHelper and wires button ids; the data loads come before
    /// LoadLevel, which OnEnable calls afterwards.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        this.inputManager.AddGameSceneInputDelegate(this);
        this.playerAiming = this.playerTransform.GetComponent<PlayerAiming>();
        this.arrowMaxSpriteAction = this.arrowMaxSprite.GetComponent<TweenPosition>();
        // Cached once because Update rewrites this coin label every frame while it is shown in
        // online play.
        this.textVSOnlineGameOverCoin = this.panelVSOnlineGameOver.Find("btCoin/Label").GetComponent<UILabel>();
        LevelLoader.LoadLevels();
        GlobalDefine.init();
        GameVar.init();
        GameHelper.getInstance().SetGameController(this);
        this.InitButtonIds();
        this.tutorialHandPos = this.tutorialHand.transform.localPosition;
        Platform.HideFeatureView();
        // Both player models share one set of bow materials, so ChangeBow can switch either by the
        // same index.
        this.playerChangeEquipmentMale.bows = this.bowMaterials;
        this.playerChangeEquipmentFemale.bows = this.bowMaterials;
        MusicManager.GetInstance().ChangeMusic();
        SceneManager.Instance().FirstSceneSet();
    }
    /// <summary>
    /// Applies the bow index to both player models; GameVar.DifficultyGet() is also passed here
    /// when the Vs opponent takes over, which selects the opponent's bow by difficulty.
    /// </summary>
    private void ChangeBow(int bowIndex)
    {
        if (bowIndex != this.bowIndex)
        {
            this.playerChangeEquipmentFemale.ChangeBow(bowIndex);
            this.playerChangeEquipmentMale.ChangeBow(bowIndex);
        }
    }
    /// <summary>
    /// Requests a new shot phase and returns true only when it is neither the current nor the
    /// pending one. The change is applied next frame by the coroutine; if two phases are requested
    /// before then, both coroutines apply whichever was asked for last.
    /// </summary>
    public bool ChangeState(GameState state)
    {
        if ((this.arrowState != state) && (this.arrowChangeToState != state))
        {
            this.arrowChangeToState = state;
            base.StartCoroutine(this.CHANGESTATE());
            return true;
        }
        return false;
    }
    /// <summary>
    /// Applies the pending phase after one frame and runs that phase's tutorial, effect and timer
    /// side effects, then redraws the equipment buttons through ShowEffectStatus.
    /// </summary>
    private IEnumerator CHANGESTATE()
    {
        yield return null;
        this.arrowState = this.arrowChangeToState;
        switch (this.arrowState)
        {
            case GameState.Prepare:
                this.playerAnimation.PlayAnimation(PlayerAnimation.animation_prepare);
                this.effectShadow.SetActiveRecursively(false);
                break;

            // Idle moves the basic tutorial to its second step; outside it, the first Idle of a
            // level in the first level group may open one part buying tutorial.
            case GameState.Idle:
                if (tutorialText.gameObject.active)
                {
                    tutorialText.text = Var.tutorialText[1];
                    tutorialText.MakePixelPerfect();
                    tutorialHand.gameObject.SetActiveRecursively(true);
                }
                else if ((GameVar.gameMode == GameMode.Single) && (GameVar.levelBig == 0) && (this.isBuyTutorialShow == false))
                {
                    this.isBuyTutorialShow = true;
                    // Flat level index within 30 small levels per group: group 0, small level 14
                    // gives 14, which takes the first branch below if its tutorial has not been
                    // shown.
                    int level = (GameVar.levelBig * 30) + GameVar.levelSmall;
                    if ((level >= 13) && (GameVar.IsTutorialBuyShowed(0) == false))
                    {
                        // The tutorial is marked shown even when the part is already owned, so
                        // each of the three runs at most once across play sessions and the else-if
                        // chain shows at most one per load.
                        GameVar.SetTutorialBuyShowed(0);
                        if (GameVar.GetPartsStatus(1) == 0)
                        {
                            this.panelTutorial.SetActiveRecursively(true);
                            // Only the button for the offered item stays visible, and the pointing
                            // hand is moved to that button's height.
                            this.panelTutorial.transform.Find("panel/btArrow").gameObject.SetActiveRecursively(false);
                            this.panelTutorial.transform.Find("panel/btStabiliser").gameObject.SetActiveRecursively(false);
                            string text = Var.partDesp[1];
                            // The description strings hold a literal backslash followed by n; it
                            // is turned into a real line break before display.
                            this.panelTutorial.transform.Find("Sprite/Label").GetComponent<UILabel>().text = text.Replace("\\n", "\n");
                            Transform hand = this.panelTutorial.transform.Find("panel/Hand").transform;
                            hand.localPosition = new Vector3(hand.localPosition.x, this.panelTutorial.transform.Find("panel/btNavigator").gameObject.transform.localPosition.y, hand.localPosition.z);
                        }
                    }
                    else if ((level >= 15) && (GameVar.IsTutorialBuyShowed(1) == false))
                    {
                        GameVar.SetTutorialBuyShowed(1);
                        if (GameVar.GetPartsStatus(2) == 0)
                        {
                            this.panelTutorial.SetActiveRecursively(true);
                            this.panelTutorial.transform.Find("panel/btArrow").gameObject.SetActiveRecursively(false);
                            this.panelTutorial.transform.Find("panel/btNavigator").gameObject.SetActiveRecursively(false);
                            string text = Var.partDesp[2];
                            this.panelTutorial.transform.Find("Sprite/Label").GetComponent<UILabel>().text = text.Replace("\\n", "\n");
                            Transform hand = this.panelTutorial.transform.Find("panel/Hand").transform;
                            hand.localPosition = new Vector3(hand.localPosition.x, this.panelTutorial.transform.Find("panel/btStabiliser").gameObject.transform.localPosition.y, hand.localPosition.z);
                        }
                    }
                    else if ((level >= 17) && (GameVar.IsTutorialBuyShowed(2) == false))
                    {
                        GameVar.SetTutorialBuyShowed(2);
                        if (GameVar.GetArrowStatus(9) == 0)
                        {
                            this.panelTutorial.SetActiveRecursively(true);
                            this.panelTutorial.transform.Find("panel/btStabiliser").gameObject.SetActiveRecursively(false);
                            this.panelTutorial.transform.Find("panel/btNavigator").gameObject.SetActiveRecursively(false);
                            string text = Var.arrowDesp[9];
                            this.panelTutorial.transform.Find("Sprite/Label").GetComponent<UILabel>().text = text.Replace("\\n", "\n");
                            Transform hand = this.panelTutorial.transform.Find("panel/Hand").transform;
                            hand.localPosition = new Vector3(hand.localPosition.x, this.panelTutorial.transform.Find("panel/btArrow").gameObject.transform.localPosition.y, hand.localPosition.z);
                        }
                    }
                }
                this.effectShadow.SetActiveRecursively(false);
                this.playerAiming.Reset();
                break;

            // Touching advances the basic tutorial to its third step and hides any notice tip
            // while the player aims.
            case GameState.StartTouching:
            case GameState.Touching:
                if (tutorialText.gameObject.active)
                {
                    tutorialText.text = Var.tutorialText[2];
                    tutorialText.MakePixelPerfect();
                    tutorialHand.gameObject.SetActiveRecursively(true);
                }
                if (textTips.gameObject.active)
                {
                    textTips.gameObject.SetActiveRecursively(false);
                }
                this.effectShadow.SetActiveRecursively(false);
                break;

            // Leaving the bow ends the basic tutorial for good: its text, hand and backdrop go
            // away and the tutorial is saved as shown.
            case GameState.Flying:
                if (tutorialText.gameObject.active)
                {
                    tutorialText.gameObject.SetActiveRecursively(false);
                    tutorialHand.gameObject.SetActiveRecursively(false);
                    tutorialHandBg.gameObject.SetActiveRecursively(false);
                    GameVar.SetTutorialShowed();
                }
                this.effectShadow.SetActiveRecursively(false);
                break;
            case GameState.Dead:
                // Starts the Dead timer at zero so Update waits the full timeDeadShow before
                // moving the camera back.
                this.timer = 0f;
                break;
        }
        this.ShowEffectStatus();
    }
    /// <summary>
    /// Runs after each shot to decide what happens next: tutorial exit, bow range warning, online
    /// result, Vs turn change, level end or buy offer, chosen by game mode and the counts left.
    /// </summary>
    public void CheckGameEnd()
    {
        // A tutorial started from the help button ends after its first shot with the Tutorial is
        // Over warning, and the flags record that it has been shown.
        if (GameHelper.isTutorialFromHelpButton)
        {
            this.warnType = 2;
            this.ShowPanel(Panels.PANEL_WARNING, true);
            GameHelper.isTutorialFromHelpButton = false;
            GameHelper.isTutorialShowed = true;
        }
        else
        {
            // The range warning appears once per level and only when the last AddScore was given
            // -1 while the target lies beyond the equipped bow's range.
            if ((lastShotScore == -1) && (this.isDialogDistanceWarnShow == false) && this.playerAiming.IsDistanceNotEnough())
            {
                this.warnType = 3;
                this.ShowPanel(Panels.PANEL_WARNING, true);
                isDialogDistanceWarnShow = true;
            }
            if (GameVar.gameMode == GameMode.VsOnline)
            {
                // Online play ends only once a result has been set elsewhere and the result panel
                // is not yet open, so repeated calls do not pay the reward twice.
                if ((GameVar.gameResult != -1) && (this.panelVSOnlineGameOver.gameObject.active == false))
                {
                    Time.timeScale = 1f;
                    if (this.dialogProfile.gameObject.active)
                    {
                        GameHelper.DismissDialog(this.dialogProfile);
                    }
                    GameVar.pvpTimes++;
                    if (GameVar.gameResult == 1)
                    {
                        // A win pays the stored reward coins and experience and counts toward the
                        // saved win tally; a loss or draw only adds to the played count.
                        ItemManager.Instance().SetReward(GameVar.RewardCoin, GameVar.RewardExp);
                        GameVar.SaveCoins(GameVar.RewardCoin);
                        GameVar.SaveExp(GameVar.RewardExp);
                        GameVar.pvpWinTimes++;
                    }
                    GameVar.SavePvpTimes();
                    this.ShowPanel(Panels.PANEL_VS_ONLINE_GAMEOVER, true);
                }
            }
            else if (GameVar.gameMode == GameMode.Vs)
            {
                // After the opponent's shot, the match ends when the opponent has no arrows left;
                // otherwise the next opponent shot is set up directly.
                if (this.playerCurrent != 0)
                {
                    if (this.arrowCountPlayer1 <= 0)
                    {
                        this.ShowPanel(Panels.PANEL_GAME_OVER_VS, true);
                    }
                    else
                    {
                        this.PanelVSDismissOnFinish();
                    }
                }
                else
                {
                    this.touchable = true;
                    if (this.arrowCountPlayer0 <= 0)
                    {
                        // When the player runs out, the buy offer comes first; once it has been
                        // shown the turn passes to the opponent, using the same steps as declining
                        // the offer.
                        if (this.isPanelBuyShowed == false)
                        {
                            this.ShowPanel(Panels.PANEL_BUY, true);
                        }
                        else
                        {
                            this.ChangeBow(GameVar.DifficultyGet());
                            this.playerCurrent = 1;
                            this.scoreCurrent = 0f;
                            this.isOpponentFirstShoot = true;
                            this.playerAiming.DestroyArrows();
                            this.ShowPanel(Panels.PANEL_VS, true);
                        }
                    }
                }
            }
            else
            {
                this.touchable = true;
                // Single play ends when the shot allowance is used up; reaching the score target
                // gives a win with extra points, else the loss panel.
                if ((GameVar.gameMode == GameMode.Single) && (this.countTotalShoot <= 0))
                {
                    if (this.scoreTotalPlayer0 < GameVar.dataLevel.scoreTarget)
                    {
                        this.ShowPanel(Panels.PANEL_GAME_OVER, true);
                    }
                    else
                    {
                        // The miss goal is met when misses stay at or under the allowed count;
                        // with missCount 2 and 2 misses the banner is still queued.
                        if ((GameVar.dataLevel.missCount > 0) && (this.countMiss <= GameVar.dataLevel.missCount) && (this.pendingTop < 10))
                        {
                            this.pendingArray[this.pendingTop++] = STAR_TYPE_MISS;
                            if (this.panelShowStarEffect.active == false)
                            {
                                this.ShowNextStar();
                            }
                        }
                        // Input stays blocked and the level is marked over while AddExtraScore
                        // converts the arrows left into points and then opens the game over panel.
                        this.touchable = false;
                        this.isGameOver = true;
                        this.AddExtraScore();
                    }
                }
                else if (this.arrowCountPlayer0 <= 0)
                {
                    if ((GameVar.gameMode == GameMode.Reward) || (GameVar.gameMode == GameMode.Gift))
                    {
                        this.ShowPanel(Panels.PANEL_GAME_OVER, true);
                    }
                    else if (this.isPanelBuyShowed || (this.scoreTotalPlayer0 >= GameVar.dataLevel.scoreTarget))
                    {
                        this.ShowPanel(Panels.PANEL_GAME_OVER, true);
                    }
                    else
                    {
                        this.ShowPanel(Panels.PANEL_BUY, true);
                    }
                }
                else if ((GameVar.gameMode == GameMode.Reward) || (GameVar.gameMode == GameMode.Gift))
                {
                    // Reward and Gift levels also end as soon as the aiming component reports no
                    // balloons left.
                    if (this.playerAiming.GetBalloonCount() <= 0)
                    {
                        this.ShowPanel(Panels.PANEL_GAME_OVER, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The dialog id is ignored; the warning dialog is the one closed.
    /// </summary>
    public void DismissDialog(int dialog_id)
    {
        this.ShowPanel(Panels.PANEL_WARNING, false);
    }

    public int GetRewardCoinScale()
    {
        return this.rewardCoinScale;
    }

    public bool HandleKeyDownEvent(KeyCode keyCode)
    {
        return true;
    }

    public bool HandleKeyEvent(KeyCode keyCode)
    {
        return true;
    }

    /// <summary>
    /// Handles the key release the input manager passes in. Online play may first close the result
    /// or profile dialog or ask to leave; then, when input is allowed and no arrow is flying, the
    /// topmost open dialog is closed or, with none open, the pause panel opens. True means the key
    /// was handled.
    /// </summary>
    public bool HandleKeyUpEvent(KeyCode keyCode)
    {
        if (GameVar.gameMode == GameMode.VsOnline)
        {
            if (this.panelVSOnlineGameOver.gameObject.active)
            {
                // The result and profile cases do not return, so the checks below still run in the
                // same call.
                this.OnButtonClick((int)ButtonIds.BUTTON_VSONLINE_BACK);
            }
            else if (this.dialogProfile.gameObject.active)
            {
                this.ShowPanel(Panels.PANEL_DIALOG_PROFILE, false);
            }
            else if (!this.dialogWarning.gameObject.active)
            {
                this.warnType = 100;
                this.ShowPanel(Panels.PANEL_WARNING, true);
                return true;
            }
        }
        if (!this.touchable)
        {
            return false;
        }
        if (this.arrowState != GameState.Flying)
        {
            // Dialogs are checked in this fixed order; panels that must be answered by a button,
            // such as the tutorial, game over and warning panels, swallow the key without closing.
            if (this.panelTutorial.active)
            {
                return true;
            }
            if (this.panelRate.gameObject.active)
            {
                this.OnButtonClick((int)ButtonIds.BUTTON_DIALOG_RATE_LATER);
                return true;
            }
            if (this.panelBuyCoins.gameObject.active)
            {
                this.OnButtonClick((int)ButtonIds.BUTTON_BUYCOINS_CANCEL);
                return true;
            }
            if (this.panelGamePaused.gameObject.active)
            {
                this.ShowPanel(Panels.PANEL_GAME_PAUSED, false);
                return true;
            }
            if (this.panelGameBegin.gameObject.active)
            {
                this.ShowPanel(Panels.PANEL_GAME_BEGIN, false);
                return true;
            }
            if (this.dialogProfile.gameObject.active)
            {
                this.ShowPanel(Panels.PANEL_DIALOG_PROFILE, false);
                return true;
            }
            if (this.panelGameOverVS.gameObject.active)
            {
                return true;
            }
            if (this.panelGameOver.gameObject.active)
            {
                return true;
            }
            if (this.panelPurchase.gameObject.active)
            {
                this.ShowPanel(Panels.PANEL_PURCHASE, false);
                return true;
            }
            if (this.dialogWarning.gameObject.active)
            {
                return true;
            }
            // Same guard as the pause button: no pause while already paused or while the arrow is
            // flying, dead or returning.
            if (((!this.paused && !this.panelGamePaused.gameObject.active) && ((this.arrowState != GameState.Flying) && (this.arrowState != GameState.Dead))) && (this.arrowState != GameState.CameraMoveBack))
            {
                this.ShowPanel(Panels.PANEL_GAME_PAUSED, true);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Passes touches to the aiming component only when input is allowed and no blocking dialog is
    /// up; it returns true either way.
    /// </summary>
    public bool HandleTouchEvent()
    {
        if ((this.playerAiming != null) && (this.touchable && !this.HasPanelActive()))
        {
            this.playerAiming.HandleTouchEvent();
        }
        return true;
    }

    /// <summary>
    /// True when any of seven dialogs is shown and not in the middle of its dismiss; purchase and
    /// profile panels are not among them, so they neither block touch nor keep time paused.
    /// </summary>
    private bool HasPanelActive()
    {
        return (this.panelGameBegin.gameObject.active && !this.panelGameBegin.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.panelBuyCoins.gameObject.active && !this.panelBuyCoins.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.panelGameOver.gameObject.active && !this.panelGameOver.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.panelGamePaused.gameObject.active && !this.panelGamePaused.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.panelGameOverVS.gameObject.active && !this.panelGameOverVS.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.dialogWarning.gameObject.active && !this.dialogWarning.GetComponent<DialogDismissListener>().IsDismissing())
            || (this.panelRate.active && !this.panelRate.GetComponent<DialogDismissListener>().IsDismissing());
    }

    public void HideScoreBoard()
    {
        this.ShowScoreBoard(false);
    }

    public void HideTips()
    {
        this.textTips.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Binds each button in the scene's dialogs to an id that OnButtonClick switches on; the same
    /// id is given to matching buttons in the win, lose and reward variants so they share one
    /// handler.
    /// </summary>
    private void InitButtonIds()
    {
        GameHelper.InitButtonClickListener(this.panelGameBegin.transform.Find("panel/BtOK"), (int)ButtonIds.BUTTON_GAMESTART_OK, this);
        GameHelper.InitButtonClickListener(this.panelBuyCoins.transform.Find("panel/BtOK"), (int)ButtonIds.BUTTON_BUYCOINS_OK, this);
        GameHelper.InitButtonClickListener(this.panelBuyCoins.transform.Find("panel/BtClose"), (int)ButtonIds.BUTTON_BUYCOINS_CANCEL, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/reward/BtMenu"), (int)ButtonIds.BUTTON_GAMEOVER_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/lose/BtMenu"), (int)ButtonIds.BUTTON_GAMEOVER_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/win/BtMenu"), (int)ButtonIds.BUTTON_GAMEOVER_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/reward/BtNext"), (int)ButtonIds.BUTTON_GAMEOVER_NEXT, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/win/BtNext"), (int)ButtonIds.BUTTON_GAMEOVER_NEXT, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/lose/BtRetry"), (int)ButtonIds.BUTTON_GAMEOVER_RETRY, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/win/BtRetry"), (int)ButtonIds.BUTTON_GAMEOVER_RETRY, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/reward/BtRetry"), (int)ButtonIds.BUTTON_GAMEOVER_RETRY, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelVS/BtResume"), (int)ButtonIds.BUTTON_GAMEPAUSED_RESUME, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelVS/BtRetry"), (int)ButtonIds.BUTTON_GAMEPAUSED_RETRY, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelVS/BtMenu"), (int)ButtonIds.BUTTON_GAMEPAUSED_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelVS/btMusic"), (int)ButtonIds.BUTTON_MUSIC, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelVS/btSound"), (int)ButtonIds.BUTTON_SOUND, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelNormal/BtResume"), (int)ButtonIds.BUTTON_GAMEPAUSED_RESUME, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelNormal/BtRetry"), (int)ButtonIds.BUTTON_GAMEPAUSED_RETRY, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelNormal/BtMenu"), (int)ButtonIds.BUTTON_GAMEPAUSED_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelNormal/btMusic"), (int)ButtonIds.BUTTON_MUSIC, this);
        GameHelper.InitButtonClickListener(this.panelGamePaused.transform.Find("panelNormal/btSound"), (int)ButtonIds.BUTTON_SOUND, this);
        GameHelper.InitButtonClickListener(this.panelGameOverVS.transform.Find("panel/BtMenu"), (int)ButtonIds.BUTTON_GAMEOVERVS_MENU, this);
        GameHelper.InitButtonClickListener(this.panelGameOverVS.transform.Find("panel/BtNext"), (int)ButtonIds.BUTTON_GAMEOVERVS_NEXT, this);
        GameHelper.InitButtonClickListener(this.panelGameOverVS.transform.Find("panel/BtRetry"), (int)ButtonIds.BUTTON_GAMEOVERVS_RETRY, this);
        GameHelper.InitButtonClickListener(this.buttonPause, (int)ButtonIds.BUTTON_GAMEPAUSE, this);
        GameHelper.InitButtonClickListener(this.buttonNavigator, (int)ButtonIds.BUTTON_NAVIGATOR, this);
        GameHelper.InitButtonClickListener(this.buttonStabiliser, (int)ButtonIds.BUTTON_STABILISER, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/win/panelBuy/btcoin"), (int)ButtonIds.BUTTON_GAMEOVER_COIN, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/win/panelBuy/btshop"), (int)ButtonIds.BUTTON_GAMEOVER_SHOP, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/lose/panelBuy/btcoin"), (int)ButtonIds.BUTTON_GAMEOVER_COIN, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/lose/panelBuy/btshop"), (int)ButtonIds.BUTTON_GAMEOVER_SHOP, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/reward/panelBuy/btcoin"), (int)ButtonIds.BUTTON_GAMEOVER_COIN, this);
        GameHelper.InitButtonClickListener(this.panelGameOver.transform.Find("panel/reward/panelBuy/btshop"), (int)ButtonIds.BUTTON_GAMEOVER_SHOP, this);
        GameHelper.InitButtonClickListener(this.panelGameOverVS.transform.Find("panel/panelBuy/btcoin"), (int)ButtonIds.BUTTON_GAMEOVER_COIN, this);
        GameHelper.InitButtonClickListener(this.panelGameOverVS.transform.Find("panel/panelBuy/btshop"), (int)ButtonIds.BUTTON_GAMEOVER_SHOP, this);
        GameHelper.InitButtonClickListener(this.dialogWarning.transform.Find("panel/BtOK"), (int)ButtonIds.BUTTON_DIALOG_WANR_OK, this);
        GameHelper.InitButtonClickListener(this.dialogWarning.transform.Find("panel/BtClose"), (int)ButtonIds.BUTTON_DIALOG_WARN_CANCEL, this);
        GameHelper.InitButtonClickListener(this.panelRate.transform.Find("bg/btRate"), (int)ButtonIds.BUTTON_DIALOG_RATE_OK, this);
        GameHelper.InitButtonClickListener(this.panelRate.transform.Find("bg/btLater"), (int)ButtonIds.BUTTON_DIALOG_RATE_LATER, this);
        GameHelper.InitButtonClickListener(this.panelTutorial.transform.Find("panel/btNavigator"), ButtonIds.BUTTON_TUTORIAL_BUY_0, this);
        GameHelper.InitButtonClickListener(this.panelTutorial.transform.Find("panel/btStabiliser"), ButtonIds.BUTTON_TUTORIAL_BUY_1, this);
        GameHelper.InitButtonClickListener(this.panelTutorial.transform.Find("panel/btArrow"), ButtonIds.BUTTON_TUTORIAL_BUY_2, this);
        GameHelper.InitButtonClickListener(this.panelBuyArrow, ButtonIds.BUTTON_BUYARROWPANEL, this);
        GameHelper.InitButtonClickListener(this.buttonScoreBoard, ButtonIds.BUTTON_SCORE_BOARD, this);
        GameHelper.InitButtonClickListener(this.panelScoreBoard.transform.Find("hide"), ButtonIds.BUTTON_SCORE_BOARD_PANEL, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineGameOver, ButtonIds.BUTTON_VSONLINE_BACK, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineGameOver.Find("btBack"), ButtonIds.BUTTON_VSONLINE_BACK, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineGameOver.Find("btRematch"), ButtonIds.BUTTON_VSONLINE_REMATCH, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineGameOver.Find("btShop"), ButtonIds.BUTTON_VSONLINE_SHOP, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineGameOver.Find("btCoin"), ButtonIds.BUTTON_VSONLINE_COIN, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineRematch.Find("panel/BtOK"), ButtonIds.BUTTON_VSONLINE_ACCEPT, this);
        GameHelper.InitButtonClickListener(this.panelVSOnlineRematch.Find("panel/BtClose"), ButtonIds.BUTTON_VSONLINE_REJECT, this);
        GameHelper.InitButtonClickListener(this.buttonPlayerMine, ButtonIds.BUTTON_HEAD_MINE, this);
        GameHelper.InitButtonClickListener(this.buttonPlayerOppo, ButtonIds.BUTTON_HEAD_OPPO, this);
        GameHelper.InitButtonClickListener(this.buttonPlayerOppoGameOver, ButtonIds.BUTTON_HEAD_OPPO, this);
        GameHelper.InitButtonClickListener(this.uiUpperVSOnline.transform.Find("buttonChat"), ButtonIds.BUTTON_VSONLINE_CHAT, this);
        // Arrow choice buttons get consecutive ids from BUTTON_BUYARROW0, so buttonBuyArrows[3]
        // sends BUTTON_BUYARROW0 plus 3.
        for (int i = 0; i < this.buttonBuyArrows.Length; i++)
        {
            GameHelper.InitButtonClickListener(this.buttonBuyArrows[i], (ButtonIds)((int)ButtonIds.BUTTON_BUYARROW0 + i), this);
        }
    }

    public static GameController Instance()
    {
        return _instance;
    }

    public bool IsActive()
    {
        return base.gameObject.active;
    }

    /// <summary>
    /// True when the target's z position is more than the equipped bow's range plus 1; with a range
    /// of 20 a target at 21.5 is too far. Always false on the Vs opponent's turn.
    /// </summary>
    private bool IsDistanceNotEnough()
    {
        if ((GameVar.gameMode == GameMode.Vs) && (this.playerCurrent == 1))
        {
            return false;
        }
        return (Var.bowDistance[GameVar.GetBowEquipIndex()] + 1f) < this.targetTransform.position.z;
    }

    public bool IsGameOver()
    {
        return this.isGameOver;
    }

    /// <summary>
    /// A pending change counts, so callers see the new phase during the frame before CHANGESTATE
    /// applies it.
    /// </summary>
    public bool IsInState(GameState state)
    {
        return ((state == this.arrowState) || (state == this.arrowChangeToState));
    }

    /// <summary>
    /// Only Single play can have a last arrow: true when the shot allowance is used, or when the
    /// score earns no bonus arrow (under 9) and no arrows remain.
    /// </summary>
    public bool IsLastArrow(int score)
    {
        if (GameVar.gameMode != GameMode.Single)
        {
            return false;
        }
        return (this.countTotalShoot <= 0) || (((score < 9) && (this.arrowCountPlayer0 <= 0)));
    }

    public bool IsMyTurn()
    {
        return (this.playerCurrent == 0);
    }

    public void PVPExitEvent()
    {
        this.warnType = 100;
        this.ShowPanel(Panels.PANEL_WARNING, true);
    }

    /// <summary>
    /// Resets every per-level counter and flag, reads the level data for the current mode, sets
    /// arrows and totals, chooses the scene and redraws the HUD. loadLevelData false reuses
    /// GameVar.dataLevel, which is how retries replay the same level.
    /// </summary>
    public void LoadLevel(bool loadLevelData)
    {
        // Online result and rematch dialogs are closed first so a retry or a new online round
        // starts without them.
        this.panelVSOnlineGameOver.gameObject.SetActiveRecursively(false);
        this.panelVSOnlineRematch.gameObject.SetActiveRecursively(false);
        int level = -1;
        this.isGameWin = false;
        this.isShooted = false;
        this.isBuyTutorialShow = false;
        this.isPanelBuyShowed = false;
        this.isDialogDistanceWarnShow = false;
        this.tutorialText.gameObject.SetActiveRecursively(false);
        this.tutorialHand.gameObject.SetActiveRecursively(false);
        this.tutorialHandAngle = 0f;
        this.count10Ring = 0;
        this.count9Ring = 0;
        this.countMiss = 0;
        this.countHitBullEye = 0;
        this.countTotalShoot = 0;
        this.pendingTop = 0;
        this.starScoreShowed = false;
        this.panelShowStarEffect.SetActiveRecursively(false);
        this.panelTutorial.SetActiveRecursively(false);
        this.isGameOver = false;
        // The equipped bow is applied both to the models and to the aiming component, whose range
        // IsDistanceNotEnough reads.
        this.ChangeBow(GameVar.GetBowEquipIndex());
        this.playerAiming.ChangeBowIndex(GameVar.GetBowEquipIndex());
        // Online play keeps its own HUD layout and autoMoveBack value, set in OnEnable; the other
        // modes choose between the single score and the versus score displays here.
        if (GameVar.gameMode != GameMode.VsOnline)
        {
            if (GameVar.gameMode == GameMode.Single)
            {
                this.arrowMaxSprite.gameObject.SetActiveRecursively(true);
                this.textScoreSingleContainer.SetActiveRecursively(true);
                this.textScoreVSContainer.gameObject.SetActiveRecursively(false);
            }
            else
            {
                this.arrowMaxSprite.gameObject.SetActiveRecursively(false);
                this.textScoreSingleContainer.SetActiveRecursively(false);
                this.textScoreVSContainer.gameObject.SetActiveRecursively(true);
            }
            this.autoMoveBack = true;
        }
        if (GameVar.gameMode == GameMode.Single)
        {
            DataLevel levelGame = !loadLevelData ? GameVar.dataLevel : LevelLoader.getLevel(GameVar.levelBig, GameVar.levelSmall);
            GameVar.dataLevel = levelGame;
            LogUtils.w("load level big: " + GameVar.levelBig + " small:" + GameVar.levelSmall + "  " + levelGame.arrowCount + "  " + levelGame.arrowCountMax);
            this.arrowCountPlayer0 = levelGame.arrowCount;
            this.arrowCountPlayer1 = levelGame.arrowCount;
            // Single play tracks two limits: arrows in hand, which bonuses refill, and the total
            // shot allowance, which only goes down.
            this.countTotalShoot = levelGame.arrowCountMax;
            this.countTotalShootStart = levelGame.arrowCountMax;
            this.scoreCurrent = 0f;
            this.scoreTotalPlayer0 = 0;
            this.targetSetPositionTarget.InitPositions();
            this.arrowState = GameState.Prepare;
            this.arrowChangeToState = GameState.Prepare;
            this.playerAiming.Init();
            // The first level of all, or a tutorial started from help and not yet shown, starts
            // with the tutorial text instead of the begin panel.
            if ((GameHelper.isTutorialFromHelpButton && !GameHelper.isTutorialShowed) || ((GameVar.levelBig == 0) && (GameVar.levelSmall == 0)))
            {
                this.tutorialText.gameObject.SetActiveRecursively(true);
                this.tutorialText.text = Var.tutorialText[0];
                this.tutorialText.MakePixelPerfect();
            }
            else
            {
                this.ShowPanel(Panels.PANEL_GAME_BEGIN, true);
            }
            level = GameVar.levelBig;
        }
        else if (GameVar.gameMode == GameMode.Gift)
        {
            GameVar.PressNextEnterScence = false;
            LogUtils.w("load level big: " + GameVar.levelBig + " small:" + GameVar.levelSmall);
            DataLevel levelGame = !loadLevelData ? GameVar.dataLevel : LevelLoader.getLevel(GameVar.levelBig, GameVar.levelSmall);
            GameVar.dataLevel = levelGame;
            this.arrowCountPlayer0 = levelGame.arrowCount;
            this.arrowCountPlayer1 = levelGame.arrowCount;
            this.scoreCurrent = 0f;
            this.scoreTotalPlayer0 = 0;
            // Reward and Gift targets are balloons; the count set up by the target placer is given
            // to the aiming component, whose count CheckGameEnd tests.
            this.playerAiming.SetBalloonCount(this.targetSetPositionTarget.InitPositions());
            this.arrowState = GameState.Prepare;
            this.arrowChangeToState = GameState.Prepare;
            this.playerAiming.Init();
            level = GameVar.levelBig;
            // Day stamp from the current tick count divided by GameVar.DAY; a later day than the
            // one stored for this level index gives the tenfold coin scale.
            int timestamp = (int)(DateTime.Now.Ticks / GameVar.DAY);
            if (timestamp > GameVar.GetRewardLevelTime((GameVar.levelBig * 30) + GameVar.levelSmall))
            {
                this.rewardCoinScale = 10;
            }
            else
            {
                this.rewardCoinScale = 1;
            }
            this.ShowNoticeTips();
        }
        else if (GameVar.gameMode == GameMode.Reward)
        {
            LogUtils.w("load level big: " + GameVar.levelBig + " small:" + GameVar.levelSmall);
            DataLevel levelGame = !loadLevelData ? GameVar.dataLevel : LevelLoader.getLevel(GameVar.levelBig, GameVar.levelSmall);
            GameVar.dataLevel = levelGame;
            this.arrowCountPlayer0 = levelGame.arrowCount;
            this.arrowCountPlayer1 = levelGame.arrowCount;
            this.scoreCurrent = 0f;
            this.scoreTotalPlayer0 = 0;
            this.playerAiming.SetBalloonCount(this.targetSetPositionTarget.InitPositions());
            this.arrowState = GameState.Prepare;
            this.arrowChangeToState = GameState.Prepare;
            this.playerAiming.Init();
            level = GameVar.levelBig;
            int timestamp = (int)(DateTime.Now.Ticks / GameVar.DAY);
            if (timestamp > GameVar.GetRewardLevelTime((GameVar.levelBig * 30) + GameVar.levelSmall))
            {
                this.rewardCoinScale = 10;
            }
            else
            {
                this.rewardCoinScale = 1;
            }
            this.ShowNoticeTips();
        }
        else if (GameVar.gameMode == GameMode.Vs)
        {
            // Vs loads a challenge level by difficulty, resets both totals, starts in Idle and
            // shows the player's turn banner.
            DataLevel levelGame = !loadLevelData ? GameVar.dataLevel : LevelLoader.GetChallengeLevel(GameVar.DifficultyGet());
            GameVar.dataLevel = levelGame;
            this.arrowCountPlayer0 = levelGame.arrowCount;
            this.arrowCountPlayer1 = levelGame.arrowCount;
            this.playerCurrent = 0;
            this.scoreCurrent = 0f;
            this.scoreTotalPlayer0 = 0;
            this.scoreTotalPlayer1 = 0;
            this.targetSetPositionTarget.InitPositions();
            this.arrowState = GameState.Idle;
            this.arrowChangeToState = GameState.Idle;
            this.playerAiming.Init();
            this.ShowPanel(Panels.PANEL_VS, true);
            level = 1;
            this.ShowNoticeTips();
        }
        else if (GameVar.gameMode == GameMode.VsOnline)
        {
            // Online matches give each side 5 arrows; the scene index comes from the contest type,
            // and StartVsOnlineRound sets up whose turn it is.
            this.arrowCountPlayer0 = 5;
            this.arrowCountPlayer1 = 5;
            this.scoreCurrent = 0f;
            this.scoreTotalPlayer0 = 0;
            this.scoreTotalPlayer1 = 0;
            level = GameVar.contestType - 1;
            this.StartVsOnlineRound();
        }
        // Writes the shot allowance label and places its sprite without animation.
        this.UpdateArrowMaxCount(false);
        if (GameVar.gameMode != GameMode.Vs)
        {
            // Extra starting arrows from part 0's status are added in every mode except Vs, online
            // play included.
            int addBalloons = GameVar.GetPartsStatus(0);
            this.arrowCountPlayer0 += addBalloons;
        }
        this.UpdateGameText();
        SceneManager.Instance().SetScene(level);
        this.sceneCurrentIndex = SceneManager.Instance().GetSceneIndex();
        this.ShowSeagullOrNot(this.sceneCurrentIndex);
        // Navigator and stabiliser last only one level, so both are removed on each load before
        // the buttons are redrawn.
        this.playerAiming.SetHasEquipStabilizer(false);
        this.playerAiming.SetHasEquipNavigator(false);
        this.ShowEffectStatus();
        this.sceneEffectCloud = SceneManager.Instance().GetEffectCloud();
        this.ResetAirSpeed();
    }

    /// <summary>
    /// Plays the click sound, then acts on the button id; every case returns, and ids with no case
    /// are ignored.
    /// </summary>
    public void OnButtonClick(int buttonId)
    {
        ButtonIds button = (ButtonIds)buttonId;
        if (this.soundManager != null)
        {
            this.soundManager.PlaySound(SoundIds.SOUND_BUTTON);
        }
        switch (button)
        {
            case ButtonIds.BUTTON_GAMESTART_OK:
                this.ShowPanel(Panels.PANEL_GAME_BEGIN, false);
                return;

            case ButtonIds.BUTTON_BUYCOINS_OK:
                // Buying arrows costs Var.BUY_COIN_COST and adds Var.BUY_ARROW_COUNT; without
                // enough coins the purchase panel opens and the buy panel stays. In Single the
                // logged event id is 5000 plus the flat level index, so group 1, small level 4
                // logs 5034.
                if (GameVar.GetUserCoins() >= Var.BUY_COIN_COST)
                {
                    this.ShowPanel(Panels.PANEL_BUY, false);
                    this.arrowCountPlayer0 += Var.BUY_ARROW_COUNT;
                    this.UpdateGameText();
                    GameVar.SaveCoins(-Var.BUY_COIN_COST);
                    if (GameVar.gameMode == GameMode.Single)
                    {
                        Platform.FlurryLogEvent(5000 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                    }
                    else if (GameVar.gameMode == GameMode.Vs)
                    {
                        Platform.FlurryLogEvent(2010);
                    }
                }
                else
                {
                    this.ShowPanel(Panels.PANEL_PURCHASE, true);
                }
                return;

            // Declining the offer ends the level outside Vs; in Vs the turn passes to the opponent
            // with its bow, a score display reset to zero and the player's arrows cleared from the
            // target.
            case ButtonIds.BUTTON_BUYCOINS_CANCEL:
                this.ShowPanel(Panels.PANEL_BUY, false);
                if (GameVar.gameMode != GameMode.Vs)
                {
                    this.ShowPanel(Panels.PANEL_GAME_OVER, true);
                }
                else
                {
                    this.ChangeBow(GameVar.DifficultyGet());
                    this.playerCurrent = 1;
                    this.scoreCurrent = 0f;
                    this.isOpponentFirstShoot = true;
                    this.playerAiming.DestroyArrows();
                    this.ShowPanel(Panels.PANEL_VS, true);
                }
                return;

            case ButtonIds.BUTTON_GAMEOVER_MENU:
                this.ShowPanel(Panels.PANEL_GAME_OVER, false);
                GameHelper.NEXTSCENE = 2;
                Application.LoadLevel(0);
                return;

            // Moves to the next small level, picks Gift, Reward or Single play from that level's
            // map type, and sets PressNextEnterScence so the begin step can show DialogReady
            // before reloading scene 0.
            case ButtonIds.BUTTON_GAMEOVER_NEXT:
                {
                    this.ShowPanel(Panels.PANEL_GAME_OVER, false);
                    int bigLevel = GameVar.levelBig;
                    int smallLevel = GameVar.levelSmall + 1;
                    DataLevel levelInfo = LevelLoader.getLevel(bigLevel, smallLevel);
                    if (levelInfo.mapType == LevelLoader.MAP_TYPE_GIFT)
                    {
                        GameVar.gameMode = GameMode.Gift;
                    }
                    else if (levelInfo.mapType == LevelLoader.MAP_TYPE_REWARD)
                    {
                        GameVar.gameMode = GameMode.Reward;
                    }
                    else
                    {
                        GameVar.gameMode = GameMode.Single;
                    }
                    GameVar.levelSmall = smallLevel;
                    GameHelper.NEXTSCENE = 3;
                    GameVar.PressNextEnterScence = true;
                    Application.LoadLevel(0);
                    return;
                }
            // Retry reloads with loadLevelData false, replaying the level data already in
            // GameVar.dataLevel.
            case ButtonIds.BUTTON_GAMEOVER_RETRY:
                this.ShowPanel(Panels.PANEL_GAME_OVER, false);
                this.LoadLevel(false);
                return;

            case ButtonIds.BUTTON_GAMEPAUSED_RESUME:
                this.ShowPanel(Panels.PANEL_GAME_PAUSED, false);
                return;

            case ButtonIds.BUTTON_GAMEPAUSED_RETRY:
                this.ShowPanel(Panels.PANEL_GAME_PAUSED, false);
                this.LoadLevel(false);
                return;

            case ButtonIds.BUTTON_GAMEPAUSED_MENU:
                this.ShowPanel(Panels.PANEL_GAME_PAUSED, false);
                if (GameVar.gameMode != GameMode.Vs)
                {
                    GameHelper.menuButtonClickId = 0;
                }
                else
                {
                    GameHelper.menuButtonClickId = 1;
                }
                GameHelper.NEXTSCENE = 2;
                Application.LoadLevel(0);
                return;

            case ButtonIds.BUTTON_GAMEOVERVS_MENU:
                this.ShowPanel(Panels.PANEL_GAME_OVER_VS, false);
                GameHelper.NEXTSCENE = 2;
                GameHelper.menuButtonClickId = 1;
                Application.LoadLevel(0);
                return;

            case ButtonIds.BUTTON_GAMEOVERVS_NEXT:
                this.ShowPanel(Panels.PANEL_GAME_OVER_VS, false);
                GameHelper.menuButtonClickId = 1;
                GameHelper.NEXTSCENE = 2;
                Application.LoadLevel(0);
                return;

            case ButtonIds.BUTTON_GAMEOVERVS_RETRY:
                this.ShowPanel(Panels.PANEL_GAME_OVER_VS, false);
                this.LoadLevel(false);
                return;

            case ButtonIds.BUTTON_GAMEPAUSE:
                // Same guard as the key handler, so the pause panel cannot open over a flying,
                // dead or returning arrow.
                if (((!this.paused && !this.panelGamePaused.gameObject.active) && ((this.arrowState != GameState.Flying) && (this.arrowState != GameState.Dead))) && (this.arrowState != GameState.CameraMoveBack))
                {
                    this.ShowPanel(Panels.PANEL_GAME_PAUSED, true);
                }
                return;

            case ButtonIds.BUTTON_NAVIGATOR:
                // Without a navigator owned, warnType 0 turns the warning into a buy offer;
                // otherwise it is fitted for this level.
                if (GameVar.GetPartsStatus(1) < 1)
                {
                    this.warnType = 0;
                    this.ShowPanel(Panels.PANEL_WARNING, true);
                }
                else
                {
                    this.playerAiming.SetHasEquipNavigator(true);
                    this.ShowEffectStatus();
                }
                return;

            case ButtonIds.BUTTON_STABILISER:
                if (GameVar.GetPartsStatus(2) < 1)
                {
                    this.warnType = 1;
                    this.ShowPanel(Panels.PANEL_WARNING, true);
                }
                else
                {
                    this.playerAiming.SetHasEquipStabilizer(true);
                    this.ShowEffectStatus();
                }
                return;

            case ButtonIds.BUTTON_GAMEOVER_COIN:
                this.ShowPanel(Panels.PANEL_PURCHASE, true);
                return;

            case ButtonIds.BUTTON_GAMEOVER_SHOP:
                GameHelper.shopFrom = 3;
                GameHelper.NEXTSCENE = 2;
                GameHelper.menuButtonClickId = 2;
                if (this.isGameWin)
                {
                    GameHelper.shopBowIndex = 1;
                    GameHelper.shopButtonId = 0;
                }
                else
                {
                    GameHelper.shopArrowIndex = 1;
                    GameHelper.shopButtonId = 1;
                }
                Application.LoadLevel(0);
                return;

            case ButtonIds.BUTTON_DIALOG_VSUNLOCK_OK:
            case ButtonIds.BUTTON_DIALOG_VSUNLOCK_CLOSE:
                return;

            // Acts on the warning's OK by warnType; each coin purchase checks the balance first
            // and opens the purchase panel when it is short.
            case ButtonIds.BUTTON_DIALOG_WANR_OK:
                this.ShowPanel(Panels.PANEL_WARNING, false);
                if (this.warnType == 0)
                {
                    if (GameVar.GetUserCoins() >= Var.partsPrices[1])
                    {
                        GameVar.SaveCoins(-Var.partsPrices[1]);
                        GameVar.SetEquipStatus(2, 1, 2);
                        this.playerAiming.SetHasEquipNavigator(true);
                        this.ShowEffectStatus();
                        Platform.FlurryLogEvent(4000);
                    }
                    else
                    {
                        this.ShowPanel(Panels.PANEL_PURCHASE, true);
                    }
                }
                else if (this.warnType == 1)
                {
                    if (GameVar.GetUserCoins() >= Var.partsPrices[2])
                    {
                        GameVar.SaveCoins(-Var.partsPrices[2]);
                        GameVar.SetEquipStatus(2, 2, 2);
                        this.playerAiming.SetHasEquipStabilizer(true);
                        this.ShowEffectStatus();
                        Platform.FlurryLogEvent(4001);
                    }
                    else
                    {
                        this.ShowPanel(Panels.PANEL_PURCHASE, true);
                    }
                }
                else if ((this.warnType >= 5) && (this.warnType <= 13))
                {
                    // Warnings 5 to 13 map back to arrow ids 1 to 9: warnType 7 gives id 3, so
                    // Var.arrowPrices[3] is charged and event 3023 is logged.
                    int id = (this.warnType - 5) + 1;
                    if (GameVar.GetUserCoins() >= Var.arrowPrices[id])
                    {
                        GameVar.SaveCoins(-Var.arrowPrices[id]);
                        GameVar.SetEquipStatus(1, id, 2);
                        this.playerAiming.ChangeArrowIndex(id);
                        this.panelBuyArrow.SetActiveRecursively(false);
                        this.ShowEffectStatus();
                        Platform.FlurryLogEvent(3020 + id);
                    }
                    else
                    {
                        this.ShowPanel(Panels.PANEL_PURCHASE, true);
                    }
                }
                else if (this.warnType == 2)
                {
                    GameHelper.NEXTSCENE = 1;
                    Application.LoadLevel(0);
                }
                else if (this.warnType == 3)
                {
                    // Sends the shop to the first bow from index 1 to 6 whose range plus 0.1
                    // reaches the target's z; if none does, bow 1 is shown.
                    GameHelper.shopFrom = 3;
                    GameHelper.menuButtonClickId = 2;
                    int bowIndex = 1;
                    for (int i = 1; i < 7; i++)
                    {
                        if ((Var.bowDistance[i] + 0.1f) >= this.targetTransform.position.z)
                        {
                            bowIndex = i;
                            break;
                        }
                    }
                    GameHelper.shopButtonId = 0;
                    GameHelper.shopBowIndex = bowIndex;
                    GameHelper.NEXTSCENE = 2;
                    Application.LoadLevel(0);
                }
                else if (this.warnType == 100)
                {
                    // Leaving an online game records the scene play count before returning to
                    // scene 0.
                    GameVar.SetScenePlayCount(this.sceneCurrentIndex);
                    GameHelper.menuButtonClickId = 7;
                    GameHelper.NEXTSCENE = 1;
                    Application.LoadLevel(0);
                }
                return;

            case ButtonIds.BUTTON_DIALOG_WARN_CANCEL:
                this.ShowPanel(Panels.PANEL_WARNING, false);
                this.panelBuyArrow.SetActiveRecursively(false);
                // The tutorial end warning leaves the scene on Close as well as on OK.
                if (this.warnType == 2)
                {
                    GameHelper.NEXTSCENE = 1;
                    Application.LoadLevel(0);
                }
                return;

            case ButtonIds.BUTTON_DIALOG_RATE_OK:
                this.ShowPanel(Panels.PANEL_RATE, false);
                Platform.Rating();
                RiseSdk.Instance.Rate();
                return;

            case ButtonIds.BUTTON_DIALOG_RATE_LATER:
                this.ShowPanel(Panels.PANEL_RATE, false);
                return;

            // The music button flips the flag read by GetSoundOn and the sound button the one read
            // by GetMusicOn; ShowPanel(PANEL_GAME_PAUSED) draws the two buttons from the same
            // pairing, so changing one side means changing both.
            case ButtonIds.BUTTON_MUSIC:
                bool musicOn = !GameVar.GetSoundOn();
                GameVar.SetSoundOn(musicOn);
                this.SetMusicButtonStatus(musicOn);
                return;

            case ButtonIds.BUTTON_SOUND:
                bool soundOn = !GameVar.GetMusicOn();
                GameVar.SetMusicOn(soundOn);
                this.SetSoundButtonStatus(soundOn);
                MusicManager.GetInstance().SetMusicOn(soundOn);
                return;

            // The tutorial's navigator and stabiliser buttons fit the part with no coin check; the
            // arrow button sets arrow 9's equip status and fits it.
            case ButtonIds.BUTTON_TUTORIAL_BUY_0:
                this.panelTutorial.SetActiveRecursively(false);
                this.playerAiming.SetHasEquipNavigator(true);
                this.ShowEffectStatus();
                return;

            case ButtonIds.BUTTON_TUTORIAL_BUY_1:
                this.panelTutorial.SetActiveRecursively(false);
                this.playerAiming.SetHasEquipStabilizer(true);
                this.ShowEffectStatus();
                return;

            case ButtonIds.BUTTON_TUTORIAL_BUY_2:
                GameVar.SetEquipStatus(1, 9, 2);
                this.panelTutorial.SetActiveRecursively(false);
                this.playerAiming.ChangeArrowIndex(9);
                this.panelBuyArrow.SetActiveRecursively(false);
                this.ShowEffectStatus();
                return;

            case ButtonIds.BUTTON_BUYARROWPANEL:
                this.panelBuyArrow.gameObject.SetActiveRecursively(false);
                return;

            case ButtonIds.BUTTON_SCORE_BOARD:
                this.ShowScoreBoard(true);
                return;

            case ButtonIds.BUTTON_SCORE_BOARD_PANEL:
                this.ShowScoreBoard(false);
                return;

            case ButtonIds.BUTTON_VSONLINE_REMATCH:
                // A rematch needs at least the entry fee; the saved match response is cleared and
                // the button disabled so it cannot be pressed twice.
                if (GameVar.GetUserCoins() >= GameVar.EntryFee)
                {
                    GameVar.SetMatchResponse(null);
                    ItemManager.Instance().EnterMatch();
                    this.panelVSOnlineGameOver.Find("btRematch").GetComponent<UIButton>().isEnabled = false;
                }
                else
                {
                    this.ShowPanel(Panels.PANEL_PURCHASE, true);
                }
                return;

            case ButtonIds.BUTTON_VSONLINE_BACK:
                ItemManager.Instance().ReleaseOpponentData();
                Application.LoadLevel(1);
                return;

            case ButtonIds.BUTTON_VSONLINE_COIN:
                this.ShowPanel(Panels.PANEL_PURCHASE, true);
                return;

            case ButtonIds.BUTTON_VSONLINE_SHOP:
                GameHelper.menuButtonClickId = 2;
                GameHelper.shopButtonId = 0;
                GameHelper.shopBowIndex = 1;
                GameHelper.NEXTSCENE = 2;
                Application.LoadLevel(0);
                return;

            case ButtonIds.BUTTON_VSONLINE_ACCEPT:
                GameHelper.DismissDialog(this.panelVSOnlineRematch.gameObject);
                return;

            case ButtonIds.BUTTON_VSONLINE_REJECT:
                this.RejectRematch();
                GameHelper.DismissDialog(this.panelVSOnlineRematch.gameObject);
                return;

            case ButtonIds.BUTTON_HEAD_MINE:
                this.dialogProfile.Init(0, null);
                this.dialogProfile.gameObject.SetActiveRecursively(true);
                return;

            case ButtonIds.BUTTON_HEAD_OPPO:
                this.dialogProfile.Init(1, null);
                this.dialogProfile.gameObject.SetActiveRecursively(true);
                return;

            case ButtonIds.BUTTON_VSONLINE_CHAT:
                // On Android a platform dialog with id 501 opens; elsewhere a fixed greeting is
                // sent as a text message.
                if (Application.platform != RuntimePlatform.Android)
                {
                    Platform.Instance().TextMessage("hello~");
                }
                else
                {
                    Platform.ShowOriginalDialog(501);
                }
                return;

            // Opens the arrow choice panel and, for slots 1 to 9 that exist, shows the add mark on
            // arrows not owned and the light mark on owned ones.
            case ButtonIds.BUTTON_BUYARROW0:
                this.panelBuyArrow.SetActiveRecursively(true);
                for (int i = 1; i < 10; i++)
                {
                    Transform buyArrowBackgound = this.panelBuyArrow.transform.Find("btArrow" + i);
                    if (buyArrowBackgound != null)
                    {
                        if (GameVar.GetArrowStatus(i) >= 1)
                        {
                            buyArrowBackgound.Find("add").gameObject.SetActiveRecursively(false);
                            buyArrowBackgound.Find("light").gameObject.SetActiveRecursively(true);
                        }
                        else
                        {
                            buyArrowBackgound.Find("add").gameObject.SetActiveRecursively(true);
                            buyArrowBackgound.Find("light").gameObject.SetActiveRecursively(false);
                        }
                    }
                }
                return;

            case ButtonIds.BUTTON_BUYARROW1:
            case ButtonIds.BUTTON_BUYARROW2:
            case ButtonIds.BUTTON_BUYARROW3:
            case ButtonIds.BUTTON_BUYARROW4:
            case ButtonIds.BUTTON_BUYARROW5:
            case ButtonIds.BUTTON_BUYARROW6:
            case ButtonIds.BUTTON_BUYARROW7:
            case ButtonIds.BUTTON_BUYARROW8:
            case ButtonIds.BUTTON_BUYARROW9:
                {
                    // Arrow id is the offset from BUTTON_BUYARROW0, and warnType is 5 plus the
                    // offset from BUTTON_BUYARROW1, that is id plus 4; BUTTON_BUYARROW3 gives id 3
                    // and warnType 7, which the OK branch maps back to 3.
                    int id = (int)button - (int)ButtonIds.BUTTON_BUYARROW0;
                    if (GameVar.GetArrowStatus(id) < 1)
                    {
                        this.warnType = 5 + ((int)button - (int)ButtonIds.BUTTON_BUYARROW1);
                        this.ShowPanel(Panels.PANEL_WARNING, true);
                    }
                    else
                    {
                        GameVar.SetEquipStatus(1, id, 2);
                        this.playerAiming.ChangeArrowIndex(id);
                        this.panelBuyArrow.SetActiveRecursively(false);
                        this.ShowEffectStatus();
                    }
                    return;
                }
            default:
                return;
        }
    }
    private void OnDestroy()
    {
        DialogReady.useingame = false;
    }
    private void OnEnable()
    {
        // Every time the scene becomes active, the banner is requested, the HUD set up for the
        // mode, particle colours chosen and the level loaded.
        RiseSdk.Instance.ShowBanner(4);
        if (GameVar.gameMode == GameMode.VsOnline)
        {
            this.uiUpperNormal.gameObject.SetActiveRecursively(false);
            this.uiUpperVSOnline.gameObject.SetActiveRecursively(true);
            this.buttonScoreBoard.SetActiveRecursively(true);
            this.panelScoreBoard.SetActiveRecursively(false);
            // Online turns are driven by the match, so the camera does not return by itself after
            // a shot.
            this.autoMoveBack = false;
            this.playerAiming.CheckChat0();
            this.playerAiming.CheckChat1();
        }
        else
        {
            this.uiUpperNormal.gameObject.SetActiveRecursively(true);
            this.uiUpperVSOnline.gameObject.SetActiveRecursively(false);
            this.buttonScoreBoard.SetActiveRecursively(false);
            this.panelScoreBoard.SetActiveRecursively(false);
            this.tutorialText.gameObject.SetActiveRecursively(false);
            this.textTips.gameObject.SetActiveRecursively(false);
        }
        this.tutorialText.gameObject.SetActiveRecursively(false);
        this.tutorialHand.gameObject.SetActiveRecursively(false);
        this.tutorialHandBg.gameObject.SetActiveRecursively(false);
        this.touchable = true;
        if ((this.particleManager != null) && this.particleManager.gameObject.active)
        {
            // Particle equip index -1 gives white, 3 red, 4 blue and 5 green; any other index
            // leaves the colours as they were.
            switch (GameVar.GetParticleEquip())
            {
                case -1:
                    this.particleManager.SetColor(Color.white, Color.white, Color.white);
                    break;

                case 3:
                    this.particleManager.SetColor(Color.red, Color.red, Color.red);
                    break;

                case 4:
                    this.particleManager.SetColor(Color.blue, Color.blue, Color.blue);
                    break;

                case 5:
                    this.particleManager.SetColor(Color.green, Color.green, Color.green);
                    break;
            }
        }
        this.LoadLevel(true);
    }

    /// <summary>
    /// Called when a versus turn banner finishes. Online it blocks touch for the opponent's turn
    /// and hides the score board. In Vs, on the opponent's turn, it ends the match when no arrows
    /// remain, else spends one and aims the opponent's next shot; the player's own turn needs
    /// nothing here.
    /// </summary>
    public void PanelVSDismissOnFinish()
    {
        if (GameVar.gameMode == GameMode.VsOnline)
        {
            if (this.playerCurrent == 1)
            {
                this.touchable = false;
            }
            this.ShowScoreBoard(false);
        }
        else if (this.playerCurrent != 0)
        {
            this.touchable = false;
            if (this.arrowCountPlayer1 <= 0)
            {
                this.ShowPanel(Panels.PANEL_GAME_OVER_VS, true);
            }
            else
            {
                this.arrowCountPlayer1--;
                this.ResetAirSpeed();
                int difficulty = GameVar.DifficultyGet();
                // The opponent's hit quality is drawn per shot from VsMin and VsMax by difficulty;
                // the column is 4 minus the arrows left after spending one, so with 5 arrows the
                // first shot uses column 0 and the last column 4.
                float distance = UnityEngine.Random.Range(LevelLoader.VsMin[difficulty, 4 - this.arrowCountPlayer1], LevelLoader.VsMax[difficulty, 4 - this.arrowCountPlayer1]);
                // Distance maps to an offset from the center: a distance of 10 gives 0, and 7
                // gives 0.18, placed in a random direction on the target plane.
                float offsetdistance = 0.06f * (10f - distance);
                float angle = UnityEngine.Random.value * 360f;
                this.playerAiming.SetVsTarget(isOpponentFirstShoot, new Vector3(offsetdistance * Mathf.Cos(angle), offsetdistance * Mathf.Sin(angle), 0f));
            }
            this.UpdateGameText();
            if (this.isOpponentFirstShoot)
            {
                this.isOpponentFirstShoot = false;
            }
        }
    }

    /// <summary>
    /// Acts only when the paused flag changes: pausing saves the current time scale, resuming
    /// restores it, and Update holds the near-zero scale in between.
    /// </summary>
    private void Pause(bool pause)
    {
        if (this.paused != pause)
        {
            this.paused = pause;
            if (pause)
            {
                this.pausedTimeScale = Time.timeScale;
            }
            else
            {
                Time.timeScale = this.pausedTimeScale;
            }
        }
    }

    /// <summary>
    /// Sets the rematch button's look and its enabled flag to disabled together.
    /// </summary>
    public void RejectRematch()
    {
        UIButton btRematch = this.panelVSOnlineGameOver.Find("btRematch").GetComponent<UIButton>();
        btRematch.state = UIButtonColor.State.Disabled;
        btRematch.isEnabled = false;
    }

    public void ResetAirSpeed()
    {
        if (GameVar.gameMode != GameMode.VsOnline)
        {
            // Picks a wind speed between the level's min and max, truncates it to one decimal and
            // gives it a random sign: 2.37 becomes 2.3, or -2.3 half the time. Online play keeps
            // the value already in GameVar.airSpeed.
            GameVar.airSpeed = (((int)(MathUtil.RandomRange(GameVar.dataLevel.airSpeedMin, GameVar.dataLevel.airSpeedMax) * 10f)) * 1f / 10f) * ((UnityEngine.Random.value < 0.5f) ? -1f : 1f);
        }
        if (this.sceneEffectCloud != null)
        {
            // The scene's cloud effect moves at the wind speed, so clouds drift the way the wind
            // label points.
            this.sceneEffectCloud.speed = GameVar.airSpeed;
        }
        this.UpdateGameText();
    }

    private void SetMusicButtonStatus(bool musicOn)
    {
        UISprite musicButton = null;
        // The pause panel shows panelNormal in Single and panelVS otherwise, so the button is
        // looked up under the same child.
        if (GameVar.gameMode == GameMode.Single)
        {
            musicButton = this.panelGamePaused.transform.Find("panelNormal/btMusic").GetComponent<UISprite>();
        }
        else
        {
            musicButton = this.panelGamePaused.transform.Find("panelVS/btMusic").GetComponent<UISprite>();
        }
        if (musicOn)
        {
            musicButton.GetComponent<UISprite>().spriteName = "shengyin";
            musicButton.GetComponent<UIButton>().normalSprite = "shengyin";
        }
        else
        {
            musicButton.GetComponent<UISprite>().spriteName = "shengyin hei";
            musicButton.GetComponent<UIButton>().normalSprite = "shengyin hei";
        }
    }

    private void SetSoundButtonStatus(bool soundOn)
    {
        UISprite soundButton = null;
        if (GameVar.gameMode == GameMode.Single)
        {
            soundButton = this.panelGamePaused.transform.Find("panelNormal/btSound").GetComponent<UISprite>();
        }
        else
        {
            soundButton = this.panelGamePaused.transform.Find("panelVS/btSound").GetComponent<UISprite>();
        }
        if (soundOn)
        {
            soundButton.GetComponent<UISprite>().spriteName = "yinyue";
            soundButton.GetComponent<UIButton>().normalSprite = "yinyue";
        }
        else
        {
            soundButton.GetComponent<UISprite>().spriteName = "yinyue hei";
            soundButton.GetComponent<UIButton>().normalSprite = "yinyue hei";
        }
    }

    /// <summary>
    /// Shows the ADD banner hidden by AddArrow and replays its fade from the start.
    /// </summary>
    private void ShowAddArrowEffect()
    {
        this.textEffectArrowCountTwo.gameObject.SetActiveRecursively(true);
        TweenAlpha ta = this.textEffectArrowCountTwo.GetComponent<TweenAlpha>();
        ta.PlayForward();
        ta.ResetToBeginning();
    }

    public void ShowDialog(int dialog_id)
    {
        // Only dialog id 1 is handled; warnType 102 has no text branch in ShowPanel, so the
        // warning keeps its last main text and clears the tips line.
        if (dialog_id == 1)
        {
            this.warnType = 102;
            this.ShowPanel(Panels.PANEL_WARNING, true);
        }
    }

    /// <summary>
    /// Redraws the wind and equipment indicators and the right-hand buttons for the current shot
    /// phase and whose turn it is.
    /// </summary>
    private void ShowEffectStatus()
    {
        int arrowType = GameVar.GetArrowIndex();
        // Arrow 0 has no stability value, so the wind effect label is hidden; other arrows show
        // their Var.arrowStability value.
        if (arrowType == 0)
        {
            this.effectWind.SetActiveRecursively(false);
        }
        else
        {
            this.effectWind.SetActiveRecursively(true);
            this.effectWindText.text = string.Empty + Var.arrowStability[arrowType];
        }
        switch (this.arrowState)
        {
            case GameState.Prepare:
            case GameState.Idle:
                // Between shots on the local side every button is reset; on the online opponent's
                // turn the right panel and effects are hidden.
                if (((GameVar.gameMode != GameMode.VsOnline) || GameVar.isMyTurn))
                {
                    this.effectNavigator.SetActiveRecursively(false);
                    this.effectStability.SetActiveRecursively(false);
                    this.panelBuyArrow.SetActiveRecursively(false);
                    this.panelRight.SetActiveRecursively(true);
                    // The arrow choice stays open before the first shot or while the basic arrow
                    // is fitted; after shooting with a special arrow it is greyed out and
                    // disabled.
                    if ((this.isShooted == false) || (arrowType == 0))
                    {
                        this.buttonBuyArrows[0].SetActiveRecursively(true);
                        this.buttonBuyArrows[0].GetComponent<UISprite>().color = Color.white;
                        this.buttonBuyArrows[0].GetComponent<UIButton>().enabled = true;
                        this.buttonBuyArrows[0].transform.Find("add").GetComponent<UISprite>().color = Color.white;
                    }
                    else
                    {
                        this.buttonBuyArrows[0].SetActiveRecursively(true);
                        this.buttonBuyArrows[0].GetComponent<UIButton>().enabled = false;
                        this.buttonBuyArrows[0].GetComponent<UISprite>().color = Color.gray;
                        this.buttonBuyArrows[0].transform.Find("add").GetComponent<UISprite>().color = Color.gray;
                    }
                    // The button sprite follows the fitted arrow; the basic arrow uses the same
                    // picture as arrow 1.
                    int index = (arrowType != 0) ? arrowType : 1;
                    this.buttonBuyArrows[0].GetComponent<UISprite>().spriteName = "youxineij" + index;
                    this.buttonBuyArrows[0].GetComponent<UIButton>().normalSprite = "youxineij" + index;
                    // An unfitted part shows the light mark when owned and the add mark when it
                    // must be bought; a fitted part shows its effect and greys out its button.
                    if (this.playerAiming.HasEquipNavigator() == false)
                    {
                        if (GameVar.GetPartsStatus(1) >= 1)
                        {
                            this.buttonNavigator.transform.Find("add").gameObject.SetActiveRecursively(false);
                            this.buttonNavigator.transform.Find("light").gameObject.SetActiveRecursively(true);
                        }
                        else
                        {
                            this.buttonNavigator.transform.Find("add").gameObject.SetActiveRecursively(true);
                            this.buttonNavigator.transform.Find("light").gameObject.SetActiveRecursively(false);
                        }
                        this.buttonNavigator.GetComponent<UIButton>().enabled = true;
                        this.buttonNavigator.GetComponent<UISprite>().color = Color.white;
                        this.buttonNavigator.transform.Find("add").GetComponent<UISprite>().color = Color.white;
                    }
                    else
                    {
                        this.effectNavigator.SetActiveRecursively(true);
                        this.buttonNavigator.GetComponent<UIButton>().enabled = false;
                        this.buttonNavigator.GetComponent<UISprite>().color = Color.gray;
                        this.buttonNavigator.transform.Find("add").GetComponent<UISprite>().color = Color.gray;
                        this.buttonNavigator.transform.Find("light").gameObject.active = false;
                    }
                    if (this.playerAiming.HasEquipStabilizer() == false)
                    {
                        if (GameVar.GetPartsStatus(2) >= 1)
                        {
                            this.buttonStabiliser.transform.Find("add").gameObject.SetActiveRecursively(false);
                            this.buttonStabiliser.transform.Find("light").gameObject.SetActiveRecursively(true);
                        }
                        else
                        {
                            this.buttonStabiliser.transform.Find("add").gameObject.SetActiveRecursively(true);
                            this.buttonStabiliser.transform.Find("light").gameObject.SetActiveRecursively(false);
                        }
                        this.buttonStabiliser.GetComponent<UIButton>().enabled = true;
                        this.buttonStabiliser.GetComponent<UISprite>().color = Color.white;
                        this.buttonStabiliser.transform.Find("add").GetComponent<UISprite>().color = Color.white;
                    }
                    else
                    {
                        this.effectStability.SetActiveRecursively(true);
                        this.buttonStabiliser.GetComponent<UIButton>().enabled = false;
                        this.buttonStabiliser.GetComponent<UISprite>().color = Color.gray;
                        this.buttonStabiliser.transform.Find("add").GetComponent<UISprite>().color = Color.gray;
                        this.buttonStabiliser.transform.Find("light").gameObject.active = false;
                    }
                    // Reward and Gift levels offer no equipment choice, so the whole right panel
                    // is hidden after being drawn.
                    if ((GameVar.gameMode == GameMode.Reward) || (GameVar.gameMode == GameMode.Gift))
                    {
                        this.panelRight.SetActiveRecursively(false);
                    }
                    else if (GameVar.gameMode == GameMode.VsOnline)
                    {
                        // Online the navigator button is usable only when GameVar.bulleye_enabled
                        // is set.
                        UIButton btn = this.buttonNavigator.GetComponent<UIButton>();
                        btn.isEnabled = GameVar.bulleye_enabled;
                        btn.state = GameVar.bulleye_enabled ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
                    }
                }
                else
                {
                    this.effectNavigator.SetActiveRecursively(false);
                    this.effectStability.SetActiveRecursively(false);
                    this.panelBuyArrow.SetActiveRecursively(false);
                    this.panelRight.SetActiveRecursively(false);
                }
                return;

            // While aiming, effects show what is fitted and the choice panels are hidden; other
            // phases change only the wind label above.
            case GameState.StartTouching:
            case GameState.Touching:
                if (this.playerAiming.HasEquipNavigator() == false)
                {
                    this.effectNavigator.SetActiveRecursively(false);
                }
                else
                {
                    this.effectNavigator.SetActiveRecursively(true);
                }
                if (this.playerAiming.HasEquipStabilizer())
                {
                    this.effectStability.SetActiveRecursively(true);
                }
                else
                {
                    this.effectStability.SetActiveRecursively(false);
                }
                this.panelRight.SetActiveRecursively(false);
                this.panelBuyArrow.SetActiveRecursively(false);
                break;
        }
    }

    /// <summary>
    /// Shows the newest queued goal banner, or hides the banner when the queue is empty. It slides
    /// from 154 units past half the parent width to 154 units short of it, so with a width of 1280
    /// it moves from 794 to 486, then fades after the slide plus 2.5 seconds.
    /// </summary>
    public void ShowNextStar()
    {
        if (this.pendingTop == 0)
        {
            this.panelShowStarEffect.SetActiveRecursively(false);
        }
        else
        {
            float screenWidth = NGUITools.FindInParents<UIWidget>(this.panelShowStarEffect).width;
            this.panelShowStarEffect.SetActiveRecursively(true);
            Vector3 pos = this.panelShowStarEffect.transform.localPosition;
            this.panelShowStarEffect.transform.localPosition = new Vector3((screenWidth / 2f) + 154f, pos.y, pos.z);
            TweenPosition tp = this.panelShowStarEffect.GetComponent<TweenPosition>();
            TweenAlpha ta = this.panelShowStarEffect.GetComponent<TweenAlpha>();
            tp.ResetToBeginning();
            ta.ResetToBeginning();
            tp.from = new Vector3((screenWidth / 2f) + 154f, pos.y, pos.z);
            tp.to = new Vector3((screenWidth / 2f) - 154f, pos.y, pos.z);
            tp.PlayForward();
            ta.delay = tp.duration + 2.5f;
            ta.PlayForward();
            UILabel strLabel = this.panelShowStarEffect.transform.Find("xx").GetComponent<UILabel>();
            UILabel numLabel = this.panelShowStarEffect.transform.Find("yy").GetComponent<UILabel>();
            // Reads the top entry, then pops it at the end, so goals reached in one shot show
            // newest first.
            int type = this.pendingArray[this.pendingTop - 1];
            strLabel.text = starStrings[type];
            switch (type)
            {
                case STAR_TYPE_9_RING:
                    numLabel.text = string.Empty + GameVar.dataLevel.target9Count;
                    break;

                case STAR_TYPE_10_RING:
                    numLabel.text = string.Empty + GameVar.dataLevel.target10Count;
                    break;

                case STAR_TYPE_SCORE:
                    numLabel.text = string.Empty + GameVar.dataLevel.scoreTarget;
                    break;

                case STAR_TYPE_MISS:
                    numLabel.text = string.Empty + GameVar.dataLevel.missCount;
                    break;

                case STAR_TYPE_HIT_BULLEYE:
                    numLabel.text = string.Empty + GameVar.dataLevel.bullEyeCount;
                    break;
            }
            this.pendingTop--;
        }
    }

    /// <summary>
    /// Shows at most one tip per call, in this order: wind (once ever), moving target (once ever,
    /// Single only), short bow range (each time), then the online hurry tip.
    /// </summary>
    private void ShowNoticeTips()
    {
        bool isShow = false;
        if (GameVar.airSpeed != 0)
        {
            if (GameVar.IsNoticeWindShow() == false)
            {
                this.ShowTips("This stage has joined the effect of the wind", Color.green);
                GameVar.SetNoticeWindShow();
                isShow = true;
            }
        }
        if (isShow == false)
        {
            if ((GameVar.IsNoticeTargetMoveShow() == false) && (GameVar.gameMode == GameMode.Single))
            {
                if (GameVar.dataLevel.targetType == LevelLoader.TARGET_TYPE_DYNAMIC)
                {
                    this.ShowTips("The target will move  this stage", Color.green);
                    GameVar.SetNoticeTargetMoveShow();
                    isShow = true;
                }
            }
        }
        if (isShow == false)
        {
            if (this.IsDistanceNotEnough() == true)
            {
                this.ShowTips("The bow range is not enough", Color.red);
                isShow = true;
            }
        }
        // Online the hurry tip appears on the local turn once under 10 seconds remain, and is
        // hidden again above that; Update calls this every aiming frame.
        if (((isShow == false) && (GameVar.gameMode == GameMode.VsOnline)) && (this.playerCurrent == 0))
        {
            if (this.timeCountingDown < 10f)
            {
                this.ShowTips("Hurry Up!!!", Color.red);
            }
            else
            {
                this.HideTips();
            }
        }
    }

    private IEnumerator waitforsecond1(bool pause)
    {
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Waits half a second after a result panel opens, requests the level pass ad, flags
    /// HomeKey.handAd and pauses the game.
    /// </summary>
    private IEnumerator ShowAdAfterGameOver()
    {
        yield return new WaitForSeconds(0.5f);
        Debug.Log("******");
        RiseSdk.Instance.ShowAd("passlevel");
        HomeKey.handAd = true;
        this.Pause(true);
    }

    /// <summary>
    /// Opens or closes one dialog by type and sets pause and touch to match. Closing dismisses the
    /// panel and then pauses only if another blocking dialog is still up; opening fills in the
    /// panel's content and sometimes awards coins or progress.
    /// </summary>
    public void ShowPanel(Panels panelType, bool active)
    {
        if (!active)
        {
            switch (panelType)
            {
                case Panels.PANEL_GAME_BEGIN:
                    GameHelper.DismissDialog(this.panelGameBegin);
                    // Play resumes at normal speed after the begin panel, whatever time scale was
                    // saved before it opened.
                    this.pausedTimeScale = 1f;
                    if (GameHelper.isTutorialShowed)
                    {
                        ShowNoticeTips();
                    }
                    else
                    {
                        this.tutorialText.gameObject.SetActiveRecursively(true);
                        this.tutorialText.text = Var.tutorialText[0];
                        this.tutorialText.MakePixelPerfect();
                    }
                    break;

                case Panels.PANEL_GAME_OVER:
                    GameHelper.DismissDialog(this.panelGameOver);
                    Platform.HideFeatureView();
                    this.pausedTimeScale = 1f;
                    break;

                case Panels.PANEL_GAME_PAUSED:
                    Platform.HideFeatureView();
                    GameHelper.DismissDialog(this.panelGamePaused);
                    break;

                case Panels.PANEL_BUY:
                    GameHelper.DismissDialog(this.panelBuyCoins);
                    break;

                case Panels.PANEL_GAME_OVER_VS:
                    GameHelper.DismissDialog(this.panelGameOverVS);
                    Platform.HideFeatureView();
                    this.pausedTimeScale = 1f;
                    break;

                case Panels.PANEL_PURCHASE:
                    GameHelper.DismissDialog(this.panelPurchase);
                    break;

                case Panels.PANEL_WARNING:
                    GameHelper.DismissDialog(this.dialogWarning);
                    break;

                case Panels.PANEL_RATE:
                    GameHelper.DismissDialog(this.panelRate);
                    break;

                case Panels.PANEL_DIALOG_PROFILE:
                    GameHelper.DismissDialog(this.dialogProfile);
                    break;
            }
            // Time resumes only when no blocking dialog remains, so closing a warning over the
            // pause panel keeps the game paused.
            this.Pause(this.HasPanelActive());
            return;
        }
        // Any dialog opening allows input again, which HasPanelActive then limits while the dialog
        // is shown.
        this.touchable = true;
        switch (panelType)
        {
            case Panels.PANEL_GAME_BEGIN:
                // Entering through Next from any group after the first, or from small level 3
                // onward, shows DialogReady instead of the begin panel; otherwise the block below
                // runs.
                if (GameVar.levelBig > 0 || GameVar.levelSmall >= 3)
                {
                    if (GameVar.PressNextEnterScence)
                    {
                        DialogReady.gameObject.SetActiveRecursively(true);
                        DialogReady.init(0);
                        return;
                    }
                }
                {
                    this.panelGameBegin.gameObject.SetActiveRecursively(true);
                    this.panelGameOver.gameObject.SetActiveRecursively(false);
                    this.panelGameOverVS.gameObject.SetActiveRecursively(false);
                    this.panelGamePaused.gameObject.SetActiveRecursively(false);
                    this.panelGameBegin.transform.Find("panel/TextLevel").GetComponent<UILabel>().text = string.Empty + (GameVar.levelSmall + 1);
                    this.panelGameBegin.transform.Find("panel/bottom/SpriteLeft/Score").GetComponent<UILabel>().text = string.Empty + GameVar.dataLevel.scoreTargetMax;
                    this.panelGameBegin.transform.Find("panel/bottom/SpriteRight/Score").GetComponent<UILabel>().text = string.Empty + GameVar.GetLevelHighestScore(GameVar.levelBig, GameVar.levelSmall);
                    // Slot 0 holds the score goal; each other goal the level has fills the next
                    // slot while fewer than three are used, in the order 9 ring, 10 ring, miss,
                    // bull's eye.
                    int i = 1;
                    this.textGameBeginTip[0].text = starStrings[3];
                    this.textGameBeginCount[0].text = string.Empty + GameVar.dataLevel.scoreTarget;
                    if (GameVar.dataLevel.target9Count > 0)
                    {
                        this.textGameBeginTip[i].text = starStrings[0];
                        this.textGameBeginCount[i].text = string.Empty + GameVar.dataLevel.target9Count;
                        i++;
                    }
                    if ((i < 3) && (GameVar.dataLevel.target10Count > 0))
                    {
                        this.textGameBeginTip[i].text = starStrings[1];
                        this.textGameBeginCount[i].text = string.Empty + GameVar.dataLevel.target10Count;
                        i++;
                    }
                    if ((i < 3) && (GameVar.dataLevel.missCount > 0))
                    {
                        this.textGameBeginTip[i].text = starStrings[4];
                        this.textGameBeginCount[i].text = string.Empty + GameVar.dataLevel.missCount;
                        i++;
                    }
                    if ((i < 3) && (GameVar.dataLevel.bullEyeCount > 0))
                    {
                        this.textGameBeginTip[i].text = starStrings[2];
                        this.textGameBeginCount[i].text = string.Empty + GameVar.dataLevel.bullEyeCount;
                        i++;
                    }
                    this.Pause(true);
                    break;
                }
            case Panels.PANEL_GAME_OVER:
                this.isGameOver = true;
                this.panelGameOver.gameObject.SetActiveRecursively(true);
                this.panelBuyCoins.gameObject.SetActiveRecursively(false);
                Platform.ShowFeatureView();
                UISprite titleLose = this.panelGameOver.transform.Find("panel/lose").GetComponent<UISprite>();
                UISprite titleReward = this.panelGameOver.transform.Find("panel/reward").GetComponent<UISprite>();
                UISprite titleWin = this.panelGameOver.transform.Find("panel/win").GetComponent<UISprite>();
                // Any mode but Single counts as a win here; Single needs the score target.
                if ((GameVar.gameMode != GameMode.Single) || (this.scoreTotalPlayer0 >= GameVar.dataLevel.scoreTarget))
                {
                    if (this.soundManager != null)
                    {
                        this.soundManager.PlaySound(SoundIds.SOUND_WIN);
                    }
                    this.isGameWin = true;
                    GameVar.SetLevelSmallUnlockCount(GameVar.levelBig, GameVar.levelSmall);
                    int score = GameVar.dataLevel.coinReward;
                    // Reward and Gift pay the level's coin reward plus the total score plus 10 per
                    // arrow left: 50 plus 80 plus 2 arrows gives 150.
                    if (GameVar.gameMode != GameMode.Single)
                    {
                        score += this.scoreTotalPlayer0;
                        if (this.arrowCountPlayer0 > 0)
                        {
                            score += this.arrowCountPlayer0 * 10;
                        }
                        GameVar.SetRewardLevelTime((GameVar.levelBig * 30) + GameVar.levelSmall);
                        titleReward.gameObject.SetActiveRecursively(true);
                        titleLose.gameObject.SetActiveRecursively(false);
                        titleWin.gameObject.SetActiveRecursively(false);
                        titleReward.transform.Find("TextScore").GetComponent<UILabel>().text = string.Empty + score;
                        // Small levels run 0 to 29 per group, so the last one has no Next button.
                        if (GameVar.levelSmall >= 29)
                        {
                            titleReward.transform.Find("BtNext").gameObject.SetActiveRecursively(false);
                        }
                    }
                    else
                    {
                        // Stars start at 1 for meeting the score target and gain one per other
                        // goal met; since at most two goal rows follow the score row, the count is
                        // 1 to 3.
                        int level = 1;
                        int index = 1;
                        DataLevel dataLevel = GameVar.dataLevel;
                        UILabel[] tasks = new UILabel[3];
                        UILabel[] counts = new UILabel[3];
                        UISprite[] crossItems = new UISprite[3];
                        tasks[0] = titleWin.transform.Find("tasks/task0").GetComponent<UILabel>();
                        tasks[1] = titleWin.transform.Find("tasks/task1").GetComponent<UILabel>();
                        tasks[2] = titleWin.transform.Find("tasks/task2").GetComponent<UILabel>();
                        counts[0] = titleWin.transform.Find("tasks/task0/Label").GetComponent<UILabel>();
                        counts[1] = titleWin.transform.Find("tasks/task1/Label").GetComponent<UILabel>();
                        counts[2] = titleWin.transform.Find("tasks/task2/Label").GetComponent<UILabel>();
                        crossItems[0] = titleWin.transform.Find("tasks/task0/check").GetComponent<UISprite>();
                        crossItems[1] = titleWin.transform.Find("tasks/task1/check").GetComponent<UISprite>();
                        crossItems[2] = titleWin.transform.Find("tasks/task2/check").GetComponent<UISprite>();
                        UISprite star2 = titleWin.transform.Find("bar/star2").GetComponent<UISprite>();
                        UISprite star3 = titleWin.transform.Find("bar/star3").GetComponent<UISprite>();
                        tasks[0].text = "Require Score";
                        counts[0].text = string.Empty + GameVar.dataLevel.scoreTarget;
                        crossItems[0].enabled = true;
                        crossItems[1].enabled = false;
                        crossItems[2].enabled = false;
                        if (dataLevel.target9Count > 0)
                        {
                            tasks[index].text = "More Than 9 Rings";
                            counts[index].text = string.Empty + GameVar.dataLevel.target9Count;
                            if (this.count9Ring >= dataLevel.target9Count)
                            {
                                level++;
                                crossItems[index].enabled = true;
                            }
                            index++;
                        }
                        if (dataLevel.target10Count > 0)
                        {
                            tasks[index].text = "More Than 10 Rings";
                            counts[index].text = string.Empty + GameVar.dataLevel.target10Count;
                            if (this.count10Ring >= dataLevel.target10Count)
                            {
                                level++;
                                crossItems[index].enabled = true;
                            }
                            index++;
                        }
                        if ((index < 3) && (dataLevel.missCount > 0))
                        {
                            tasks[index].text = "Missed arrows less than";
                            counts[index].text = string.Empty + GameVar.dataLevel.missCount;
                            if (this.countMiss <= dataLevel.missCount)
                            {
                                level++;
                                crossItems[index].enabled = true;
                            }
                            index++;
                        }
                        if ((index < 3) && (dataLevel.bullEyeCount > 0))
                        {
                            tasks[index].text = "Hit The Bull's Eye";
                            counts[index].text = string.Empty + GameVar.dataLevel.bullEyeCount;
                            if (this.countHitBullEye >= dataLevel.bullEyeCount)
                            {
                                level++;
                                crossItems[index].enabled = true;
                            }
                            index++;
                        }
                        // Event ids are 300 plus the flat level index, then 500, 700 or 900 plus
                        // it for one, two or three stars.
                        Platform.FlurryLogEvent(300 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                        switch (level)
                        {
                            case 1:
                                Platform.FlurryLogEvent(500 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                                star2.spriteName = "star2";
                                star3.spriteName = "star2";
                                break;
                            case 2:
                                Platform.FlurryLogEvent(700 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                                star2.spriteName = "star";
                                star3.spriteName = "star2";
                                // Two stars add 20% of the coin reward and three stars 50%, so a
                                // reward of 100 pays 100, 120 or 150.
                                score += (int)(GameVar.dataLevel.coinReward * 0.2f);
                                break;
                            case 3:
                                Platform.FlurryLogEvent(900 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                                star2.spriteName = "star";
                                star3.spriteName = "star";
                                score += (int)(GameVar.dataLevel.coinReward * 0.5f);
                                break;
                        }
                        GameVar.SetLevelSmallStarCount(GameVar.levelBig, GameVar.levelSmall, level);
                        titleReward.gameObject.SetActiveRecursively(false);
                        titleWin.gameObject.SetActiveRecursively(true);
                        titleLose.gameObject.SetActiveRecursively(false);
                        // Compared before SetLevelHighestScore runs below, so the new record mark
                        // reflects the old best.
                        if (this.scoreTotalPlayer0 > GameVar.GetLevelHighestScore(GameVar.levelBig, GameVar.levelSmall))
                        {
                            titleWin.transform.Find("spriteLeft/newRecord").gameObject.SetActiveRecursively(true);
                            Platform.FlurryLogEvent(1100 + ((GameVar.levelBig * 30) + GameVar.levelSmall));
                        }
                        else
                        {
                            titleWin.transform.Find("spriteLeft/newRecord").gameObject.SetActiveRecursively(false);
                        }
                        titleWin.transform.Find("spriteLeft/score").GetComponent<UILabel>().text = string.Empty + this.scoreTotalPlayer0;
                        titleWin.transform.Find("spriteRight/TextScore").GetComponent<UILabel>().text = string.Empty + score;
                        if (GameVar.levelSmall >= 29)
                        {
                            titleWin.transform.Find("BtNext").gameObject.SetActiveRecursively(false);
                        }
                    }
                    // Winning any Single level from small level 9 onward sets VS status 0.
                    if ((GameVar.levelSmall >= 9) && GameVar.GetVSStatus(0) == false)
                    {
                        GameVar.SetVSStatus(0);
                    }
                    // The rating panel opens once ever, after winning group 0, small level 4.
                    if (((GameVar.levelBig == 0) && (GameVar.levelSmall == 4)) && (GameVar.IsRateShow() == false))
                    {
                        GameVar.SetRateShow();
                        this.ShowPanel(Panels.PANEL_RATE, true);
                    }
                    // The shown score jumps to the final total and the coins are saved in one
                    // step.
                    this.scoreCurrent = this.scoreTotalPlayer0;
                    GameVar.SaveCoins(score);
                }
                else
                {
                    if (this.soundManager != null)
                    {
                        this.soundManager.PlaySound(SoundIds.SOUND_LOSE);
                    }
                    this.isGameWin = false;
                    titleReward.gameObject.SetActiveRecursively(false);
                    titleLose.gameObject.SetActiveRecursively(true);
                    titleWin.gameObject.SetActiveRecursively(false);
                    titleLose.transform.Find("TextScore").GetComponent<UILabel>().text = string.Empty + "0";
                }
                // The best score is stored after wins and losses alike, and the special arrow is
                // used up either way.
                GameVar.SetLevelHighestScore(GameVar.levelBig, GameVar.levelSmall, this.scoreTotalPlayer0);
                this.UnEquipArrow();
                GameHelper.gameTimes++;
                // Every third finished game shows a full screen view; gameTimes is shared with the
                // Vs and online result code.
                if (GameHelper.gameTimes >= 3)
                {
                    GameHelper.gameTimes %= 3;
                    Platform.ShowFullScreenSmall();
                }
                base.StartCoroutine(this.ShowAdAfterGameOver());
                RiseSdk.Instance.CloseBanner();
                break;

            case Panels.PANEL_GAME_PAUSED:
                this.panelGamePaused.gameObject.SetActiveRecursively(true);
                GameObject panelSingle = this.panelGamePaused.transform.Find("panelNormal").gameObject;
                GameObject panelMulti = this.panelGamePaused.transform.Find("panelVS").gameObject;
                // Single shows its goal list with checks for goals already met; the other modes
                // show the short panel with no goals.
                if (GameVar.gameMode != GameMode.Single)
                {
                    panelSingle.SetActiveRecursively(false);
                    panelMulti.SetActiveRecursively(true);
                }
                else
                {
                    panelMulti.SetActiveRecursively(false);
                    panelSingle.SetActiveRecursively(true);
                    int index = 1;
                    DataLevel dataLevel = GameVar.dataLevel;
                    UILabel[] tasks = new UILabel[3];
                    UILabel[] counts = new UILabel[3];
                    UISprite[] crossItems = new UISprite[3];
                    tasks[0] = panelSingle.transform.Find("tasks/task0").GetComponent<UILabel>();
                    tasks[1] = panelSingle.transform.Find("tasks/task1").GetComponent<UILabel>();
                    tasks[2] = panelSingle.transform.Find("tasks/task2").GetComponent<UILabel>();
                    counts[0] = panelSingle.transform.Find("tasks/task0/Label").GetComponent<UILabel>();
                    counts[1] = panelSingle.transform.Find("tasks/task1/Label").GetComponent<UILabel>();
                    counts[2] = panelSingle.transform.Find("tasks/task2/Label").GetComponent<UILabel>();
                    crossItems[0] = panelSingle.transform.Find("tasks/task0/check").GetComponent<UISprite>();
                    crossItems[1] = panelSingle.transform.Find("tasks/task1/check").GetComponent<UISprite>();
                    crossItems[2] = panelSingle.transform.Find("tasks/task2/check").GetComponent<UISprite>();
                    tasks[0].text = starStrings[3];
                    counts[0].text = string.Empty + GameVar.dataLevel.scoreTarget;
                    // The score goal check reflects the current total, unlike the game over panel
                    // where it is always checked.
                    crossItems[0].enabled = this.scoreTotalPlayer0 >= GameVar.dataLevel.scoreTarget;
                    crossItems[1].enabled = false;
                    crossItems[2].enabled = false;
                    if (dataLevel.target9Count > 0)
                    {
                        tasks[index].text = starStrings[0];
                        counts[index].text = string.Empty + GameVar.dataLevel.target9Count;
                        if (this.count9Ring >= dataLevel.target9Count)
                        {
                            crossItems[index].enabled = true;
                        }
                        index++;
                    }
                    if (dataLevel.target10Count > 0)
                    {
                        tasks[index].text = starStrings[1];
                        counts[index].text = string.Empty + GameVar.dataLevel.target10Count;
                        if (this.count10Ring >= dataLevel.target10Count)
                        {
                            crossItems[index].enabled = true;
                        }
                        index++;
                    }
                    if ((index < 3) && (dataLevel.missCount > 0))
                    {
                        tasks[index].text = starStrings[4];
                        counts[index].text = string.Empty + GameVar.dataLevel.missCount;
                        index++;
                    }
                    if ((index < 3) && (dataLevel.bullEyeCount > 0))
                    {
                        tasks[index].text = starStrings[2];
                        counts[index].text = string.Empty + GameVar.dataLevel.bullEyeCount;
                        if (this.countHitBullEye >= dataLevel.bullEyeCount)
                        {
                            crossItems[index].enabled = true;
                        }
                        index++;
                    }
                }
                Platform.ShowFeatureView();
                this.Pause(true);
                this.SetMusicButtonStatus(GameVar.GetSoundOn());
                this.SetSoundButtonStatus(GameVar.GetMusicOn());
                break;

            case Panels.PANEL_BUY:
                // Marked at opening so CheckGameEnd and the Single level end offer the arrow
                // purchase once per level.
                this.isPanelBuyShowed = true;
                this.panelBuyCoins.gameObject.SetActiveRecursively(true);
                this.panelBuyCoins.transform.Find("panel/bar/Label").GetComponent<UILabel>().text = "Do you want to buy " + Var.BUY_ARROW_COUNT + " more arrows with " + Var.BUY_COIN_COST + " gold to get higher scores?";
                this.Pause(true);
                break;

            case Panels.PANEL_VS:
                // A new Vs turn always starts in Idle, and the banner calls PanelVSDismissOnFinish
                // when it dismisses itself.
                this.arrowState = GameState.Idle;
                this.arrowChangeToState = GameState.Idle;
                this.panelVSTurn.gameObject.SetActiveRecursively(true);
                this.panelVSTurn.GetComponent<SelfDismiss>().SetOnFinished(new EventDelegate(this, "PanelVSDismissOnFinish"));
                UILabel titleVSTurn = this.panelVSTurn.transform.Find("Label").GetComponent<UILabel>();
                if (this.playerCurrent != 0)
                {
                    titleVSTurn.text = Var.vsOppoNames[GameVar.DifficultyGet()] + "'S TURN!";
                }
                else
                {
                    titleVSTurn.text = "YOUR TURN!";
                }
                titleVSTurn.MakePixelPerfect();
                break;

            case Panels.PANEL_GAME_OVER_VS:
                {
                    this.isGameOver = true;
                    this.panelGameOverVS.gameObject.SetActiveRecursively(true);
                    this.panelBuyCoins.gameObject.SetActiveRecursively(false);
                    Platform.ShowFeatureView();
                    UISprite titleLOSE = this.panelGameOverVS.transform.Find("panel/TitleLose").GetComponent<UISprite>();
                    UISprite titleWIN = this.panelGameOverVS.transform.Find("panel/TitleWin").GetComponent<UISprite>();
                    UITexture resultbg = this.panelGameOverVS.transform.Find("panel/resultbg").GetComponent<UITexture>();
                    UILabel textScore = this.panelGameOverVS.transform.Find("panel/TextScore").GetComponent<UILabel>();
                    UILabel playerScore = this.panelGameOverVS.transform.Find("panel/bar/Score0Text").GetComponent<UILabel>();
                    UILabel oppoScore = this.panelGameOverVS.transform.Find("panel/bar/Score1Text").GetComponent<UILabel>();
                    UILabel oppoName = this.panelGameOverVS.transform.Find("panel/bar/Label1").GetComponent<UILabel>();
                    oppoName.text = Var.vsOppoNamesX[GameVar.DifficultyGet()] + "'s Score";
                    oppoName.MakePixelPerfect();
                    int score = 0;
                    // Equal totals count as a player win.
                    if (this.scoreTotalPlayer0 >= this.scoreTotalPlayer1)
                    {
                        if (this.soundManager != null)
                        {
                            this.soundManager.PlaySound(SoundIds.SOUND_WIN);
                        }
                        this.isGameWin = true;
                        titleLOSE.gameObject.active = false;
                        titleWIN.gameObject.active = true;
                        resultbg.gameObject.active = true;
                        GameVar.SetVSStatus(GameVar.DifficultyGet() + 1);
                        score = GameVar.dataLevel.coinReward;
                        // Each full 10 point lead adds 10% of the reward, with more than 5 steps
                        // capped at 50%: leading 57 to 30 gives 2 steps, so a reward of 100 pays
                        // 120.
                        int plus = (this.scoreTotalPlayer0 - this.scoreTotalPlayer1) / 10;
                        if (plus > 5)
                        {
                            score += (int)(score * 0.5f);
                        }
                        else if (plus >= 1)
                        {
                            score += (int)((score * 0.1f) * plus);
                        }
                        Platform.FlurryLogEvent(2010 + GameVar.DifficultyGet());
                    }
                    else
                    {
                        if (this.soundManager != null)
                        {
                            this.soundManager.PlaySound(SoundIds.SOUND_LOSE);
                        }
                        this.isGameWin = false;
                        titleLOSE.gameObject.active = true;
                        titleWIN.gameObject.active = false;
                        resultbg.gameObject.active = false;
                        // A loss pays a tenth of the reward, rounded down by integer division.
                        score = GameVar.dataLevel.coinReward / 10;
                    }
                    this.UnEquipArrow();
                    GameHelper.gameTimes++;
                    if (GameHelper.gameTimes >= 3)
                    {
                        GameHelper.gameTimes %= 3;
                        Platform.ShowFullScreenSmall();
                    }
                    textScore.text = string.Empty + score;
                    playerScore.text = string.Empty + this.scoreTotalPlayer0;
                    oppoScore.text = string.Empty + this.scoreTotalPlayer1;
                    GameVar.SaveCoins(score);
                    base.StartCoroutine(this.ShowAdAfterGameOver());
                    RiseSdk.Instance.CloseBanner();
                    break;
                }
            case Panels.PANEL_PURCHASE:
                this.panelPurchase.gameObject.SetActiveRecursively(true);
                break;

            case Panels.PANEL_WARNING:
                // Each warning type sets its text here, and the OK and Close handlers in
                // OnButtonClick act on the same type.
                if (this.warnType == 0)
                {
                    this.warnText.text = "Do you want to buy 1 Bow sight with " + Var.partsPrices[1] + " gold?";
                    this.warnTextTips.text = "[00ff00]Function: 100% hit the Bull's Eye[-]";
                }
                else if (this.warnType == 1)
                {
                    this.warnText.text = "Do you want to buy 1 Stabilisers with " + Var.partsPrices[2] + " gold?";
                    this.warnTextTips.text = "[00ff00]Function: Bow stability[-][ffbb00] +1[-]";
                }
                else if (this.warnType == 2)
                {
                    this.warnText.text = "Tutorial is Over!";
                    this.warnTextTips.text = string.Empty;
                }
                else if (this.warnType == 3)
                {
                    this.warnText.text = "The range of the bow is not enough, please buy a better one!";
                    this.warnTextTips.text = string.Empty;
                }
                else if ((this.warnType >= 5) && (this.warnType <= 13))
                {
                    int id = (this.warnType - 5) + 1;
                    this.warnText.text = "Do you want to buy arrows with " + Var.arrowPrices[id] + " gold for this round?";
                    this.warnTextTips.text = Var.arrowWarnTips[id];
                }
                else if (this.warnType == 100)
                {
                    this.warnText.text = "Do you want to leave this game?";
                    this.warnTextTips.text = "[ff0000]Opponent will Win[-]";
                }
                else
                {
                    this.warnTextTips.text = string.Empty;
                }
                this.dialogWarning.gameObject.SetActiveRecursively(true);
                break;

            case Panels.PANEL_RATE:
                this.panelRate.gameObject.SetActiveRecursively(true);
                break;

            case Panels.PANEL_VS_ONLINE:
                {
                    this.arrowState = GameState.Idle;
                    this.arrowChangeToState = GameState.Idle;
                    this.panelVSTurnOnline.gameObject.SetActiveRecursively(true);
                    this.panelVSTurnOnline.GetComponent<SelfDismiss>().SetOnFinished(new EventDelegate(this, "PanelVSDismissOnFinish"));
                    UILabel title = this.panelVSTurnOnline.Find("Label").GetComponent<UILabel>();
                    UITexture turn = this.panelVSTurnOnline.Find("turn").GetComponent<UITexture>();
                    // Two turns make one round, so roundIndex 8 is round 4 and the title shows 5.
                    int round = GameVar.roundIndex / 2;
                    title.text = string.Empty + (1 + round);
                    turn.mainTexture = this.turnTexture[this.playerCurrent];
                    // The local player's turn in round index 4 uses texture 2 instead of the usual
                    // turn picture.
                    if ((this.playerCurrent == 0) && (round == 4))
                    {
                        turn.mainTexture = this.turnTexture[2];
                    }
                    title.MakePixelPerfect();
                    turn.MakePixelPerfect();
                    break;
                }
            // Shows the online result picture and rewards at once with the buttons hidden, then
            // hides the score board after 1.8 seconds and reveals the buttons through
            // VsOnlineGameOver after 2.4 seconds.
            case Panels.PANEL_VS_ONLINE_GAMEOVER:
                GameVar.SetScenePlayCount(this.sceneCurrentIndex);
                this.ShowScoreBoard(true);
                this.isGameOver = true;
                this.panelVSOnlineGameOver.gameObject.SetActiveRecursively(true);
                UITexture result = this.panelVSOnlineGameOver.Find("result").GetComponent<UITexture>();
                // gameResult must be 1 or more here, as CheckGameEnd only opens this panel once a
                // result other than -1 exists.
                result.mainTexture = this.resultTexture[GameVar.gameResult - 1];
                result.MakePixelPerfect();
                this.panelVSOnlineGameOver.Find("level").GetComponent<UILabel>().text = "Lv." + ItemManager.Instance().GetLevel(0);
                this.panelVSOnlineGameOver.Find("name").GetComponent<UILabel>().text = ItemManager.Instance().GetName(0);
                this.panelVSOnlineGameOver.Find("head").GetComponent<UISprite>().spriteName = "head" + ItemManager.Instance().GetIconIndex(0);
                GameObject win = this.panelVSOnlineGameOver.Find("win").gameObject;
                GameObject lose = this.panelVSOnlineGameOver.Find("lose").gameObject;
                GameObject draw = this.panelVSOnlineGameOver.Find("draw").gameObject;
                win.SetActiveRecursively(false);
                lose.SetActiveRecursively(false);
                draw.SetActiveRecursively(false);
                if (GameVar.gameResult == 1)
                {
                    win.SetActiveRecursively(true);
                    if (this.soundManager != null)
                    {
                        this.soundManager.PlaySound(SoundIds.SOUND_WIN);
                    }
                }
                else if (GameVar.gameResult == 2)
                {
                    lose.SetActiveRecursively(true);
                    if (this.soundManager != null)
                    {
                        this.soundManager.PlaySound(SoundIds.SOUND_LOSE);
                    }
                }
                else
                {
                    draw.SetActiveRecursively(true);
                }
                // Coin and experience rewards replay their tweens from the start when above zero;
                // otherwise their labels are hidden.
                int coin = ItemManager.Instance().GetRewardCoin();
                if (coin > 0)
                {
                    Transform effect = this.panelVSOnlineGameOver.Find("effectCoin");
                    effect.GetComponent<UILabel>().text = "+" + coin + " Gold";
                    TweenPosition tp = effect.GetComponent<TweenPosition>();
                    TweenAlpha ta = effect.GetComponent<TweenAlpha>();
                    TweenScale ts = effect.GetComponent<TweenScale>();
                    tp.ResetToBeginning();
                    ta.ResetToBeginning();
                    ts.ResetToBeginning();
                    tp.PlayForward();
                    ta.PlayForward();
                    ts.PlayForward();
                }
                else
                {
                    this.panelVSOnlineGameOver.Find("effectCoin").gameObject.SetActiveRecursively(false);
                }
                int expr = ItemManager.Instance().GetRewardExpr();
                if (expr > 0)
                {
                    Transform effect = this.panelVSOnlineGameOver.Find("effectExpr");
                    effect.GetComponent<UILabel>().text = "+" + expr + "XP";
                    TweenPosition tp = effect.GetComponent<TweenPosition>();
                    TweenAlpha ta = effect.GetComponent<TweenAlpha>();
                    TweenScale ts = effect.GetComponent<TweenScale>();
                    tp.ResetToBeginning();
                    ta.ResetToBeginning();
                    ts.ResetToBeginning();
                    tp.PlayForward();
                    ta.PlayForward();
                    ts.PlayForward();
                    Debug.Log("true");

                }
                else
                {
                    this.panelVSOnlineGameOver.Find("effectExpr").gameObject.SetActiveRecursively(false);
                    Debug.Log("false");
                }
                this.panelVSOnlineGameOver.Find("oppo").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.Find("rewardBg").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.Find("btRematch").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.Find("btBack").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.Find("btCoin").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.Find("btShop").gameObject.SetActiveRecursively(false);
                this.panelVSOnlineGameOver.GetComponent<UIButton>().enabled = true;
                UnEquipArrow();
                base.Invoke("HideScoreBoard", 1.8f);
                base.Invoke("VsOnlineGameOver", 2.4f);
                break;

            case Panels.PANEL_VS_ONLINE_REMATCH:
                // A rematch request closes the profile dialog first so the question is not hidden
                // behind it.
                if (this.dialogProfile.gameObject.active)
                {
                    this.ShowPanel(Panels.PANEL_DIALOG_PROFILE, false);
                }
                this.panelVSOnlineRematch.gameObject.SetActiveRecursively(true);
                this.panelVSOnlineRematch.Find("panel/bar/TextScore").GetComponent<UILabel>().text = ItemManager.Instance().GetName(1) + " asks for a rematch. Will you accept it?";
                break;

            case Panels.PANEL_DIALOG_PROFILE:
                this.dialogProfile.gameObject.SetActiveRecursively(true);
                break;
        }
    }
    /// <summary>
    /// Showing swaps the board button for the board, starting fully transparent; hiding dismisses
    /// the board and brings the button back.
    /// </summary>
    public void ShowScoreBoard(bool visible)
    {
        if (visible)
        {
            this.buttonScoreBoard.SetActiveRecursively(false);
            this.panelScoreBoard.SetActiveRecursively(true);
            this.panelScoreBoard.GetComponent<UIWidget>().alpha = 0f;
            this.panelScoreBoard.transform.Find("hide").GetComponent<UISprite>().spriteName = "shit";
        }
        else
        {
            GameHelper.DismissDialog(this.panelScoreBoard);
            this.buttonScoreBoard.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Only scene indexes 0 to 4 are looked up; other indexes leave the seagulls as they are.
    /// </summary>
    public void ShowSeagullOrNot(int scene_index)
    {
        if ((scene_index >= 0) && (scene_index < 5))
        {
            if (Var.is_seagul_show[scene_index])
            {
                this.seagullEffect.SetActiveRecursively(true);
            }
            else
            {
                this.seagullEffect.SetActiveRecursively(false);
            }
        }
    }

    public void ShowTips(string text, Color color)
    {
        this.textTips.gameObject.SetActiveRecursively(true);
        this.textTips.color = color;
        this.textTips.text = text;
    }

    /// <summary>
    /// Sets up one online turn: whose it is from GameVar.isMyTurn, a fresh 25 second clock,
    /// targets, each side's bow, wind and the turn banner.
    /// </summary>
    public void StartVsOnlineRound()
    {
        if (!GameVar.isMyTurn)
        {
            this.playerCurrent = 1;
        }
        else
        {
            this.playerCurrent = 0;
        }
        // Touch follows whose turn it is, and the countdown in Update keeps it that way until time
        // runs out.
        this.touchable = GameVar.isMyTurn;
        this.targetSetPositionTarget.InitPositions();
        this.arrowState = GameState.Idle;
        this.arrowChangeToState = GameState.Idle;
        this.timeCountingDown = 25f;
        this.playerAiming.Init();
        this.HideTips();
        if (this.playerCurrent == 0)
        {
            // Each side shoots with its own bow from the match data; only the local turn applies
            // the local player's chosen arrow.
            this.ChangeBow(ItemManager.Instance().GetBowIndex(0));
            this.playerAiming.ChangeArrowIndex(GameVar.GetArrowIndex());
        }
        else
        {
            this.ChangeBow(ItemManager.Instance().GetBowIndex(1));
        }
        this.ResetAirSpeed();
        this.ShowEffectStatus();
        this.targetSetPositionTarget.InitPositions();
        this.ShowPanel(Panels.PANEL_VS_ONLINE, true);
        // The score board is shown from the second turn on.
        if (GameVar.roundIndex != 0)
        {
            this.ShowScoreBoard(true);
        }
    }

    /// <summary>
    /// A special arrow lasts one game: it is marked used and the basic arrow is fitted again.
    /// </summary>
    private void UnEquipArrow()
    {
        int usedArrowType = GameVar.GetArrowIndex();
        if (usedArrowType != 0)
        {
            GameVar.SetArrowUsed(usedArrowType);
            this.playerAiming.ChangeArrowIndex(0);
        }
    }
    /// <summary>
    /// Called every frame; while in Idle after exactly one shot of a Single level, it clears
    /// DialogReady.useingame and reapplies the chosen arrow.
    /// </summary>
    private void CheckArrowFirst()
    {
        if ((arrowState == GameState.Idle) && countTotalShoot == countTotalShootStart - 1)
        {
            DialogReady.useingame = false;
            int arrowIndex = GameVar.GetArrowIndex();
            playerAiming.ChangeArrowIndex(arrowIndex);
            ShowEffectStatus();
        }
    }
    /// <summary>
    /// Reapplies the arrow chosen in GameVar and redraws the buttons to match.
    /// </summary>
    public void ChangeArrowState()
    {
        int arrowIndex = GameVar.GetArrowIndex();
        playerAiming.ChangeArrowIndex(arrowIndex);
        ShowEffectStatus();
    }

    /// <summary>
    /// Each frame: holds the pause, refreshes coin labels, animates the tutorial hand, runs the
    /// online countdown, counts the shown score up and moves the camera back after a landed arrow.
    /// </summary>
    private void Update()
    {
        if (this.paused)
        {
            // Set again every frame so nothing else can restore time while paused; the value is
            // not zero, so the divisions by timeScale below stay defined.
            Time.timeScale = 0.00001f;
        }
        if (this.panelGameOver.gameObject.active)
        {
            if (this.userCoins != GameVar.GetUserCoins())
            {
                this.userCoins = GameVar.GetUserCoins();
                this.panelGameOver.transform.Find("panel/win/panelBuy/btcoin/Label").GetComponent<UILabel>().text = string.Empty + this.userCoins;
                this.panelGameOver.transform.Find("panel/lose/panelBuy/btcoin/Label").GetComponent<UILabel>().text = string.Empty + this.userCoins;
                this.panelGameOver.transform.Find("panel/reward/panelBuy/btcoin/Label").GetComponent<UILabel>().text = string.Empty + this.userCoins;
            }
        }
        else if (this.panelGameOverVS.gameObject.active && (this.userCoins != GameVar.GetUserCoins()))
        {
            this.userCoins = GameVar.GetUserCoins();
            this.panelGameOverVS.transform.Find("panel/panelBuy/btcoin/Label").GetComponent<UILabel>().text = string.Empty + this.userCoins;
        }
        if (this.tutorialHand.gameObject.active)
        {
            if (this.arrowState == GameState.Idle)
            {
                // Dividing by timeScale gives real seconds, so the hand blinks every 0.2 seconds
                // even while time is slowed.
                this.tutorialHandTimer += Time.deltaTime / Time.timeScale;
                if (this.tutorialHandTimer >= 0.2f)
                {
                    this.tutorialHandTimer = 0f;
                    GameObject hand = this.tutorialHand.transform.Find("Sprite").gameObject;
                    hand.SetActiveRecursively(!hand.active);
                }
                this.tutorialHandBg.gameObject.SetActiveRecursively(false);
            }
            else
            {
                this.tutorialHandAngle += 3f;
                // Moves the hand on a circle of radius 30 whose top is the rest position, 3
                // degrees a frame; at 0 degrees it sits at rest, at 180 it is 60 units lower, and
                // a full circle takes 120 frames.
                this.tutorialHand.transform.localPosition = new Vector3(this.tutorialHandPos.x + (30f * Mathf.Sin(this.tutorialHandAngle * 0.01745329f)), (this.tutorialHandPos.y - 30f) + (30f * Mathf.Cos(this.tutorialHandAngle * 0.01745329f)), this.tutorialHandPos.z);
                this.tutorialHandBg.gameObject.SetActiveRecursively(true);
            }
        }
        this.CheckArrowFirst();
        if (GameVar.gameMode == GameMode.VsOnline)
        {
            switch (this.arrowState)
            {
                case GameState.Idle:
                case GameState.StartTouching:
                case GameState.Touching:
                    // The clock runs only while aiming; once it drops below zero it is held at
                    // zero and touch is blocked for the rest of the turn.
                    this.timeCountingDown -= Time.deltaTime;
                    if (this.timeCountingDown >= 0f)
                    {
                        this.touchable = this.playerCurrent == 0;
                    }
                    else
                    {
                        this.timeCountingDown = 0f;
                        this.touchable = false;
                    }
                    this.ShowNoticeTips();
                    break;
            }
            if (this.textVSOnlineGameOverCoin.gameObject.active)
            {
                this.textVSOnlineGameOverCoin.text = string.Empty + GameVar.GetUserCoins();
            }
        }
        // The local side's total is counted up in Single and on the local turn; the opponent's
        // turn counts up player 1's total instead.
        if ((GameVar.gameMode == GameMode.Single) || (this.playerCurrent == 0))
        {
            if (this.scoreCurrent < this.scoreTotalPlayer0)
            {
                this.scoreCurrent += 20f * Time.deltaTime;
            }
            else
            {
                this.scoreCurrent = this.scoreTotalPlayer0;
            }
            if ((GameVar.gameMode == GameMode.Reward) || (GameVar.gameMode == GameMode.Gift))
            {
                this.textScoreVSContainer.text = string.Empty + ((int)this.scoreCurrent);
            }
            else if (GameVar.gameMode == GameMode.Vs)
            {
                this.textScoreVSContainer.text = string.Empty + ((int)this.scoreCurrent);
            }
            else
            {
                this.textScoreCurrent.text = string.Empty + ((int)this.scoreCurrent);
            }
            // Only the local side's landed arrow returns the camera by itself, and only when no
            // blocking dialog is up.
            if ((this.arrowState == GameState.Dead) && (this.autoMoveBack && !this.HasPanelActive()))
            {
                this.timer += Time.deltaTime / Time.timeScale;
                if (this.timer > timeDeadShow)
                {
                    this.ChangeState(GameState.CameraMoveBack);
                }
            }
        }
        else
        {
            if (this.scoreCurrent < this.scoreTotalPlayer1)
            {
                this.scoreCurrent += 20f * Time.deltaTime;
            }
            else
            {
                this.scoreCurrent = this.scoreTotalPlayer1;
            }
            this.textScoreVSContainer.text = string.Empty + ((int)this.scoreCurrent);
        }
    }
    /// <summary>
    /// With animation, the counter slides out and UpdateArrowMaxCountX writes the new number and
    /// slides it back after the tween's duration; without it, the number is written and the sprite
    /// placed directly.
    /// </summary>
    private void UpdateArrowMaxCount(bool showAction)
    {
        if (showAction)
        {
            this.arrowMaxSpriteAction.enabled = true;
            this.arrowMaxSpriteAction.PlayForward();
            this.arrowMaxSpriteAction.ResetToBeginning();
            this.arrowMaxSpriteAction.PlayForward();
            base.Invoke("UpdateArrowMaxCountX", this.arrowMaxSpriteAction.duration);
        }
        else
        {
            this.arrowMaxSpriteAction.enabled = false;
            this.arrowMaxText.text = string.Empty + this.countTotalShoot;
            this.arrowMaxSprite.transform.localPosition = new Vector3(-80f, 0f, 0f);
        }
    }

    /// <summary>
    /// Second half of the animated update: sets the new count while the sprite is out of view and
    /// plays the tween in reverse to bring it back.
    /// </summary>
    private void UpdateArrowMaxCountX()
    {
        this.arrowMaxText.text = string.Empty + this.countTotalShoot;
        this.arrowMaxSpriteAction.enabled = true;
        this.arrowMaxSpriteAction.PlayReverse();
        this.arrowMaxSpriteAction.ResetToBeginning();
        this.arrowMaxSpriteAction.PlayReverse();
    }
    /// <summary>
    /// Redraws wind and counters. A wind speed above zero draws the arrow sprite unflipped; zero
    /// and negative speeds are flipped horizontally.
    /// </summary>
    private void UpdateGameText()
    {
        if (GameVar.airSpeed > 0f)
        {
            this.spriteAirSpeed.flip = UISprite.Flip.Nothing;
        }
        else
        {
            this.spriteAirSpeed.flip = UISprite.Flip.Horizontally;
        }
        this.textAirSpeed.text = Utils.GetFloatString(GameVar.airSpeed);
        if (GameVar.airSpeed > 0f)
        {
            this.spriteAirSpeedVs.flip = UISprite.Flip.Nothing;
        }
        else
        {
            this.spriteAirSpeedVs.flip = UISprite.Flip.Horizontally;
        }
        this.textAirSpeedVs.text = Utils.GetFloatString(GameVar.airSpeed);
        // Vs shows both totals side by side, Single shows the target in the total label, and other
        // modes update only the arrow count.
        if (GameVar.gameMode == GameMode.Vs)
        {
            this.textArrowCount.text = string.Empty + ((this.playerCurrent != 0) ? this.arrowCountPlayer1 : this.arrowCountPlayer0);
            this.textScoreCurrent.text = string.Empty + this.scoreTotalPlayer0;
            this.textScoreTotal.text = string.Empty + this.scoreTotalPlayer1;
        }
        else if (GameVar.gameMode == GameMode.Single)
        {
            this.textArrowCount.text = string.Empty + this.arrowCountPlayer0;
            this.textScoreTotal.text = string.Empty + GameVar.dataLevel.scoreTarget;
        }
        else
        {
            this.textArrowCount.text = string.Empty + this.arrowCountPlayer0;
        }
    }

    /// <summary>
    /// Second stage of the online result screen: counts one game toward a full screen view every
    /// second game, then shows the reward area, the buttons and the opponent's details.
    /// </summary>
    public void VsOnlineGameOver()
    {
        GameHelper.gameTimes++;
        if (GameHelper.gameTimes >= 2)
        {
            GameHelper.gameTimes %= 2;
            Platform.ShowFullScreenSmall();
        }
        this.panelVSOnlineGameOver.GetComponent<UIButton>().enabled = true;
        this.panelVSOnlineGameOver.Find("result").gameObject.SetActiveRecursively(false);
        this.panelVSOnlineGameOver.Find("rewardBg").gameObject.SetActiveRecursively(true);
        this.panelVSOnlineGameOver.Find("btBack").gameObject.SetActiveRecursively(true);
        this.panelVSOnlineGameOver.Find("btCoin").gameObject.SetActiveRecursively(true);
        this.panelVSOnlineGameOver.Find("btShop").gameObject.SetActiveRecursively(true);
        Transform btRematch = this.panelVSOnlineGameOver.Find("btRematch");
        btRematch.gameObject.SetActiveRecursively(true);
        // The rematch button grows from zero scale, and stays disabled when the opponent has left.
        btRematch.localScale = Vector3.zero;
        UIButton rematchButton = btRematch.GetComponent<UIButton>();
        rematchButton.enabled = true;
        rematchButton.isEnabled = !ItemManager.is_oppo_left;
        rematchButton.state = ItemManager.is_oppo_left ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal;
        TweenScale tweenScale = btRematch.GetComponent<TweenScale>();
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
        btRematch.GetComponent<TweenAlpha>().enabled = !ItemManager.is_oppo_left;
        Transform positionL = this.panelVSOnlineGameOver.Find("lose");
        Transform oppoInfo = this.panelVSOnlineGameOver.Find("oppo");
        oppoInfo.gameObject.SetActiveRecursively(true);
        oppoInfo.Find("level").GetComponent<UILabel>().text = "Lv." + ItemManager.Instance().GetLevel(1);
        oppoInfo.Find("name").GetComponent<UILabel>().text = ItemManager.Instance().GetName(1);
        oppoInfo.Find("player/head").GetComponent<UISprite>().spriteName = "head" + ItemManager.Instance().GetIconIndex(1);
        GameObject rewardBg = this.panelVSOnlineGameOver.Find("rewardBg").gameObject;
        CoinEffect coinBg = rewardBg.GetComponent<CoinEffect>();
        // The reward coin effect is set up by result: a win passes the lose child with the reward
        // coins, a loss passes the opponent info, and a draw passes both with twice the entry fee.
        if (GameVar.gameResult == 1)
        {
            coinBg.Init(true, GameVar.RewardCoin, 2.5f, false, positionL, null, true, false);
        }
        else if (GameVar.gameResult == 2)
        {
            coinBg.Init(true, GameVar.RewardCoin, 2.5f, false, null, oppoInfo, false, true);
        }
        else
        {
            coinBg.Init(true, GameVar.EntryFee * 2, 2.5f, false, positionL, oppoInfo, true, true);
        }
        TweenScale ts = rewardBg.GetComponent<TweenScale>();
        ts.ResetToBeginning();
        ts.PlayForward();
    }
}
