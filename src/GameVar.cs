/*
 * Holds the game's player progress, settings and match state in static fields, backed by
 * PlayerPrefs. Most getters and setters call init first; init runs once, fills the cached fields
 * from stored keys and grants the starter items. Shop methods update the purchase status arrays
 * and coin balance and write each change straight back to PlayerPrefs. The daily bonus methods
 * compare server time against a stored streak start. The PvP and match methods keep the turn, aim
 * and per-round score state that the match flow reads between rounds.
 */
using System;
using zenradex;
using UnityEngine;

public class GameVar
{
	/// <summary>
	/// Ticks in one day, the same value as TimeSpan.TicksPerDay; used to turn DateTime ticks into a
	/// whole day number.
	/// </summary>
	public const long DAY = 864000000000L;

	/// <summary>
	/// Bucket size for server time in the daily bonus maths; whole-number division by it groups
	/// timestamps into 86400-unit days.
	/// </summary>
	private const long XDAY = 86400L;

	private static float _airSpeed = 0f;

	public static bool bulleye_enabled = true;

	/// <summary>
	/// Current streak position for the daily bonus; -1 means no bonus has ever been claimed.
	/// </summary>
	private static int bonusCount;

	/// <summary>
	/// Server timestamp, stored as text, of the first day of the current bonus streak; it is not
	/// moved forward while the streak continues.
	/// </summary>
	private static string bonusTime;

	public static int contestType = -1;

	public static DataLevel dataLevel;

	private static int defaultBow = 0;

	private static int defaultCharacter = 0;

	public static int EntryFee = 0;

	public static GameMode gameMode = GameMode.Single;

	public static int gameResult = -1;

	private static bool initiliazed = false;

	private static bool is_icon_changed = false;

	public static bool isFirstOpen = false;

	public static bool isMusicOn = true;

	public static bool isMyTurn = false;

	private static bool isNoticeChritstmasShow = false;

	private static bool isSnowButtonClicked = false;

	private static bool isSnowOn = true;

	public static bool isSoundOn = true;

	public static int levelBig = 0;

	public static int levelSmall = 20;

	public static int max_login_days = 0;

	private static bool moregamenotification = false;

	private static int onSaleBowIndex = 2;

	private static int OnSaleBuyCount = 0;

	private static long onSaleTime;

	private static int onSaleType = 0;

	public static int pvpArrowIndex = 0;

	public static Vector3 pvpAimPos;

	public static bool pvpNextIsMyTurn = false;

	public static CCGameData pvpNextRoundData = null;

	public static int pvpNextRoundIndex = -1;

	public static int pvpType = -1;

	public static int RewardCoin = 0;

	public static int RewardExp = 50;

	/// <summary>
	/// Counters indexed 0–11, loaded in init and raised by SetRingCount.
	/// </summary>
	private static int[] ringCount = new int[12];

	public static int roundIndex = -1;

	public static float scoreCurrent;

	public static int scoreTarget;

	private static int[] sceneCount = new int[5];

	public static int[,] scoreArray = new int[2, 20];

	/// <summary>
	/// Per-arrow codes: 0 after SetArrowUsed, 1 after a paid purchase, 2 or more for the one in
	/// use; only one entry is kept at 2 at a time.
	/// </summary>
	private static int[] statusArrow = new int[10];

	private static bool[] statusBow = new bool[7];

	private static bool[] statusCharacter = new bool[2];

	/// <summary>
	/// Per-part counters raised on each purchase; parts 3–5 form a group where only one may sit at
	/// 2 or more.
	/// </summary>
	private static int[] statusParts = new int[6];

	/// <summary>
	/// Unlock flags for the five VS entries, read through GetVSStatus.
	/// </summary>
	private static bool[] statusVS = new bool[5];

	private static int userCoins = 0;

	private static int VS_DIFFICULTY_MAX_LEVEL = 4;

	private static int VS_DIFFICULTY_MIN_LEVEL = 0;

	/// <summary>
	/// Wraps between VS_DIFFICULTY_MIN_LEVEL and VS_DIFFICULTY_MAX_LEVEL in DifficultyLevelChange.
	/// </summary>
	private static int VSDifficultyLevel = 0;

	private static int vsonline_index = 0;

	public static CCGameData vsOnlineData = null;

	private static CCScoreArray scoreA = new CCScoreArray();

	private static CCScoreArray scoreB = new CCScoreArray();

	public static int pvpTimes = 0;

	public static int pvpWinTimes = 0;

	public static Vector3 oppAimPos = Vector3.zero;

	public static bool PressNextEnterScence;

