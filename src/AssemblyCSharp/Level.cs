using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Plain data record for one level; stars, maxKilled and bestTime are persisted by Levels.
	/// </summary>
	public class Level
	{	
		public int id;
		public int coreId; //номер в основном спец массиве
		public int toId; //id уровня, на который открывает этот уровень

		public string name;
		public string description;
		public bool ready;
		public int stars; //колличество набраных звезд. сохраняем в файл
		public int maxKilled; //сохраняем в файл
		public int bestTime; //сохраняем в файл

		public string level_type;
		public float timeLimit;
		public string scoreTable = string.Empty;


		public Level (int coreId, int id, int toId, string name, string description, bool ready, int stars, float timeLimit, string level_type, string scoreTable)
		{
			this.id = id;
			this.coreId = coreId;
			this.toId = toId;

			this.name = name;
			this.description = description;
			this.ready = ready;
			this.stars = stars;
			// Input is in minutes; 2.5 becomes 150 seconds.
			this.timeLimit = timeLimit * 60; //преобразовываем в сек
			this.level_type = level_type;
			this.scoreTable = scoreTable;
		}
	}
}
