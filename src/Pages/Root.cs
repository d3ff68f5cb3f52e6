using System;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Model;

namespace Cyvavio.Pages
{
	/// <summary>
	/// The root visual: the current screen, the open dialogs above it, the toolbar, and the
	/// hidden containers for music and for exporting map outlines.
	/// </summary>
	public class Root : UserControl
	{
		#region Properties

		/// <summary>
		/// Holds the playing music track.
		/// </summary>
		public Panel MusicContainer { get; private set; }

		/// <summary>
		/// Holds map outlines while they are rendered for export; never seen.
		/// </summary>
		public Canvas PathsExportContainer { get; private set; }

		/// <summary>
		/// Where the current screen shows.
		/// </summary>
		public Grid ScreenContainer { get; private set; }

		/// <summary>
		/// Open dialogs and popups, above the screen.
		/// </summary>
		public Grid DialogContainer { get; private set; }

		public OOBToolbar OOBToolbar { get; private set; }

		#endregion

		#region Ctor

		public Root()
		{
			ModelLocator.GetInstance().Root = this;

			MusicContainer = new Canvas();
			PathsExportContainer = new Canvas { Opacity = 0, IsHitTestVisible = false };
			ScreenContainer = new Grid();
			DialogContainer = new Grid();
			OOBToolbar = new OOBToolbar { VerticalAlignment = VerticalAlignment.Top };

			// Later children draw above earlier ones.
			Grid layoutRoot = new Grid();
			layoutRoot.Children.Add(MusicContainer);
			layoutRoot.Children.Add(PathsExportContainer);
			layoutRoot.Children.Add(ScreenContainer);
			layoutRoot.Children.Add(OOBToolbar);
			layoutRoot.Children.Add(DialogContainer);
			Content = layoutRoot;

			Loaded += Root_Loaded;
		}

		#endregion

		#region Event handlers

		private void Root_Loaded(object sender, RoutedEventArgs e)
		{
			// Once the app shows, it connects and signs in.
			Loaded -= Root_Loaded;
			ModelLocator.GetInstance().Proxy.Connect();
		}

		#endregion
	}
}
