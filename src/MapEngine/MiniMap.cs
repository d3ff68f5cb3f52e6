using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// A small picture of the whole map (Image, stretched over the mini map's Width and Height)
	/// with markers at map points and a rectangle round the part of the map on the screen. On a
	/// map that wraps around, the rectangle's part past the right edge shows at the left edge.
	/// A click centres the map on the point clicked.
	/// </summary>
	public class MiniMap : UserControl, IMiniMap
	{
		#region Fields

		private readonly Canvas root;
		private readonly System.Windows.Controls.Image image;
		private readonly Canvas markersContainer;
		private readonly Rectangle visibleArea;
		private readonly Rectangle visibleAreaWrapped;
		private readonly Dictionary<string, FrameworkElement> markers = new Dictionary<string, FrameworkElement>();
		private readonly Dictionary<string, Point> markerPositions = new Dictionary<string, Point>();

		private IMap map;

		#endregion

		#region Properties

		public ImageSource Image
		{
			get { return image.Source; }
			set { image.Source = value; }
		}

		#endregion

		#region Initialization

		public MiniMap()
		{
			// The size it has unless its container gives another.
			Width = 200;
			Height = 100;

			image = new System.Windows.Controls.Image() { Stretch = Stretch.Fill };
			markersContainer = new Canvas();
			visibleArea = new Rectangle() { Stroke = new SolidColorBrush(Colors.White), StrokeThickness = 1, IsHitTestVisible = false };
			visibleAreaWrapped = new Rectangle() { Stroke = new SolidColorBrush(Colors.White), StrokeThickness = 1, IsHitTestVisible = false, Visibility = Visibility.Collapsed };

			root = new Canvas();
			root.Children.Add(image);
			root.Children.Add(markersContainer);
			root.Children.Add(visibleArea);
			root.Children.Add(visibleAreaWrapped);
			Content = root;

			SizeChanged += (s, e) => arrange();
			MouseLeftButtonDown += miniMap_MouseLeftButtonDown;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Follows the map's view from now on (null: follows none).
		/// </summary>
		public void SetMap(IMap map)
		{
			detachMap();
			this.map = map;

			if (map != null)
			{
				map.ScaleChanged += map_ScaleChanged;
				map.ScrollFinished += map_ViewChanged;
				map.ZoomFinished += map_ViewChanged;
				map.Rearranged += map_ViewChanged;

				MapBase mapBase = map as MapBase;
				if (mapBase != null)
					mapBase.ViewChanged += map_ViewChanged;
			}

			arrange();
		}

		/// <summary>
		/// Puts the marker at the map point, centred on it when it has a size. A marker already under
		/// the key is replaced.
		/// </summary>
		public void AddMarker(FrameworkElement marker, string key, Point position)
		{
			RemoveMarker(key);

			markers.Add(key, marker);
			markerPositions.Add(key, position);
			markersContainer.Children.Add(marker);
			placeMarker(key);
		}

		public void MoveMarker(string key, Point position)
		{
			if (!markers.ContainsKey(key))
				return;

			markerPositions[key] = position;
			placeMarker(key);
		}

		public void RemoveMarker(string key)
		{
			FrameworkElement marker;

			if (!markers.TryGetValue(key, out marker))
				return;

			markersContainer.Children.Remove(marker);
			markers.Remove(key);
			markerPositions.Remove(key);
		}

		public void RemoveAllMarkers()
		{
			markersContainer.Children.Clear();
			markers.Clear();
			markerPositions.Clear();
		}

		/// <summary>
		/// Lets go of the map, the markers and the image.
		/// </summary>
		public void Dispose()
		{
			SetMap(null);
			RemoveAllMarkers();
			Image = null;
		}

		/// <summary>
		/// Map point to mini map point.
		/// </summary>
		public Point ToMiniMap(Point mapPoint)
		{
			if (map == null)
				return mapPoint;

			return new Point(mapPoint.X * ActualWidth / map.Width, mapPoint.Y * ActualHeight / map.Height);
		}

		/// <summary>
		/// Mini map point to map point.
		/// </summary>
		public Point ToMap(Point miniMapPoint)
		{
			if (map == null || ActualWidth == 0 || ActualHeight == 0)
				return miniMapPoint;

			return new Point(miniMapPoint.X * map.Width / ActualWidth, miniMapPoint.Y * map.Height / ActualHeight);
		}

		private void detachMap()
		{
			if (map == null)
				return;

			map.ScaleChanged -= map_ScaleChanged;
			map.ScrollFinished -= map_ViewChanged;
			map.ZoomFinished -= map_ViewChanged;
			map.Rearranged -= map_ViewChanged;

			MapBase mapBase = map as MapBase;
			if (mapBase != null)
				mapBase.ViewChanged -= map_ViewChanged;
		}

		private void arrange()
		{
			image.Width = ActualWidth;
			image.Height = ActualHeight;

			foreach (string key in markers.Keys)
				placeMarker(key);

			updateVisibleArea();
		}

		private void placeMarker(string key)
		{
			FrameworkElement marker = markers[key];
			Point p = ToMiniMap(markerPositions[key]);

			Canvas.SetLeft(marker, p.X - marker.ActualWidth / 2);
			Canvas.SetTop(marker, p.Y - marker.ActualHeight / 2);
		}

		private void updateVisibleArea()
		{
			if (map == null)
			{
				visibleArea.Visibility = visibleAreaWrapped.Visibility = Visibility.Collapsed;
				return;
			}

			Point topLeft = ToMiniMap(map.Position);
			Point size = ToMiniMap(map.VisibleAreaSize);

			double beyond = map.IsFlat ? 0 : topLeft.X + size.X - ActualWidth;

			visibleArea.Visibility = Visibility.Visible;
			visibleArea.Width = Math.Max(0, size.X - Math.Max(0, beyond));
			visibleArea.Height = size.Y;
			Canvas.SetLeft(visibleArea, topLeft.X);
			Canvas.SetTop(visibleArea, topLeft.Y);

			visibleAreaWrapped.Visibility = beyond > 0 ? Visibility.Visible : Visibility.Collapsed;
			visibleAreaWrapped.Width = Math.Max(0, beyond);
			visibleAreaWrapped.Height = size.Y;
			Canvas.SetLeft(visibleAreaWrapped, 0);
			Canvas.SetTop(visibleAreaWrapped, topLeft.Y);
		}

		#endregion

		#region Event handlers

		private void map_ScaleChanged(double scale)
		{
			updateVisibleArea();
		}

		private void map_ViewChanged()
		{
			updateVisibleArea();
		}

		private void miniMap_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (map != null)
				map.AnimatedZoom(ToMap(e.GetPosition(this)));
		}

		#endregion
	}
}
