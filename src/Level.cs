/// <summary>
/// One puzzle: its pattern as played and as it starts, its place among the levels and the best
/// result saved for it. GameController builds all of them in Start.
/// </summary>
public class Level {

	public bool[,] tileColors; // true = black, false = white;
	public bool[,] defaultColors;

	public int difficulty,
			   number;

	// int.MaxValue in both means never completed.
	public int bestTime,
			   bestClicks;
}
