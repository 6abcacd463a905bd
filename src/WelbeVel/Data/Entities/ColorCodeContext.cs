/*
 * Stores ColorCode objects behind the generic Context interface, casting each object argument back
 * to ColorCode. Lookups by ColorID fall back to an entry made by the color code factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// Context for colorcodes. It has functionality to manipulate colorcode lists.
	/// </summary>
	public class ColorCodeContext : Context
	{
		private readonly List<ColorCode> _colorCodes;
		private readonly IColorCodeFactory _factory;
		
		public ColorCodeContext (IColorCodeFactory factory)
		{
			_colorCodes = new List<ColorCode>();
			_factory = factory;
		}

		public ColorCodeContext (List<ColorCode> colorCodes, IColorCodeFactory factory)
		{
			if (colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}
			// The caller's list is kept by reference, not copied, so later changes show on both
			// sides.
			_colorCodes = colorCodes;
			_factory = factory;
		}

		public override void Add (object objectToAdd)
		{
			// The base call runs before the type check, so a non-ColorCode argument reaches the
			// base class before this throws.
			base.Add(objectToAdd);

			if (_colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}
			ColorCode colorCode = objectToAdd as ColorCode;
			if (colorCode == null)
			{
				throw new NullReferenceException("colorcode");
			}
			_colorCodes.Add(colorCode);
		}

		public override void Delete (object objectToDelete)
		{
			base.Delete(objectToDelete);

			if (_colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}
			ColorCode colorCode = objectToDelete as ColorCode;
			if (colorCode == null)
			{
				throw new NullReferenceException("colorcode");
			}
			// ColorCode does not override Equals, so only that same instance is removed; an absent
			// one is ignored.
			_colorCodes.Remove(colorCode);
		}

		public override void DeleteAll ()
		{
			if (_colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}
			_colorCodes.Clear();
		}

		public override object Get (string name)
		{
			if (_colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}

			ColorCode colorCode = null;
			
			// The loop never breaks, so with duplicate IDs the last match wins; an entry whose
			// ColorID is null throws here.
			foreach(ColorCode cc in _colorCodes)
			{
				if (cc.ColorID.Equals(name))
				{
					colorCode = cc;
				}
			}
            if (colorCode == null) {
                Debug.LogWarning("The ColorCode is null, so I return a empty one.");
                // The fallback is returned but not added to the list.
                colorCode = _factory.GetColorCode();
            }
			return colorCode;
		}

		public override object[] GetAll ()
		{
			if (_colorCodes == null)
			{
				throw new ArgumentNullException("colorcodes");
			}
			return _colorCodes.ToArray();
		}
	}
}
