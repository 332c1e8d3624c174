/*
 * Loads four comma-separated text assets from Resources, once, into static tables: challenge
 * levels, per-row min and max pairs, the 5 by 30 grid of regular levels, and tasks. LoadLevels
 * must run first; until then getLevel and GetChallengeLevel return null entries and GetAchievement
 * returns null. Each file is split into lines, its first line is skipped as a header, and floats
 * are parsed with the invariant culture.
 */
using UnityEngine;
using System.Globalization;

public class LevelLoader {
	
	
	/// <summary>
	/// Filled compactly by LoadLevels; slots past the last parsed task stay null.
	/// </summary>
	public static ItemTask[] taskList;
	public const int TARGET_TYPE_STATIC = 0;
	public const int TARGET_TYPE_DYNAMIC = 1;
	public const int MAP_TYPE_NORMAL = 0;
	public const int MAP_TYPE_REWARD = 1;
	public const int MAP_TYPE_GIFT = 2;

	/// <summary>
	/// Row i of the challenge file fills slot i-1.
	/// </summary>
	static DataLevel[] challengeLevel = new DataLevel[5];
	/// <summary>
	/// Indexed by scene 0-4 and level 0-29. Slots with no row in the level file stay null.
	/// </summary>
	static DataLevel[,] datas = new DataLevel[5, 30];
	static bool levelLoaded = false;

