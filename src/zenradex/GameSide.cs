/*
 * Adds game logic to the online message types: player progress with saved experience, zeroing of
 * round scores, and a random round state built from the current map.
 */
using UnityEngine;

namespace zenradex
{
    // a stage of the online game (contest types 1..5)
    public class CCMap
    {
        public int EntryFee { get; set; }
        public int Reward { get; set; }
        public int Distance { get; set; }
        public bool BulleyeEnabled { get; set; }
        public int OnlinePlayerCount { get; set; }
        /// <summary>
        /// These are the bounds for the wind drawn in GetRoundState, before its sign is chosen.
        /// </summary>
        public float WindMin { get; set; }
        public float WindMax { get; set; }
    }

    public sealed partial class CCPlayer
    {
        /// <summary>
        /// Both fields start null until they are assigned, and the getters return them as they are.
        /// </summary>
        internal static CCPlayer self, opponent;

        public static CCPlayer GetSelf()
        {
            return self;
        }

        public static CCPlayer GetOpponent()
        {
            return opponent;
        }

        public int LevelExp()
        {
            return Level * 100;
        }

        /// <summary>
        /// Carries experience over into levels. At Level 2 (200 per level) with 150 stored, adding
        /// 120 gives 270, which leaves 70 at Level 3, since 70 is below 300. Both values are then
        /// saved to PlayerPrefs.
        /// </summary>
        public void SaveExp(int exp)
        {
            Exp += exp;
            while (Exp >= LevelExp())
            {
                Exp -= LevelExp();
                Level++;
            }
            PlayerPrefs.SetInt("pvpLevel", Level);
            PlayerPrefs.SetInt("pvpExp", Exp);
        }
    }

    public sealed partial class CCScoreArray
    {
        public void InitScoreArray()
        {
            Score1 = Score2 = Score3 = Score4 = Score5 = 0;
        }
    }

    public sealed partial class CCGameData
    {
        // the wind and the target of a round on the current map
        public static CCGameData GetRoundState()
        {
            CCMap map = ItemManager.Instance().GetMap(GameVar.contestType);
            // The cast cuts toward zero to one decimal, so 2.37 gives 2.3, and then the sign is
            // chosen at random. Posx, Type and Speedx keep their defaults, so the round's target
            // stands still at x 0.
            float wind = (int)(Random.Range(map.WindMin, map.WindMax) * 10f) / 10f;
            return new CCGameData { WindSpeed = Random.value < 0.5f ? -wind : wind, Posz = map.Distance };
        }
    }
}
