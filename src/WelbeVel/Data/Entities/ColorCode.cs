/*
 * Serializable pair of a color identifier and a hex string, which GetColor turns into a Unity
 * Color.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// Contains contextdata with hex values to set colors for the game;
	/// </summary>
	[Serializable]
	public class ColorCode
	{
		public string ColorID;
		public string HexValue;

		public ColorCode()
		{
		}

		public Color GetColor()
		{
			// An empty HexValue returns this default, with all channels zero.
			Color color = new Color();
			if (HexValue != string.Empty)
			{
				Color.TryParseHexString(HexValue, out color);
			}
			return color;
		}
	}
}
