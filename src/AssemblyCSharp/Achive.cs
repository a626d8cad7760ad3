/*
 * Describes one achievement: a star tier, a title and text, an unlocked flag, and an array of
 * target values indexed by the static type codes. The constructor zeroes the targets and then sets
 * up to four of them: points, one bonus type, one kill type and live minutes. A target of zero
 * means that stat is not required.
 */
using UnityEngine;

// Achives class
namespace AssemblyCSharp
{
	public class Achive
	{
		// 1 - bronze, 2 -silver 3 - gold
		public int starType = 1;
		public string name;
		public string description;
		public bool ready;
		
		// bonus
		public static int TYPE_BONUS_SPEED = 1;
		public static int TYPE_BONUS_MEDIC = 2;
		public static int TYPE_BONUS_BOMB = 3;
		
		// killed
		public static int TYPE_KILL_WORKER = 4;
		public static int TYPE_KILL_MANAGER = 5;
		public static int TYPE_KILL_SECRETARY = 6;
		public static int TYPE_KILL_BOSS = 7;
		public static int TYPE_KILL_SECURITY = 8;
		public static int TYPE_KILL_VIKING = 12;
		public static int TYPE_KILL_FIRED = 13;
		public static int TYPE_KILL_TOTAL = 9;
		
		public static int TYPE_GET_POINTS = 10;
		public static int TYPE_LIVE_TIME = 11;
		public int[] stats;
		
		public Achive (int starType, string name, string description, bool ready, int get_points, int bonus_type, int bonus_num, int live_minutes, int kill_type, int kill_num)
		{
			this.starType = starType;
			this.name = name;
			this.description = description;
			this.ready = ready;
			
			// Twelve slots hold codes 0 to 11, so any bonus_type or kill_type passed in must be
			// below 12.
			stats = new int[12];
			
			for ( int i = 1; i <= 11; i++ ) {
				stats[i] = 0;
			}
			
			stats[TYPE_GET_POINTS] = get_points;
			// A zero bonus_type or kill_type writes to index 0, which checks starting at 1 ignore,
			// so it adds no requirement.
			stats[bonus_type] = bonus_num;
			stats[kill_type] = kill_num;
			stats[TYPE_LIVE_TIME] = live_minutes;
			
		}
	}
}
