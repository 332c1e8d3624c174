// The game's tables. Bow distances in metres (a target farther than distance + 1 is out of range).
public class Var {
	public const int BUY_COIN_COST = 50;
	public const int BUY_ARROW_COUNT = 3;

	/// <summary>
	/// One entry for each of the five scenes in sceneNames, which is_seagul_show also follows index
	/// by index.
	/// </summary>
	public static int[] LEVEL_PASS_STAR_COUNT = {0, 30, 35, 40, 45};
	public static string[] sceneNames = {"Meadow", "Seaside", "Forest", "Desert", "Snowfield"};
	public static bool[] is_seagul_show = {false, true, false, false, false};

	/// <summary>
	/// The game test expects entry 1 while the tutorial waits for the press, and entry 2 once the
	/// bow is drawn.
	/// </summary>
	public static string[] tutorialText = {
		"Welcome, archer! Get ready.",
		"Press and hold to draw the bow.",
		"Drag to aim, release to shoot."
	};

	/// <summary>
	/// The bow arrays from here down to bowDesp run in parallel, seven entries each, indexed by
	/// bow, so a new bow needs an entry in every one of them.
	/// </summary>
	public static string[] bowNames = {"Wooden Bow", "Hunter Bow", "Recurve Bow", "Long Bow", "Composite Bow", "Compound Bow", "Master Bow"};
	public static int[] bowPrices = {0, 300, 800, 1500, 2500, 3500, 5000};
	public static int[] bowDistance = {25, 35, 45, 55, 60, 65, 70};
	/// <summary>
	/// Each entry is bowDistance divided by the top bow's 70, rounded to two places: 25 / 70 =
	/// 0.357 gives 0.36, and 55 / 70 = 0.786 gives 0.79.
	/// </summary>
	public static float[] bowDistanceProgress = {0.36f, 0.5f, 0.64f, 0.79f, 0.86f, 0.93f, 1f};
	public static int[] bowStability = {2, 3, 4, 5, 6, 8, 10};
	/// <summary>
	/// Equal to the largest entry of bowStability.
	/// </summary>
	public static int bowStabilityMax = 10;
	/// <summary>
	/// Starts as seven zeros, one per bow; nothing in this class fills it.
	/// </summary>
	public static float[] bowStabilityProgress = new float[7];
	public static float[] bowAimSpeedRatio = {1f, 1.1f, 1.2f, 1.25f, 1.3f, 1.4f, 1.5f};
	public static string[] bowDesp = {
		"Range 25 m. A simple bow to start with.",
		"Range 35 m. Light and quick.",
		"Range 45 m. Steadier in the hand.",
		"Range 55 m. For the far targets.",
		"Range 60 m. Strong and steady.",
		"Range 65 m. Very steady aim.",
		"Range 70 m. The best bow there is."
	};

	/// <summary>
	/// The ten arrow arrays down to arrowWarnTips run in parallel, and arrowStability holds the
	/// wind cut that each description names, 5 for the last arrow.
	/// </summary>
	public static string[] arrowNames = {"Wooden Arrow", "Feather Arrow", "Hawk Arrow", "Steel Arrow", "Eagle Arrow",
		"Silver Arrow", "Storm Arrow", "Gold Arrow", "Thunder Arrow", "Dragon Arrow"};
	public static int[] arrowPrices = {0, 20, 25, 40, 50, 70, 80, 100, 120, 150};
	public static int[] arrowStability = {0, 1, 1, 2, 2, 3, 3, 4, 4, 5};
	public static int arrowStabilityMax = 5;
	public static float[] arrowStabilityProgress = new float[10];
	public static string[] arrowDesp = {
		"The plain arrow. The wind takes it.",
		"Wind -1 for one level.",
		"Wind -1 for one level.",
		"Wind -2 for one level.",
		"Wind -2 for one level.",
		"Wind -3 for one level.",
		"Wind -3 for one level.",
		"Wind -4 for one level.",
		"Wind -4 for one level.",
		"Dragon Arrow: wind -5 for one level."
	};
	/// <summary>
	/// NGUI colour markup: [00ff00] starts green text and [-] returns to the colour before it; the
	/// plain arrow's tip is empty.
	/// </summary>
	public static string[] arrowWarnTips = {
		"",
		"[00ff00]Function: Wind[-][ffbb00] -1[-]",
		"[00ff00]Function: Wind[-][ffbb00] -1[-]",
		"[00ff00]Function: Wind[-][ffbb00] -2[-]",
		"[00ff00]Function: Wind[-][ffbb00] -2[-]",
		"[00ff00]Function: Wind[-][ffbb00] -3[-]",
		"[00ff00]Function: Wind[-][ffbb00] -3[-]",
		"[00ff00]Function: Wind[-][ffbb00] -4[-]",
		"[00ff00]Function: Wind[-][ffbb00] -4[-]",
		"[00ff00]Function: Wind[-][ffbb00] -5[-]"
	};

	/// <summary>
	/// partNames, partsPrices, arrowPackagePrices and partDesp have six entries each, index by
	/// index.
	/// </summary>
	public static string[] partNames = {"Quiver", "Bow Sight", "Stabiliser", "Red Trail", "Blue Trail", "Green Trail"};
	public static int[] partsPrices = {0, 50, 50, 300, 300, 300};
	public static int[] arrowPackagePrices = {0, 100, 200, 400, 700, 1000};
	public static string[] partDesp = {
		"Quiver: one more arrow in every level for each upgrade.",
		"Bow Sight: your shots hit the bull's eye.",
		"Stabiliser: a steadier aim.",
		"A red trail behind your arrows.",
		"A blue trail behind your arrows.",
		"A green trail behind your arrows."
	};

	public static string[] characterNames = {"Robin", "Marian"};
	public static int[] characterPrices = {0, 800};
	public static string[] characterDesp = {"Robin, the young archer.", "Marian, the sharp-eyed archer."};

	public static string[] vsOppoNames = {"TOM", "JACK", "LUCY", "WILLIAM", "THE MASTER"};
	/// <summary>
	/// The same opponents as vsOppoNames in mixed case; the game test builds the turn banner from
	/// the capitalised form.
	/// </summary>
	public static string[] vsOppoNamesX = {"Tom", "Jack", "Lucy", "William", "The Master"};
}
