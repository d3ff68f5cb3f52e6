using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// A part of the world map as the game uses it: a background image filling the part, the
	/// canvas of country outlines loaded for it, and the outline of its no-go zone.
	/// </summary>
	public class AWMapPart : MapEngine.MapPart
	{
		#region Fields (1)

		private Canvas pathContainer;

		#endregion

		#region Initialization (1)

		public AWMapPart()
		{
			// The image is the part's first child, so tiles and outlines draw above it.
			BackgroundImage = new Image { Stretch = Stretch.Fill };
			Children.Add(BackgroundImage);

			SizeChanged += (s, e) =>
			{
				BackgroundImage.Width = ActualWidth;
				BackgroundImage.Height = ActualHeight;
			};
		}

		#endregion

		#region Properties (3)

		public Image BackgroundImage { get; private set; }

		/// <summary>
		/// The canvas of outlines (a child of the part) while a map is loaded. The no-go zone is
		/// one of these outlines, so it goes when they are replaced.
		/// </summary>
		public Canvas PathContainer
		{
			get { return pathContainer; }
			set
			{
				pathContainer = value;
				NoGoZone = null;
			}
		}

		/// <summary>
		/// The outline tagged "nogo" among this part's outlines, if any.
		/// </summary>
		public Path NoGoZone { get; set; }

		#endregion
	}
}
