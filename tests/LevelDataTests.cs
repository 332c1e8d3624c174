/*
 * Checks the level tables the game loads and the festival ordering without starting a scene. The
 * first test parses the data under a culture that writes decimal commas, then walks every scene
 * and small level, the challenge opponents and the task list. The second test sorts FestivalDate
 * lists and checks which entry comes first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xunit;

public class LevelDataTests
{
	[Fact]
	public void ShippedDataGivesPlayableLevels()
	{
		CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";   // a device whose locale writes 8,5
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		// Clearing the private loaded flag makes LoadLevels parse the data again, even if an
		// earlier test already loaded it under another culture.
		typeof(LevelLoader).GetField("levelLoaded", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		// The finally restores the culture even when parsing throws, so later tests do not run
		// under the comma format.
		try { LevelLoader.LoadLevels(); } finally { CultureInfo.CurrentCulture = culture; }
		for (int scene = 0; scene < 5; scene++) {
			int normal = 0;
			for (int small = 0; small < 30; small++) {
				DataLevel level = LevelLoader.getLevel(scene, small);
				Assert.True(level.arrowCount > 0);
				Assert.True(level.targetPosY <= Var.bowDistance[scene] + 1 && Math.Abs(level.targetPosX) <= 1.5f);
				if (level.mapType == LevelLoader.MAP_TYPE_NORMAL) {
					normal++;
					Assert.InRange(level.scoreTarget, 1, 10 * level.arrowCount);
					Assert.True(level.scoreTargetMax > level.scoreTarget && level.arrowCountMax >= level.arrowCount);
					int[] goals = { level.target9Count, level.target10Count, level.bullEyeCount, level.missCount };
					// Exactly two of the four goal counts may be set on a normal level.
					Assert.Equal(2, goals.Count(g => g > 0));
					Assert.True(level.target9Count <= level.arrowCount && level.target10Count <= level.arrowCount);
				}
			}
			// Of the 30 small levels in each scene, 25 must be normal maps.
			Assert.Equal(25, normal);
		}
		for (int oppo = 0; oppo < 5; oppo++) {
			Assert.Equal(5, LevelLoader.GetChallengeLevel(oppo).arrowCount);
			for (int arrow = 0; arrow < 5; arrow++) {
				Assert.InRange(LevelLoader.VsMin[oppo, arrow], 1f, LevelLoader.VsMax[oppo, arrow]);
				Assert.InRange(LevelLoader.VsMax[oppo, arrow], 1f, 10f);
			}
		}
		for (int big = 1; big <= 13; big++) {
			Assert.Contains(LevelLoader.taskList, task => task != null && task.id_big == big && task.count > 0 && task.reward > 0);
		}
	}

	[Fact]
	public void RunningFestivalSortsBeforeTheOthers()
	{
		List<FestivalDate> dates = new List<FestivalDate> {
			new FestivalDate(0, 101, 110, 1225), new FestivalDate(1, 1220, 1231, 1225), new FestivalDate(2, 1201, 1210, 1225)
		};
		dates.Sort();
		// Only the second entry's range, 1220 to 1231, contains the last argument 1225, so that
		// entry sorts first and is flagged.
		Assert.Equal(1, dates[0].index);
		Assert.True(dates[0].is_festival);
		dates = new List<FestivalDate> { new FestivalDate(1, 1220, 1231, 1219), new FestivalDate(0, 101, 110, 1219) };
		dates.Sort();
		// 1219 lies in neither range, so the first entry after sorting is not flagged.
		Assert.False(dates[0].is_festival);
	}
}