	/// <summary>
	/// Seven min and max pairs per row of the vs file, with row i stored at index i-1.
	/// </summary>
	public static float[,] VsMax = new float[5, 7];
	public static float[,] VsMin = new float[5, 7];
	/// <summary>
	/// Linear search for the first non-null task with this combined id. Returns null when none
	/// matches or when tasks are not loaded.
	/// </summary>
	public static ItemTask GetAchievement(int id){
		if (taskList!=null) {
			for (int i = 0; i < taskList.Length; i ++) {
				if (taskList[i]!=null) {
					if (taskList[i].id == id){
						return taskList[i];
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Any index outside 0 to 4 falls back to the first challenge level.
	/// </summary>
	public static DataLevel GetChallengeLevel(int oppoIndex){
		if (oppoIndex >= 0 && oppoIndex < 5) {
			return challengeLevel[oppoIndex];
		} else {
			return challengeLevel[0];
		}
	}

	/// <summary>
	/// Each index is clamped to 0 on its own, so getLevel(7, 40) returns datas[0, 0] and
	/// getLevel(2, 40) returns datas[2, 0].
	/// </summary>
	public static DataLevel getLevel(int levelBig, int levelSmall){
		if(levelBig < 0 || levelBig >= 5){
			levelBig = 0;
		}
		if(levelSmall < 0 || levelSmall >= 30){
			levelSmall = 0;
		}
		return datas[levelBig, levelSmall];
	}
	public static void LoadLevels(){
		// The flag is set before parsing, so the assets are read at most once per run, even if
		// parsing throws.
		if(!levelLoaded){
			levelLoaded = true;
			TextAsset textAsset = Resources.Load("challenge", typeof(TextAsset)) as TextAsset;
			char[] trimmer = {'\n'};
			string[] lines = textAsset.text.Split(trimmer);
			// When the text has no newline, the split yields one element and the count drops to
			// zero, so the file is split on carriage returns instead. The loops start at 1 to skip
			// the header and stop before the last element, which is the remainder after the final
			// line break.
			int linesLen = lines.Length - 1;
			if (linesLen<=0) {
				char[] trimmerCR = {'\r'};
				lines = textAsset.text.Split(trimmerCR);
				linesLen = lines.Length - 1;
			}
			string[][] array = new string[linesLen][];
			for (int i = 1; i < linesLen; i++){
				char[] trimmerComma = {','};
				array[i] = lines[i].Split(trimmerComma);
				challengeLevel[i-1] = new DataLevel();
				challengeLevel[i-1].scoreTarget = int.Parse(array[i][1]);
				challengeLevel[i-1].arrowCount = int.Parse(array[i][2]);
				challengeLevel[i-1].airSpeedMin = float.Parse(array[i][3], CultureInfo.InvariantCulture);
				challengeLevel[i-1].airSpeedMax = float.Parse(array[i][4], CultureInfo.InvariantCulture);
				challengeLevel[i-1].targetType = int.Parse(array[i][5]);
				challengeLevel[i-1].targetPosX = float.Parse(array[i][6], CultureInfo.InvariantCulture);
				challengeLevel[i-1].targetPosY = float.Parse(array[i][7], CultureInfo.InvariantCulture);
				challengeLevel[i-1].targetMoveSpeedX = float.Parse(array[i][8], CultureInfo.InvariantCulture);
				// Columns 9 to 12 are not read for challenge levels.
				challengeLevel[i-1].mapType = int.Parse(array[i][13]);
				challengeLevel[i-1].coinReward = int.Parse(array[i][14]);
			}

			textAsset = Resources.Load("vs", typeof(TextAsset)) as TextAsset;
			char[] trimmer1 = {'\n'};
			lines = textAsset.text.Split(trimmer1);
			int linesLen1 = lines.Length - 1;
			if (linesLen1<=0) {
				char[] trimmerCR1= {'\r'};
				lines = textAsset.text.Split(trimmerCR1);
				linesLen1 = lines.Length - 1;
			}
			array = new string[linesLen1][];
			for (int i = 1; i < linesLen1; i++){
				char[] trimmer3= {','};
				array[i] = lines[i].Split(trimmer3);
				// count advances after each max, so columns 2 and 3 go into slot 0, and so on up
				// to columns 14 and 15 in slot 6.
				int count = 0;
				VsMin[i-1, count] = float.Parse(array[i][2], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][3], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][4], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][5], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][6], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][7], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][8], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][9], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][10], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][11], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][12], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][13], CultureInfo.InvariantCulture);

				VsMin[i-1, count] = float.Parse(array[i][14], CultureInfo.InvariantCulture);
				VsMax[i-1, count++] = float.Parse(array[i][15], CultureInfo.InvariantCulture);
			}

			textAsset = Resources.Load("level", typeof(TextAsset)) as TextAsset;
			char[] trimmer2 = {'\n'};
			lines = textAsset.text.Split(trimmer2);
			int linesLen2 = lines.Length - 1;
			if (linesLen2<=0) {
				char[] trimmer3= {'\r'};
				lines = textAsset.text.Split(trimmer3);
				linesLen2 = lines.Length - 1;
			}
			array = new string[linesLen2][];
			for (int i = 1; i < linesLen2; i++){
				char[] trimmer4= {','};
				array[i] = lines[i].Split(trimmer4);
				// Column 0 is a 1-based id across all scenes. For example, id 35 becomes 34,
				// giving scene 34 / 30 = 1 and level 34 % 30 = 4.
				int id = int.Parse(array[i][0]) - 1;
				int id1 = id / 30;
				int id2 = id % 30;
				datas[id1, id2] = new DataLevel();
				datas[id1, id2].scoreTarget = int.Parse(array[i][1]);
				datas[id1, id2].target9Count = int.Parse(array[i][2]);
				datas[id1, id2].target10Count = int.Parse(array[i][3]);
				datas[id1, id2].bullEyeCount = int.Parse(array[i][4]);
				datas[id1, id2].missCount = int.Parse(array[i][5]);
				datas[id1, id2].arrowCount = int.Parse(array[i][6]);
				datas[id1, id2].airSpeedMin = float.Parse(array[i][7], CultureInfo.InvariantCulture);
				datas[id1, id2].airSpeedMax = float.Parse(array[i][8], CultureInfo.InvariantCulture);
				datas[id1, id2].targetType = int.Parse(array[i][9]);
				datas[id1, id2].targetPosX = float.Parse(array[i][10], CultureInfo.InvariantCulture);
				datas[id1, id2].targetPosY = float.Parse(array[i][11], CultureInfo.InvariantCulture);
				datas[id1, id2].targetMoveSpeedX = float.Parse(array[i][12], CultureInfo.InvariantCulture);
				datas[id1, id2].mapType = int.Parse(array[i][13]);
				datas[id1, id2].coinReward = int.Parse(array[i][14]);
				datas[id1, id2].arrowCountMax = int.Parse(array[i][15]);
				datas[id1, id2].scoreTargetMax = int.Parse(array[i][16]);
				if (datas[id1, id2].mapType != MAP_TYPE_REWARD) {
					int maxMap = 0;
					if (datas[id1, id2].target9Count > 0){
                        maxMap++;
					}
					if (datas[id1, id2].target10Count > 0){
						maxMap++;
					}
					if (datas[id1, id2].bullEyeCount > 0){
						maxMap++;
					}
					if (datas[id1, id2].missCount > 0){
						maxMap++;
					}
				}
			}


			textAsset = Resources.Load("task", typeof(TextAsset)) as TextAsset;
			char[] trimmtask = {'\n'};
			string[] lines1 = textAsset.text.Split(trimmtask);
			int linesLen3 = lines1.Length - 1;
			if (linesLen3<=0) {
				char[] trimmtask1 = {'\r'};
				lines1 = textAsset.text.Split(trimmtask1);
				linesLen3 = lines1.Length - 1;
			}
			// j counts only accepted rows, so taskList can end with null slots, which
			// GetAchievement skips.
			taskList = new ItemTask[linesLen3];
			string[][] array1 = new string[linesLen3][];

			int j = 0;
			for (int i = 1; i < linesLen3; i++){
				char[] trimmer4={','};
				array1[i] = lines1[i].Split(trimmer4);
				// Rows whose first column Utils.isNull accepts are skipped.
				if (!Utils.isNull(array1[i][0])) {
					taskList[j] = new ItemTask();
					taskList[j].id_big = int.Parse(array1[i][0]);
					taskList[j].id_small = int.Parse(array1[i][1]);
					taskList[j].icon_index = int.Parse(array1[i][2]);
					taskList[j].count = int.Parse(array1[i][3]);
					taskList[j].reward = int.Parse(array1[i][4]);
					taskList[j].desp = array1[i][5];
					taskList[j].name = array1[i][6];
					// The combined id is the big part times 100 plus the small part, so 3 and 7
					// give 307. It stays unique only while the small part is below 100.
					taskList[j].id = taskList[j].id_big*100 + taskList[j].id_small;
					j++;
				}
			}
		}
	}
}
