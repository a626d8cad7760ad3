/*
 * Builds 25 achievement definitions at indices 1 to 25 of list, tracks the player's running
 * counters, and saves the unlocked flags to a text file under the persistent data path. The
 * constructor fills the list and then calls loadState, so saved flags replace the false defaults.
 * incCurrentVal adds to a counter and, when canGetAchives is set, runs checkAchive. checkAchive
 * unlocks entries whose positive targets are all met and rewrites the file after each unlock. The
 * file has one line per list index: "1" for unlocked and "0" otherwise.
 */
using System.IO;
using System;
using UnityEngine;

// Achives class
namespace AssemblyCSharp
{
	public class Achivs
	{
		
		// file on device
		string achivsPath = Application.persistentDataPath+ "/achivs20.txt";

		// Allow get achives
		public bool canGetAchives = true;
		
		/// <summary>
		/// Uses slots 1 to 25; slot 0 stays null, so every loop over it starts at 1.
		/// </summary>
		public Achive[] list;
		
		// For marketing shop
		public static bool shopInited = false;
		
		/// <summary>
		/// Running totals indexed by the Achive type codes, sized 15 so codes up to 14 fit.
		/// checkAchive reads only indices 1 to 11, because Achive.stats has 12 slots.
		/// </summary>
		public int[] currentPlayerStats;

