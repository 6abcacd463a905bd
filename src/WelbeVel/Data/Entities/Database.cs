/*
 * Root object of the bundled data file, holding the minigame and color code arrays.
 */
using System;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// This class will hold the serialized minigames as well as the color codes.
	/// </summary>
	[Serializable]
	public class Database
	{
		public MiniGame[] MiniGames;
		public ColorCode[] ColorCodes;
	}
}
