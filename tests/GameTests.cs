using System.Diagnostics;
using Soomla.Store;
using Xunit;

/// <summary>
/// Each job run from the start, as a new user would: the start runs as its own process, with its own
/// saved-preferences file, on a 1080x1920 screen. Taps aim at the rects that the screens print.
/// </summary>
public class GameTests : IDisposable
{
	const string Play = "tap 540 900", Tutorial = "tap 540 1290", Store = "tap 540 1480", Back = "key escape";
	const string Level1 = "tap 61 335", Next = "tap 980 100", Hint = "tap 540 480", Prev = "tap 140 300";
	const string MainMenu = "<color=white>play</color>", Banner = "banner ad 320x50 at Bottom";

	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		File.Delete(prefs);
	}

	// The start with these commands typed in; returns each screen that it printed.
	string[] Start(params string[] commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", [typeof(Program).Assembly.Location, "1080", "1920", prefs]) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using Process start = Process.Start(info);
		foreach (string command in commands)
			start.StandardInput.WriteLine(command);
		start.StandardInput.Close();
		string output = start.StandardOutput.ReadToEnd();
		start.WaitForExit();
		return output.Split("\n\n", StringSplitOptions.RemoveEmptyEntries);
	}

	// Saved preferences as an earlier launch would have left them; the tutorial already seen.
	void Saved(params string[] lines)
	{
		File.WriteAllLines(prefs, ["TutorialMode=0", .. lines]);
	}

	// The game board's tile in column x, row y, and a level's tile in the level menu.
	static string Tile(int x, int y) => $"{27 + 351 * x},{615 + 351 * y} 324x324";
	static string TapTile(int x, int y) => $"tap {189 + 351 * x} {777 + 351 * y}";
	static string LevelTile(int n) => $"{16 + 106 * ((n - 1) % 10)},{290 + 106 * ((n - 1) / 10)} 90x90";
	static string TapLevel(int n) => $"tap {61 + 106 * ((n - 1) % 10)} {335 + 106 * ((n - 1) / 10)}";

	[Fact]
	public void Tutorial_TurnsOnePagePerTap_ThenOpensOnlyFromTheMenu()
	{
		string[] first = Start("tap 540 300", "tap 120 1220", "tap 540 300", "tap 540 300");
		Assert.Contains("3 x 3 grid", first[0]);
		Assert.Contains("Tapping a square", first[1]);
		// The tap lands on a tile button of page 2 and on the full-screen button under it.
		Assert.Contains("Levels are organized", first[2]);
		Assert.Contains("remove ads", first[3]);
		Assert.Contains(MainMenu, first[4]);

		// After a level is played, the tutorial's board and then the game's are drawn again.
		string[] next = Start(Play, Level1, Back, Back, Tutorial, Back, Play, Level1);
		Assert.Contains(MainMenu, next[0]);
		Assert.Contains("3 x 3 grid", next[5]);
		Assert.Contains("texture 160,980 240x240 #FFFFFF", next[5]);
		Assert.Contains(MainMenu, next[6]);
		Assert.Contains($"texture {Tile(0, 0)}", next[8]);
	}

	[Fact]
	public void Banner_ShowsInMenusAndStore_HidesInTutorial()
	{
		string[] screens = Start("tap 540 300", "tap 540 300", "tap 540 300", "tap 540 300", Play, Back, Store, Back, Tutorial);
		Assert.DoesNotContain(Banner, screens[0]);
		Assert.Contains(Banner, screens[4]);
		Assert.Contains(Banner, screens[5]);
		Assert.Contains(Banner, screens[7]);
		Assert.DoesNotContain(Banner, screens[9]);
	}

	[Fact]
	public void LevelMenu_ListsEachDifficultyThroughPrevNext()
	{
		Saved();
		string[] screens = Start(Play, Next, Next, Next, Next, Next, Next, Next, Next, "tap 100 100");
		int[] counts = screens[1..9].Select(screen => screen.Split('\n').Count(line => line.StartsWith("button") && line.EndsWith("90x90"))).ToArray();
		Assert.Equal([9, 36, 84, 126, 126, 84, 36, 9], counts);
		Assert.Contains("NEXT (disabled)", screens[9]);
		Assert.Contains("level VII", screens[10]);
	}

	[Fact]
	public void LevelMenu_ShowsMedals_AndLocksALevelUntilTheOneBeforeIsWon()
	{
		Saved("10=9,1", "11=9,3", "12=9,5", "13=9,7");
		string[] screens = Start(Play, TapLevel(6), Next, "tap 100 100", TapLevel(5));
		string[] medals = ["#FFD700", "#C9C0BB", "#B5A642", "#FF0000", "#606060"];
		for (int n = 1; n <= 5; n++) {
			Assert.Contains($"texture {LevelTile(n)} {medals[n - 1]}", screens[1]);
			Assert.DoesNotContain($"label {LevelTile(n)} X", screens[1]);
		}
		Assert.Contains($"label {LevelTile(6)} X", screens[1]);
		Assert.Contains("level I\n", screens[2]);
		Assert.Contains($"label {LevelTile(1)} X", screens[3]);
		Assert.Contains("level I  #5", screens[5]);
	}

	[Fact]
	public void Play_TapFlipsTileAndNeighbours_AWinSavesTheBestAndOpensTheNextLevel()
	{
		Saved();
		string[] screens = Start(Play, Level1, TapTile(1, 1), TapTile(1, 1), TapTile(0, 0), "wait 1", Prev);
		Assert.Contains("1 move\n", screens[3]);
		Assert.Contains($"texture {Tile(1, 1)} #000000", screens[3]);
		Assert.Contains($"texture {Tile(0, 1)} #FFFFFF", screens[3]);
		Assert.Contains($"texture {Tile(2, 2)} #FFFFFF", screens[3]);
		Assert.Contains("2 moves", screens[4]);
		// The blink: the board alone, every tile one colour.
		Assert.Single(screens[5].Split('\n').Where(line => line.StartsWith("texture")).Select(line => line[^7..]).Distinct());
		Assert.Contains("level I  #2", screens[6]);
		Assert.Matches("^[0-9]+,3$", File.ReadLines(prefs).Single(line => line.StartsWith("10=")).Substring(3));
		Assert.Contains("0 moves(<color=#C0C0C0>best = 3</color>)", screens[7]);

		// The last level, VIII #9, is solved by tapping every tile but the centre; then the level
		// menu opens.
		Saved("87=9,8");
		string[] last = Start([Play, Next, Next, Next, Next, Next, Next, Next, TapLevel(9), .. new[] { 0, 1, 2, 3, 5, 6, 7, 8 }.Select(i => TapTile(i / 3, i % 3)), "wait 1"]);
		Assert.Contains("level VIII\n", last[^1]);
	}

	[Fact]
	public void PrevNext_InGame_LockedUntilTheLevelsAreWon()
	{
		Saved("10=9,1");
		string[] screens = Start(Play, Level1, "tap 940 300", Prev);
		Assert.Contains("PREV (disabled)", screens[2]);
		Assert.Contains("NEXT\n", screens[2]);
		Assert.Contains("level I  #2", screens[3]);
		Assert.Contains("PREV\n", screens[3]);
		Assert.Contains("NEXT (disabled)", screens[3]);
		Assert.Contains("level I  #1", screens[4]);
	}

	[Fact]
	public void Hint_ShowsTheFirstTileOfTheShortestSolutionFromTheBoardAsItStands_UntilNoneRemain()
	{
		Saved("10=9,1", "Hints=1");
		// Level I #2 is solved by tapping tile 1 (column 0, row 1); after tile 0 is tapped it takes
		// tiles 0 and 1.
		string[] screens = Start(Play, TapLevel(2), TapTile(0, 0), Hint, TapTile(2, 2), Hint);
		Assert.Contains($"texture {Tile(0, 0)} #FFFF00", screens[4]);
		Assert.Contains("hint (0)", screens[4]);
		Assert.Contains("Hints=0", File.ReadLines(prefs));
		Assert.DoesNotContain("#FFFF00", screens[6]);

		// A hint belongs to its level: the one before it does not show it.
		Saved("10=9,1");
		string[] other = Start(Play, TapLevel(2), Hint, Prev, "wait 0.2");
		Assert.Contains("#FFFF00", other[3]);
		Assert.DoesNotContain("#FFFF00", other[5]);
	}

	[Fact]
	public void BackKey_LeavesGameThenLevelMenuThenQuits()
	{
		Saved();
		string[] screens = Start(Play, Level1, Back, Back, Back, Play);
		Assert.Contains("level I\n", screens[3]);
		Assert.Contains(MainMenu, screens[4]);
		Assert.EndsWith("the game quit", screens[5]);
		Assert.Equal(6, screens.Length);
	}

	[Fact]
	public void Restart_KeepsBestScoresAndHints()
	{
		Saved();
		Start(Play, Level1, Hint, TapTile(0, 0), "wait 1");
		string[] screens = Start(Play, Level1);
		Assert.Contains($"texture {LevelTile(1)} #FFD700", screens[1]);
		Assert.Contains("hint (9)", screens[2]);
	}

	[Fact]
	public void Interstitial_ShowsAfterEveryTenthCompletedLevel()
	{
		Saved();
		string[] screens = Start([Play, Level1, .. Enumerable.Repeat(new[] { TapTile(0, 0), "wait 1", Prev }, 20).SelectMany(win => win)]);
		int[] shown = Enumerable.Range(0, screens.Length).Where(i => screens[i].Contains("full-screen ad shown")).ToArray();
		// Each win takes three screens from screen 3 on; the ad comes as the tenth and twentieth end.
		Assert.Equal([3 * 10 + 1, 3 * 20 + 1], shown);
	}

	[Fact]
	public void Store_ListsFullVersionAndHintPacks_OpensTheStorePage_AndGoesBack()
	{
		Saved();
		string[] screens = Start(Store, "tap 540 700", Back);
		foreach (string item in new[] { "full version", "10 hints", "50 hints", "100 hints", "250 hints", "1000 hints" })
			Assert.Contains(item + " ($", screens[1]);
		Assert.Contains("opened https://play.google.com/store/apps/details?id=", screens[2]);
		Assert.Contains(MainMenu, screens[3]);
	}

	[Fact]
	public void Store_UnpaidPurchaseGrantsNothing()
	{
		Saved();
		string[] screens = Start(Store, "tap 540 900", Back, Play, Level1);
		Assert.Contains("purchase of 10hintspack did not go through", screens[2]);
		Assert.Contains("hint (10)", screens[5]);
	}

	[Fact]
	public void Store_PaidPurchaseAddsEachPacksHints()
	{
		// Only this test runs the game inside the test process, as the market can be paid only here.
		Saved();
		Program.Launch(1080, 1920, prefs);
		StoreInventory.paid = true;
		Program.Run(Store);
		foreach (int y in new[] { 900, 1100, 1280, 1470, 1660 })
			Program.Run("tap 540 " + y);
		Program.Run(Back);
		Program.Run(Play);
		// 10 to start with, and 10 + 50 + 100 + 250 + 1000 bought.
		Assert.Contains("hint (1420)", Program.Run(Level1));
		Assert.Contains("Hints=1420", File.ReadLines(prefs));
	}
}
