/*
 * Runs the online-versus lobby in two stages: a carousel for choosing one of the arena panels, and
 * a matching screen shown while an opponent is sought. Awake caches each panel's labels and fills
 * in its name and picture. SetIndex switches the visible panel and slides the old and new panels
 * sideways with tweens, and ChangeText, run later through Invoke, completes the title cross-fade.
 * OnButtonClick routes the button ids (-100 means back), and Show switches between the two stages.
 * Update refreshes the player's name and head, counts the matching timeout, and re-checks the
 * achievement button once its dialog closes.
 */
using UnityEngine;
public class VsOnlineStageManager : MonoBehaviour, OnButtonClickListener
{
    //标记
    public const int STAGE_SELECT = 0;
    public const int STAGE_MATCHING = 1;
    private int stageCurrent; //当前阶段
    public GameObject stageSelect;
    public GameObject stageMatching;
    /// <summary>
    /// Seconds Update lets the matching stage run before it sends the back id (-100), which
    /// normally returns to the select stage.
    /// </summary>
    private const float TIME_MAX_MATCHING = 58;

    //StageSelect
    string[] stageNames = { 
        "Primary", "Medium", "Premium", "Master", "Special"
    };
    /// <summary>
    /// Indexes into VersionManage.Instance.ScenepvpPicture by panel position; Awake reads entries 0
    /// to 4.
    /// </summary>
    int[] stageIconIndex = { 
        0, 1, 2, 3, 4, 5
    };
    /// <summary>
    /// Filled in Awake from the resources "changjingVS1" to "changjingVS5".
    /// </summary>
    Texture2D[] sceneTexture = new Texture2D[5];
     
    //玩家头像
    UISprite playerHead;
    //玩家等级
    public UILabel playerLevel;
    //玩家姓名
    public UILabel playerName;
    //玩家等级进度条
    public UISprite playerLevelProgress;
    //标题
    public UIWidget[] stages;
    public UISprite[] sprites;
    public UILabel text;
    /// <summary>
    /// Per-panel labels found in Awake under Bottom/text1, text2 and text3; Show writes fee, award
    /// and online count into them.
    /// </summary>
    UILabel[] textEntryFee = new UILabel[5];
    UILabel[] textAward = new UILabel[5];
    UILabel[] textOnlinePlayer = new UILabel[5];
    public TweenAlpha actionText;
    TweenPosition actionStageA;
    TweenPosition actionStageB;
    //左右按钮
    public UIButton buttonLeft;
    public UIButton buttonRight;
    public UIButton buttonPlay;
    public UIButton buttonHead;
    public UIButton buttonAchievements;
    public LevelScene levelScene;

    MatchingScene matchingScene;

