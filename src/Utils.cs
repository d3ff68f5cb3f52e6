using System.Globalization;
using System.Windows.Media;

namespace Cyvavio
{
	public static class Utils
	{
		#region Colors

		/// <summary>
		/// Reads a colour written as "#AARRGGBB" or "#RRGGBB" (the '#' is optional). Six digits
		/// give an opaque colour. With useAlpha false the alpha digits are ignored and the colour
		/// is always opaque.
		/// </summary>
		public static Color HexToColor(this string hex, bool useAlpha = true)
		{
			string digits = hex.Trim().TrimStart('#');
			byte a = 255;
			if (digits.Length == 8)
			{
				if (useAlpha)
					a = ParseByte(digits, 0);
				digits = digits.Substring(2);
			}

			return Color.FromArgb(a, ParseByte(digits, 0), ParseByte(digits, 2), ParseByte(digits, 4));
		}

		private static byte ParseByte(string digits, int index)
		{
			return byte.Parse(digits.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
