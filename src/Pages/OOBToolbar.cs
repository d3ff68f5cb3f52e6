using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace Cyvavio.Pages
{
	/// <summary>
	/// Opens pages of the game's web site: "paystation" (adding ProtoCoins) and "user" (a user's
	/// profile, with the user's id).
	/// </summary>
	public class OOBToolbar : UserControl
	{
		#region Public

		/// <summary>
		/// Opens {SiteAddress}{page}, or {SiteAddress}{page}/{arg} when an argument is given, in a
		/// new browser window so the game keeps running.
		/// </summary>
		public void Navigate(string page, object arg)
		{
			string url = GameConfig.SiteAddress + page;
			if (arg != null)
				url += "/" + Uri.EscapeDataString(arg.ToString());

			HtmlPage.Window.Navigate(new Uri(url, UriKind.Absolute), "_blank");
		}

		#endregion
	}
}