    /// <summary>
    /// The ids given to InitButtonClickListener are the cases OnButtonClick switches on: 0 left, 1
    /// right, 2 play, 4 achievements. The panel loop indexes stages[0] to stages[4], so at least
    /// five panels must be assigned.
    /// </summary>
    void Awake() {
        matchingScene = (MatchingScene)stageMatching.GetComponent("MatchingScene");        
        playerHead = buttonHead.transform.Find("head").GetComponent<UISprite>();
        for (int i = 0; i < 5; i++)
        {
            sceneTexture[i] = (Texture2D)Resources.Load("changjingVS" + (i + 1), typeof(Texture2D));
        }

        GameHelper.InitButtonClickListener(buttonLeft.gameObject, 0, this);
        GameHelper.InitButtonClickListener(buttonRight.gameObject, 1, this);
        GameHelper.InitButtonClickListener(buttonPlay.gameObject, 2, this);
        GameHelper.InitButtonClickListener(buttonAchievements, 4, this);

        for (int i = 0; i < 5; ++i)
        {
            textEntryFee[i] = stages[i].transform.Find("Bottom/text1").GetComponent<UILabel>();
            textAward[i] = stages[i].transform.Find("Bottom/text2").GetComponent<UILabel>();
            textOnlinePlayer[i] = stages[i].transform.Find("Bottom/text3").GetComponent<UILabel>();

            stages[i].transform.Find("ItemLevelBig/Content/levelName/Label").GetComponent<UILabel>().text = Var.sceneNames[i];
            stages[i].transform.Find("ItemLevelBig/Content/levelImage").GetComponent<UITexture>().mainTexture = VersionManage.Instance.ScenepvpPicture[stageIconIndex[i]];
        }         
    }
    /// <summary>
    /// Selected arena, zero-based; ItemManager map ids and GameVar.contestType use index + 1.
    /// </summary>
    private int index;
    /// <summary>
    /// Panel shown before the last SetIndex; ChangeText uses it to hide the outgoing panel.
    /// </summary>
    int lastIndex = -1;
    /// <summary>
    /// Wraps level around the ends: with five panels, -1 becomes 4 and 5 becomes 0. show_action 0
    /// switches instantly, and -1 or 1 sets the slide direction: the old panel moves to
    /// -show_action * nguiWidth and the new one enters from +show_action * nguiWidth. So pressing
    /// right (1) pushes the old panel off to the left. The index is saved through GameVar so that
    /// Show can restore it.
    /// </summary>
    public void SetIndex(int level, int show_action)
    {
        if (level < 0)
            level = stages.Length - 1;
        else if (level >= stages.Length)
            level = 0;
        lastIndex = index;
        index = level;
        GameVar.SetVsOnlineSceneIndex(index);
        LogUtils.w("set index: " + index + " show_action:" + show_action + "  " + lastIndex);
        // Every panel is hidden, reset to (0,21,0), and has its tween stopped. sprites and stages
        // share the same i, so sprites must have no more entries than stages.
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].spriteName = "yuandian2";
            stages[i].gameObject.SetActiveRecursively(false);
            stages[i].gameObject.transform.localPosition = new Vector3(0, 21, 0);
            stages[i].gameObject.GetComponent<TweenPosition>().enabled = false;
            // reset
            stages[i].gameObject.GetComponent<TweenPosition>().isUsingAnimationCurve = false;
        }
        // The "yuandian1" dot marks the selected page, and every other dot was set to "yuandian2"
        // above.
        sprites[level].spriteName = "yuandian1";
        stages[index].gameObject.SetActiveRecursively(true);
        if (show_action != 0)
        {
            // The loop above has just reset every panel, so ypos is 21 here.
            float ypos = stages[index].gameObject.transform.localPosition.y;
            if (lastIndex == -1)
                actionStageA = null;
            else
            {
                // The reset loop hid the previous panel, so it is shown again so that it can slide
                // out.
                stages[lastIndex].gameObject.SetActiveRecursively(true);
                actionStageA = stages[lastIndex].gameObject.GetComponent<TweenPosition>();
                actionStageA.enabled = true;
                actionStageA.to = new Vector3(-show_action * GameHelper.nguiWidth, ypos, 0);
                actionStageA.from = new Vector3(0, ypos, 0);
                actionStageA.method = UITweener.Method.EaseOut;
                actionStageA.delay = 0;
                actionStageA.duration = 0.8f;
                actionStageA.ResetToBeginning();
                actionStageA.PlayForward();
            }
            stages[index].gameObject.SetActiveRecursively(true);
            actionStageB = stages[index].gameObject.GetComponent<TweenPosition>();
            Vector3 position = new Vector3(show_action * GameHelper.nguiWidth, ypos, 0);
            stages[index].gameObject.transform.position = position;
            actionStageB.enabled = true;
            actionStageB.from = position;
            actionStageB.to = new Vector3(0, ypos, 0);
            actionStageB.method = UITweener.Method.EaseOut;
            actionStageB.delay = 0;
            actionStageB.duration = 0.8f;
            actionStageB.ResetToBeginning();
            actionStageB.PlayForward();
            // The title fades out over 0.4 s. ChangeText is scheduled for the end of that fade, so
            // the name changes while it is invisible and then fades back in.
            actionText.from = 1;
            actionText.to = 0;
            actionText.duration = 0.4f;
            actionText.ResetToBeginning();
            actionText.PlayForward();
            Invoke("ChangeText", actionText.delay + actionText.duration);
        }
        else
        {
            // Without animation, the title and the panel's alpha are set at once.
            text.text = stageNames[index];
            stages[index].alpha = 1;
        }

        // After every switch, the online-player count, the player icon and the third title are
        // hidden on all five panels.
        for (int i = 0; i < 5; i++)
        {
            stages[i].transform.Find("Bottom/text3").gameObject.SetActive(false);
            stages[i].transform.Find("Bottom/player").gameObject.SetActive(false);
            stages[i].transform.Find("Bottom/title3").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Second half of the cross-fade started in SetIndex: it sets the new title, fades it back in
    /// over 0.4 s, and hides the outgoing panel and stops its tween.
    /// </summary>
    void ChangeText()
    {
        text.text = stageNames[index];
        actionText.from = 0;
        actionText.to = 1;
        actionText.duration = 0.4f;
        actionText.ResetToBeginning();
        actionText.PlayForward();
        if (lastIndex != -1)
        {
            stages[lastIndex].gameObject.SetActiveRecursively(false);
            actionStageA.enabled = false;
        }
    }
    /// <summary>
    /// Replaces the titles that SetIndex and ChangeText read by index, so the array needs an entry
    /// for every panel.
    /// </summary>
    public void SetTextNames(string[] names)
    {
        stageNames = names;
    }
    /// <summary>
    /// The whole lobby is activated first, and then the root of the stage not being shown is
    /// deactivated. The select stage restores the saved index and fills in map data before the
    /// instant SetIndex. The matching stage restarts the timeout counter that Update reads.
    /// </summary>
    public void Show(int stage)
    {
        this.gameObject.SetActiveRecursively(true);

        this.stageCurrent = stage;
        //选择对战场景
        if (stage == STAGE_SELECT)
        {
            levelScene.EnableTopButtons(true, true);

            CheckButtonAchievement();
            index = GameVar.GetVsOnlineSceneIndex();
            this.stageMatching.SetActiveRecursively(false);
            for (int i = 0; i < sprites.Length; i++)
            {
                // Maps are numbered from 1, so panel i shows map i + 1. If the map is missing, the
                // panel keeps its earlier text.
                zenradex.CCMap map = ItemManager.Instance().GetMap(i + 1);
                if (map != null)
                {
                    textEntryFee[i].text = "" + map.EntryFee;
                    textAward[i].text = "" + map.Reward;
                    if (ItemManager.is_using_online_player)
                    {
                        textOnlinePlayer[i].text = "" + map.OnlinePlayerCount;
                    }
                }
            }
            SetIndex(index, 0);
        }//匹配界面
        else
        {
            levelScene.EnableTopButtons(true, false);
            this.stageSelect.SetActiveRecursively(false);
            timeCounting = 0;
        }
    }
    /// <summary>
    /// Seconds spent in the matching stage, counted by Update and reset by Show.
    /// </summary>
    private float timeCounting;
    /// <summary>
    /// Set when the achievements dialog opens. Update clears it once the dialog is inactive and
    /// refreshes the button's pulse.
    /// </summary>
    private bool is_showing_achievements = false;
    public void OnButtonClick(int buttonId)
    {
        switch (buttonId)
        {
            case 0:
                SetIndex(index - 1, -1);
                break;
            case 1:
                SetIndex(index + 1, 1);
                break;
            // Play checks, in order: the map exists, the coins cover the fee, and the equipped
            // bow's distance reaches map.Distance. For example, 80 coins against a fee of 100
            // opens the purchase panel. EntryFee and RewardCoin are stored before these checks, so
            // they are set even when play is refused.
            case 2:
                zenradex.CCMap map = ItemManager.Instance().GetMap(index + 1);
                if (map == null)
                {
                    LogUtils.w("no map is getted?");
                    break;
                }
                int entryFee = map.EntryFee;
                GameVar.EntryFee = entryFee;
                GameVar.RewardCoin = map.Reward;
                if (GameVar.GetUserCoins() < entryFee)
                {
                    levelScene.ShowPurchasePanel(true);
                }
                else
                {
                    int distance = Var.bowDistance[GameVar.GetBowEquipIndex()];
                    if (distance < map.Distance)
                    {
                        levelScene.WarnDistance();
                    }
                    else
                    {
                        GameVar.contestType = index + 1;
                        ItemManager.Instance().EnterMatch();
                        Show(VsOnlineStageManager.STAGE_MATCHING);
                    }
                }
                break;
            case 3:
                // The profile dialog gets ShowDialogAchievement as its callback, so it can open
                // the achievements dialog.
                dialogProfile.Init(0, new EventDelegate(this, "ShowDialogAchievement"));
                dialogProfile.gameObject.SetActiveRecursively(true);
                break;
            case 4:
                is_showing_achievements = true;
                dialogAchivements.gameObject.SetActiveRecursively(true);
                break;
            // Back is handled in priority order: an open profile dialog, then an open achievements
            // dialog, then leaving the select stage by loading scene 1, and otherwise returning
            // from matching to select.
            case -100:
                if (dialogProfile.gameObject.active)
                {
                    GameHelper.DismissDialog(dialogProfile);
                }
                else if (dialogAchivements.gameObject.active)
                {
                    GameHelper.DismissDialog(dialogAchivements);
                }
                else if (stageCurrent == STAGE_SELECT)
                {
                    Application.LoadLevel(1);
                }
                else
                {
                    Show(VsOnlineStageManager.STAGE_SELECT);
                }
                break;
        }
    }
    /// <summary>
    /// Refreshes the level label and progress bar each time the object is activated, for example by
    /// Show.
    /// </summary>
    void OnEnable()
    {
        playerLevel.text = "Lv." + ItemManager.Instance().GetLevel(0);
        //更新玩家等级进度条
        playerLevelProgress.fillAmount = ItemManager.Instance().GetLevelProgress(0);
    }
    /// <summary>
    /// If the result arrives while matching, it is shown in the matching scene with the top buttons
    /// hidden. Otherwise the game scene loads straight away in VsOnline mode.
    /// </summary>
    public void OnMatchResultRecieved()
    {
        if (stageCurrent == STAGE_MATCHING)
        {
            levelScene.EnableTopButtons(false, false);
            matchingScene.ShowResult();
        }
        else
        {
            GameHelper.GotoGameScene(GameMode.VsOnline);
        }
    }


    public DialogProfile dialogProfile;
    public DialogAchievements dialogAchivements;

    /// <summary>
    /// Closes the profile dialog, then goes through button id 4 so that is_showing_achievements is
    /// set like a direct click.
    /// </summary>
    public void ShowDialogAchievement()
    {
        GameHelper.DismissDialog(dialogProfile);
        OnButtonClick(4);
    }
    void Update()
    {
        playerName.text = ItemManager.Instance().GetName(0);
        playerName.MakePixelPerfect();
        playerHead.spriteName = "head" + ItemManager.Instance().GetIconIndex(0);
        playerHead.MakePixelPerfect();
        if (stageCurrent == STAGE_MATCHING)
        {
            timeCounting += Time.deltaTime;
            // After 58 s, the timeout acts as a back press, so an open dialog is dismissed first
            // and the counter keeps running.
            if (timeCounting > TIME_MAX_MATCHING)
            {
                OnButtonClick(-100);
            }
        }
        else
        {
            if (is_showing_achievements && !dialogAchivements.gameObject.active)
            {
                is_showing_achievements = false;
                CheckButtonAchievement();
            }
        }
    }
    /// <summary>
    /// The scale is reset to one every time, so a disabled tween cannot leave the button part-way
    /// through its pulse. The tween plays only while some award is ready to collect.
    /// </summary>
    private void CheckButtonAchievement()
    {
        TweenScale scale = buttonAchievements.GetComponent<TweenScale>();
        buttonAchievements.transform.localScale = Vector3.one;
        if (CheckAchievementsFinished())
        {
            scale.enabled = true;
            scale.ResetToBeginning();
            scale.PlayForward();
        }
        else
        {
            scale.enabled = false;
        }
    }
    /// <summary>
    /// Returns true at the first task whose award is uncollected and whose progress reaches
    /// task.count. id_big selects the progress: 13 is login days, 12 level, 10 wins, 11 best win
    /// streak, 1 to 5 the play count of scene id_big - 1, and 6 to 9 ring count id_big + 2 (6 reads
    /// 8). Any other id leaves progress at -1, which fails for any count of zero or more.
    /// </summary>
    private bool CheckAchievementsFinished()
    {
        // 只检测基本成就
        ItemTask[] alltasks = LevelLoader.taskList;
        if (alltasks != null)
        {
            ItemManager manager = ItemManager.Instance();
            for (int i = 0; i < alltasks.Length; ++i)
            {
                ItemTask task = alltasks[i];
                if (task == null || manager.IsTaskAwardCollected(task.id))
                    continue;
                // 有奖励没领取
                int current = -1;
                if (task.id_big == 13)
                    current = GameVar.GetMaxLoginDays();
                else if (task.id_big == 12)
                    current = manager.GetLevel(0);
                else if (task.id_big == 10)
                    current = manager.GetPlayer(0).wins;
                else if (task.id_big == 11)
                    current = manager.GetPlayer(0).max_win_streak;
                else if (task.id_big <= 5 && task.id_big >= 1)
                    current = GameVar.GetScenePlayCount(task.id_big - 1);
                else if (task.id_big <= 9 && task.id_big >= 6)
                    current = GameVar.GetRingCount(task.id_big - 6 + 8);
                if (current >= task.count)
                    return true;
            }
        }
        return false;
    }

}
