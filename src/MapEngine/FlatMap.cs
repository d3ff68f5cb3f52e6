using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// A map on one surface that does not wrap around: a background (one image, or parts side by
	/// side), tiles above it and the overlay (outlines) above them, all the map's size.
	/// </summary>
	public class FlatMap : MapBase
	{
		private readonly List<Image> backgroundParts = new List<Image>();
		private Canvas backgroundContainer;
		private Canvas tilesContainer;
		private Canvas overlayContainer;

		/// <summary>
		/// Holds the background: its Background brush, or the images SetBackgroundParts gives.
		/// </summary>
		public Canvas BackgroundContainer
		{
			get { return backgroundContainer; }
		}

		/// <summary>
		/// Holds what is drawn over the background, such as the outline canvas.
		/// </summary>
		public Panel OverlayContainer
		{
			get { return overlayContainer; }
		}

		public override bool IsFlat
		{
			get { return true; }
		}

		protected override int Periods
		{
			get { return 1; }
		}

		/// <summary>
		/// Builds the surface (a new one each time) and marks the map loaded.
		/// </summary>
		public void Load()
		{
			CleanUpLoadedTiles();
			backgroundParts.Clear();
			ContentContainer.Children.Clear();

			backgroundContainer = new Canvas();
			tilesContainer = new Canvas();
			overlayContainer = new Canvas();

			ContentContainer.Children.Add(backgroundContainer);
			ContentContainer.Children.Add(tilesContainer);
			ContentContainer.Children.Add(overlayContainer);

			IsLoaded = true;
			RearrangeMap();
		}

		/// <summary>
		/// One image stretched over the whole map.
		/// </summary>
		public void SetBackground(ImageSource source)
		{
			ClearBackground();
			backgroundContainer.Background = new ImageBrush() { ImageSource = source, Stretch = Stretch.Fill };
		}

		/// <summary>
		/// Images side by side over the map's width, as a horizontal stack would place them: each
		/// image's right margin moves the next one (a negative margin makes them overlap), and the
		/// widths are shared so that the row fills the map.
		/// </summary>
		public void SetBackgroundParts(List<Image> parts)
		{
			ClearBackground();

			foreach (Image part in parts)
			{
				backgroundParts.Add(part);
				backgroundContainer.Children.Add(part);
			}

			arrangeBackgroundParts(((IMap)this).Width, ((IMap)this).Height);
		}

		public void ClearBackground()
		{
			backgroundContainer.Children.Clear();
			backgroundContainer.Background = null;
			backgroundParts.Clear();
		}

		protected override void LoadContent()
		{
			Load();
		}

		protected override void ArrangeContent(double width, double height)
		{
			if (backgroundContainer == null)
				return;

			foreach (Canvas container in new[] { backgroundContainer, tilesContainer, overlayContainer })
			{
				container.Width = width;
				container.Height = height;
			}

			arrangeBackgroundParts(width, height);
		}

		protected override Canvas GetTilesContainer(double containerX, out double offsetX)
		{
			offsetX = 0;
			return tilesContainer;
		}

		private void arrangeBackgroundParts(double width, double height)
		{
			if (backgroundParts.Count == 0)
				return;

			double partWidth = (width - backgroundParts.Sum(p => p.Margin.Left + p.Margin.Right)) / backgroundParts.Count;
			double x = 0;

			foreach (Image part in backgroundParts)
			{
				part.Width = partWidth;
				part.Height = height;
				Canvas.SetLeft(part, x);
				Canvas.SetTop(part, 0);
				x += part.Margin.Left + partWidth + part.Margin.Right;
			}
		}
	}
}
