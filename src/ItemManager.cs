/*
 * ItemManager is created lazily as a persistent object the first time it is used, and it logs in
 * at once. Login creates and keeps a user id, then stores the server time, the maps and the player
 * in slot 0, and reloads which task rewards have been collected. An online match is requested
 * synchronously, but its answer is applied 1.5 s later. Applying it pays the entry fee and then
 * either notifies the stage manager or loads the game scene. Slot 0 holds the player and slot 1
 * the opponent. Win rewards, streaks and collected tasks are kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using zenradex;

public class PlayerStats
{
    public int wins;
    public int max_win_streak;
}

public class ItemManager : MonoBehaviour
{
    public static bool is_oppo_left = false;
    public static bool is_using_online_player = false;
    public static long server_time = -1;
    private static ItemManager instance;
    private CCPlayer[] players = new CCPlayer[2];
    private List<CCMap> maps;
    private List<int> collectedTasks = new List<int>();
    private CCMatchResponse matchResponse;
    private int rewardCoin;
    private int rewardExpr;

    public static ItemManager Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("ItemManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<ItemManager>();
            instance.Login();
        }
        return instance;
    }

    private void Login()
    {
        // A new GUID is stored only when no id is saved yet, so every later login reuses the same
        // user id.
        if (GameVar.GetUUID() == "")
        {
            GameVar.SetUUID(System.Guid.NewGuid().ToString());
        }
        CCLoginResponse response = Server.Login(new CCLoginRequest { UserId = GameVar.GetUUID() });
        server_time = response.CurrTimestamp;
        maps = response.Maps;
        CCPlayer.self = response.Player;
        SetSelf(response.Player);
        GameVar.InitPvpTimes();
        GameVar.SetBonusCountGet();
        // This comes last because it reloads the levels, and with them the task list, before
        // reading the collected flags.
        LoadSelfAchiv();
    }

    public void EnterMatch()
    {
        // The level sent is the player's, which is why Login must already have filled slot 0.
        matchResponse = Server.Match(new CCMatchRequest { UserId = GameVar.GetUUID(), LevelInfo = GetLevel(0),
            ContestType = GameVar.contestType, BowIndex = GameVar.GetBowEquipIndex() });
        // Invoke schedules the call on this component, so the answer is applied after a 1.5 s
        // pause.
        Invoke("MatchAnswered", 1.5f);
    }

    private void MatchAnswered()
    {
        CCPlayer.self = matchResponse.SelfInfo;
        CCPlayer.opponent = matchResponse.OpponentInfo;
        is_oppo_left = false;
        rewardCoin = rewardExpr = 0;
        GameVar.SetMatchResponse(matchResponse);
        // The entry fee is taken by saving a negative coin amount.
        GameVar.SaveCoins(-GameVar.EntryFee);
        VsOnlineStageManager stageManager = FindObjectOfType<VsOnlineStageManager>();
        // If the online stage screen is in the scene, it handles the result itself; otherwise the
        // game scene is loaded directly.
        if (stageManager != null)
        {
            stageManager.OnMatchResultRecieved();
        }
        else
        {
            GameHelper.GotoGameScene(GameMode.VsOnline);
        }
    }

    public void ReleaseOpponentData()
    {
        CCPlayer.opponent = players[1] = null;
    }

    public void SetSelf(CCPlayer player)
    {
        players[0] = player;
    }

    public void SetOppoInfo(CCPlayer player)
    {
        players[1] = player;
    }

    public PlayerStats GetPlayer(int who)
    {
        return players[who];
    }

    public string GetName(int who)
    {
        return players[who].Name;
    }

    public int GetLevel(int who)
    {
        return players[who].Level;
    }

    public float GetLevelProgress(int who)
    {
        // Float division is used: 30 experience out of 120 gives 0.25.
        return (float)players[who].Exp / players[who].LevelExp();
    }

    public int GetIconIndex(int who)
    {
        return players[who].IconIndex;
    }

    public int GetBowIndex(int who)
    {
        return players[who].BowIndex;
    }

    public CCMap GetMap(int contestType)
    {
        // Contest types start at 1, so type 1 reads maps[0].
        return maps[contestType - 1];
    }

    // called on a win only, after GameController counted the game in GameVar.pvpTimes
    public void SetReward(int coin, int expr)
    {
        rewardCoin = coin;
        rewardExpr = expr;
        PlayerStats self = players[0];
        self.wins++;
        // The streak continues only when the previous win was game number pvpTimes - 1. If the
        // last win was stored as 4 and this is game 5, the streak is the stored streak plus 1. If
        // a game was lost in between, it restarts at 1.
        int streak = PlayerPrefs.GetInt("pvpLastWin", -1) == GameVar.pvpTimes - 1 ? PlayerPrefs.GetInt("pvpStreak", 0) + 1 : 1;
        self.max_win_streak = Mathf.Max(self.max_win_streak, streak);
        PlayerPrefs.SetInt("pvpLastWin", GameVar.pvpTimes);
        PlayerPrefs.SetInt("pvpStreak", streak);
        PlayerPrefs.SetInt("pvpMaxStreak", self.max_win_streak);
    }

    public int GetRewardCoin()
    {
        return rewardCoin;
    }

    public int GetRewardExpr()
    {
        return rewardExpr;
    }

    public void LoadSelfAchiv()
    {
        LevelLoader.LoadLevels();
        // The list is rebuilt from PlayerPrefs: only a stored value of 1 under "task" plus the id
        // counts as collected.
        collectedTasks.Clear();
        foreach (ItemTask task in LevelLoader.taskList)
        {
            if (task != null && PlayerPrefs.GetInt("task" + task.id, 0) == 1)
            {
                collectedTasks.Add(task.id);
            }
        }
    }

    public bool IsTaskAwardCollected(int taskId)
    {
        return collectedTasks.Contains(taskId);
    }

    public void CollectTaskAward(ItemTask task)
    {
        // Nothing here checks for an earlier collection. DialogAchievements shows the collect
        // button only while a task is uncollected, but every call to this method pays task.reward.
        collectedTasks.Add(task.id);
        PlayerPrefs.SetInt("task" + task.id, 1);
        GameVar.SaveCoins(task.reward);
    }

    // a task's progress, as VsOnlineStageManager.CheckAchievementsFinished counts it
    public int GetTaskProgress(ItemTask task)
    {
        if (task.id_big == 13)
            return GameVar.GetMaxLoginDays();
        if (task.id_big == 12)
            return GetLevel(0);
        if (task.id_big == 10)
            return GetPlayer(0).wins;
        if (task.id_big == 11)
            return GetPlayer(0).max_win_streak;
        if (task.id_big <= 5 && task.id_big >= 1)
            return GameVar.GetScenePlayCount(task.id_big - 1);
        // Ring tasks 6 to 9 map to ring counters 8 to 11, so id_big 7 reads counter 9. Any other
        // id_big returns -1.
        if (task.id_big <= 9 && task.id_big >= 6)
            return GameVar.GetRingCount(task.id_big - 6 + 8);
        return -1;
    }
}
