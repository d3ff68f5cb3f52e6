using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// What Map and FlatMap share: the view (scale and position), zoom, scroll by mouse drag,
	/// layers, mouse subscriptions, coordinates and tiles.
	/// Coordinates: map (absolute) points run from 0 to Width and 0 to Height; screen points are
	/// relative to this control, whose size (or its nearest sized ancestor's, or the plug-in's) is
	/// the visible area; container points are in MapContainer, which holds Periods copies of the
	/// map side by side (two on a map that wraps around) and is scaled by Scale and moved so that
	/// Position, the map point at the top-left corner of the screen, shows there.
	/// </summary>
	public abstract class MapBase : UserControl, IMap
	{
		private static readonly TimeSpan ZoomDuration = TimeSpan.FromMilliseconds(400);

		/// <summary>
		/// How far (in screen pixels) the mouse moves with the button down before a drag scrolls.
		/// </summary>
		private const double DragThreshold = 3;

		private class MouseSubscription
		{
			public Type Type;
			public Delegate Handler;
			public Action<LayerObject> Invoke;
		}

		#region Fields

		private readonly Canvas root;
		private readonly Canvas mapContainer;
		private readonly Canvas contentContainer;
		private readonly Canvas layersContainer;
		private readonly ScaleTransform scaleTransform = new ScaleTransform();
		private readonly TranslateTransform translateTransform = new TranslateTransform();

		private readonly Dictionary<int, ILayer> layers = new Dictionary<int, ILayer>();
		private readonly ReadOnlyDictionary<int, ILayer> readOnlyLayers;
		private readonly Dictionary<Layer, Canvas[]> layerContainers = new Dictionary<Layer, Canvas[]>();
		private readonly Dictionary<LayerMouseAction, List<MouseSubscription>> subscriptions = new Dictionary<LayerMouseAction, List<MouseSubscription>>();
		private readonly Dictionary<Point, Image> loadedTiles = new Dictionary<Point, Image>();

		private double mapWidth = 1;
		private double mapHeight = 1;
		private double scale = 1;
		private double maxScale = 1;
		private const double minScale = 0.05;
		private Point position;
		private double tilesVisibilityLevel;

		private Storyboard zoomStoryboard;
		private bool mouseIsDown;
		private bool scrolling;
		private Point dragStart;
		private Point dragStartPosition;
		private LayerObject hovered;

		#endregion

		#region Events

		private event Action loaded;
		private event Action<Point> mouseMove;

		event Action IMap.Loaded
		{
			add { loaded += value; }
			remove { loaded -= value; }
		}

		/// <summary>
		/// The map point under the mouse, on each move over the map.
		/// </summary>
		event Action<Point> IMap.MouseMove
		{
			add { mouseMove += value; }
			remove { mouseMove -= value; }
		}

		/// <summary>
		/// The map point clicked: the left button went down and up on the map without a drag.
		/// </summary>
		public event Action<Point> Clicked;

		public event Action ZoomStarted;
		public event Action ZoomFinished;
		public event Action ScrollStarted;
		public event Action ScrollFinished;
		public event Action<double> ScaleChanged;
		public event Action Rearranged;

		/// <summary>
		/// Raised whenever the scale or the position changes (the mini map follows it).
		/// </summary>
		public event Action ViewChanged;

		#endregion

		#region Initialization

		protected MapBase()
		{
			readOnlyLayers = new ReadOnlyDictionary<int, ILayer>(layers);

			foreach (LayerMouseAction action in Enum.GetValues(typeof(LayerMouseAction)))
				subscriptions.Add(action, new List<MouseSubscription>());

			contentContainer = new Canvas();
			layersContainer = new Canvas();

			TransformGroup transform = new TransformGroup();
			transform.Children.Add(scaleTransform);
			transform.Children.Add(translateTransform);

			mapContainer = new Canvas() { RenderTransform = transform };
			mapContainer.Children.Add(contentContainer);
			mapContainer.Children.Add(layersContainer);

			root = new Canvas();
			root.Children.Add(mapContainer);
			Content = root;

			MouseLeftButtonDown += map_MouseLeftButtonDown;
			MouseLeftButtonUp += map_MouseLeftButtonUp;
			MouseMove += map_MouseMove;
			MouseLeave += map_MouseLeave;
		}

		#endregion

		#region Abstract

		public abstract bool IsFlat
		{ get; }

		/// <summary>
		/// How many copies of the map MapContainer holds side by side: 2 for a map that wraps
		/// around, 1 for a flat one.
		/// </summary>
		protected abstract int Periods
		{ get; }

		/// <summary>
		/// Builds the map's surface when InitMap finds it not loaded.
		/// </summary>
		protected abstract void LoadContent();

		/// <summary>
		/// Lays out the surface in ContentContainer for the map size.
		/// </summary>
		protected abstract void ArrangeContent(double width, double height);

		/// <summary>
		/// The canvas a tile at container x goes into, and that canvas's x in MapContainer.
		/// </summary>
		protected abstract Canvas GetTilesContainer(double containerX, out double offsetX);

		/// <summary>
		/// The index of the part at container x.
		/// </summary>
		protected virtual int GetPartIndex(double containerX)
		{
			return 0;
		}

		/// <summary>
		/// The canvas that holds the map's surface (parts, or background and overlay), below the
		/// layers.
		/// </summary>
		protected Canvas ContentContainer
		{
			get { return contentContainer; }
		}

		private bool isWrapped
		{
			get { return Periods > 1; }
		}

		#endregion

		#region Size and view

		double IMap.Width
		{
			get { return mapWidth; }
			set
			{
				if (mapWidth == value)
					return;

				mapWidth = value;
				CleanUpLoadedTiles();
				arrange();
			}
		}

		double IMap.Height
		{
			get { return mapHeight; }
			set
			{
				if (mapHeight == value)
					return;

				mapHeight = value;
				CleanUpLoadedTiles();
				arrange();
			}
		}

		public double RootWidth
		{
			get { return rootSize().Width; }
		}

		public double RootHeight
		{
			get { return rootSize().Height; }
		}

		public Canvas MapContainer
		{
			get { return mapContainer; }
		}

		public bool IsLoaded
		{ get; set; }

		public bool DisableScrolling
		{ get; set; }

		public bool DisableZooming
		{ get; set; }

		public double MaxScale
		{
			get { return maxScale; }
			set
			{
				maxScale = value;
				if (scale != clampScale(scale))
					zoomAbout(scale, FocusedPosition);
			}
		}

		/// <summary>
		/// The smallest scale: minScale, or more where the screen needs it (a map that wraps
		/// around always fills the screen; a flat map may shrink until all of it shows); never
		/// more than MaxScale.
		/// </summary>
		public double MinScale
		{
			get
			{
				Size size = rootSize();
				double fit = 0;

				if (size.Width > 0 && size.Height > 0)
				{
					if (isWrapped)
						fit = Math.Max(size.Width / mapWidth, size.Height / mapHeight);
					else
						fit = Math.Min(size.Width / mapWidth, size.Height / mapHeight);
				}

				return Math.Min(maxScale, Math.Max(minScale, fit));
			}
		}

		/// <summary>
		/// Setting the scale zooms at once about the point in the middle of the screen.
		/// </summary>
		public double Scale
		{
			get { return scale; }
			set
			{
				stopZoom();
				zoomAbout(value, FocusedPosition);
			}
		}

		/// <summary>
		/// The map point at the top-left corner of the screen. Setting it scrolls at once: X wraps
		/// around on a map that wraps, and the map is kept on the screen.
		/// </summary>
		public Point Position
		{
			get { return position; }
			set
			{
				stopZoom();
				setView(scale, value);
			}
		}

		/// <summary>
		/// The map point in the middle of the screen.
		/// </summary>
		public Point FocusedPosition
		{
			get
			{
				Point visible = VisibleAreaSize;
				return normalize(new Point(position.X + visible.X / 2, position.Y + visible.Y / 2));
			}
		}

		/// <summary>
		/// The size of the screen in map units.
		/// </summary>
		public Point VisibleAreaSize
		{
			get
			{
				Size size = rootSize();
				return new Point(size.Width / scale, size.Height / scale);
			}
		}

		/// <summary>
		/// The part of the map's width on the screen, from 0 to 1 (a horizontal scroll bar's thumb).
		/// </summary>
		public double VisibleHScrollSize
		{
			get { return Math.Min(1, VisibleAreaSize.X / mapWidth); }
		}

		public void InitMap()
		{
			if (!IsLoaded)
				LoadContent();

			CleanUpLoadedTiles();
			arrange();

			double s = MinScale;
			setView(s, topLeftFor(new Point(mapWidth / 2, mapHeight / 2), s));

			IsLoaded = true;

			if (loaded != null)
				loaded();
		}

		public void CenterMap()
		{
			stopZoom();
			setView(scale, topLeftFor(new Point(mapWidth / 2, mapHeight / 2), scale));
		}

		/// <summary>
		/// Lays the map out again for its size and the screen's, keeps the view within bounds, and
		/// raises Rearranged.
		/// </summary>
		public void RearrangeMap()
		{
			arrange();
			setView(scale, position);

			if (Rearranged != null)
				Rearranged();
		}

		private void arrange()
		{
			ArrangeContent(mapWidth, mapHeight);

			mapContainer.Width = mapWidth * Periods;
			mapContainer.Height = mapHeight;

			foreach (Canvas[] containers in layerContainers.Values)
			{
				for (int i = 0; i < containers.Length; i++)
					Canvas.SetLeft(containers[i], i * mapWidth);
			}
		}

		private Size rootSize()
		{
			for (FrameworkElement e = this; e != null; e = e.Parent as FrameworkElement)
			{
				if (e.ActualWidth > 0 && e.ActualHeight > 0)
					return new Size(e.ActualWidth, e.ActualHeight);
			}

			if (Application.Current != null)
				return new Size(Application.Current.Host.Content.ActualWidth, Application.Current.Host.Content.ActualHeight);

			return new Size();
		}

		private double clampScale(double value)
		{
			return Math.Max(MinScale, Math.Min(maxScale, value));
		}

		private Point clampPosition(Point p, double s)
		{
			Size size = rootSize();
			double x = isWrapped ? p.X : clampAxis(p.X, size.Width / s, mapWidth);
			double y = clampAxis(p.Y, size.Height / s, mapHeight);

			return normalize(new Point(x, y));
		}

		/// <summary>
		/// Keeps the visible stretch inside the map, or centres it when it is larger than the map.
		/// </summary>
		private static double clampAxis(double value, double visible, double size)
		{
			if (visible >= size)
				return (size - visible) / 2;

			return Math.Max(0, Math.Min(value, size - visible));
		}

		/// <summary>
		/// Wraps X into 0..Width on a map that wraps around.
		/// </summary>
		private Point normalize(Point p)
		{
			if (isWrapped)
			{
				p.X %= mapWidth;
				if (p.X < 0)
					p.X += mapWidth;
			}

			return p;
		}

		private Point topLeftFor(Point focus, double s)
		{
			Size size = rootSize();
			return new Point(focus.X - size.Width / s / 2, focus.Y - size.Height / s / 2);
		}

		private void zoomAbout(double value, Point focus)
		{
			double s = clampScale(value);
			setView(s, topLeftFor(focus, s));
		}

		/// <summary>
		/// Every change of the view goes through here.
		/// </summary>
		private void setView(double newScale, Point newPosition)
		{
			newScale = clampScale(newScale);
			newPosition = clampPosition(newPosition, newScale);

			bool scaleChanged = newScale != scale;
			scale = newScale;
			position = newPosition;

			applyTransform();
			updateTiles();

			if (scaleChanged)
			{
				foreach (Layer layer in layerContainers.Keys.ToList())
					layer.ApplyMapScale(scale);

				if (ScaleChanged != null)
					ScaleChanged(scale);
			}

			if (ViewChanged != null)
				ViewChanged();
		}

		private void applyTransform()
		{
			scaleTransform.ScaleX = scaleTransform.ScaleY = scale;
			translateTransform.X = -position.X * scale;
			translateTransform.Y = -position.Y * scale;
		}

		#endregion

		#region Zoom

		public void AnimatedZoom(double newMapScale)
		{
			AnimatedZoom(newMapScale, FocusedPosition);
		}

		/// <summary>
		/// Animates to the scale with the map point newPosition in the middle of the screen.
		/// Raises ZoomStarted, then ScaleChanged and ZoomFinished when the animation ends.
		/// </summary>
		public void AnimatedZoom(double newMapScale, Point newPosition)
		{
			double s = clampScale(DisableZooming ? scale : newMapScale);
			Point target = clampPosition(topLeftFor(newPosition, s), s);

			if (!stopZoom() && ZoomStarted != null)
				ZoomStarted();

			Storyboard storyboard = new Storyboard();
			storyboard.Children.Add(createAnimation(scaleTransform, "ScaleX", s));
			storyboard.Children.Add(createAnimation(scaleTransform, "ScaleY", s));
			storyboard.Children.Add(createAnimation(translateTransform, "X", -target.X * s));
			storyboard.Children.Add(createAnimation(translateTransform, "Y", -target.Y * s));

			storyboard.Completed += (sender, e) =>
			{
				if (zoomStoryboard != storyboard)
					return;

				zoomStoryboard = null;
				storyboard.Stop();
				setView(s, target);

				if (ZoomFinished != null)
					ZoomFinished();
			};

			zoomStoryboard = storyboard;
			storyboard.Begin();
		}

		/// <summary>
		/// Animates to the map point newPosition at the present scale.
		/// </summary>
		public void AnimatedZoom(Point newPosition)
		{
			AnimatedZoom(scale, newPosition);
		}

		public void ContinuousZoom(double zoomOffset)
		{
			ContinuousZoom(zoomOffset, FocusedPosition);
		}

		/// <summary>
		/// Zooms at once to the present scale plus zoomOffset, with the map point newPosition in
		/// the middle of the screen. Raises ZoomStarted, ScaleChanged (when the scale changes) and
		/// ZoomFinished.
		/// </summary>
		public void ContinuousZoom(double zoomOffset, Point newPosition)
		{
			if (!stopZoom() && ZoomStarted != null)
				ZoomStarted();

			zoomAbout(DisableZooming ? scale : scale + zoomOffset, newPosition);

			if (ZoomFinished != null)
				ZoomFinished();
		}

		public void ContinuousZoom(Point newPosition)
		{
			ContinuousZoom(0, newPosition);
		}

		private Timeline createAnimation(DependencyObject target, string property, double to)
		{
			DoubleAnimation animation = new DoubleAnimation() { To = to, Duration = new Duration(ZoomDuration) };
			Storyboard.SetTarget(animation, target);
			Storyboard.SetTargetProperty(animation, new PropertyPath(property));
			return animation;
		}

		/// <summary>
		/// Stops a running zoom animation and shows the view as it is; true if one was running.
		/// </summary>
		private bool stopZoom()
		{
			if (zoomStoryboard == null)
				return false;

			Storyboard storyboard = zoomStoryboard;
			zoomStoryboard = null;
			storyboard.Stop();
			applyTransform();
			return true;
		}

		#endregion

		#region Coordinates

		/// <summary>
		/// Screen point to map point.
		/// </summary>
		public Point ConvertToAbsPosition(Point p)
		{
			return normalize(new Point(position.X + p.X / scale, position.Y + p.Y / scale));
		}

		/// <summary>
		/// Map point to screen point, or with useMapContainer to MapContainer point. On a map that
		/// wraps around, the copy of the point on or right of the screen's left edge is used.
		/// </summary>
		public Point ConvertToContainerCoords(Point p, bool useMapContainer = false)
		{
			Point c = normalize(p);

			if (isWrapped && c.X < position.X)
				c.X += mapWidth;

			if (useMapContainer)
				return c;

			return new Point((c.X - position.X) * scale, (c.Y - position.Y) * scale);
		}

		/// <summary>
		/// True when the map point is on the screen.
		/// </summary>
		public bool PointVisibleOnScreen(Point point)
		{
			Point p = ConvertToContainerCoords(point);
			Size size = rootSize();

			return p.X >= 0 && p.Y >= 0 && p.X <= size.Width && p.Y <= size.Height;
		}

		/// <summary>
		/// The index of the part that shows the map point on the screen (always 0 on a flat map).
		/// </summary>
		public int GetPointPartIndex(Point p)
		{
			return GetPartIndex(ConvertToContainerCoords(p, true).X);
		}

		/// <summary>
		/// The elements whose bounds hold the map point where it shows on the screen, topmost first.
		/// </summary>
		public List<UIElement> GetElementsUnderPoint(Point p)
		{
			Point host = mapContainer.TransformToVisual(null).Transform(ConvertToContainerCoords(p, true));

			return VisualTreeHelper.FindElementsInHostCoordinates(host, mapContainer).ToList();
		}

		/// <summary>
		/// The layer objects (never their copies) under the map point, topmost first.
		/// </summary>
		public List<LayerObject> GetLayerObjectsUnderPoint(Point p)
		{
			List<LayerObject> result = new List<LayerObject>();

			foreach (UIElement element in GetElementsUnderPoint(p))
			{
				LayerObject obj = findLayerObject(element);

				if (obj != null && obj.Original.Layer != null && !result.Contains(obj.Original))
					result.Add(obj.Original);
			}

			return result;
		}

		/// <summary>
		/// The layer object that is or holds the element, or null.
		/// </summary>
		private LayerObject findLayerObject(object element)
		{
			DependencyObject d = element as DependencyObject;

			while (d != null && d != this)
			{
				if (d is LayerObject)
					return (LayerObject)d;

				d = VisualTreeHelper.GetParent(d);
			}

			return null;
		}

		#endregion

		#region Layers

		public ReadOnlyDictionary<int, ILayer> Layers
		{
			get { return readOnlyLayers; }
		}

		/// <summary>
		/// Creates a Layer under the key (replacing one already there), above the layers added
		/// before it.
		/// </summary>
		public void AddLayer(int key, LayerSettings settings = null, LayerEvents events = null)
		{
			RemoveLayer(key);

			Layer layer = new Layer(settings, events);
			layers.Add(key, layer);
			layer.Map = this;
		}

		/// <summary>
		/// Takes the layer off the map; its objects stay in it (ILayer.CleanUp removes them).
		/// </summary>
		public void RemoveLayer(int key)
		{
			ILayer layer;

			if (!layers.TryGetValue(key, out layer))
				return;

			layers.Remove(key);
			layer.Map = null;
		}

		/// <summary>
		/// The canvases a layer's objects go into: one per copy of the map.
		/// </summary>
		internal Canvas[] AddLayerContainers(Layer layer)
		{
			Canvas[] containers = new Canvas[Periods];

			for (int i = 0; i < containers.Length; i++)
			{
				containers[i] = new Canvas();
				Canvas.SetLeft(containers[i], i * mapWidth);
				layersContainer.Children.Add(containers[i]);
			}

			layerContainers[layer] = containers;
			return containers;
		}

		internal void RemoveLayerContainers(Layer layer)
		{
			Canvas[] containers;

			if (!layerContainers.TryGetValue(layer, out containers))
				return;

			foreach (Canvas container in containers)
			{
				container.Children.Clear();
				layersContainer.Children.Remove(container);
			}

			layerContainers.Remove(layer);
		}

		/// <summary>
		/// Called when an object leaves its layer.
		/// </summary>
		internal void ForgetObject(LayerObject obj)
		{
			if (hovered == obj)
				hovered = null;
		}

		#endregion

		#region Mouse

		public void SubscribeMouseDown<T>(Action<T> func)
		{
			subscribe(LayerMouseAction.Down, func);
		}

		public void SubscribeMouseEnter<T>(Action<T> func)
		{
			subscribe(LayerMouseAction.Enter, func);
		}

		public void SubscribeMouseLeave<T>(Action<T> func)
		{
			subscribe(LayerMouseAction.Leave, func);
		}

		public void SubscribeMouseUp<T>(Action<T> func)
		{
			subscribe(LayerMouseAction.Up, func);
		}

		public void UnsubscribeMouseDown<T>(Action<T> func)
		{
			unsubscribe(LayerMouseAction.Down, func);
		}

		public void UnsubscribeMouseEnter<T>(Action<T> func)
		{
			unsubscribe(LayerMouseAction.Enter, func);
		}

		public void UnsubscribeMouseLeave<T>(Action<T> func)
		{
			unsubscribe(LayerMouseAction.Leave, func);
		}

		public void UnsubscribeMouseUp<T>(Action<T> func)
		{
			unsubscribe(LayerMouseAction.Up, func);
		}

		/// <summary>
		/// Calls the subscriptions for the action whose type the object is (LayerEvents' handlers
		/// call this).
		/// </summary>
		internal void DispatchMouse(LayerMouseAction action, LayerObject obj)
		{
			foreach (MouseSubscription subscription in subscriptions[action].ToList())
				subscription.Invoke(obj);
		}

		private void subscribe<T>(LayerMouseAction action, Action<T> func)
		{
			if (func == null)
				return;

			subscriptions[action].Add(new MouseSubscription()
			{
				Type = typeof(T),
				Handler = func,
				Invoke = obj =>
				{
					object o = obj;
					if (o is T)
						func((T)o);
				}
			});
		}

		private void unsubscribe<T>(LayerMouseAction action, Action<T> func)
		{
			List<MouseSubscription> list = subscriptions[action];
			int index = list.FindLastIndex(s => s.Type == typeof(T) && s.Handler.Equals(func));

			if (index >= 0)
				list.RemoveAt(index);
		}

		/// <summary>
		/// A press on the map starts a drag. A press that did not come through a layer object is
		/// passed to the topmost object under the mouse, as a renderer's hit test would.
		/// </summary>
		private void map_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Point p = e.GetPosition(this);

			mouseIsDown = true;
			scrolling = false;
			dragStart = p;
			dragStartPosition = position;
			CaptureMouse();

			if (findLayerObject(e.OriginalSource) == null)
				raiseObjectMouse(LayerMouseAction.Down, GetLayerObjectsUnderPoint(ConvertToAbsPosition(p)).FirstOrDefault());
		}

		/// <summary>
		/// Ends a drag (ScrollFinished) or, when there was none, raises Clicked.
		/// </summary>
		private void map_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Point p = e.GetPosition(this);
			bool wasDown = mouseIsDown;

			if (findLayerObject(e.OriginalSource) == null)
				raiseObjectMouse(LayerMouseAction.Up, GetLayerObjectsUnderPoint(ConvertToAbsPosition(p)).FirstOrDefault());

			if (!endDrag() && wasDown && Clicked != null)
				Clicked(ConvertToAbsPosition(p));
		}

		/// <summary>
		/// Scrolls while dragging, follows which layer object is under the mouse (MouseEnter and
		/// MouseLeave), and raises IMap.MouseMove with the map point.
		/// </summary>
		private void map_MouseMove(object sender, MouseEventArgs e)
		{
			Point p = e.GetPosition(this);

			if (mouseIsDown && !DisableScrolling)
			{
				if (!scrolling && (Math.Abs(p.X - dragStart.X) > DragThreshold || Math.Abs(p.Y - dragStart.Y) > DragThreshold))
				{
					scrolling = true;
					stopZoom();

					if (ScrollStarted != null)
						ScrollStarted();
				}

				if (scrolling)
					setView(scale, new Point(dragStartPosition.X - (p.X - dragStart.X) / scale, dragStartPosition.Y - (p.Y - dragStart.Y) / scale));
			}

			Point abs = ConvertToAbsPosition(p);
			setHovered(GetLayerObjectsUnderPoint(abs).FirstOrDefault());

			if (mouseMove != null)
				mouseMove(abs);
		}

		private void map_MouseLeave(object sender, MouseEventArgs e)
		{
			endDrag();
			setHovered(null);
		}

		/// <summary>
		/// Lets the button go; true (after ScrollFinished) if a drag was scrolling.
		/// </summary>
		private bool endDrag()
		{
			bool wasScrolling = scrolling;

			if (mouseIsDown)
				ReleaseMouseCapture();

			mouseIsDown = false;
			scrolling = false;

			if (wasScrolling && ScrollFinished != null)
				ScrollFinished();

			return wasScrolling;
		}

		private void setHovered(LayerObject obj)
		{
			if (obj == hovered)
				return;

			LayerObject old = hovered;
			hovered = obj;

			raiseObjectMouse(LayerMouseAction.Leave, old);
			raiseObjectMouse(LayerMouseAction.Enter, obj);
		}

		private void raiseObjectMouse(LayerMouseAction action, LayerObject obj)
		{
			Layer layer = obj != null ? obj.Layer as Layer : null;

			if (layer != null)
				layer.RaiseObjectMouse(action, obj);
		}

		#endregion

		#region Tiles

		public TilesLoadingMethod TilesLoadingMethod
		{ get; set; }

		/// <summary>
		/// Tile data keyed by (column, row), for TilesLoadingMethod.Stream.
		/// </summary>
		public Dictionary<Point, Stream> TilesStreamDictionary
		{ get; set; }

		/// <summary>
		/// Tile images keyed by (column, row), for TilesLoadingMethod.Source.
		/// </summary>
		public Dictionary<Point, ImageSource> TilesSourceDictionary
		{ get; set; }

		/// <summary>
		/// Versions by tile name (GetTileName); a tile with none gets version 0.
		/// </summary>
		public Dictionary<string, int> TileVersions
		{ get; set; }

		/// <summary>
		/// The folder address the tiles' names are appended to, for TilesLoadingMethod.Uri.
		/// </summary>
		public string TilesUri
		{ get; set; }

		/// <summary>
		/// Columns in X and rows in Y, over the whole map.
		/// </summary>
		public Point TilesCount
		{ get; set; }

		/// <summary>
		/// The scale from which tiles show. Setting it loads the tiles the screen then needs.
		/// </summary>
		public double TilesVisibilityLevel
		{
			get { return tilesVisibilityLevel; }
			set
			{
				tilesVisibilityLevel = value;
				updateTiles();
			}
		}

		/// <summary>
		/// Map units each tile reaches into its right and bottom neighbours.
		/// </summary>
		public double TileOverlap
		{ get; set; }

		public double TileWidth
		{
			get { return TilesCount.X >= 1 ? mapWidth / Math.Floor(TilesCount.X) : 0; }
		}

		public double TileHeight
		{
			get { return TilesCount.Y >= 1 ? mapHeight / Math.Floor(TilesCount.Y) : 0; }
		}

		public bool TilesVisible
		{
			get { return TilesLoadingMethod != TilesLoadingMethod.None && TilesCount.X >= 1 && TilesCount.Y >= 1 && scale >= tilesVisibilityLevel; }
		}

		/// <summary>
		/// The name of a tile under TilesUri and in TileVersions, such as "3_2.jpg" for column 3,
		/// row 2.
		/// </summary>
		public static string GetTileName(int column, int row)
		{
			return string.Format("{0}_{1}.jpg", column, row);
		}

		public void CleanUpLoadedTiles()
		{
			foreach (Image tile in loadedTiles.Values)
			{
				Panel parent = tile.Parent as Panel;
				if (parent != null)
					parent.Children.Remove(tile);

				tile.Source = null;
			}

			loadedTiles.Clear();
		}

		public void ReloadTiles()
		{
			CleanUpLoadedTiles();
			updateTiles();
		}

		/// <summary>
		/// Shows the loaded tiles while TilesVisible, and loads the ones on the screen that are not
		/// loaded yet; hides them otherwise.
		/// </summary>
		private void updateTiles()
		{
			bool show = TilesVisible;

			foreach (Image tile in loadedTiles.Values)
				tile.Visibility = show ? Visibility.Visible : Visibility.Collapsed;

			if (!show)
				return;

			int columns = (int)TilesCount.X, rows = (int)TilesCount.Y;
			double tileWidth = TileWidth, tileHeight = TileHeight;
			Point visible = VisibleAreaSize;

			int firstColumn = Math.Max(0, (int)Math.Floor(position.X / tileWidth));
			int lastColumn = Math.Min(columns * Periods - 1, (int)Math.Ceiling((position.X + visible.X) / tileWidth) - 1);
			int firstRow = Math.Max(0, (int)Math.Floor(position.Y / tileHeight));
			int lastRow = Math.Min(rows - 1, (int)Math.Ceiling((position.Y + visible.Y) / tileHeight) - 1);

			for (int row = firstRow; row <= lastRow; row++)
			{
				for (int column = firstColumn; column <= lastColumn; column++)
				{
					if (!loadedTiles.ContainsKey(new Point(column, row)))
						loadTile(column, row, columns, tileWidth, tileHeight);
				}
			}
		}

		private void loadTile(int column, int row, int columns, double tileWidth, double tileHeight)
		{
			ImageSource source = getTileSource(column % columns, row);

			if (source == null)
				return;

			double x = column * tileWidth, offsetX;
			Canvas container = GetTilesContainer(x + tileWidth / 2, out offsetX);

			Image tile = new Image()
			{
				Source = source,
				Stretch = Stretch.Fill,
				Width = tileWidth + TileOverlap,
				Height = tileHeight + TileOverlap
			};
			Canvas.SetLeft(tile, x - offsetX);
			Canvas.SetTop(tile, row * tileHeight);

			container.Children.Add(tile);
			loadedTiles.Add(new Point(column, row), tile);
		}

		/// <summary>
		/// The image of map tile (column, row) by TilesLoadingMethod, or null when there is none.
		/// </summary>
		private ImageSource getTileSource(int column, int row)
		{
			Point key = new Point(column, row);

			switch (TilesLoadingMethod)
			{
				case TilesLoadingMethod.Uri:
					if (TilesUri == null)
						return null;

					string name = GetTileName(column, row);
					int version = 0;
					if (TileVersions != null)
						TileVersions.TryGetValue(name, out version);

					return new BitmapImage(new Uri(string.Format("{0}{1}?version={2}", TilesUri, name, version), UriKind.RelativeOrAbsolute));

				case TilesLoadingMethod.Stream:
					Stream stream;
					if (TilesStreamDictionary == null || !TilesStreamDictionary.TryGetValue(key, out stream))
						return null;

					if (stream.CanSeek)
						stream.Position = 0;

					BitmapImage bitmap = new BitmapImage();
					bitmap.SetSource(stream);
					return bitmap;

				case TilesLoadingMethod.Source:
					ImageSource source;
					if (TilesSourceDictionary == null || !TilesSourceDictionary.TryGetValue(key, out source))
						return null;

					return source;
			}

			return null;
		}

		#endregion
	}
}
