// The protobuf messages of the online game (Archery.cs names them): the fields the game and the server stand-in use.
using System.Collections.Generic;

namespace zenradex
{
    public sealed partial class CCPlayer : PlayerStats
    {
        public string Name { get; set; }
        /// <summary>
        /// Each level costs Level times 100 experience through LevelExp, and SaveExp stores the
        /// level as pvpLevel.
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// Holds only the experience toward the next level, not a lifetime total, because SaveExp
        /// subtracts the cost of each completed level from it.
        /// </summary>
        public int Exp { get; set; }
        public int IconIndex { get; set; }
        public int BowIndex { get; set; }
    }

    public sealed partial class CCLoginRequest
    {
        public string UserId { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCLoginResponse
    {
        public CCPlayer Player { get; set; }
        public long CurrTimestamp { get; set; }
        public List<CCMap> Maps { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCMatchRequest
    {
        public string UserId { get; set; }
        public int LevelInfo { get; set; }
        public int ContestType { get; set; }
        public int BowIndex { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCMatchResponse
    {
        public CCPlayer OpponentInfo { get; set; }
        public CCPlayer SelfInfo { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCPVPResponse
    {
        public int Type { get; set; }
        public int ArrowIndex { get; set; }
        public float AimPx { get; set; }
        public float AimPy { get; set; }
        public float AimPz { get; set; }
        public CCScoreArray ScoreA { get; set; }
        public CCScoreArray ScoreB { get; set; }
        public int NextRound { get; set; }
        /// <summary>
        /// Wind and target for the coming round; it may be absent, and HasRoundState reports
        /// whether it is set.
        /// </summary>
        public CCGameData RoundState { get; set; }
        /// <summary>
        /// True exactly when RoundState is not null; there is no separate presence flag, so
        /// assigning null clears it.
        /// </summary>
        public bool HasRoundState { get { return RoundState != null; } }
        public sealed partial class Builder { }
    }

    public sealed partial class CCShootResponse
    {
        public CCScoreArray ScoreA { get; set; }
        public CCScoreArray ScoreB { get; set; }
        public int NextRound { get; set; }
        /// <summary>
        /// Wind and target for the next round after a shot; it may be absent.
        /// </summary>
        public CCGameData RoundState { get; set; }
        /// <summary>
        /// Like the PVP response, presence here depends only on RoundState being non-null.
        /// </summary>
        public bool HasRoundState { get { return RoundState != null; } }
        public sealed partial class Builder { }
    }

    public sealed partial class CCScoreArray
    {
        /// <summary>
        /// These are the scores of rounds one to five in order, and InitScoreArray sets all five to
        /// 0.
        /// </summary>
        public int Score1 { get; set; }
        public int Score2 { get; set; }
        public int Score3 { get; set; }
        public int Score4 { get; set; }
        public int Score5 { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCGameData
    {
        /// <summary>
        /// Signed wind; GetRoundState gives it one decimal and a random sign, for example -2.3 or
        /// 2.3.
        /// </summary>
        public float WindSpeed { get; set; }
        /// <summary>
        /// TargetSetPosition moves the target back and forth only when this is 1, and leaves it
        /// still otherwise.
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// Target x in world units, which is also the centre of a moving target's 3-unit sweep;
        /// GetRoundState leaves it at 0.
        /// </summary>
        public float Posx { get; set; }
        /// <summary>
        /// Target z in world units, while the target's height stays fixed at 1.36; GetRoundState
        /// sets it to the map's Distance.
        /// </summary>
        public float Posz { get; set; }
        /// <summary>
        /// Speed of the sweep: TargetSetPosition multiplies elapsed time by it inside PingPong, so
        /// at 1.5 one 3-unit pass takes 2 seconds.
        /// </summary>
        public float Speedx { get; set; }
        public sealed partial class Builder { }
    }

    public sealed partial class CCStatus { public sealed partial class Builder { } }
    public sealed partial class CCHeartbeatRequest { public sealed partial class Builder { } }
    public sealed partial class CCHeartbeatResponse { public sealed partial class Builder { } }
    public sealed partial class CCKickPlayerResponse { public sealed partial class Builder { } }
    public sealed partial class CCReMatchRequest { public sealed partial class Builder { } }
    public sealed partial class CCReMatchResponse { public sealed partial class Builder { } }
    public sealed partial class CCAcceptRequest { public sealed partial class Builder { } }
    public sealed partial class CCMatchQuitRequest { public sealed partial class Builder { } }
    public sealed partial class CCUpdatePlayerRequest { public sealed partial class Builder { } }
    public sealed partial class CCChangeUserNameRequest { public sealed partial class Builder { } }
    public sealed partial class CCChatRequest { public sealed partial class Builder { } }
    public sealed partial class CCChatResponse { public sealed partial class Builder { } }
    public sealed partial class CCXResponse { public sealed partial class Builder { } }
    public sealed partial class CCCollectMoneyRequest { public sealed partial class Builder { } }
    public sealed partial class CCUpdatePlayerResponse { public sealed partial class Builder { } }
    public sealed partial class CCPVPRequest { public sealed partial class Builder { } }
    public sealed partial class CCExchangeTurnResponse { public sealed partial class Builder { } }
    public sealed partial class CCWinResponse { public sealed partial class Builder { } }
    public sealed partial class CCPVPRankByIdRequest { public sealed partial class Builder { } }
    public sealed partial class CCPVPRankByIdResponse { public sealed partial class Builder { } }
    public sealed partial class CCLeaveRoomRequest { public sealed partial class Builder { } }
    public sealed partial class CCLeaveRoomResponse { public sealed partial class Builder { } }
    public sealed partial class CCAchievment { public sealed partial class Builder { } }
    public sealed partial class CCOnSaleInfo { public sealed partial class Builder { } }
    public sealed partial class CCMapLevel { public sealed partial class Builder { } }
}
