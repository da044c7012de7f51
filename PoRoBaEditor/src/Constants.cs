using System;

namespace PoRoBaEditor
{
	/// <summary>
	/// Editor-wide values. Those that end up in the exported files agree with the game's
	/// Constants: VERSION_NUMBER, SKIN_VERSION_NUMBER, the 24-pixel tiles, the 30-pixel detail
	/// images and magenta as the transparent colour.
	/// </summary>
	public class Constants
	{
		public static byte		VERSION_NUMBER			= 27;
		public static byte		SKIN_VERSION_NUMBER		= 2;

		public const int		TILE_SIZE				= 24;
		public static int		DETAIL_PIXELS_H			= 30;
		public static int		DETAIL_PIXELS_V			= 30;

		/// <summary>
		/// false exports 565 coding, the game's own screen coding.
		/// </summary>
		public static bool		CODING_555				= false;
		/// <summary>
		/// Magenta in both codings; the game keys transparency on 0xF81F.
		/// </summary>
		public static ushort	TRANSPARENT_COLOR_565	= 0xF81F;
		public static ushort	TRANSPARENT_COLOR_555	= 0x7C1F;
		/// <summary>
		/// A pixel whose alpha is below this is exported as the transparent colour; the game
		/// does the same with an alpha at or below 230.
		/// </summary>
		public static byte		TRANSPARENCY_THRESHOLD	= 231;

		/// <summary>
		/// Milliseconds each frame of a preview animation is shown.
		/// </summary>
		public static int		ANIMATION_DELAY			= 50;
		public static int		MAX_UNDOS				= 20;

		/// <summary>
		/// Names of the attack types in the game's order: blunt, sharp, elemental, magic.
		/// </summary>
		public static string atmIndexToString(byte index)
		{
			return new string[] { "blunt", "sharp", "elemental", "magic" }[index];
		}
	}
}
