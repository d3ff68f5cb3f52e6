/*
 * Drives the map engine without rendering it. Build puts a Map or FlatMap in a 1024 x 768 grid,
 * sizes it 3000 x 1500 and adds three marker layers. Drag raises a press, a move and a release on
 * an element. Each test builds its own map and checks exact coordinates for zoom and scroll
 * bounds, the wrap across the horizontal seam, layer fading, layer objects and their copies, typed
 * mouse subscriptions, tile loading and the minimap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Cyvavio.MapEngine;
using Cyvavio.Modules.Game;
using Cyvavio.Modules.Game.Views;
using Xunit;

namespace Cyvavio.Tests
{
	// The map engine, through a six-part map built as GameLoader builds it (3000 x 1500 on a 1024 x 768 screen).
	public class MapEngineTests
	{
		/// <summary>
		/// The scale at which the 1500-high map fills the 768-pixel screen height, about 0.512. The
		/// wrapping map starts at this scale, and zooming out never goes below it.
		/// </summary>
		private const double MinScale = 768.0 / 1500;

		private static Map Build()
		{
			return (Map)Build(new Map());
		}

		/// <summary>
		/// The map is placed in a 1024 x 768 grid and loaded. Its size is then set before InitMap,
		/// and the tile level, maximum scale and layers after it. Every expected position in these
		/// tests assumes this screen size and map size.
		/// </summary>
		private static IMap Build(MapBase map)
		{
			new Grid { Width = 1024, Height = 768 }.Children.Add(map);
			if (map is Map)
				((Map)map).LoadMapParts<AWMapPart, AWMapPart, AWMapPart>();
			else
				((FlatMap)map).Load();
			IMap m = map;
			m.Width = 3000;
			m.Height = 1500;
			m.InitMap();
			m.TilesVisibilityLevel = 0.6;
			m.MaxScale = 1.25;
			// These settings decide which layer shows at which scale. The fade test relies on
			// troop markers being hidden and tiny markers shown at the minimum scale, and on the
			// reverse at scale 1.
			m.AddLayer(MapLayers.TroopMarkers, new LayerSettings() { MaxMapScale = 0.93, VisibilityLevelStart = 0.7, InitIgnoreFadeOutOpacity = true }, new TroopMarkersLayerEvents());
			m.AddLayer(MapLayers.TinyTroopMarkers, new LayerSettings() { VisibilityLevelEnd = 0.7, VisibilityLevelStart = 0.2, InitIgnoreFadeOutOpacity = true }, new TinyTroopMarkersLayerEvents());
			m.AddLayer(MapLayers.CombatMarkers, new LayerSettings() { MaxMapScale = 0.93, VisibilityLevelStart = 0.2 }, new CombatMarkersLayerEvents());
			return map;
		}

		/// <summary>
		/// On the map this scrolls the view by from minus to. When scrolling is off, it reports a
		/// click at the release point instead.
		/// </summary>
		private static void Drag(UIElement e, Point from, Point to)
		{
			e.RaiseMouseLeftButtonDown(from);
			e.RaiseMouseMove(to);
			e.RaiseMouseLeftButtonUp(to);
		}

		[Fact]
		public void ZoomAndScrollKeepTheirBoundsEventsAndCoordinates()
		{
			Map map = Build();
			IMap m = map;
			List<object> log = new List<object>();
			m.ZoomStarted += () => log.Add("zoom");
			m.ZoomFinished += () => log.Add("zoomed");
			m.ScaleChanged += s => log.Add(s);
			m.ScrollStarted += () => log.Add("scroll");
			m.ScrollFinished += () => log.Add("scrolled");

			Assert.Equal(MinScale, m.Scale, 9);
			// A step of 5 is capped at the MaxScale of 1.25 set in Build. The events arrive as
			// zoom, then the new scale, then zoomed, with the focus on the requested point.
			m.AnimatedZoom(5, new Point(1500, 750));
			Assert.Equal(new object[] { "zoom", 1.25, "zoomed" }, log);
			Assert.Equal(1500, m.FocusedPosition.X, 9);
			Assert.Equal(750, m.FocusedPosition.Y, 9);
			// A large negative step stops at the minimum scale. With DisableZooming set, neither
			// ContinuousZoom nor AnimatedZoom changes the scale.
			m.ContinuousZoom(-10);
			Assert.Equal(MinScale, m.Scale, 9);
			m.DisableZooming = true;
			m.ContinuousZoom(0.3);
			m.AnimatedZoom(1);
			Assert.Equal(MinScale, m.Scale, 9);
			m.DisableZooming = false;

			m.Scale = 1;
			log.Clear();
			// Scale 1 keeps the focus at 1500,750. The top-left corner is therefore 1500 - 1024/2
			// = 988 and 750 - 768/2 = 366.
			Assert.Equal(new Point(988, 366), m.Position);
			// The drag moves the pointer 100 left and 20 up, which shifts the view 100 right and
			// 20 down, giving 1088,386.
			Drag(map, new Point(500, 400), new Point(400, 380));
			Assert.Equal(new object[] { "scroll", "scrolled" }, log);
			Assert.Equal(new Point(1088, 386), m.Position);
			Point clicked = new Point(-1, -1);
			m.Clicked += p => clicked = p;
			m.DisableScrolling = true;
			// With scrolling off, the same drag moves nothing. It is reported as a click at the
			// release point in map coordinates: 1088 + 400 and 386 + 380.
			Drag(map, new Point(500, 400), new Point(400, 380));
			Assert.Equal(new Point(1088, 386), m.Position);
			Assert.Equal(new Point(1488, 766), clicked);
			m.DisableScrolling = false;

			// X wraps modulo the width, so -100 becomes 2900. Y is clamped to 1500 - 768 = 732.
			m.Position = new Point(-100, 5000);
			Assert.Equal(new Point(2900, 732), m.Position);
			Drag(map, new Point(500, 400), new Point(650, 400));
			Assert.Equal(new Point(2750, 732), m.Position);
			// Dragging 400 to the left takes X from 2750 to 3150, which wraps to 150.
			Drag(map, new Point(500, 400), new Point(100, 400));
			Assert.Equal(new Point(150, 732), m.Position);
			m.Position = new Point(2900, 366);
			Point far = new Point(50, 500);
			// At position 2900 the point at x 50 lies past the seam. It maps to 50 + 3000 - 2900 =
			// 150 and 500 - 366 = 134.
			Point screen = m.ConvertToContainerCoords(far);
			Assert.Equal(new Point(150, 134), screen);
			// With the flag set the result is 3050,500, one map width to the right.
			// ConvertToAbsPosition turns 150,134 back into 50,500.
			Assert.Equal(new Point(3050, 500), m.ConvertToContainerCoords(far, true));
			Assert.Equal(far, m.ConvertToAbsPosition(screen));
			Assert.Equal(3, m.GetPointPartIndex(far));
			// The view covers 2900 to 3000 and then 0 to 924. So x 50 is on screen and x 1500 is
			// not.
			Assert.True(m.PointVisibleOnScreen(far));
			Assert.False(m.PointVisibleOnScreen(new Point(1500, 500)));
		}

		[Fact]
		public void FlatMapZoomsOutToShowItAllAndDoesNotWrap()
		{
			IMap m = Build(new FlatMap());

			// Showing the whole 3000 width needs scale 1024/3000. The screen is then 2250 map
			// units high, so the 1500-high map is centred at Y = (1500 - 2250) / 2 = -375.
			Assert.Equal(1024.0 / 3000, m.Scale, 9);
			Assert.Equal(-375, m.Position.Y, 9);
			m.Scale = 1;
			// The flat map does not wrap. X is clamped to 0 here, and to 3000 - 1024 = 1976 below.
			m.Position = new Point(-100, 5000);
			Assert.Equal(new Point(0, 732), m.Position);
			m.Position = new Point(2900, 0);
			Assert.Equal(new Point(1976, 0), m.Position);
			// Without a wrap, x 50 lands at 50 - 1976 = -1926, which is off screen.
			Assert.Equal(new Point(-1926, 500), m.ConvertToContainerCoords(new Point(50, 500)));
			Assert.False(m.PointVisibleOnScreen(new Point(50, 500)));
			Assert.Equal(0, m.GetPointPartIndex(new Point(2950, 500)));
		}

		[Fact]
		public void LayersFadeWithTheScaleUnlessForced()
		{
			Map map = Build();
			IMap m = map;
			ILayer troops = m.Layers[MapLayers.TroopMarkers], tiny = m.Layers[MapLayers.TinyTroopMarkers];
			// A combat marker at the map centre, placed in the troop layer. The hit lookup finds
			// it only while that layer is visible.
			CombatMarkerLO marker = new CombatMarkerLO { BothId = 1, BothCenterPosition = new Point(1500, 750) };
			troops.AddLayerObject(marker);

			// At the minimum scale the tiny layer shows and the troop layer does not, so nothing
			// is found under the marker. At scale 1 the two layers swap, and each keeps full
			// opacity.
			Assert.True(tiny.Visible);
			Assert.False(troops.Visible);
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(1500, 750)));
			m.Scale = 1;
			Assert.True(troops.Visible);
			Assert.Equal(1, troops.Opacity);
			Assert.Equal(new LayerObject[] { marker }, m.GetLayerObjectsUnderPoint(new Point(1500, 750)));
			Assert.False(tiny.Visible);
			Assert.Equal(1, tiny.Opacity);

			// After Hide(true) and a change of scale, neither FadeIn() nor Show() brings the layer
			// back. FadeIn(false) does, and dropping to scale 0.6 then hides the layer again.
			troops.Hide(true);
			m.Scale = 0.6;
			m.Scale = 1;
			troops.FadeIn();
			troops.Show();
			Assert.False(troops.Visible);
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(1500, 750)));
			troops.FadeIn(false);
			Assert.True(troops.Visible);
			m.Scale = 0.6;
			Assert.False(troops.Visible);

			// FadeIn(true) keeps the tiny layer shown at scale 1, past its 0.7 end level.
			// FadeOut() and Hide() leave it shown, and only FadeOut(true) hides it.
			tiny.FadeIn(true);
			m.Scale = 1;
			Assert.True(tiny.Visible);
			tiny.FadeOut();
			tiny.Hide();
			Assert.True(tiny.Visible);
			tiny.FadeOut(true);
			Assert.False(tiny.Visible);
		}

		[Fact]
		public void LayerObjectAndItsCopyAreFoundUnderAPointAndRemoved()
		{
			Map map = Build();
			IMap m = map;
			ILayer layer = m.Layers[MapLayers.CombatMarkers];
			List<LayerObject> added = new List<LayerObject>(), removed = new List<LayerObject>();
			layer.LayerObjectAdded += added.Add;
			layer.LayerObjectRemoved += removed.Add;
			CombatMarkerLO marker = new CombatMarkerLO { BothId = 3, BothCenterPosition = new Point(100, 500) };

			layer.AddLayerObject(marker);
			Assert.Equal(new LayerObject[] { marker }, added);
			Assert.Same(marker, layer.LayerObjects[3]);
			// The copy carries the same BothId. The checks below show that it is the element drawn
			// for the marker across the seam.
			Assert.Equal(3, marker.Copy.BothId);
			// Adding a second object with an existing id replaces the first. Here other replaces
			// marker, then marker replaces other, so removed lists both in that order and other is
			// left without a parent.
			CombatMarkerLO other = new CombatMarkerLO { BothId = 3 };
			layer.AddLayerObject(other);
			layer.AddLayerObject(marker);
			Assert.Equal(new LayerObject[] { marker, other }, removed);
			Assert.Same(marker, layer.LayerObjects[3]);
			Assert.Null(other.Parent);
			removed.Clear();
			// At the minimum scale, a point 10 map units off the centre hits the marker and one 30
			// units off misses it.
			m.Position = new Point(0, 300);
			Assert.Equal(new LayerObject[] { marker }, m.GetLayerObjectsUnderPoint(new Point(110, 510)));
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(130, 500)));
			// At 2950 the view crosses the seam, so the marker at x 100 is drawn by its copy. The
			// element lookup finds only the copy, while the layer-object lookup reports the
			// original.
			m.Position = new Point(2950, 300);
			Assert.Contains(marker.Copy, m.GetElementsUnderPoint(new Point(100, 500)));
			Assert.DoesNotContain(marker, m.GetElementsUnderPoint(new Point(100, 500)));
			Assert.Equal(new LayerObject[] { marker }, m.GetLayerObjectsUnderPoint(new Point(110, 510)));
			// At scale 1.25, an offset of 11 map units already misses.
			m.Scale = 1.25;
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(111, 500)));
			// Clearing BothVisible collapses the copy and takes the marker out of the hit lookup.
			marker.BothVisible = false;
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(100, 500)));
			Assert.Equal(Visibility.Collapsed, marker.Copy.Visibility);
			marker.BothVisible = true;

			// Removing by id raises one removed event, for the original, and detaches both the
			// original and its copy.
			layer.RemoveLayerObject(3);
			Assert.Equal(new LayerObject[] { marker }, removed);
			Assert.Empty(layer.LayerObjects);
			Assert.Null(marker.Parent);
			Assert.Null(marker.Copy.Parent);
			Assert.Empty(m.GetLayerObjectsUnderPoint(new Point(100, 500)));
		}

		[Fact]
		public void MouseSubscriptionsGetObjectsOfTheirTypeUntilUnsubscribed()
		{
			Map map = Build();
			IMap m = map;
			CombatMarkerLO marker = new CombatMarkerLO { BothId = 1, BothCenterPosition = new Point(1500, 750) };
			m.Layers[MapLayers.CombatMarkers].AddLayerObject(marker);
			List<object> downs = new List<object>(), enters = new List<object>();
			// Action is contravariant, so List<object>.Add converts to both handler types. No
			// troop selection object exists here, so every entry in downs comes from onDown.
			Action<CombatMarkerLO> onDown = downs.Add, onEnter = enters.Add;
			Action<TroopSelectionLO> onTroop = downs.Add;
			m.SubscribeMouseDown(onDown);
			m.SubscribeMouseDown(onTroop);
			m.SubscribeMouseEnter(onEnter);
			Point screen = m.ConvertToContainerCoords(new Point(1500, 750));

			// A press on the copy and a press on the map at the marker's screen point each add one
			// down. The move onto that point adds one enter.
			marker.Copy.RaiseMouseLeftButtonDown(new Point(12, 12));
			marker.Copy.RaiseMouseLeftButtonUp(new Point(12, 12));
			map.RaiseMouseLeftButtonDown(screen);
			map.RaiseMouseLeftButtonUp(screen);
			map.RaiseMouseMove(screen);
			Assert.Equal(new object[] { marker, marker }, downs);
			Assert.Equal(new object[] { marker }, enters);

			// Once unsubscribed, moving away, coming back and pressing again add nothing.
			m.UnsubscribeMouseDown(onDown);
			m.UnsubscribeMouseEnter(onEnter);
			map.RaiseMouseMove(new Point(10, 10));
			map.RaiseMouseMove(screen);
			map.RaiseMouseLeftButtonDown(screen);
			Assert.Equal(2, downs.Count);
			Assert.Single(enters);
		}

		[Fact]
		public void TilesLoadPastTheVisibilityLevelByUriNameAndVersion()
		{
			Map map = Build();
			IMap m = map;
			m.TilesLoadingMethod = TilesLoadingMethod.Uri;
			// Tile URIs are TilesUri plus column_row.jpg, with ?version= taken from TileVersions
			// and 0 when a name is absent. A 6 x 3 grid makes each tile 500 wide, and the overlap
			// widens it to 501.25.
			m.TilesUri = "http://localhost/maps/1/background/";
			m.TilesCount = new Point(6, 3);
			m.TileOverlap = 1.25;
			m.TileVersions = new Dictionary<string, int> { { "0_0.jpg", 4 } };
			Func<List<Image>> tiles = () => map.MapParts.SelectMany(p => p.TilesContainer.Children.OfType<Image>()).ToList();
			Func<int, string, Image> tileIn = (part, name) => map.MapParts[part].TilesContainer.Children.OfType<Image>().Single(t => ((BitmapImage)t.Source).UriSource.ToString() == "http://localhost/maps/1/background/" + name);
			// No tile is loaded at the minimum scale.
			Assert.Empty(tiles());

			m.Scale = 1;
			// At scale 1 and position 988,366, the visible columns run from 988/500 = 1 to
			// 2011/500 = 4 and the rows from 0 to 2: 4 x 3 = 12 tiles.
			Assert.Equal(12, tiles().Count);
			Image tile = tileIn(0, "1_0.jpg?version=0");
			Assert.Equal(500, Canvas.GetLeft(tile));
			Assert.Equal(501.25, tile.Width);

			m.Position = new Point(2900, 366);
			// After the move to 2900, column 0 past the seam loads into part 3 at left 0, and tile
			// 0_0 carries its version 4.
			Image wrapped = tileIn(3, "0_1.jpg?version=0");
			Assert.NotNull(tileIn(3, "0_0.jpg?version=4"));
			Assert.Equal(0, Canvas.GetLeft(wrapped));

			// Cleanup detaches every tile. A reload then fetches only the view: column 5 (2900 to
			// 3000) and columns 0 and 1 (0 to 924), over three rows, for 9 tiles.
			m.CleanUpLoadedTiles();
			Assert.Empty(tiles());
			Assert.Null(wrapped.Parent);
			m.ReloadTiles();
			Assert.Equal(9, tiles().Count);
			// At scale 0.55 every loaded tile is collapsed.
			m.Scale = 0.55;
			Assert.All(tiles(), t => Assert.Equal(Visibility.Collapsed, t.Visibility));
		}

		[Fact]
		public void MiniMapMovesMarkersAndShowsTheVisibleArea()
		{
			Map map = Build();
			IMap m = map;
			MiniMap mini = new MiniMap();
			mini.SetMap(m);
			Border a = new Border { Width = 10, Height = 10 }, b = new Border();

			Canvas markers = ((Canvas)mini.Content).Children.OfType<Canvas>().Single();
			// The minimap shows the map at 1/15, which is 200 wide, and centres each marker. That
			// gives 1500/15 - 10/2 = 95 and 750/15 - 5 = 45, then 300/15 - 5 = 15 and 150/15 - 5 =
			// 5 after the move.
			mini.AddMarker(a, "a", new Point(1500, 750));
			Assert.Equal(new Point(95, 45), new Point(Canvas.GetLeft(a), Canvas.GetTop(a)));
			mini.MoveMarker("a", new Point(300, 150));
			Assert.Equal(new Point(15, 5), new Point(Canvas.GetLeft(a), Canvas.GetTop(a)));
			mini.AddMarker(b, "b", new Point(0, 0));
			mini.RemoveMarker("a");
			Assert.Null(a.Parent);
			Assert.Same(b, Assert.Single(markers.Children));
			mini.RemoveAllMarkers();
			Assert.Empty(markers.Children);

			m.Scale = 1;
			m.Position = new Point(2900, 366);
			// The view box splits at the seam. The first part runs from 2900/15 to the right edge
			// at 200, and the second covers the 2900 + 1024 - 3000 = 924 map units past the seam.
			Rectangle[] boxes = ((Canvas)mini.Content).Children.OfType<Rectangle>().ToArray();
			Assert.Equal(2900 / 15.0, Canvas.GetLeft(boxes[0]), 9);
			Assert.Equal(366 / 15.0, Canvas.GetTop(boxes[0]), 9);
			Assert.Equal(200 - 2900 / 15.0, boxes[0].Width, 9);
			Assert.Equal((2900 + 1024 - 3000) / 15.0, boxes[1].Width, 9);
			Assert.Equal(Visibility.Visible, boxes[1].Visibility);

			// A click at 100,50 on the minimap focuses the map at 15 times that point.
			mini.RaiseMouseLeftButtonDown(new Point(100, 50));
			Assert.Equal(1500, m.FocusedPosition.X, 9);
			Assert.Equal(750, m.FocusedPosition.Y, 9);
		}
	}
}