	public static int DifficultyGet()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.VSDifficultyLevel;
	}

	/// <summary>
	/// Steps the level by ratio and wraps at both ends: 4 plus 1 gives 5, which is above the max
	/// and becomes 0; 0 minus 1 gives -1, which becomes 4. Only a single wrap is applied, and
	/// nothing is stored until DifficultyLevelSave runs.
	/// </summary>
	public static int DifficultyLevelChange(int ratio)
	{
		GameVar.VSDifficultyLevel += ratio;
		if (GameVar.VSDifficultyLevel < GameVar.VS_DIFFICULTY_MIN_LEVEL)
		{
			GameVar.VSDifficultyLevel = GameVar.VS_DIFFICULTY_MAX_LEVEL;
		}
		if (GameVar.VSDifficultyLevel > GameVar.VS_DIFFICULTY_MAX_LEVEL)
		{
			GameVar.VSDifficultyLevel = GameVar.VS_DIFFICULTY_MIN_LEVEL;
		}
		return GameVar.VSDifficultyLevel;
	}

	public static void DifficultyLevelSave()
	{
		PlayerPrefs.SetInt("VSDifficultyLevel", GameVar.VSDifficultyLevel);
	}

	/// <summary>
	/// While DialogReady.useingame is set, the trial arrow takes precedence; SetEquipStatus clears
	/// that flag. Otherwise it returns the first arrow with status 2 or more, falling back to 0.
	/// </summary>
	public static int GetArrowIndex()
	{
		if (DialogReady.useingame)
		{
			return DialogReady.Try_ArrowId;
		}
		GameVar.init();
		for (int i = 0; i < 10; i++)
		{
			if (GameVar.statusArrow[i] >= 2)
			{
				return i;
			}
		}
		return 0;
	}

	public static float airSpeed
	{
		get
		{
			return _airSpeed;
		}
		set
		{
			_airSpeed = value;
		}
	}

	public static int GetArrowStatus(int index)
	{
		return GameVar.statusArrow[index];
	}

	/// <summary>
	/// Returns 0 when a new streak would start, bonusCount + 1 when the next streak day can be
	/// claimed, and -1 when today is already claimed or server time is unavailable. For example, a
	/// streak started on day 100 with bonusCount 1 gives days 2 on day 102, which is claimable as
	/// 2; on day 101 days is 1, so -1; on day 103 days is 3, so the streak resets to 0.
	/// </summary>
	public static int GetBonusCount()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		long serverTime = Platform.GetServerTime();
		if (serverTime == -1)
		{
			return -1;
		}
		long lastBonusTime = 0L;
		// A missing or unparsable stored time counts as now, which makes days 0.
		if (!long.TryParse(GameVar.bonusTime, out lastBonusTime))
		{
			lastBonusTime = serverTime;
		}
		long days = serverTime / GameVar.XDAY - lastBonusTime / GameVar.XDAY;
		if (GameVar.bonusCount == -1 || days > GameVar.bonusCount + 1)
		{
			return 0;
		}
		if (days == GameVar.bonusCount + 1)
		{
			return GameVar.bonusCount + 1;
		}
		if (days < GameVar.bonusCount + 1)
		{
			return -1;
		}
		return GameVar.bonusCount;
	}

	public static int GetBonusCountAlreadyGot()
	{
		return GameVar.bonusCount;
	}

	public static int GetBowEquipIndex()
	{
		return GameVar.defaultBow;
	}

	public static bool GetBowsBuyStatus(int bowIndex)
	{
		return GameVar.statusBow[bowIndex];
	}

	public static int GetCharacterIndex()
	{
		return GameVar.defaultCharacter;
	}

	public static bool GetCharacterStatus(int index)
	{
		return GameVar.statusCharacter[index];
	}

	public static string GetFacebookId()
	{
		return PlayerPrefs.GetString("facebook");
	}

	public static bool GetIsIconChanged()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.is_icon_changed;
	}

	/// <summary>
	/// Stored as 1 once SetLevelBigLockStatus has run for that index; an absent key reads as false.
	/// </summary>
	public static bool GetLevelBigLockStatus(int levelBig)
	{
		return PlayerPrefs.GetInt("LevelBig" + levelBig, 0) == 1;
	}

	/// <summary>
	/// The key packs both indices as levelBig * 100 + levelSmall, so big 2, small 5 reads
	/// "Score205"; levelSmall must stay below 100 for keys to stay distinct.
	/// </summary>
	public static int GetLevelHighestScore(int levelBig, int levelSmall)
	{
		return PlayerPrefs.GetInt("Score" + (levelBig * 100 + levelSmall), 0);
	}

	public static int GetLevelSmallStarCount(int levelBig, int levelSmall)
	{
		return PlayerPrefs.GetInt("StarCount" + (levelBig * 100 + levelSmall), 0);
	}

	/// <summary>
	/// Sums the stored stars of small levels 0 through 29; levels never played add 0.
	/// </summary>
	public static int GetLevelSmallStarCountTotal(int levelBig)
	{
		int total = 0;
		for (int i = 0; i < 30; i++)
		{
			total += GameVar.GetLevelSmallStarCount(levelBig, i);
		}
		return total;
	}

	public static int GetLevelSmallUnlockCount(int levelBig)
	{
		return PlayerPrefs.GetInt("LevelCount" + levelBig, 0);
	}

	public static int GetMaxLoginDays()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.max_login_days;
	}

	public static bool GetMusicOn()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.isMusicOn;
	}

	public static int GetOnSaleBowIndex()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.onSaleBowIndex;
	}

	public static int GetOnSaleBuyCount()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.OnSaleBuyCount;
	}

	public static int GetOnSaleType()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.onSaleType;
	}

	/// <summary>
	/// Only parts 3–5 are checked, because ShoppingBuy keeps at most one of them at 2 or more.
	/// Returns -1 when none of them is in that state.
	/// </summary>
	public static int GetParticleEquip()
	{
		GameVar.init();
		for (int i = 3; i < 6; i++)
		{
			if (GameVar.statusParts[i] >= 2)
			{
				return i;
			}
		}
		return -1;
	}

	public static int GetPartsStatus(int index)
	{
		return GameVar.statusParts[index];
	}

	public static int GetRewardLevelTime(int level)
	{
		return PlayerPrefs.GetInt("RewardTime" + level, 0);
	}

	public static int GetRingCount(int ringIndex)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		if (ringIndex >= 0 && ringIndex < GameVar.ringCount.Length)
		{
			return GameVar.ringCount[ringIndex];
		}
		return 0;
	}

	public static int GetScenePlayCount(int scene_index)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		if (scene_index >= 0 && scene_index < 5)
		{
			return GameVar.sceneCount[scene_index];
		}
		return 0;
	}

	public static bool GetSoundOn()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.isSoundOn;
	}

	/// <summary>
	/// onSaleTime holds absolute ticks, so the difference divided by TicksPerSecond gives seconds
	/// left; a sale just reset for two days gives 172800, and the result turns negative once the
	/// end has passed.
	/// </summary>
	public static long GetTimeOnSaleLeft()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return (GameVar.onSaleTime - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond;
	}

	public static int GetUserCoins()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.userCoins;
	}

	public static string GetUUID()
	{
		return PlayerPrefs.GetString("doodleid");
	}

	public static int GetVsOnlineSceneIndex()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.vsonline_index;
	}

	/// <summary>
	/// The range check runs before init so bad indices never touch statusVS; GameHelper.DEBUG_VS
	/// reports every valid entry as unlocked.
	/// </summary>
	public static bool GetVSStatus(int index)
	{
		if (index < 0 || index >= 5)
		{
			return false;
		}
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameHelper.DEBUG_VS || GameVar.statusVS[index];
	}

	public static void init()
	{
		// The flag is set before loading so repeated calls from the lazy getters return at once.
		if (GameVar.initiliazed)
		{
			return;
		}
		GameVar.initiliazed = true;
		GameVar.moregamenotification = (PlayerPrefs.GetInt("moregamex", 0) == 1);
		GameVar.isNoticeChritstmasShow = (PlayerPrefs.GetInt("christmasShow", 0) == 1);
		GameVar.isSnowButtonClicked = (PlayerPrefs.GetInt("IsSnowButton", 0) == 1);
		GameVar.isSnowOn = (PlayerPrefs.GetInt("IsSnowOn", 1) == 1);
		// Fills the progress ratios from the Var stability tables, so a value equal to the max
		// gives 1.
		for (int i = 0; i < 7; i++)
		{
			Var.bowStabilityProgress[i] = Var.bowStability[i] * 1f / Var.bowStabilityMax;
		}
		for (int i = 0; i < 10; i++)
		{
			Var.arrowStabilityProgress[i] = Var.arrowStability[i] * 1f / Var.arrowStabilityMax;
		}
		for (int i = 0; i < 5; i++)
		{
			GameVar.sceneCount[i] = PlayerPrefs.GetInt("SceneCount" + i, 0);
		}
		for (int i = 0; i < 12; i++)
		{
			GameVar.ringCount[i] = PlayerPrefs.GetInt("RingCount" + i, 0);
		}
		// The key defaults to 1, so a device with no stored value counts as a first open; the sale
		// end is then set to now plus 1728000000000 ticks, twice DAY, and the flag is cleared.
		GameVar.isFirstOpen = (PlayerPrefs.GetInt("firstOpen", 1) == 1);
		if (GameVar.isFirstOpen)
		{
			GameVar.onSaleTime = DateTime.Now.Ticks + 1728000000000L;
			PlayerPrefs.SetString("timeOnSale", GameVar.onSaleTime.ToString());
			PlayerPrefs.SetInt("firstOpen", 0);
		}
		else
		{
			try
			{
				// A missing or malformed stored value throws here; the catch then starts a fresh
				// two-day window and stores it.
				GameVar.onSaleTime = long.Parse(PlayerPrefs.GetString("timeOnSale"));
			}
			catch (Exception ex)
			{
				Debug.Log(ex.Message);
				GameVar.onSaleTime = DateTime.Now.Ticks + 1728000000000L;
				PlayerPrefs.SetString("timeOnSale", GameVar.onSaleTime.ToString());
			}
		}
		GameVar.OnSaleBuyCount = PlayerPrefs.GetInt("OnSaleBuyCount", 0);
		GameVar.onSaleType = PlayerPrefs.GetInt("OnSaleType", 0);
		GameVar.onSaleBowIndex = PlayerPrefs.GetInt("OnSaleBowIndex", 2);
		GameVar.max_login_days = PlayerPrefs.GetInt("MaxLoginDays", 0);
		GameHelper.isTutorialShowed = (PlayerPrefs.GetInt("tutorial", 0) == 1);
		// -1 and "0" are the defaults that GetBonusCount and SetBonusCountGet treat as "no streak
		// yet".
		GameVar.bonusCount = PlayerPrefs.GetInt("BonusCount", -1);
		GameVar.bonusTime = PlayerPrefs.GetString("BonusTime", string.Empty + 0);
		for (int i = 0; i < 5; i++)
		{
			GameVar.statusVS[i] = (PlayerPrefs.GetInt("VS" + i, 0) == 1);
		}
		GameVar.isSoundOn = (PlayerPrefs.GetInt("SoundOn", 1) == 1);
		GameVar.isMusicOn = (PlayerPrefs.GetInt("MusicOn", 1) == 1);
		GameVar.userCoins = PlayerPrefs.GetInt("UserCoins", 0);
		GameVar.VSDifficultyLevel = PlayerPrefs.GetInt("VSDifficultyLevel", 0);
		for (int i = 0; i < 7; i++)
		{
			GameVar.statusBow[i] = (PlayerPrefs.GetInt("BuyBow" + i, 0) == 1);
		}
		for (int i = 0; i < 10; i++)
		{
			GameVar.statusArrow[i] = PlayerPrefs.GetInt("BuyArrow" + i, 0);
		}
		for (int i = 0; i < 6; i++)
		{
			GameVar.statusParts[i] = PlayerPrefs.GetInt("BuyPart" + i, 0);
		}
		for (int i = 0; i < 2; i++)
		{
			GameVar.statusCharacter[i] = (PlayerPrefs.GetInt("BuyCharacter" + i, 0) == 1);
		}
		// The first bow, arrow and character are granted on every load, replacing whatever was
		// stored for index 0.
		GameVar.statusBow[0] = true;
		GameVar.statusArrow[0] = 1;
		GameVar.statusCharacter[0] = true;
		GameVar.defaultBow = PlayerPrefs.GetInt("BowDefault", 0);
		GameVar.defaultCharacter = PlayerPrefs.GetInt("CharacterDefault", 0);
		// A saved default bow from 1 to 6 that is no longer marked as bought falls back to the
		// first bow.
		if (GameVar.defaultBow > 0 && GameVar.defaultBow < 7 && !GameVar.statusBow[GameVar.defaultBow])
		{
			GameVar.defaultBow = 0;
		}
		GameVar.vsonline_index = PlayerPrefs.GetInt("VsOnlineSceneIndex", 0);
		GameVar.is_icon_changed = (PlayerPrefs.GetInt("IconChange", 0) == 1);
	}

	/// <summary>
	/// Clears all 20 columns of both rows.
	/// </summary>
	public static void InitScoreArray()
	{
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 20; j++)
			{
				GameVar.scoreArray[i, j] = 0;
			}
		}
	}

	public static bool IsMoreGameNotification()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.moregamenotification;
	}

	public static bool IsNoticeChritstmasShow()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.isNoticeChritstmasShow;
	}

	public static bool IsNoticeTargetMoveShow()
	{
		return PlayerPrefs.GetInt("notice1", 0) == 1;
	}

	public static bool IsNoticeWindShow()
	{
		return PlayerPrefs.GetInt("notice0", 0) == 1;
	}

	public static bool IsRateShow()
	{
		return PlayerPrefs.GetInt("RATE", 0) == 1;
	}

	public static bool IsSnowButtonClicked()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.isSnowButtonClicked;
	}

	public static bool IsSnowOn()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		return GameVar.isSnowOn;
	}

	public static bool IsTutorialBuyShowed(int type)
	{
		return PlayerPrefs.GetInt("tutorialBuy" + type, 0) == 1;
	}

	/// <summary>
	/// Writes the cached balance back unchanged; SaveCoins adds a delta, which may be negative,
	/// before writing.
	/// </summary>
	public static void saveCoins()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		PlayerPrefs.SetInt("UserCoins", GameVar.userCoins);
	}

	public static void SaveCoins(int coins)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.userCoins += coins;
		PlayerPrefs.SetInt("UserCoins", GameVar.userCoins);
	}

	public static void SavePvpTimes()
	{
		PlayerPrefs.SetInt("pvpTimes", GameVar.pvpTimes);
		PlayerPrefs.SetInt("pvpWinTimes", GameVar.pvpWinTimes);
	}

	public static void InitPvpTimes()
	{
		GameVar.pvpTimes = PlayerPrefs.GetInt("pvpTimes", 0);
		GameVar.pvpWinTimes = PlayerPrefs.GetInt("pvpWinTimes", 0);
	}

	public static void SaveExp(int _exp)
	{
		CCPlayer.GetSelf().SaveExp(_exp);
	}

	/// <summary>
	/// Setting the code to 0 clears the arrow, including any in-use state, both in memory and in
	/// storage.
	/// </summary>
	public static void SetArrowUsed(int arrowIndex)
	{
		GameVar.init();
		if (arrowIndex >= 0 && arrowIndex < 10)
		{
			GameVar.statusArrow[arrowIndex] = 0;
			PlayerPrefs.SetInt("BuyArrow" + arrowIndex, 0);
		}
	}

	/// <summary>
	/// Uses the same day calculation as GetBonusCount and does not call init, so the streak fields
	/// must already have been loaded. A missed day or first claim starts over at 0 from now. The
	/// next consecutive day raises the count and keeps the original start, so days keeps counting
	/// from the streak start. A same-day call changes nothing.
	/// </summary>
	public static void SetBonusCountGet()
	{
		long serverTime = Platform.GetServerTime();
		if (serverTime != -1)
		{
			long lastBonusTime = 0L;
			if (!long.TryParse(GameVar.bonusTime, out lastBonusTime))
			{
				lastBonusTime = serverTime;
			}
			long days = serverTime / GameVar.XDAY - lastBonusTime / GameVar.XDAY;
			if (GameVar.bonusCount == -1 || days > GameVar.bonusCount + 1)
			{
				GameVar.bonusCount = 0;
				GameVar.bonusTime = serverTime + string.Empty;
				// Logs the streak position modulo 31, so a count of 33 logs 2.
				Platform.FlurryLogEvent(GameVar.bonusCount % 31);
				PlayerPrefs.SetInt("BonusCount", GameVar.bonusCount);
				PlayerPrefs.SetString("BonusTime", GameVar.bonusTime);
			}
			else if (days == GameVar.bonusCount + 1)
			{
				GameVar.bonusCount++;
				GameVar.bonusTime = lastBonusTime + string.Empty;
				Platform.FlurryLogEvent(GameVar.bonusCount % 31);
				PlayerPrefs.SetString("BonusTime", GameVar.bonusTime);
				PlayerPrefs.SetInt("BonusCount", GameVar.bonusCount);
				// Keeps the longest streak in days: bonusCount 4 means five consecutive days, so
				// max_login_days becomes at least 5.
				if (GameVar.max_login_days < GameVar.bonusCount + 1)
				{
					GameVar.max_login_days = GameVar.bonusCount + 1;
					PlayerPrefs.SetInt("MaxLoginDays", GameVar.max_login_days);
				}
			}
		}
	}

	public static void Setloginday()
	{
		GameVar.max_login_days++;
		PlayerPrefs.SetInt("MaxLoginDays", GameVar.max_login_days);
	}

	/// <summary>
	/// Type 1 sets an arrow code and, when it is 2 or more, lowers any other arrow at exactly 2
	/// back to 1. Type 2 sets a part counter without the group rule that ShoppingBuy applies. Every
	/// call clears the in-game trial flag read by GetArrowIndex.
	/// </summary>
	public static void SetEquipStatus(int type, int equipIndex, int sta)
	{
		if (type == 1)
		{
			if (equipIndex >= 0 && equipIndex < 10)
			{
				GameVar.statusArrow[equipIndex] = sta;
				PlayerPrefs.SetInt("BuyArrow" + equipIndex, sta);
				if (sta >= 2)
				{
					for (int i = 0; i < 10; i++)
					{
						if (i != equipIndex && GameVar.statusArrow[i] == 2)
						{
							GameVar.statusArrow[i] = 1;
							PlayerPrefs.SetInt("BuyArrow" + i, 1);
						}
					}
				}
			}
		}
		else if (type == 2 && equipIndex >= 0 && equipIndex < 6)
		{
			GameVar.statusParts[equipIndex] = sta;
			PlayerPrefs.SetInt("BuyPart" + equipIndex, sta);
		}
		DialogReady.useingame = false;
	}

	public static void SetFacebookId(string facebook_id)
	{
		PlayerPrefs.SetString("facebook", facebook_id);
	}

	public static void SetIconChanged()
	{
		PlayerPrefs.SetInt("IconChange", 1);
		GameVar.is_icon_changed = true;
	}

	public static void SetIsNoticeChritstmasShow()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.isNoticeChritstmasShow = true;
		PlayerPrefs.SetInt("christmasShow", 1);
	}

	public static void SetIsSnowButtonClicked()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.isSnowButtonClicked = true;
		PlayerPrefs.SetInt("IsSnowButton", 1);
	}

	public static void SetIsSnowOn(bool on)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.isSnowOn = on;
		PlayerPrefs.SetInt("IsSnowOn", (!GameVar.isSnowOn) ? 0 : 1);
	}

	public static void SetLevelBigLockStatus(int levelBig)
	{
		PlayerPrefs.SetInt("LevelBig" + levelBig, 1);
	}

	/// <summary>
	/// Only a higher score replaces the stored one; equal or lower scores leave it unchanged.
	/// </summary>
	public static void SetLevelHighestScore(int levelBig, int levelSmall, int score)
	{
		if (GameVar.GetLevelHighestScore(levelBig, levelSmall) < score)
		{
			PlayerPrefs.SetInt("Score" + (levelBig * 100 + levelSmall), score);
		}
	}

	public static void SetLevelSmallStarCount(int levelBig, int levelSmall, int starCount)
	{
		if (GameVar.GetLevelSmallStarCount(levelBig, levelSmall) < starCount)
		{
			PlayerPrefs.SetInt("StarCount" + (levelBig * 100 + levelSmall), starCount);
		}
	}

	/// <summary>
	/// Raises the count by one only when the finished level is at or beyond the current count. With
	/// a count of 3, finishing level 3 gives 4, while finishing level 1 leaves it at 3.
	/// </summary>
	public static void SetLevelSmallUnlockCount(int levelBig, int levelId)
	{
		int unlockCount = GameVar.GetLevelSmallUnlockCount(levelBig);
		if (unlockCount <= levelId)
		{
			unlockCount++;
			PlayerPrefs.SetInt("LevelCount" + levelBig, unlockCount);
		}
	}

	/// <summary>
	/// contestType must be set before this runs, because it picks the map whose fee, reward and
	/// bullseye setting are copied. The method resets the turn and round state, takes the wind from
	/// the current round state, and zeroes the first five score columns of both rows.
	/// </summary>
	public static void SetMatchResponse(CCMatchResponse response)
	{
		ItemManager.Instance().SetSelf(CCPlayer.GetSelf());
		ItemManager.Instance().SetOppoInfo(CCPlayer.GetOpponent());
		GameVar.gameResult = -1;
		GameVar.pvpType = -1;
		GameVar.pvpNextRoundIndex = -1;
		GameVar.isMyTurn = true;
		LogUtils.w("======turn:  " + GameVar.isMyTurn);
		CCMap map = ItemManager.Instance().GetMap(GameVar.contestType);
		GameVar.EntryFee = map.EntryFee;
		GameVar.RewardCoin = map.Reward;
		GameVar.bulleye_enabled = map.BulleyeEnabled;
		GameVar.roundIndex = 0;
		GameVar.vsOnlineData = CCGameData.GetRoundState();
		GameVar.airSpeed = GameVar.vsOnlineData.WindSpeed;
		CCScoreArray scoreSelf = new CCScoreArray();
		CCScoreArray scoreOppo = new CCScoreArray();
		scoreSelf.InitScoreArray();
		scoreOppo.InitScoreArray();
		GameVar.SetScoreArray(0, scoreSelf);
		GameVar.SetScoreArray(1, scoreOppo);
		ItemManager.Instance().LoadSelfAchiv();
	}

	public static void SetMoreGameNotification()
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.moregamenotification = true;
		PlayerPrefs.SetInt("moregamex", 1);
	}

	public static void SetMusicOn(bool on)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.isMusicOn = on;
		PlayerPrefs.SetInt("MusicOn", (!on) ? 0 : 1);
	}

	public static void SetNoticeTargetMoveShow()
	{
		PlayerPrefs.SetInt("notice1", 1);
	}

	public static void SetNoticeWindShow()
	{
		PlayerPrefs.SetInt("notice0", 1);
	}

	public static void SetOnSaleBowIndex(int index)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.onSaleBowIndex = index;
		PlayerPrefs.SetInt("OnSaleBowIndex", GameVar.onSaleBowIndex);
	}

	public static void SetOnSaleBuyCount(int count)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.OnSaleBuyCount = count;
		PlayerPrefs.SetInt("OnSaleBuyCount", GameVar.OnSaleBuyCount);
	}

	public static void SetOnSaleType(int type)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.onSaleType = type;
		PlayerPrefs.SetInt("OnSaleType", GameVar.onSaleType);
	}

	/// <summary>
	/// A null response is ignored. Otherwise row 0 takes ScoreA and row 1 takes ScoreB, and the
	/// next turn is marked as ours; pvpNextRoundData is cleared when the response has no round
	/// state, so stale data never carries over.
	/// </summary>
	public static void SetPVPResponse(CCPVPResponse response)
	{
		if (response != null)
		{
			GameVar.pvpType = response.Type;
			GameVar.pvpArrowIndex = response.ArrowIndex;
			GameVar.pvpAimPos = new Vector3(response.AimPx, response.AimPy, response.AimPz);
			GameVar.SetScoreArray(0, response.ScoreA);
			GameVar.SetScoreArray(1, response.ScoreB);
			Debug.Log("pvp res: " + GameVar.pvpType + "  " + GameVar.pvpArrowIndex);
			GameVar.pvpNextIsMyTurn = true;
			GameVar.pvpNextRoundIndex = response.NextRound;
			if (response.HasRoundState)
			{
				GameVar.pvpNextRoundData = response.RoundState;
			}
			else
			{
				GameVar.pvpNextRoundData = null;
			}
		}
	}

	/// <summary>
	/// Win ratio from 0 to 1; it returns 0 before any PvP game so the division never runs with a
	/// zero count.
	/// </summary>
	private static float GetPvpAiPara()
	{
		float result = 0f;
		if (GameVar.pvpTimes != 0)
		{
			result = (float)GameVar.pvpWinTimes / GameVar.pvpTimes;
		}
		return result;
	}

	/// <summary>
	/// Returns a random x/y aim offset whose spread shrinks for stronger opponents. A player
	/// winning at least half the time gets ±0.03 with chance 2/3, since Range(0, 3) yields 0, 1 or
	/// 2, and ±0.05 otherwise. Other players are scaled by opponent level: above 70 gives ±0.05,
	/// 51–70 gives ±0.1, and 50 or below gives ±0.15. z stays 0.
	/// </summary>
	private static Vector3 GetPvpAITargetPos()
	{
		float pvpAiPara = GameVar.GetPvpAiPara();
		Vector3 offset = Vector3.zero;
		int level = CCPlayer.GetOpponent().Level;
		if (pvpAiPara >= 0.5f)
		{
			if (UnityEngine.Random.Range(0, 3) < 2)
			{
				offset.x = MathUtil.RandomRange(-0.03f, 0.03f);
				offset.y = MathUtil.RandomRange(-0.03f, 0.03f);
			}
			else
			{
				offset.x = MathUtil.RandomRange(-0.05f, 0.05f);
				offset.y = MathUtil.RandomRange(-0.05f, 0.05f);
			}
		}
		else if (level > 70)
		{
			offset.x = MathUtil.RandomRange(-0.05f, 0.05f);
			offset.y = MathUtil.RandomRange(-0.05f, 0.05f);
		}
		else if (level > 50)
		{
			offset.x = MathUtil.RandomRange(-0.1f, 0.1f);
			offset.y = MathUtil.RandomRange(-0.1f, 0.1f);
		}
		else if (level > 30)
		{
			offset.x = MathUtil.RandomRange(-0.15f, 0.15f);
			offset.y = MathUtil.RandomRange(-0.15f, 0.15f);
		}
		else
		{
			offset.x = MathUtil.RandomRange(-0.15f, 0.15f);
			offset.y = MathUtil.RandomRange(-0.15f, 0.15f);
		}
		return offset;
	}

	/// <summary>
	/// Sets up the computer opponent's shot: it aims at target plus the random offset, uses arrow
	/// 0, and marks the next turn as not ours.
	/// </summary>
	public static void SetPvpOpponentPara(Vector3 pos, Vector3 target, int roundIdx)
	{
		GameVar.pvpType = -1;
		GameVar.pvpArrowIndex = 0;
		GameVar.pvpAimPos = target + GameVar.GetPvpAITargetPos();
		GameVar.pvpNextIsMyTurn = false;
		GameVar.pvpNextRoundIndex = roundIdx;
		GameVar.pvpNextRoundData = CCGameData.GetRoundState();
	}

	public static void SetRateShow()
	{
		PlayerPrefs.SetInt("RATE", 1);
	}

	public static void SetRewardLevelTime(int level)
	{
		// Stores the whole number of days since DateTime's zero tick, which stays well within int
		// range.
		PlayerPrefs.SetInt("RewardTime" + level, (int)(DateTime.Now.Ticks / GameVar.DAY));
	}

	public static void SetRingCount(int ringIndex)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		if (ringIndex >= 0 && ringIndex < GameVar.ringCount.Length)
		{
			GameVar.ringCount[ringIndex]++;
			PlayerPrefs.SetInt("RingCount" + ringIndex, GameVar.ringCount[ringIndex]);
		}
	}

	/// <summary>
	/// Does not call init, so sceneCount must already have been loaded or the stored count is
	/// overwritten with a count from zero.
	/// </summary>
	public static void SetScenePlayCount(int scene_index)
	{
		if (scene_index >= 0 && scene_index < 5)
		{
			GameVar.sceneCount[scene_index]++;
			PlayerPrefs.SetInt("SceneCount" + scene_index, GameVar.sceneCount[scene_index]);
		}
	}

	public static void SetVSOnlineData()
	{
		GameVar.vsOnlineData = CCGameData.GetRoundState();
	}

	public static void SetTwoScoreArray(bool isMy, int roundIdx, int score)
	{
		GameVar.SetScore(isMy, roundIdx, score);
	}

	/// <summary>
	/// Only round index 9 produces a result: 1 when our total is at least the opponent's, so ties
	/// count as 1, else 2; every other round returns -1.
	/// </summary>
	public static int CalcuGameResult()
	{
		if (GameVar.roundIndex == 9)
		{
			if (GameVar.GetTotalScore(0) >= GameVar.GetTotalScore(1))
			{
				return 1;
			}
			return 2;
		}
		else
		{
			return -1;
		}
	}

	/// <summary>
	/// Sums only columns 0–4, the columns that SetScoreArray and SetScore fill.
	/// </summary>
	public static int GetTotalScore(int idx)
	{
		int total = 0;
		for (int i = 0; i < 5; i++)
		{
			total += GameVar.scoreArray[idx, i];
		}
		return total;
	}

	/// <summary>
	/// Rounds alternate between players, so halving the round index gives each player's shot
	/// column: rounds 6 and 7 both land in column 3, and rounds 0–9 fill columns 0–4.
	/// </summary>
	private static void SetScore(bool isMy, int idx, int score)
	{
		int player = 0;
		if (!isMy)
		{
			player = 1;
		}
		Debug.Log("score index ===================" + idx);
		idx /= 2;
		GameVar.scoreArray[player, idx] = score;
	}

	/// <summary>
	/// A null array leaves the row untouched; only the first five columns are written.
	/// </summary>
	public static void SetScoreArray(int index, CCScoreArray array)
	{
		if (array != null)
		{
			GameVar.scoreArray[index, 0] = array.Score1;
			GameVar.scoreArray[index, 1] = array.Score2;
			GameVar.scoreArray[index, 2] = array.Score3;
			GameVar.scoreArray[index, 3] = array.Score4;
			GameVar.scoreArray[index, 4] = array.Score5;
		}
	}

	/// <summary>
	/// Mirrors SetPVPResponse for the scores and round data but marks the next turn as not ours and
	/// leaves the aim fields as they were.
	/// </summary>
	public static void SetShootResponse(CCShootResponse response)
	{
		if (response != null)
		{
			GameVar.SetScoreArray(0, response.ScoreA);
			GameVar.SetScoreArray(1, response.ScoreB);
			GameVar.pvpNextIsMyTurn = false;
			GameVar.pvpNextRoundIndex = response.NextRound;
			Debug.Log("shoot response: " + response.NextRound);
			if (response.HasRoundState)
			{
				GameVar.pvpNextRoundData = response.RoundState;
			}
			else
			{
				GameVar.pvpNextRoundData = null;
			}
		}
	}

	/// <summary>
	/// Type 0 sets the default bow and type 3 the default character; any other type returns 0. The
	/// range checks come first, so statusBow and statusCharacter are only indexed when the index is
	/// in range. The return value is the default after the call, so an unbought item returns the
	/// previous choice.
	/// </summary>
	public static int SetShopEquip(int type, int index)
	{
		if (type == 0)
		{
			if (index < 0 || index >= 7 || GameVar.statusBow[index])
			{
				GameVar.defaultBow = index;
				PlayerPrefs.SetInt("BowDefault", GameVar.defaultBow);
			}
			return GameVar.defaultBow;
		}
		if (type != 3)
		{
			return 0;
		}
		if (index < 0 || index >= 2 || GameVar.statusCharacter[index])
		{
			GameVar.defaultCharacter = index;
			PlayerPrefs.SetInt("CharacterDefault", GameVar.defaultCharacter);
		}
		return GameVar.defaultCharacter;
	}

	public static void SetSoundOn(bool on)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.isSoundOn = on;
		PlayerPrefs.SetInt("SoundOn", (!on) ? 0 : 1);
	}

	/// <summary>
	/// timeLast is a tick count added to now, so passing DAY sets the sale end one day ahead.
	/// </summary>
	public static void SetTimeOnSale(long timeLast)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.onSaleTime = timeLast + DateTime.Now.Ticks;
		PlayerPrefs.SetString("timeOnSale", GameVar.onSaleTime.ToString());
	}

	public static void SetTutorialBuyShowed(int type)
	{
		PlayerPrefs.SetInt("tutorialBuy" + type, 1);
	}

	public static void SetTutorialShowed()
	{
		GameHelper.isTutorialShowed = true;
		PlayerPrefs.SetInt("tutorial", 1);
	}

	public static void SetUUID(string uuid)
	{
		PlayerPrefs.SetString("doodleid", uuid);
	}

	public static void SetVsOnlineSceneIndex(int index)
	{
		if (!GameVar.initiliazed)
		{
			GameVar.init();
		}
		GameVar.vsonline_index = index;
		PlayerPrefs.SetInt("VsOnlineSceneIndex", index);
	}

	public static void SetVSStatus(int index)
	{
		if (index >= 0 && index < 5)
		{
			if (!GameVar.initiliazed)
			{
				GameVar.init();
			}
			GameVar.statusVS[index] = true;
			PlayerPrefs.SetInt("VS" + index, 1);
		}
	}

	/// <summary>
	/// Marks the item for the given type and then deducts coins when coins is positive; the early
	/// returns for a bad index or an already bought bow skip the deduction. Arrows bought for coins
	/// get code 1; a zero cost gets code 2 and lowers any other arrow at 2.
	/// </summary>
	public static void ShoppingBuy(int type, int index, int coins)
	{
		if (type == 0)
		{
			if (index < 0 || index >= 7)
			{
				return;
			}
			if (GameVar.statusBow[index])
			{
				return;
			}
			GameVar.statusBow[index] = true;
			PlayerPrefs.SetInt("BuyBow" + index, 1);
		}
		else if (type == 1)
		{
			if (index < 0 || index >= 10)
			{
				return;
			}
			if (coins > 0)
			{
				GameVar.statusArrow[index] = 1;
			}
			else
			{
				GameVar.statusArrow[index] = 2;
			}
			if (GameVar.statusArrow[index] >= 2)
			{
				for (int i = 0; i < 10; i++)
				{
					if (i != index && GameVar.statusArrow[i] == 2)
					{
						GameVar.statusArrow[i] = 1;
						PlayerPrefs.SetInt("BuyArrow" + i, 1);
					}
				}
			}
			PlayerPrefs.SetInt("BuyArrow" + index, GameVar.statusArrow[index]);
		}
		else if (type == 2)
		{
			if (index < 0 || index >= 6)
			{
				return;
			}
			// Each purchase raises the counter by one, so a part reaches 2 on its second purchase.
			// For parts 3–5 that lowers the other group members at 2 or more back to 1, leaving
			// one active.
			GameVar.statusParts[index]++;
			PlayerPrefs.SetInt("BuyPart" + index, GameVar.statusParts[index]);
			if (GameVar.statusParts[index] >= 2)
			{
				if (index == 3 || index == 4 || index == 5)
				{
					for (int j = 3; j < 6; j++)
					{
						if (j != index && GameVar.statusParts[j] >= 2)
						{
							GameVar.statusParts[j] = 1;
							PlayerPrefs.SetInt("BuyPart" + j, 1);
						}
					}
				}
			}
		}
		else if (type == 3)
		{
			if (index < 0 || index >= 2)
			{
				return;
			}
			GameVar.statusCharacter[index] = true;
			PlayerPrefs.SetInt("BuyCharacter" + index, 1);
		}
		if (coins > 0)
		{
			GameVar.userCoins -= coins;
			GameVar.saveCoins();
		}
	}
}
