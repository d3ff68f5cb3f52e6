using System.Collections.Generic;
using System.Globalization;
using Cyvavio.Service;

namespace Cyvavio
{
	/// <summary>
	/// Settings of the running app: the sign-in values the page passes in, the map options and the
	/// addresses of the game's service, content and web site (settings, pointing at this machine
	/// by default).
	/// </summary>
	public static class GameConfig
	{
		#region Fields

		/// <summary>
		/// The language of the hosting page. A field, because App passes it to int.TryParse as out.
		/// </summary>
		public static int PageLanguageId;

		// One address pattern per content kind, relative to ContentAddress and filled with the
		// caller's arguments.
		private static readonly Dictionary<ContentName, string> contentPatterns = new Dictionary<ContentName, string>
		{
			{ ContentName.Map, "maps/{0}/" },
			{ ContentName.FlatMap, "maps/{0}/" },
			{ ContentName.MapBackground, "maps/{0}/" },
			{ ContentName.MapVersions, "maps/{0}/{1}/" },
			{ ContentName.Sounds, "sounds/" },
			{ ContentName.Avatar, "avatars/{0}/{1}.jpg" }
		};

		#endregion

		#region Properties

		public static string Login { get; set; }

		public static string Hash { get; set; }

		public static string KGameAuthToken { get; set; }

		/// <summary>
		/// True when the current map is drawn flat (flat maps and the editor).
		/// </summary>
		public static bool IsFlatMap { get; set; }

		/// <summary>
		/// Whether maps load their background images.
		/// </summary>
		public static bool LoadMapBackground { get; set; }

		/// <summary>
		/// Address of the game's duplex service endpoint.
		/// </summary>
		public static string ServiceAddress { get; set; }

		/// <summary>
		/// Base address of the content files (maps, sounds, avatars); ends with a slash.
		/// </summary>
		public static string ContentAddress { get; set; }

		/// <summary>
		/// Base address of the game's web site (pay station, user profiles); ends with a slash.
		/// </summary>
		public static string SiteAddress { get; set; }

		#endregion

		#region Ctor

		static GameConfig()
		{
			LoadMapBackground = true;
			ServiceAddress = "http://localhost:4502/DuplexService";
			ContentAddress = "http://localhost:4503/content/";
			SiteAddress = "http://localhost:4503/";
		}

		#endregion

		#region Public

		/// <summary>
		/// The address of a content item: maps/{mapId}/ for Map, FlatMap and MapBackground,
		/// maps/{mapId}/{version}/ for MapVersions, sounds/ for Sounds and
		/// avatars/{first digit}/{userId}.jpg for Avatar, under ContentAddress.
		/// </summary>
		public static string GetContentUrlString(ContentName name, params object[] args)
		{
			return ContentAddress + string.Format(CultureInfo.InvariantCulture, contentPatterns[name], args);
		}

		#endregion
	}
}
