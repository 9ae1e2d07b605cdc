using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour {

	public const bool FULL_VERSION = false;

	/// <summary>
	/// Keyed by difficulty; each list keeps generation order, so a level's number is also its index
	/// in its list, and curLevel indexes levels[curDif] directly.
	/// </summary>
	private Dictionary<int, List<Level>> levels = new Dictionary<int, List<Level>>(); // <difficulty, levels>

	/// <summary>
	/// Second index into levelTiles; the level menu picks the slot from bestClicks against
	/// difficulty.
	/// </summary>
	private const int BRONZE = 0;
	private const int SILVER = 1;
	private const int GOLD = 2;
	private const int TERRIBLE = 3;
	private const int INCOMPLETE = 4;
	private const int DISABLED = 5;
	
	/// <summary>
	/// curDif and curLevel together name the level being played, as difficulty key and list index.
	/// </summary>
	private int curDif = 1,
				curLevel;

	/// <summary>
	/// Seconds spent on the current level; Update adds to it only outside the win animation, and
	/// the win handler stores its truncated value.
	/// </summary>
	private float levelTime;

	private Texture2D forward, 
					  back,
					  dforward,
					  dback;

	private AdRequest adReq;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private bool adVisible = true;

	private bool tutorialMode;
	private int tutorialPage;

	private bool transitionMode;
	private float transitionTime;

	/// <summary>
	/// First index is difficulty minus one, second is a medal slot constant, so each difficulty has
	/// its own border colour.
	/// </summary>
	private Texture2D[,] levelTiles = new Texture2D[8, 6];
	
	/// <summary>
	/// The flags are checked in a fixed order in OnGUI: storeMode, then tutorialMode, then
	/// mainMenuMode, then levelMenuMode, and play when none applies. This lets store and tutorial
	/// sit on top of mainMenuMode without clearing it.
	/// </summary>
	private bool mainMenuMode = true;
	private bool levelMenuMode;
	private int levelMenuLevel;
	private int levelMenuDif = 1;

	private bool storeMode;

	/// <summary>
	/// Index row*3+column into the board as solve numbers it, or -1 when no hint is shown.
	/// </summary>
	private int hintSquare = -1;
	private float hintTime;
	private bool hintMode;
	/// <summary>
	/// Replaced in Start by the saved "Hints" value, which defaults to 10.
	/// </summary>
	public int hintsRemain = 3;
	
	// graphics
	private int tileSize;
	
	/// <summary>
	/// Indexed [x, y] in drawing and [i/3, i%3] in solve, so board index i = x*3+y is shared by
	/// hints and taps.
	/// </summary>
	private bool[,] tileColors = new bool[3,3]; // true = black, false = white;
	private int curTaps;
	/// <summary>
	/// Rebuilt whenever tileSize no longer matches the screen; tileH is the yellow hint tile.
	/// </summary>
	private Texture2D 	tileB,
			  			tileW,
						tileH;

	// quits game if esc is pressed 0.3s after last press
	private float quitTime;

	/// <summary>
	/// Counts completed win animations; each interLim-th one shows the interstitial.
	/// </summary>
	private float interCt;
	private float interLim = 10;

	/// <summary>
	/// Builds all game data once. The level lists, medal textures and ad objects made here are read
	/// by every OnGUI pass.
	/// </summary>
	internal void Start()
	{
		Application.targetFrameRate = 30;

		Screen.autorotateToPortrait = true;

		// generate levels
		List<Level> lvls = new List<Level>();
		// Next free number per difficulty. solve returns at most 9 presses, so index 9 is the
		// highest reachable.
		int[] levelCounters = new int[10];

		// Starts at 1 so the all-white board, which needs no moves, is never a level.
		for (int i = 1; i < 512; i++)
		{
			Level l = new Level();
			bool[,] colors = new bool[3,3];
			for (int j = 0; j <= 8; j++)
			{
				// Bit j of i sets colors[j/3, j%3]; e.g. i = 5 (bits 0 and 2) makes [0,0] and
				// [0,2] black.
				if ((i & (0x01 << j)) != 0)
				{
					colors[j / 3, j % 3] = true;
				}
			}
			l.tileColors = colors;
			// The separate copy lets setLevel restart a level from its starting pattern after
			// tileColors has been changed.
			l.defaultColors = (bool[,])colors.Clone();
			// The rating is the fewest presses that clear the board; e.g. the plus shape around
			// the centre rates 1.
			l.difficulty = solve(l).Length;
			// Post-increment numbers each difficulty's levels 0, 1, 2 in generation order.
			l.number = levelCounters[l.difficulty]++;
			
			lvls.Add(l);
		}
		// load best scores
		lvls.ForEach(l => {
			// The key is difficulty followed by number, e.g. difficulty 3, number 12 gives "312".
			// Difficulty is one digit, so keys stay distinct. The value is "time,clicks".
			if (PlayerPrefs.HasKey(""+l.difficulty+l.number))
			{
				// Both fields are parsed from the same stored string: part 0 is time and part 1 is
				// clicks.
				l.bestTime = int.Parse(PlayerPrefs.GetString(""+l.difficulty+l.number).Split(',')[0]);
				l.bestClicks = int.Parse(PlayerPrefs.GetString(""+l.difficulty+l.number).Split(',')[1]);
			}
			else
			{
				// int.MaxValue in both fields marks a level as never finished. The level menu
				// greys such levels and the prev/next checks compare against this exact string.
				l.bestTime = int.MaxValue;
				l.bestClicks = int.MaxValue;
				PlayerPrefs.SetString(""+l.difficulty+l.number, ""+l.bestTime+","+l.bestClicks);
			}
		});

		// Only the first run writes the starting hint count; later runs keep what was saved.
		if (!PlayerPrefs.HasKey("Hints"))
			PlayerPrefs.SetInt("Hints", 10);

		hintsRemain = PlayerPrefs.GetInt("Hints");
		
		// separate out by difficulty
		for (int i = 1; i <= 8; i++)
		{
			// Where keeps generation order, so each list's positions match the numbers given
			// above.
			levels.Add(i, lvls.Where((Level l) => l.difficulty == i).ToList<Level>());
		}

		// set up default level
		if (!PlayerPrefs.HasKey("TutorialMode"))
			PlayerPrefs.SetInt("TutorialMode", 1);

		// A new install starts in tutorial mode; the tutorial's last page writes 0.
		tutorialMode = PlayerPrefs.GetInt("TutorialMode") == 1;
		
		// Unlike setLevel, this assigns the level's own array rather than a copy of defaultColors.
		tileColors = levels[curDif][curLevel].tileColors;

		// Writes the default score entries and flags created above in one save.
		PlayerPrefs.Save();

		// load assets
		forward = (Texture2D)Resources.Load("right");
		back = (Texture2D)Resources.Load("left");

		dforward = (Texture2D)Resources.Load("dright");
		dback = (Texture2D)Resources.Load("dleft");

		// Builds the medal tiles for each difficulty: a border in that difficulty's colour around
		// a medal-coloured fill.
		for (int i = 0; i < 8; i++)
		{
			int difficulty = i + 1;
			Color difColor = (difficulty == 1 ? Color.blue :
							  difficulty == 2 ? Color.cyan :
							  difficulty == 3 ? Color.green :
							  difficulty == 4 ? Color.yellow :
							  difficulty == 5 ? Color.red :
							  difficulty == 6 ? new Color(1f, 0.6f, 0.2f, 1f) :
							  difficulty == 7 ? Color.magenta :
							  new Color(0.6f, 0, 0.6f, 1f));

			// Matches the level menu's ten columns, so these tiles fit the menu cells.
			int centerCols = 10;

			// The width is split into 12 cells so that 10 tiles plus padding fit, as in the level
			// menu. Example: 1080 px wide gives cubeX = 90.
			int cubeX = Screen.width / (2 + centerCols);
			// Dividing by 76.0 and multiplying by 76 gives cubeX back, only truncated toward zero.
			cubeX = (int)((cubeX / 76.0) * 76);

			// generate textures
			Texture2D tileGB = new Texture2D(cubeX, cubeX);
			Texture2D 	tileGS = new Texture2D(cubeX, cubeX),
						tileGG = new Texture2D(cubeX, cubeX),
						tileGT = new Texture2D(cubeX, cubeX),
						tileGX = new Texture2D(cubeX, cubeX),
						tileGU = new Texture2D(cubeX, cubeX);
						

			// A pixel gets the fill colour only when it lies more than width/500 from the low
			// edges and less than width/300 from the high ones. For 1080 px, width/500 = 2 and
			// width/300 = 3, so on a 90 px tile x and y from 3 to 86 are filled and the rest is
			// border.
			for (int x = 0; x < cubeX; x++)
				for (int y = 0; y < cubeX; y++)
					tileGG.SetPixel(x, y, (x > Screen.width / 500 && y > Screen.width / 500) ? (x < cubeX - Screen.width / 300 && y < cubeX - Screen.width / 300 ? new Color(1, 0.8431372549f, 0, 1) : difColor) : difColor);
			for (int x = 0; x < cubeX; x++)
				for (int y = 0; y < cubeX; y++)
					tileGS.SetPixel(x, y, (x > Screen.width / 500 && y > Screen.width / 500) ? (x < cubeX - Screen.width / 300 && y < cubeX - Screen.width / 300 ? new Color(0.7882352941f, 0.7529411765f, 0.7333333333f, 1) : difColor) : difColor);
			for (int x = 0; x < cubeX; x++)
				for (int y = 0; y < cubeX; y++)
					tileGB.SetPixel(x, y, (x > Screen.width / 500 && y > Screen.width / 500) ? (x < cubeX - Screen.width / 300 && y < cubeX - Screen.width / 300 ? new Color(0.7098039216f, 0.6509803922f, 0.2588235294f, 1) : difColor) : difColor);
			for (int x = 0; x < cubeX; x++)
				for (int y = 0; y < cubeX; y++)
					tileGT.SetPixel(x, y, (x > Screen.width / 500 && y > Screen.width / 500) ? (x < cubeX - Screen.width / 300 && y < cubeX - Screen.width / 300 ? Color.red : difColor) : difColor);
			for (int x = 0; x < cubeX; x++)
				for (int y = 0; y < cubeX; y++)
					tileGU.SetPixel(x, y, (x > Screen.width / 500 && y > Screen.width / 500) ? (x < cubeX - Screen.width / 300 && y < cubeX - Screen.width / 300 ? new Color(0.3764705882f, 0.3764705882f, 0.3764705882f, 1) : difColor) : difColor);
					
			// SetPixel only changes the CPU copy; Apply uploads it so the drawn texture shows the
			// pixels.
			tileGB.Apply();
			tileGS.Apply();
			tileGG.Apply();
			tileGT.Apply();
			tileGU.Apply();
			
			// The level menu reads the slots by the same constants. The INCOMPLETE slot is created
			// but never has its pixels set or applied; the grey DISABLED one marks a level with no result.
			levelTiles[i, BRONZE] = tileGB;
			levelTiles[i, SILVER] = tileGS;
			levelTiles[i, GOLD] = tileGG;
			levelTiles[i, TERRIBLE] = tileGT;
			levelTiles[i, INCOMPLETE] = tileGX;
			levelTiles[i, DISABLED] = tileGU;
		}

		// One request is built here and reused for the banner and each interstitial load.
		adReq = new AdRequest.Builder()
								.AddTestDevice("TEST_DEVICE_ID")
								.Build();

		// The banner is created and loaded at the bottom of the screen; OnGUI then only shows or
		// hides it.
		bannerView = new BannerView(
			"YOUR_BANNER_AD_UNIT_ID",
			AdSize.Banner,
			AdPosition.Bottom);
		bannerView.LoadAd(adReq);

		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitial.LoadAd(adReq);
	}

	/// <summary>
	/// Brute force over all 512 press sets, each a 9-bit mask, against the board in l.tileColors.
	/// It returns the press indices, ascending, of the first set with the fewest presses that
	/// leaves every tile white. Start uses the length as difficulty, and the hint uses the first
	/// entry. Example: the board with tiles 1, 3, 4, 5 and 7 black is cleared by mask 16 alone, so
	/// the result is [4].
	/// </summary>
	internal int[] solve(Level l)
	{
		///For(Init list A of length N to contain every possible combination of button-presses, and an entry that's either 'true' or 'false' to represent whether that button was pressed)
		int minNum = 10;
		// minNum starts above the largest possible press count of 9, so the first clearing set is
		// always taken.
		int[] minList = null;
		for(int aInt = 0; aInt < 512; aInt++)
		{
			// A fresh copy for each mask, since pressing toggles tiles in place.
			bool[] req = new bool[9];
			for(int i = 0; i < 9; i++)
			{
				req[i] = l.tileColors[i/3,i%3];
			}
			List<int> pressed = new List<int>();
			///    For(Init a loop of length 9, for the 9 board tags, so the code can pull the appropriate bit in the int value that represents the 2^9 combinations of button pressing/not pressing)
			for(int i = 0; i <= 8; i++)
			{ 
				///     If (the appropriate bit is '1') then
				if((aInt & (0x01 << i)) != 0)
				{ 
					pressed.Add(i);
					///     Iterate the list to invert every entry contained within of the tag that has been pressed, and the tags of every orthagonally contained tag of the pressed tag.
					req[i] = !req[i];
					if(i%3 != 0) req[i-1] = !req[i-1];
					if((i+1)%3 != 0) req[i+1] = !req[i+1];
					if(i >= 3) req[i-3] = !req[i-3];
					if(i <= 5) req[i+3] = !req[i+3];
				}
				///    EndFor
			}
			// The mask solves the board only if no tile is left black.
			bool valid = true;
			for(int j = 0; j < 9; j++)
			{ 
				if(req[j])
				{
					valid = false;
					break;
				}
			}
			if(valid)
			{
				// Strict less-than keeps the first set found among equal sizes; lower masks are
				// tried first.
				if(pressed.Count < minNum)
				{
					minNum = pressed.Count;
					minList = pressed.ToArray();
				}
			}
		}
		///Return A[x] that has the least amount of true entries in it.
		return minList;
		//--This algorithm has the worst case running condition of O(9 * 512), regardless of the nature of the puzzle.
	}
	
	// set for tapping level button, mode transition, prev/next arrow pressing
	internal void setLevel(Level l) {
		// Null comes from the prev/next arrows at the first or last level and leaves the current
		// level unchanged.
		if (l == null)
			return;
		
		// Cloning keeps defaultColors unchanged, so taps never alter the level's starting pattern.
		tileColors = (bool[,])l.defaultColors.Clone();
		curDif = l.difficulty;
		curLevel = l.number;

		levelTime = 0;
		curTaps = 0;
		hintMode = false;
	}

	/// <summary>
	/// Unity calls this several times per frame, once per GUI event. All state changes here
	/// therefore guard against repeats, for example the quit timer and the early returns after
	/// changing mode.
	/// </summary>
	internal void OnGUI()
	{
		// The empty catch at the end drops any exception from a pass, and the next call draws
		// again.
		try {
			// back button (quit game)
			if (Input.GetKey (KeyCode.Escape)) {
			
				// quitTime must reach 0.3 s since the last handled press. Without it a held key
				// would run the step below on every GUI event and skip straight through several
				// screens.
				if (quitTime < 0.3f)
					return;

				quitTime = 0.0f;

				// Escape steps back one screen: play goes to the level menu, the level menu to the
				// main menu, and tutorial or store to the main menu. The main menu quits the app.
				if (!mainMenuMode && !levelMenuMode) {
					levelMenuMode = true;
					mainMenuMode = false;
				}
				else if (levelMenuMode) {
					mainMenuMode = true;
					levelMenuMode = false;
				}
				else if (tutorialMode) {
					tutorialMode = false;
					mainMenuMode = true;
				}
				else if (storeMode) {
					storeMode = false;
					mainMenuMode = true;
				}
				else {
					Application.Quit ();
				}
			}

			// The banner stays visible on the store and both menus, and is hidden in the tutorial.
			// adVisible avoids calling Show or Hide on every pass.
			if (storeMode) {
				// show banner
				if (!adVisible) {
					bannerView.Show ();
					adVisible = true;
				}
			
				GUI.skin.label.fontSize = Screen.width / 8;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.Label (new Rect (Screen.width / 8, Screen.height / 10, Screen.width / 4 * 3, Screen.height / 5), "<color=white>white</color><color=black>out</color><color=white><size=" + GUI.skin.label.fontSize * 0.5 + "> store</size></color>");
			
			

				// Post-incrementing storeButton puts the six rows at tenths of the height 2.5 to
				// 7.5, each offset by height/15.
				float storeButton = 2.5f;
				Rect purchaseFull = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
				Rect purchase10 = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
				Rect purchase50 = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
				Rect purchase100 = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
				Rect purchase250 = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
				Rect purchase1000 = new Rect (Screen.width / 8, Screen.height / 15 + (storeButton++) * Screen.height / 10f, Screen.width / 4 * 3, Screen.height / 10);
			

				// Labels are drawn first; the buttons below are made invisible, so the text shows
				// while the rects still take taps.
				GUI.Label (purchaseFull, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">full version ($0.99)</size></color>");
				GUI.Label (purchase10, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">10 hints ($0.99)</size></color>");
				GUI.Label (purchase50, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">50 hints ($2.49)</size></color>");
				GUI.Label (purchase100, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">100 hints ($4.99)</size></color>");
				GUI.Label (purchase250, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">250 hints ($9.99)</size></color>");
				GUI.Label (purchase1000, "<color=silver><size=" + GUI.skin.label.fontSize / 2 + ">1000 hints ($19.99)</size></color>");
			
				Color cc = GUI.color;
				// Alpha 0 hides the button look while GUI.Button still reports clicks; the saved
				// colour is restored after.
				GUI.color = new Color (1, 1, 1, 0f);
				if (GUI.Button (purchaseFull, "")) {
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ObnoLor.WhiteoutPro");
				}
				if (GUI.Button (purchase10, "")) {
					// Each hint pack is bought by its item id through the store inventory; the
					// hint count is not changed here.
					Soomla.Store.StoreInventory.BuyItem ("10hintspack");
				}
				if (GUI.Button (purchase50, "")) {
					Soomla.Store.StoreInventory.BuyItem ("50hintspack");
				}
				if (GUI.Button (purchase100, "")) {
					Soomla.Store.StoreInventory.BuyItem ("100hintspack");
				}
				if (GUI.Button (purchase250, "")) {
					Soomla.Store.StoreInventory.BuyItem ("250hintspack");
				}
				if (GUI.Button (purchase1000, "")) {
					Soomla.Store.StoreInventory.BuyItem ("1000hintspack");
				}
				GUI.color = cc;

				// Returning stops the menu and game code below from drawing under the store.
				return;
			}

			// Each tutorial page draws its text and a full-screen invisible button that advances
			// tutorialPage. Going past the last page runs the default case.
			if (tutorialMode) {
				GUI.skin.label.fontSize = Screen.width / 8;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				
				if (adVisible) {
					bannerView.Hide ();
					adVisible = false;
				}

				GUI.Label (new Rect (Screen.width / 4, Screen.height / 10, Screen.width / 2, Screen.height / 5), "<color=white>white</color><color=black>out</color>");
				GUI.skin.label.fontSize = Screen.width / 21;
				GUI.skin.label.alignment = TextAnchor.UpperCenter;

				switch (tutorialPage) {
				case 0:
					// Page 0 draws a 3 x 3 board of white tiles, centred horizontally, below the
					// text.
					GUI.Label(new Rect(Screen.width / 20, Screen.height / 3, (Screen.width / 10) * 9, Screen.height / 2), "<color=white>Whiteout is a game played on a 3 x 3 grid of black and white tiles. The objective of the game is to turn the entire grid white by flipping squares.</color>");
				
					// set sizes and textures
					int smaller = (Screen.width > Screen.height) ? Screen.height : Screen.width;
					// Tutorial tiles are height/8 while the game uses smaller/10*3. tileSize is reset
					// to 0 when the textures are destroyed below, so they are rebuilt every frame.
					if (smaller / 10 * 3 != tileSize) {
						tileSize = Screen.height / 8;
						tileB = new Texture2D (tileSize, tileSize);
						tileW = new Texture2D (tileSize, tileSize);
					
						Color[] bs = new Color[tileSize*tileSize];
						Color[] ws = new Color[tileSize*tileSize];
					
						for (int i = 0; i < bs.Length; i++) {
							bs[i] = Color.black;
						}
						for (int i = 0; i < ws.Length; i++) {
							ws[i] = Color.white;
						}
					
						tileB.SetPixels (bs);
						tileW.SetPixels (ws);

						tileB.Apply ();
						tileW.Apply ();
					}
				
					// draw board
					for (int x = 0; x < 3; x++) {
						for (int y = 0; y < 3; y++) {
						    Rect r = new Rect (tileSize / 3 / 4 * (x + 1) + tileSize * x + (Screen.width - (tileSize*3) - (tileSize/12*4)) / 2, Screen.height / 2 + tileSize / 3 / 4 * (y + 1) + tileSize * y, tileSize, tileSize);
							GUI.DrawTexture(r, tileW);
						}
					}

					GUI.Label (new Rect (Screen.width * 1 / 8, Screen.height * 19 / 20, Screen.width * 3 / 4, Screen.height / 22), "<color=#C0C0C0>Tap anywhere to continue</color>");
					Color c0 = GUI.color;
					GUI.color = new Color (1, 1, 1, 0f);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "")) {
						tutorialPage++;

					}
					GUI.color = c0;
				
					// These textures are destroyed after drawing. tileSize is reset so that the
					// next size check rebuilds tileB and tileW before they are used.
					DestroyImmediate (tileB);
					DestroyImmediate (tileW);
					tileSize = 0;
					break;
				
				// Page 1 shows a before board with a fingerprint on the centre tile and an after
				// board with the centre row and column black. This is the plus a centre tap flips.
				// Tapping any tile or anywhere else advances.
				case 1:
					GUI.Label(new Rect(Screen.width / 20, Screen.height / 3, (Screen.width / 10) * 9, Screen.height / 2), "<color=white>Tapping a square will flip the color of that square, as well as the color of the squares above, below, to the left and to the right of it.</color>");
				
					// generate tiles
					tileSize = Screen.height / 8;
					// Tiles here are tileSize/1.9; e.g. a 1920 px height gives tileSize 240 and
					// 126 px tiles.
					tileB = new Texture2D ((int)(tileSize / 1.9), (int)(tileSize / 1.9));
					tileW = new Texture2D ((int)(tileSize / 1.9), (int)(tileSize / 1.9));
					
					Color[] cs = new Color[(int)(tileSize / 1.9 * tileSize / 1.9)];
					Color[] ds = new Color[(int)(tileSize / 1.9 * tileSize / 1.9)];
					
					for (int i = 0; i < cs.Length; i++) {
						cs[i] = Color.black;
					}
					for (int i = 0; i < ds.Length; i++) {
						ds[i] = Color.white;
					}
					
					tileB.SetPixels (cs);
					tileW.SetPixels (ds);

					tileB.Apply ();
					tileW.Apply ();

					// draw 3x3 board
					for (int x = 0; x < 3; x++) {
						// Boards start width/20 from the left, with a gap of a twelfth of a tile
						// before each tile.
						for (int y = 0; y < 3; y++) {
							Rect r = new Rect (tileSize / 1.9f / 3f / 4f * (x + 1) + tileSize / 1.9f * x + Screen.width / 20, Screen.height / 10 * 6 + tileSize / 1.9f / 3f / 4f * (y + 1) + tileSize / 1.9f * y, tileSize / 1.9f, tileSize / 1.9f);
							// Each small tile is also an invisible button, so tapping it moves on
							// like the full-screen button.
							Color c7 = GUI.color;
							GUI.color = new Color (1, 1, 1, 0f);
							if (GUI.Button (r,  "")) {
								tutorialPage++;
							}
							GUI.color = c7;
							GUI.DrawTexture (r, tileW);
							if (x == 1 && y == 1) {
								GUI.DrawTexture (r, (Texture2D)Resources.Load("fingerprint"));
							}
						}
					}

					//draw result 3 x 3
					for (int x = 0; x < 3; x++) {
						for (int y = 0; y < 3; y++) {
							Rect r = new Rect (Screen.width - Screen.width / 20 - tileSize / 1.9f * 3 + tileSize / 1.9f / 3f / 4f * (x + 1) + tileSize / 1.9f * x, Screen.height / 10 * 6 + tileSize / 1.9f / 3f / 4f * (y + 1) + tileSize / 1.9f * y, tileSize / 1.9f, tileSize / 1.9f);
							Color c7 = GUI.color;
							GUI.color = new Color (1, 1, 1, 0f);
							if (GUI.Button (r,  "")) {
								tutorialPage++;
							}
							GUI.color = c7;
							// x == 1 or y == 1 selects the middle column and row, the plus left by
							// pressing the centre.
							GUI.DrawTexture (r, (x == 1 || y == 1) ? tileB : tileW);
						}
					}

					//draw forward arrow
					GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 20 * 13, Screen.width / 4, Screen.height / 8), forward);

					GUI.Label (new Rect (Screen.width * 1 / 8, Screen.height * 19 / 20, Screen.width * 3 / 4, Screen.height / 22), "<color=#C0C0C0>Tap anywhere to continue</color>");
					Color c1 = GUI.color;
					GUI.color = new Color (1, 1, 1, 0f);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "")) {
						tutorialPage++;
						
					}
					GUI.color = c1;
				
					// These textures are rebuilt every pass, so they are destroyed at once.
					// tileSize is set to 0 so the play screen rebuilds its own tiles next time.
					DestroyImmediate (tileB);
					DestroyImmediate (tileW);
					tileSize = 0;
					break;

				case 2:
					GUI.skin.label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(Screen.width / 20, Screen.height / 3, (Screen.width / 10) * 9, (Screen.height * 3) / 4), "<color=white>Levels are organized by difficulty, ranging from I to VIII, with the difficulty level representing the minimum number of possible moves to reach a whiteout.\n\nA</color> <color=#FFD700>gold medal</color><color=white> means that you finished the level with no wasted moves, a </color><color=#C0C0C0>silver medal</color><color=white> means that you wasted no more than 2 moves, and a </color><color=#B5A642>bronze medal</color><color=white> means that you wasted no more than 4 moves. A level appears</color><color=red> red </color><color=white>if you waste more than 4 moves.</color>");
					GUI.Label (new Rect(Screen.width * 1 / 8, Screen.height * 19 / 20, Screen.width * 3 / 4, Screen.height / 22), "<color=#C0C0C0>Tap anywhere to continue</color>");
					Color c2 = GUI.color;
					GUI.color = new Color (1, 1, 1, 0f);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "")) {
						tutorialPage++;
						
					}
					GUI.color = c2;
					break;

				case 3:
					GUI.skin.label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(Screen.width / 20, Screen.height / 3, (Screen.width / 10) * 9, (Screen.height * 3) / 4), "<color=white>If you want to remove ads from the game, you may upgrade to </color>" +
						"<color=white>white<color=black><size=" + Screen.width / 20 + ">out</size></color> pro</color>" +
						"<color=white> at any time for only <color=green>99¢</color>!</color>\n\n" +
						"<color=white>You can also purchase packs of hints in the store!</color>");
					GUI.Label (new Rect(Screen.width * 1 / 8, Screen.height * 19 / 20, Screen.width * 3 / 4, Screen.height / 22), "<color=#C0C0C0>Tap anywhere to continue</color>");
					Color c3 = GUI.color;
					GUI.color = new Color (1, 1, 1, 0f);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "")) {
						tutorialPage++;
					}
					GUI.color = c3;
					break;

				default:
					// Saving 0 keeps the tutorial from opening by itself on later launches; the
					// menu can still reopen it.
					PlayerPrefs.SetInt("TutorialMode", 0);
					PlayerPrefs.Save();
					tutorialMode = false;
					tutorialPage = 0;
					mainMenuMode = true;
					break;
				}
			
			
			

			
			} else if (mainMenuMode) {
				// show banner
				if (!adVisible) {
					bannerView.Show ();
					adVisible = true;
				}
			
				GUI.skin.label.fontSize = Screen.width / 8;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.Label (new Rect (Screen.width / 4, Screen.height / 10, Screen.width / 2, Screen.height / 5), "<color=white>white</color><color=black>out</color>");
			
			

			
				// menu buttons
				GUI.skin.label.fontSize = Screen.width / 12;
				// The three menu rows are stacked by fractions of the height: play at 2/5,
				// tutorial 1/4 below it, store a further 1/20 down.
				Rect play = new Rect (Screen.width / 4, 2 * Screen.height / 5, Screen.width / 2, Screen.height / 7);
				Rect tutorial = new Rect (Screen.width / 4, 2 * Screen.height / 5 + Screen.height / 4, Screen.width / 2, Screen.height / 20);
				Rect store = new Rect (Screen.width / 4, 2 * Screen.height / 5 + Screen.height / 4 + Screen.height / 20, Screen.width / 2, Screen.height / 7);
			
				GUI.Label (play, "<size=" + GUI.skin.label.fontSize * 1.3 + "><color=white>play</color></size>");
				GUI.Label (tutorial, "<size=" + GUI.skin.label.fontSize * 0.8 + "><color=white>tutorial</color></size>");
				GUI.Label (store, "<size=" + GUI.skin.label.fontSize * 0.8 + "><color=white>store</color></size>");
			
				Color c4 = GUI.color;
				GUI.color = new Color (1, 1, 1, 0f);
				// Play only switches to the level menu; the level to play is chosen there.
				if (GUI.Button (play, "")) {
					mainMenuMode = false;
					levelMenuMode = true;
				}
				if (GUI.Button (tutorial, "")) {
					tutorialMode = true;
					tutorialPage = 0;
				}
				if (GUI.Button (store, "")) {
					storeMode = true;
				}
				GUI.color = c4;
			} else if (levelMenuMode) {
				// show banner
				if (!adVisible) {
					bannerView.Show ();
					adVisible = true;
				}

				GUI.skin.label.fontSize = Screen.width / 12;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
				// A copy of the label style, so the title colour doesn't change the shared skin
				// used by the tile numbers.
				GUIStyle title = new GUIStyle(GUI.skin.label);

				title.normal.textColor = (levelMenuDif ==						 	    1 ? Color.blue :
										  levelMenuDif == 2 ? Color.cyan :
										  levelMenuDif == 3 ? Color.green :
										  levelMenuDif == 4 ? Color.yellow :
										  levelMenuDif == 5 ? Color.red :
										  levelMenuDif == 6 ? new Color(1f, 0.6f, 0.2f, 1f) :
										  levelMenuDif == 7 ? Color.magenta :
										  new Color(0.6f, 0, 0.6f, 1f));
				
				GUI.Label (new Rect (Screen.width / 4, 10, Screen.width / 2, Screen.height / 8), "level " + (levelMenuDif == 1 ? "I" :
			                                                        										     levelMenuDif == 2 ? "II" :
				                                                             										 levelMenuDif == 3 ? "III" :
				                                                             										 levelMenuDif == 4 ? "IV" :
				                                                             										 levelMenuDif == 5 ? "V" :
				                                                             										 levelMenuDif == 6 ? "VI" :
				                                                             										 levelMenuDif == 7 ? "VII" :
				                                                             										 					 "VIII"),
				                       title);
			
			
				// prev/next buttons
				GUI.enabled = !(levelMenuDif == 1);
				// The arrow icon is a square sized by the smaller of 3/16 of the width and 1/9 of
				// the height.
				int arrowSize =  Screen.width/16*3 > Screen.height/9 ? Screen.height/9 : Screen.width/16*3;
				
				Color c5 = GUI.color;
				GUI.color = new Color (1, 1, 1, 0f);
				// Returning right after changing difficulty stops the grid below from drawing for
				// the old difficulty in this pass.
				if (GUI.Button (new Rect (5, 5, Screen.width/16*3, Screen.height/9), "PREV")) {
					levelMenuDif--;
					return;
				}

				// NEXT is disabled at VIII, so levelMenuDif stays in 1 to 8 and
				// levelTiles[levelMenuDif-1] stays in range.
				GUI.enabled = !(levelMenuDif == 8);
				if (GUI.Button (new Rect (Screen.width -5 - Screen.width/16*3, 5, Screen.width/16*3, Screen.height/9), "NEXT")) {
					levelMenuDif++;
					return;
				}

				// GUI.enabled is reset so the tiles below stay clickable.
				GUI.enabled = true;
				GUI.color = c5;
				GUI.DrawTexture(new Rect(5, 5, arrowSize, arrowSize), (levelMenuDif != 1 ? back : dback));
				GUI.DrawTexture(new Rect(Screen.width-5-Screen.width/16*3, 5, arrowSize, arrowSize), (levelMenuDif != 8 ? forward : dforward));
			
				// draw all golds, draw red for unfinished
				int level = 0;
			
				// Cells are laid out ten to a row, for up to 13 rows.
				int centerCols = 10;
				int maxRows = 13;
				
				int cubeX = Screen.width/(2+centerCols); // box size w/ padding
				// Padding splits the width left after ten cells into eleven gaps; e.g. 1080 px
				// gives cubeX 90 and pad (1080-900)/11 = 16.
				int pad = (Screen.width - centerCols*cubeX) / (centerCols+1); // length of padding
				cubeX = (int)((cubeX / 76.0) * 76);
				
				Texture2D tileB = levelTiles[levelMenuDif-1, BRONZE];
				Texture2D tileS = levelTiles[levelMenuDif-1, SILVER];
				Texture2D tileG = levelTiles[levelMenuDif-1, GOLD];
				Texture2D tileT = levelTiles[levelMenuDif-1, TERRIBLE];
				Texture2D tileU = levelTiles[levelMenuDif-1, DISABLED];
				
				// Rows start below the top seventh of the screen, which holds the title and
				// arrows.
				for (int y = 1; y <= maxRows; y++)
					for (int x = 1; x <= centerCols; x++) {
						// Returns when the difficulty has fewer levels than the grid holds.
						if (level == levels[levelMenuDif].Count)
							return;

						Level l = levels[levelMenuDif][level];

							// Tile choice: gold if bestClicks equals difficulty, silver within
							// difficulty+2, bronze within difficulty+4, grey if never finished
							// (int.MaxValue), else red. E.g. difficulty 3 with best 5 is silver
							// and best 7 is bronze.
							GUI.DrawTexture (new Rect (x*pad + (x-1) * cubeX, Screen.height / 7 + y*pad + (y-1) * cubeX, cubeX, cubeX), 
                        (l.bestClicks == l.difficulty ? tileG : (l.bestClicks <= l.difficulty + 2 ? tileS : (l.bestClicks <= l.difficulty + 4 ? tileB : (l.bestClicks == int.MaxValue ? tileU : tileT)))));
							GUI.skin.label.fontSize = Screen.width / 25;
                            GUI.skin.label.normal.textColor = (Color.black);
                            Level lastLevel = (level == 0 ? (levelMenuDif == 1 ? null : levels[levelMenuDif-1][levels[levelMenuDif-1].Count-1]) : levels[levelMenuDif][level-1]);
                            bool enabled = (lastLevel == null || (lastLevel.bestClicks != int.MaxValue && lastLevel.bestClicks != 0));
                            GUI.Label (new Rect (x*pad + (x-1) * cubeX, Screen.height / 7 + y*pad + (y-1) * cubeX, cubeX, cubeX), "" + (level + 1));
                            if (!enabled) {
                                GUI.skin.label.normal.textColor = (Color.red);
                                GUI.skin.label.fontSize = Screen.width / 15;
                                GUI.Label (new Rect (x*pad + (x-1) * cubeX, Screen.height / 7 + y*pad + (y-1) * cubeX, cubeX, cubeX), "X");
                                GUI.skin.label.fontSize = Screen.width / 25;
                            }
			                Color c6 = GUI.color;
			                GUI.color = new Color (1, 1, 1, 0f);
							// A tap on a locked level still hits the button but is ignored because
							// of enabled.
							if (GUI.Button (new Rect (x*pad + (x-1) * cubeX, Screen.height / 7 + y*pad + (y-1) * cubeX, cubeX, cubeX), "") && enabled) {
								setLevel (levels[levelMenuDif][level]);
								levelMenuMode = false;
							}
			                GUI.color = c6;
							// level counts drawn tiles and is the index into levels[levelMenuDif].
							level++;
					}
			} else { // game control mode
			
				// The board's vertical position derives from tileSize. E.g. 1080 x 1920 gives
				// tileSize 324 and matrixTop 1920 - 1080 = 840. With yScale 0.7 the board top is
				// at 588.
				int matrixTop = Screen.height - ((tileSize*10) / 3);
			
				float yScale = 0.7f;
			
				// The win animation shows the board black from 0 to 0.1 s, 0.2 to 0.3 s and 0.4 to
				// 0.5 s, and white in the gaps. After 0.5 s it moves on to the next level.
				if (transitionMode) {
					if (transitionTime <= 0.1f || ((transitionTime >= 0.2f) && (transitionTime <= 0.3f)) || ((transitionTime >= 0.4f) && (transitionTime <= 0.5f))) {
						for (int x = 0; x < 3; x++) {
							for (int y = 0; y < 3; y++) {
							    Rect r = new Rect (tileSize / 3 / 4 * (x + 1) + tileSize * x, matrixTop * yScale + tileSize / 3 / 4 * (y + 1) + tileSize * y, tileSize, tileSize);
							GUI.DrawTexture (r, tileB);
							}
						}
					} else if (transitionTime <= 0.5f) {
						// Reuses tileW from play, so the animation draws at the size the board was
						// played at.
						for (int x = 0; x < 3; x++) {
							for (int y = 0; y < 3; y++) {
							    Rect r = new Rect (tileSize / 3 / 4 * (x + 1) + tileSize * x, matrixTop * yScale + tileSize / 3 / 4 * (y + 1) + tileSize * y, tileSize, tileSize);
							GUI.DrawTexture (r, tileW);
							}
						}
					}
					else {
						// After the last level of VIII, newLevel is null and the level menu opens.
						Level newLevel = (levels[curDif].Count - 1 == curLevel ? (curDif == 8 ? null : levels[curDif+1][0]) : levels[curDif][curLevel+1]);
						if (newLevel != null)
							setLevel (newLevel);
						else
							levelMenuMode = true;

						// Cleared before the return below, so the next pass draws the new level.
						transitionMode = false;

						// interCt is incremented on every completed animation. Each time it
						// reaches a multiple of 10 the loaded interstitial is shown, and a new one
						// is created and loaded for next time.
						if ((interCt = interCt + 1) % interLim == 0) {
							interstitial.Show();
							interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
							interstitial.LoadAd(adReq);
						}
					}
					return;
				}
			
				// The GUI skin is shared by all screens, so the text colour is set again on each
				// pass.
				GUI.skin.label.normal.textColor = Color.white;
				// Any failure setting the camera colour is caught here, so the rest of the screen
				// still draws.
				try {
					Camera.current.backgroundColor = new Color (44/255f, 62/255f, 80/255f, 5/255f);
				} catch {}

				// Tile size is 3/10 of the shorter screen side, which gives three tiles plus gaps.
				// E.g. 1080 px gives 324 px tiles with 27 px gaps.
				int smaller = (Screen.width > Screen.height) ? Screen.height : Screen.width;
				if (smaller / 10 * 3 != tileSize) {
					tileSize = smaller / 10 * 3;
					tileB = new Texture2D (tileSize, tileSize);
					tileW = new Texture2D (tileSize, tileSize);
					// Only tileH is destroyed here before being rebuilt.
					if (tileH != null)
						DestroyImmediate (tileH);
					tileH = new Texture2D (tileSize, tileSize);
				
					Color[] bs = new Color[tileSize*tileSize];
					Color[] ws = new Color[tileSize*tileSize];
					Color[] hs = new Color[tileSize * tileSize];
				
					for (int i = 0; i < bs.Length; i++) {
						bs[i] = Color.black;
					}
					for (int i = 0; i < ws.Length; i++) {
						ws[i] = Color.white;
					}
					for (int i = 0; i < hs.Length; i++) {
						hs[i] = Color.yellow;
					}
				
					tileB.SetPixels (bs);
					tileW.SetPixels (ws);
					tileH.SetPixels (hs);

					tileB.Apply ();
					tileW.Apply ();
					tileH.Apply ();
				}

				// Next and previous levels cross difficulty boundaries; null at the end of VIII or
				// the start of I.
				Level forwardL = (levels[curDif].Count-1 == curLevel ? (curDif == 8 ? null : levels[curDif+1][0]) : levels[curDif][curLevel+1]);
				Level backL = (curLevel == 0 ? (curDif == 1 ? null : levels[curDif-1][levels[curDif-1].Count-1]) : levels[curDif][curLevel-1]);
				Color c6 = GUI.color;
			GUI.color = new Color (1, 1, 1, 0f);
			// PREV is off when there is no previous level or it was never finished, going by its
			// stored "max,max" string.
			if (backL == null || PlayerPrefs.GetString (""+backL.difficulty+backL.number) == int.MaxValue+","+int.MaxValue) {
				GUI.enabled = false;
			}
			if (GUI.Button (new Rect (5, yScale*matrixTop/8, Screen.width/4, yScale*matrixTop*6/8), "PREV")) {
					setLevel (backL);
				}

			GUI.enabled = true;
			// NEXT is off when there is no next level or the current one was never finished.
			if (forwardL == null || PlayerPrefs.GetString (""+levels[curDif][curLevel].difficulty+levels[curDif][curLevel].number) == int.MaxValue+","+int.MaxValue) {
				GUI.enabled = false;
			}
				if (GUI.Button (new Rect (Screen.width-5- Screen.width/4, yScale*matrixTop/8, Screen.width/4, yScale*matrixTop*6/8), "NEXT")) {
					setLevel (forwardL);
				}
			GUI.enabled = true;
			GUI.color = c6;

				// The dimmed d-arrows are chosen by the same tests that disable the buttons.
				int arrowSize =  Screen.width/16*3 > Screen.height/9 ? Screen.height/9 : Screen.width/16*3;
				GUI.DrawTexture (new Rect (5, 5, arrowSize, arrowSize), (backL == null || PlayerPrefs.GetString (""+backL.difficulty+backL.number) == int.MaxValue+","+int.MaxValue ? dback : back));
			GUI.DrawTexture (new Rect (Screen.width-5- Screen.width/16*3, 5, arrowSize, arrowSize), (forwardL == null || PlayerPrefs.GetString (""+levels[curDif][curLevel].difficulty+levels[curDif][curLevel].number) == int.MaxValue+","+int.MaxValue ? dforward : forward));
			
			// draw move counter
			GUI.skin.label.fontSize = Screen.width/20;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;

			
			// The best score is appended coloured by how it compares to difficulty: gold if equal,
			// silver if exactly difficulty+2, bronze up to difficulty+4, red above. Nothing is
			// shown for an unfinished level.
			GUI.Label(new Rect(Screen.width / 4 + 10, 10, Screen.width / 2 - 20, yScale*matrixTop/3), 				curTaps + (curTaps == 1 ? " move" : " moves") + (levels[curDif][curLevel].bestClicks == int.MaxValue ? "" : (levels[curDif][curLevel].bestClicks == levels[curDif][curLevel].difficulty ? "(<color=#FFD700>best = " : (levels[curDif][curLevel].bestClicks == levels[curDif][curLevel].difficulty + 2 ? "(<color=#C0C0C0>best = " : (levels[curDif][curLevel].bestClicks <= levels[curDif][curLevel].difficulty + 4 ? "(<color=#B5A642>best = " : "(best = <color=red>"))) + levels[curDif][curLevel].bestClicks + "</color>)"));
			GUI.skin.label.fontSize = Screen.width / 25;
			GUI.Label (new Rect (Screen.width / 4 + 10, yScale*matrixTop/3-10, Screen.width / 2 - 20, yScale*matrixTop/3),    "level " + (curDif == 1 ? 	"I" : 
			                                                                                                        curDif == 2 ? 	"II" : 
			                                                                                                        curDif == 3 ? 	"III" : 
			                                                                                                        curDif == 4 ? 	"IV" : 
			                                                                                                        curDif == 5 ? 	"V" : 
			                                                                                                        curDif == 6 ? 	"VI" : 
			                                                                                                        curDif == 7 ? 	"VII" : 
			                                                                                                        		"VIII") + "  #" + (curLevel+1));

			// The hint row sits in the lower third of the band above the board.
			Rect hintButton = new Rect(Screen.width / 4 + 10, yScale*matrixTop/3 * 2 - 10, Screen.width / 2 - 20, yScale*matrixTop/3);			
			GUI.Label (hintButton, "hint (" + hintsRemain + ")");
			Color c44 = GUI.color;
			GUI.color = new Color (1, 1, 1, 0f);
			// The hint is used only when hintsRemain is above zero.
			if (GUI.Button (hintButton, "") && hintsRemain > 0) {
				hintMode = true;
				hintTime = 0;
				// Solves the current board, not the starting one, so the hint is always the first
				// press of a shortest path from here. solve takes a throwaway Level holding a
				// copy.
				hintSquare = solve(new Level() {tileColors = (bool[,])tileColors.Clone()})[0];
				// The lower count is saved at once, so a hint stays spent even if the app closes.
				PlayerPrefs.SetInt("Hints", --hintsRemain);
				PlayerPrefs.Save();
			}
			GUI.color = c44;


			// draw game matrix and bind touching such that when it's clicked, matrix is toggled and then checked for all white
			for (int x = 0; x < 3; x++) {
				// Board index x*3+y matches solve's numbering, so hintSquare compares directly.
				for (int y = 0; y < 3; y++) {
					Rect r = new Rect (tileSize / 3 / 4 * (x + 1) + tileSize * x, matrixTop * yScale + tileSize / 3 / 4 * (y + 1) + tileSize * y, tileSize, tileSize);
					// The hint tile blinks: yellow while hintTime's fractional part is below 0.5.
					// E.g. 1.3 s shows yellow and 1.7 s the real colour.
					GUI.DrawTexture (r, (hintMode && x*3+y == hintSquare && hintTime-(int)hintTime < 0.5 ? tileH : (tileColors[x,y] ? tileB : tileW)));
					Color c8 = GUI.color;
					GUI.color = new Color (1, 1, 1, 0f);
					// A tap clears any hint, counts a move and flips the tile and its in-board
					// neighbours. Edge tiles flip fewer, e.g. a corner flips three.
					if (GUI.Button (r, "")) {
						hintMode = false;
						hintSquare = -1;
						
						curTaps++;
						
						tileColors[x,y] = !tileColors[x,y];
						if (x != 0)
							tileColors[x-1,y] = !tileColors[x-1,y];
						if (x != 2)
							tileColors[x+1,y] = !tileColors[x+1,y];
						if (y != 0)
							tileColors[x,y-1] = !tileColors[x,y-1];
						if (y != 2)
							tileColors[x,y+1] = !tileColors[x,y+1];

					}
					GUI.color = c8;
				}
			}
			
				// check if won, reset and next level
				bool won = true;

				// The break leaves only the inner loop, but won is already false, so the result is
				// the same.
				for (int x = 0; x < 3; x++)
					for (int y = 0; y < 3; y++) {
						if (tileColors[x,y]) {
							won = false;
							break;
						}
					}
					
				// Time and clicks are kept as separate minimums. E.g. "12,5" followed by a win in
				// 9.2 s with 7 taps stores "9,5".
				if (won) {
					int pastTime = 0;
					int pastClicks = 0;
					
					// Start writes every level's key, so this normally reads the stored pair;
					// without it both values stay 0.
					if (PlayerPrefs.HasKey(levels[curDif][curLevel].difficulty + ""+levels[curDif][curLevel].number)) {
						pastTime = Int32.Parse (PlayerPrefs.GetString (levels[curDif][curLevel].difficulty + "" + levels[curDif][curLevel].number).Split (',') [0]);
						pastClicks = Int32.Parse (PlayerPrefs.GetString (levels[curDif][curLevel].difficulty + "" + levels[curDif][curLevel].number).Split (',') [1]);
					}
					
					// The stored values are the smaller of old and new; levelTime is truncated to
					// whole seconds.
					PlayerPrefs.SetString(levels[curDif][curLevel].difficulty + ""+levels[curDif][curLevel].number, 
					                      ""+ 
					                      (pastTime > (int)levelTime ? (int)levelTime : pastTime) + "," +
					                      (pastClicks > curTaps ? curTaps : pastClicks));
					
					PlayerPrefs.Save();
					
					// The saved pair is read back into the Level so the menus show the new best
					// straight away.
					pastTime = int.Parse(PlayerPrefs.GetString(levels[curDif][curLevel].difficulty + ""+levels[curDif][curLevel].number).Split(',')[0]);
					pastClicks = int.Parse(PlayerPrefs.GetString(levels[curDif][curLevel].difficulty + ""+levels[curDif][curLevel].number).Split(',')[1]);
					
					levels[curDif][curLevel].bestTime = pastTime;
					levels[curDif][curLevel].bestClicks = pastClicks;
					
					// Starting the animation makes the play code above return early until it hands
					// over to the next level.
					transitionMode = true;
					transitionTime = 0;
				}
			}
		} catch {}
	}

	/// <summary>
	/// Timers run on frame time. While the win animation runs only transitionTime moves, so level
	/// time, quit delay and hint blink pause.
	/// </summary>
	internal void Update()
	{
		if (transitionMode) {
			transitionTime += Time.deltaTime;
		} else {
			levelTime += Time.deltaTime;
			quitTime += Time.deltaTime;
			hintTime += Time.deltaTime;
		}
	}
}
