/*
 * Checks that level and achievement progress saved as text files in the persistent data directory
 * is read back by new Levels and Achivs objects. Each test first calls Fresh, which resets the
 * static Host and points it at a new empty temp directory. Tests run one at a time because they
 * share Host.
 */
using System.IO;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The progress files, through the first commit's Levels and Achivs on the engine stand-in.</summary>
public class ProgressTests
{
	static string Fresh()
	{
		Host.Reset();
		// The GUID gives every test its own directory, so no earlier files leak in.
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Host.SetPersistentDataPath(dir);
		return dir;
	}

	[Fact]
	public void LevelsSavesAndReadsEachLevelBack()
	{
		string dir = Fresh();
		Levels levels = new Levels();
		levels.list[2].ready = true;
		levels.list[2].stars = 3;
		levels.list[2].maxKilled = 40;
		levels.list[2].bestTime = 95;
		levels.saveState();

		// File line index 1 holds list[2], as ready:stars:maxKilled:bestTime with ready written as
		// 1.
		Assert.Equal("1:3:40:95", File.ReadAllLines(Path.Combine(dir, "levels21.txt"))[1]);
		Level back = new Levels().list[2];
		Assert.True(back.ready);
		Assert.Equal(new[] { 3, 40, 95 }, new[] { back.stars, back.maxKilled, back.bestTime });
		Assert.Equal(0, new Levels().list[1].stars);
	}

	[Fact]
	public void NegativeStarsReadAsZeroAndABrokenLineKeepsTheLevelsBefore()
	{
		string dir = Fresh();
		// These lines load into list[1], list[2] and list[3]; the unparsable "x" leaves list[3] at
		// zero while the earlier lines still load.
		File.WriteAllLines(Path.Combine(dir, "levels21.txt"), new[] { "1:-2:10:20", "0:4:7:8", "x" });
		Levels levels = new Levels();
		Assert.Equal(0, levels.list[1].stars);
		Assert.Equal(4, levels.list[2].stars);
		Assert.Equal(0, levels.list[3].maxKilled);
	}

	[Fact]
	public void CountersReachingATargetUnlockTheAchievementAndANewAchivsRestoresIt()
	{
		string dir = Fresh();
		Achivs achivs = new Achivs(true);
		achivs.incCurrentVal(Achive.TYPE_BONUS_SPEED, 4);
		Assert.False(achivs.list[3].ready);
		// Four leaves list[3] locked; reaching five unlocks it.
		achivs.incCurrentVal(Achive.TYPE_BONUS_SPEED, 1);
		Assert.True(achivs.list[3].ready);
		Assert.False(achivs.list[11].ready);

		Assert.Equal("1", File.ReadAllLines(Path.Combine(dir, "achivs20.txt"))[3]);
		Achivs back = new Achivs(false);
		Assert.True(back.list[3].ready);
		Assert.False(back.list[1].ready);
		Assert.Equal(Loc.text("achive3title"), back.list[3].name);
	}

	[Fact]
	public void AchievementsStayLockedWhileGettingThemIsOff()
	{
		Fresh();
		Achivs achivs = new Achivs(true);
		achivs.canGetAchives = false;
		achivs.incCurrentVal(Achive.TYPE_KILL_TOTAL, 10);
		Assert.False(achivs.list[1].ready);
		// The counter still grows while unlocking is off.
		Assert.Equal(10, achivs.currentPlayerStats[Achive.TYPE_KILL_TOTAL]);
	}
}
