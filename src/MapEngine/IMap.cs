/*
 * Contract for a zoomable, scrollable map surface that owns int-keyed layers and raises pointer
 * and navigation events. Callers add layers by key and move the view with animated or continuous
 * zoom. They convert between absolute and container coordinates to find what lies under a point.
 * Tile imagery is set up through a loading method plus a matching source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cyvavio.MapEngine
{
    public interface IMap
    {
		event Action Loaded;

        event Action<Point> MouseMove;
		event Action<Point> Clicked;
		
		event Action ZoomStarted;
		event Action ZoomFinished;

		event Action ScrollStarted;
		event Action ScrollFinished;

		event Action<double> ScaleChanged;

		event Action Rearranged;

        event MouseButtonEventHandler MouseLeftButtonDown;
        event MouseButtonEventHandler MouseLeftButtonUp;
        event MouseEventHandler MouseLeave;

        double MaxScale
        { get; set; }
        double Scale
        { get; set; }
		double Width
		{ get; set; }
		double Height
		{ get; set; }

		double RootHeight
		{ get; }
		double RootWidth
		{ get; }

        Point Position
        { get; set; }
		Point FocusedPosition
		{ get; }
        bool IsFlat
        { get; }

		/// <summary>
		/// Settings and events default to null, so a layer can be added with just its key.
		/// </summary>
		void AddLayer(int key, LayerSettings settings = null, LayerEvents events = null);
		void RemoveLayer(int key);
		ReadOnlyDictionary<int, ILayer> Layers{ get;}

		void InitMap();

		/// <summary>
		/// The three overloads take a scale, a scale and a position, or only a position;
		/// ContinuousZoom follows the same pattern with an offset in place of a scale.
		/// </summary>
		void AnimatedZoom(double newMapScale);
		void AnimatedZoom(double newMapScale, Point newPosition);
		void AnimatedZoom(Point newPosition);
		void ContinuousZoom(double zoomOffset);
		void ContinuousZoom(double zoomOffset, Point newPosition);
		void ContinuousZoom(Point newPosition);
		void CenterMap();
		void RearrangeMap();

		/// <summary>
		/// Each Subscribe method has an Unsubscribe method that takes the same generic delegate, so
		/// a handler added under one T is removed under that same T.
		/// </summary>
		void SubscribeMouseDown<T>(Action<T> func);
		void SubscribeMouseEnter<T>(Action<T> func);
		void SubscribeMouseLeave<T>(Action<T> func);
		void SubscribeMouseUp<T>(Action<T> func);

		void UnsubscribeMouseDown<T>(Action<T> func);
		void UnsubscribeMouseEnter<T>(Action<T> func);
		void UnsubscribeMouseLeave<T>(Action<T> func);
		void UnsubscribeMouseUp<T>(Action<T> func);

		Point ConvertToAbsPosition(Point p);
		Point ConvertToContainerCoords(Point p, bool useMapContainer = false);
		bool PointVisibleOnScreen(Point point);
		List<UIElement> GetElementsUnderPoint(Point p);
		List<LayerObject> GetLayerObjectsUnderPoint(Point p);
		int GetPointPartIndex(Point p);

		#region tile loading methods

		/// <summary>
		/// Its None, Uri, Stream and Source values match TilesUri, TilesStreamDictionary and
		/// TilesSourceDictionary below.
		/// </summary>
		TilesLoadingMethod TilesLoadingMethod
		{
			get;
			set;
		}

		/// <summary>
		/// Keyed by Point, like TilesSourceDictionary, so both tile dictionaries use the same
		/// addressing.
		/// </summary>
		Dictionary<Point, System.IO.Stream> TilesStreamDictionary
		{
			get;
			set;
		}

		Dictionary<Point, ImageSource> TilesSourceDictionary
		{
			get;
			set;
		}

		Dictionary<string, int> TileVersions
		{
			get;
			set;
		}

		bool TilesVisible
		{ get; }

		string TilesUri
		{
			get;
			set;
		}

		Point TilesCount
		{
			get;
			set;
		}

		double TilesVisibilityLevel
		{
			get;
			set;
		}

		double TileWidth
		{ get; }

		double TileHeight
		{ get; }
		double TileOverlap
		{
			get;
			set;
		}

		void CleanUpLoadedTiles();
		void ReloadTiles();

		#endregion

		Point VisibleAreaSize
		{ get; }
		double VisibleHScrollSize
		{ get; }

		Boolean IsHitTestVisible
		{ get; set; }

		Boolean DisableScrolling
		{ get; set; }

		bool DisableZooming
		{ get;set;}

		/// <summary>
		/// Unlike most of the state here, IsLoaded has a public setter in addition to the Loaded
		/// event.
		/// </summary>
		bool IsLoaded
		{
			set;
			get;
		}

		Canvas MapContainer
		{
			get;
		}
	}
}
