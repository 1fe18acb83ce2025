using System;
using System.Drawing;

namespace IxveMex.UtilityLibrary.General
{
	/// <summary>
	/// Lighter and darker shades of a colour.
	/// </summary>
	public class ColorUtil
	{
		/// <summary>
		/// Moves each channel of c percent of the way towards white (0..100).
		/// </summary>
		public static Color LightColor( Color c, int percent )
		{
			return Color.FromArgb( c.A,
				c.R + ( 255 - c.R ) * Clamp( percent ) / 100,
				c.G + ( 255 - c.G ) * Clamp( percent ) / 100,
				c.B + ( 255 - c.B ) * Clamp( percent ) / 100 );
		}

		/// <summary>
		/// Moves each channel of c percent of the way towards black (0..100).
		/// </summary>
		public static Color DarkColor( Color c, int percent )
		{
			return Color.FromArgb( c.A,
				c.R - c.R * Clamp( percent ) / 100,
				c.G - c.G * Clamp( percent ) / 100,
				c.B - c.B * Clamp( percent ) / 100 );
		}

		private static int Clamp( int percent )
		{
			return Math.Max( 0, Math.Min( 100, percent ) );
		}
	}
}
