// Stand-in for the online game's server, which cannot be had: a plain in-process answer to the two requests the game
// sends, login (the player, the server time, the maps of contest types 1..5) and match (always a robot opponent near
// the player's level). The player's record it hands out is the one the game keeps in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;
using zenradex;

public static class Server
{
    static readonly int[] entryFees = { 20, 100, 300, 800, 2000 };
    static readonly string[] robotNames = { "Robin", "Tell", "Artemis", "Legolas", "Hawkeye", "Merida", "Diana" };

    public static CCLoginResponse Login(CCLoginRequest request)
    {
        List<CCMap> maps = new List<CCMap>();
        for (int i = 0; i < 5; i++)
        {
            maps.Add(new CCMap { EntryFee = entryFees[i], Reward = entryFees[i] * 2, Distance = 25 + 10 * i,
                BulleyeEnabled = i < 3, WindMin = i * 0.8f, WindMax = 1 + i });
        }
        return new CCLoginResponse { Player = Player(request.UserId), CurrTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), Maps = maps };
    }

    public static CCMatchResponse Match(CCMatchRequest request)
    {
        CCPlayer self = Player(request.UserId);
        self.BowIndex = request.BowIndex;
        int level = Mathf.Max(1, request.LevelInfo + UnityEngine.Random.Range(-2, 3));
        CCPlayer robot = new CCPlayer { Name = robotNames[UnityEngine.Random.Range(0, 7)], IconIndex = UnityEngine.Random.Range(0, 7),
            Level = level, BowIndex = request.BowIndex, wins = level * 3, max_win_streak = level / 4 + 1 };
        return new CCMatchResponse { SelfInfo = self, OpponentInfo = robot };
    }

    static CCPlayer Player(string userId)
    {
        return new CCPlayer { Name = "Archer" + userId.Substring(0, 4).ToUpper(), IconIndex = userId[0] % 7,
            Level = PlayerPrefs.GetInt("pvpLevel", 1), Exp = PlayerPrefs.GetInt("pvpExp", 0),
            wins = PlayerPrefs.GetInt("pvpWinTimes", 0), max_win_streak = PlayerPrefs.GetInt("pvpMaxStreak", 0) };
    }
}
