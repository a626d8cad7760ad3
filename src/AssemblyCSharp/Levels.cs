/*
 * Holds the progress of six unlockable levels and keeps it in a text file in the persistent data
 * folder, one "ready:stars:maxKilled:bestTime" line per level. The constructor builds the levels
 * with localized titles, then calls loadState, which overwrites their ready, stars, maxKilled and
 * bestTime values from the file. saveState writes the same fields back in the same order. Slot 0
 * of the level array is left empty, so file line n belongs to list[n+1].
 */
using UnityEngine;
using System.IO;
using System;

namespace AssemblyCSharp
{
	public class Levels
	{
		/// <summary>
		/// Seven slots: slot 0 stays null and slots 1 to 6 hold the levels, so every loop over it
		/// starts at 1.
		/// </summary>
		public Level[] list;
		public int[] scoreToOpenNext;
		private string levelsPath = Application.persistentDataPath + "/levels21.txt";

		public Levels ()
		{
			// The score a scene needs to open the next level, indexed by scene index minus 1; it rises
			// from 0 to 500.
			scoreToOpenNext = new int[36];
			scoreToOpenNext [0] = 0;
			scoreToOpenNext [1] = 50;
			scoreToOpenNext [2] = 70;
			scoreToOpenNext [3] = 80;
			scoreToOpenNext [4] = 100;
			scoreToOpenNext [5] = 110;
			scoreToOpenNext [6] = 120;
			scoreToOpenNext [7] = 130;
			scoreToOpenNext [8] = 150;
			scoreToOpenNext [9] = 160;
			scoreToOpenNext [10] = 170;
			scoreToOpenNext [11] = 180;
			scoreToOpenNext [12] = 195;
			scoreToOpenNext [13] = 215;
			scoreToOpenNext [14] = 220;
			scoreToOpenNext [15] = 230;
			scoreToOpenNext [16] = 240;
			scoreToOpenNext [17] = 250;
			scoreToOpenNext [18] = 270;
			scoreToOpenNext [19] = 285;
			scoreToOpenNext [20] = 300;
			scoreToOpenNext [21] = 310;
			scoreToOpenNext [22] = 320;
			scoreToOpenNext [23] = 340;
			scoreToOpenNext [24] = 355;
			scoreToOpenNext [25] = 365;
			scoreToOpenNext [26] = 380;
			scoreToOpenNext [27] = 405;
			scoreToOpenNext [28] = 420;
			scoreToOpenNext [29] = 430;
			scoreToOpenNext [30] = 435;
			scoreToOpenNext [31] = 440;
			scoreToOpenNext [32] = 450;
			scoreToOpenNext [33] = 470;
			scoreToOpenNext [34] = 485;
			scoreToOpenNext [35] = 500;

			int i = 1; //индекс 1 потому что уровень 1 будет открыт. не нужно его добавлять потом. 
			list = new Level[7]; //1 уровень открыт и остается 6 закрытых. lenth 6 +1 = 7


			// The eighth argument is in minutes; the Level constructor turns it into seconds, so 2
			// becomes 120 and 2.5f becomes 150.
			list [i++]= new Level (0, 2, 6, Loc.text ("level2title"), Loc.text ("level2text"), false, 0, 2, "city", "LEADERBOARD_ID_CITY");
			list [i++]= new Level (1, 7, 11, Loc.text ("level7title"), Loc.text ("level7text"), false, 0, 2.5f, "jungle", "LEADERBOARD_ID_JUNGLE");
			list [i++]= new Level (2, 12, 16, Loc.text ("level12title"), Loc.text ("level12text"), false, 0, 2.5f, "desert", "LEADERBOARD_ID_DESERT");
			list [i++]= new Level (3, 17, 21, Loc.text ("level17title"), Loc.text ("level17text"), false, 0, 2.5f, "graveyard", "LEADERBOARD_ID_GRAVEYARD");
			list [i++]= new Level (4, 22, 26, Loc.text ("level22title"), Loc.text ("level22text"), false, 0, 2.5f, "winter", "LEADERBOARD_ID_WINTER");
			list [i++]= new Level (5, 27, 31, Loc.text ("level27title"), Loc.text ("level27text"), false, 0, 3f, "vulcano", "LEADERBOARD_ID_VULCANO");


			// Must run after the array is filled, since loadState writes into list[1] to list[6].
			loadState ();
		}



		public void loadState ()
		{

			try {
				if (File.Exists (levelsPath)) {
					string[] levels = File.ReadAllLines (levelsPath);
					for (int i = 1; i < list.Length; i++) {
						int index = i - 1;
						// A missing line defaults to ":", which splits into two empty fields.
						// Ready becomes false and int.Parse on the empty stars field throws, so
						// the catch ends the loop and the later levels keep their constructor
						// values.
						string level = ":";
						if (index < levels.Length) {
							level = levels [index];
						}
						string[] data = level.Split (':');
						// Only the exact text "1" marks a level as open.
						if (data [0] == "1") {
							list [i].ready = true;
						} else {
							list [i].ready = false;
						}

						list [i].stars = int.Parse (data [1]);
						if (list [i].stars < 0) { //если он отрицательный
							list [i].stars = 0; //значит равен нулю
						}
						// Each line needs four colon-separated fields; a shorter line throws here
						// and, as above, stops loading the rest.
						list [i].maxKilled = int.Parse (data [2]);
						list [i].bestTime = int.Parse (data [3]);
					}
				}
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

		public void saveState ()
		{
			try {
				// Sized to list.Length, one more than the number of levels written, so its last
				// element is never assigned.
				string[] levels = new string[list.Length];
				for (int i = 1; i < list.Length; i++) {
					int index = i - 1;
					if (list [i].ready) {
						levels [index] = "1";
					} else {
						levels [index] = "0";
					}
					levels [index] += ":";
					// For example, a level that is open with 3 stars, 42 kills and time 95 becomes
					// "1:3:42:95", which loadState reads back field by field.
					levels [index] += list [i].stars.ToString ();
					levels [index] += ":";
					levels [index] += list [i].maxKilled.ToString ();
					levels [index] += ":";
					levels [index] += list [i].bestTime.ToString ();
				}

				File.WriteAllLines (levelsPath, levels);
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

	}
}
