using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Cyvavio
{
	public static class LocalizeExtensions
	{
		#region Fields

		private static readonly Regex partsRegex = new Regex(@"\[%(.*?)%\]");

		#endregion

		#region Properties

		/// <summary>
		/// The current language's texts, keyed by the English text. Empty until a language is
		/// loaded, so texts show as written.
		/// </summary>
		public static Dictionary<string, string> Texts { get; private set; }

		#endregion

		#region Ctor

		static LocalizeExtensions()
		{
			Texts = new Dictionary<string, string>();
		}

		#endregion

		#region Extensions

		/// <summary>
		/// The text in the current language, or the text itself when the table has no entry.
		/// </summary>
		public static string Localize(this string text)
		{
			string localized;
			if (text != null && Texts.TryGetValue(text, out localized))
				return localized;
			return text;
		}

		/// <summary>
		/// Localizes each part written as [%text%]; the markers are removed and the rest is kept.
		/// "[%Boost your SP for%] {0} [%ProtoCoins%]?" gives "Boost your SP for {0} ProtoCoins?".
		/// </summary>
		public static string LocalizeParts(this string text)
		{
			if (text == null)
				return null;
			return partsRegex.Replace(text, m => m.Groups[1].Value.Localize());
		}

		/// <summary>
		/// Converts a server time (UTC) to the local time. Times already marked local are kept.
		/// </summary>
		public static DateTime ConvertToLocalTime(this DateTime time)
		{
			if (time.Kind == DateTimeKind.Local)
				return time;
			return DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime();
		}

		#endregion
	}
}