		public Achivs (bool initControl)
		{
			currentPlayerStats = new int[15];
			
			for ( int i = 1; i <= 14; i++ ) {
				currentPlayerStats[i] = 0;
			}
			
			// Starts at 1 so slot 0 stays empty.
			int c = 1;
			list = new Achive[26];
			
			// Each entry sets one target; for example, this one needs
			// currentPlayerStats[TYPE_KILL_TOTAL] to reach 10.
			list[c++] = new Achive(1, Loc.text("achive1title"), Loc.text("achive1text"), false, 0,0,0,0, Achive.TYPE_KILL_TOTAL, 10);
			list[c++] = new Achive(1, Loc.text("achive2title"), Loc.text("achive2text"), false, 0,0,0,0, Achive.TYPE_KILL_MANAGER, 20);
			list[c++] = new Achive(1, Loc.text("achive3title"), Loc.text("achive3text"), false, 0,Achive.TYPE_BONUS_SPEED, 5,0,0,0);
			list[c++] = new Achive(1, Loc.text("achive4title"), Loc.text("achive4text"), false, 0,Achive.TYPE_BONUS_MEDIC, 5,0,0,0);
			list[c++] = new Achive(1, Loc.text("achive5title"), Loc.text("achive5text"), false, 0,Achive.TYPE_BONUS_BOMB, 5,0,0,0);
			// The only target here comes from the live_minutes argument: stats[TYPE_LIVE_TIME] =
			// 5.
			list[c++] = new Achive(1, Loc.text("achive6title"), Loc.text("achive6text"), false, 0,0,0,5,0,0);
			list[c++] = new Achive(2, Loc.text("achive7title"), Loc.text("achive7text"), false, 0,0,0,15,0,0);
			list[c++] = new Achive(3, Loc.text("achive8title"), Loc.text("achive8text"), false, 0,0,0,25,0,0);
			list[c++] = new Achive(1, Loc.text("achive9title"), Loc.text("achive9text"), false, 0,0,0,0,Achive.TYPE_KILL_SECRETARY,20);
			list[c++] = new Achive(2, Loc.text("achive10title"), Loc.text("achive10text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,50);
			list[c++] = new Achive(3, Loc.text("achive11title"), Loc.text("achive11text"), false, 0,Achive.TYPE_BONUS_SPEED,15,0,0,0);
			list[c++] = new Achive(3, Loc.text("achive12title"), Loc.text("achive12text"), false, 0,Achive.TYPE_BONUS_MEDIC,15,0,0,0);
			list[c++] = new Achive(3, Loc.text("achive13title"), Loc.text("achive13text"), false, 0,Achive.TYPE_BONUS_BOMB,15,0,0,0);
			list[c++] = new Achive(1, Loc.text("achive14title"), Loc.text("achive14text"), false, 0,0,0,0,Achive.TYPE_KILL_BOSS,20);
			list[c++] = new Achive(1, Loc.text("achive15title"), Loc.text("achive15text"), false, 0,0,0,0,Achive.TYPE_KILL_SECURITY,20);
			list[c++] = new Achive(2, Loc.text("achive17title"), Loc.text("achive17text"), false, 0,0,0,0,Achive.TYPE_KILL_SECRETARY,40);
			list[c++] = new Achive(2, Loc.text("achive18title"), Loc.text("achive18text"), false, 0,0,0,0,Achive.TYPE_KILL_MANAGER,40);
			list[c++] = new Achive(2, Loc.text("achive19title"), Loc.text("achive19text"), false, 0,0,0,0,Achive.TYPE_KILL_BOSS,40);
			list[c++] = new Achive(3, Loc.text("achive20title"), Loc.text("achive20text"), false, 0,0,0,0,Achive.TYPE_KILL_SECURITY,40);
			list[c++] = new Achive(3, Loc.text("achive21title"), Loc.text("achive21text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,50);
			list[c++] = new Achive(1, Loc.text("achive22title"), Loc.text("achive22text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,70);
			list[c++] = new Achive(2, Loc.text("achive23title"), Loc.text("achive23text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,100);
			list[c++] = new Achive(2, Loc.text("achive24title"), Loc.text("achive24text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,200);
			list[c++] = new Achive(3, Loc.text("achive25title"), Loc.text("achive25text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,300);
			list[c++] = new Achive(3, Loc.text("achive16title"), Loc.text("achive16text"), false, 0,0,0,0,Achive.TYPE_KILL_TOTAL,400);
			
			// Runs after the list exists so that saved flags have entries to land on.
			loadState();
			
			if ( initControl ) {
			}
		}
		
		/// <summary>
		/// type must be an index from 0 to 14. For example, ten calls of
		/// incCurrentVal(Achive.TYPE_KILL_TOTAL, 1) bring counter 9 to 10, which unlocks the first
		/// entry.
		/// </summary>
		public void incCurrentVal(int type, int val) {
			currentPlayerStats[type] += val;		
			
			if ( canGetAchives ) checkAchive();			
			
		}
		
		/// <summary>
		/// An entry unlocks when, for every j from 1 to 11, its target is zero or less or the
		/// player's counter has reached it. Entries already unlocked are skipped. saveState runs
		/// once for each new unlock, so several unlocks in one call write the file several times.
		/// </summary>
		public void checkAchive() {
			for ( int i = 1; i < list.Length; i++ ) {
				if ( !list[i].ready ) {
					
					bool allReady = true;
					
					for ( int j = 1; j < list[i].stats.Length; j++ ) {
						if (
							currentPlayerStats[j] < list[i].stats[j] &&
							list[i].stats[j] > 0
						) {
							allReady = false;
						}
					}
					
					if ( allReady ) {
						list[i].ready = true;
						saveState();
					}
				}
			}
		}
		
		/// <summary>
		/// Lines match list entries by index, and only "1" changes a flag, so loading can set flags
		/// but never clears them. A file with fewer than 26 lines makes lines[k] throw; the catch
		/// logs it and keeps the flags read so far.
		/// </summary>
		public void loadState() {
			try {
				if ( File.Exists(achivsPath) ) {
					string[] lines = File.ReadAllLines(achivsPath);

					for ( int k = 1; k < list.Length; k++ ) {
						string isReady = lines[k];

						if ( isReady == "1" ) {
							list[k].ready = true;
						}
					}
				}	
			}catch(System.Exception ex) {
		    	Debug.Log(ex);
		  	}
		}
		
		/// <summary>
		/// Writes every flag each time, so the file always matches the whole list. Any exception is
		/// logged and the save is dropped.
		/// </summary>
		public void saveState() {
			try {
				// Slot 0 stays null, so the first line of the file is blank and line k still lines
				// up with list[k].
				string[] lines = new string[list.Length];

				for ( int k = 1; k < list.Length; k++ ) {
					if ( list[k].ready ) {
						lines[k] = "1";
					} else {
						lines[k] = "0";
					}
				}

				// save to Documents
				File.WriteAllLines(achivsPath, lines);
			}catch(System.Exception ex) {
		    	Debug.Log(ex);
		  	}
		}
	}
}
