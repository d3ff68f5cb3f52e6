/*
 * Drives the game module of the signed-in model against the shared server. It covers loading the
 * world map and a cloned map in the editor, unloading, defence lines with combat markers, map
 * export to XAML and bitmaps, and city markers. Loading is asynchronous, so WaitLoaded starts a
 * load and blocks until GameLoader raises GameLoaded or already reports the game as loaded. Server
 * data changed for a test (map version, an extra city, cloned maps) is put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Cyvavio.Converters;
using Cyvavio.MapEngine;
using Cyvavio.Model;
using Cyvavio.Modules.Game;
using Cyvavio.Modules.Game.Views;
using Cyvavio.Modules.PreGame;
using Cyvavio.Service;
using GameServer;
using Xunit;
using Path = System.Windows.Shapes.Path;

namespace Cyvavio.Tests
{
	// Loading a game, defence lines, map export and city markers.
	public class GameTests
	{
		private static GameModule Game
		{
			get { return TestApp.Model.GameModule; }
		}

		private static void WaitLoaded(Action load)
		{
			// The handler is subscribed after load() has started, so a load that finished in
			// between is caught by the GameIsLoaded check instead; calling Set twice does no harm.
			ManualResetEventSlim done = new ManualResetEventSlim();
			load();
			Game.GameLoader.GameLoaded += done.Set;
			if (Game.GameLoader.GameIsLoaded)
				done.Set();
			// Waits up to 20 seconds for the load.
			Assert.True(done.Wait(20000), "GameLoaded was not raised");
		}

		/// <summary>
		/// Searches depth first for the first Button whose content is exactly the given string, and
		/// returns null if there is none.
		/// </summary>
		private static Button FindButton(DependencyObject element, string text)
		{
			Button button = element as Button;
			if (button != null && (button.Content as string) == text)
				return button;
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
			{
				Button found = FindButton(VisualTreeHelper.GetChild(element, i), text);
				if (found != null)
					return found;
			}
			return null;
		}

		// A game unloaded while loading leaves nothing behind; a world game, its unload, then a clone in the editor.
		[Fact]
		public void WorldGameThenUnloadThenCloneInEditor()
		{
			TestApp.SignIn("Player");
			MapRecord world = TestApp.Server.World.FindMap(World.WorldMapId);
			// Raises the world map's paths version for this test; it is lowered again in finally
			// so the shared record is unchanged.
			world.VersionPaths++;
			try
			{
				// An immediate Unload after Load must leave nothing behind before the real load
				// that follows.
				Game.Load();
				Game.Unload();
				WaitLoaded(() => Game.Load());

				Map map = Assert.IsType<Map>(Game.Map);
				Assert.Equal(6, map.MapParts.Count);
				Assert.Equal(new object[] { TilesLoadingMethod.Uri, new Point(6, 3) }, new object[] { map.TilesLoadingMethod, map.TilesCount });
				Assert.Equal(2, Game.Countries[1].CountryPath.Paths.Count);
				Assert.Equal(4, Game.Countries[2].CountryPath.Paths.Count);
				// Country 5's paths use the shared disabled brush and country 1's the transparent
				// brush, compared by reference.
				Assert.All(Game.Countries[5].CountryPath.Paths, p => Assert.Same(CountryPath.DisabledBrush, p.Fill));
				Assert.All(Game.Countries[1].CountryPath.Paths, p => Assert.Same(Common.TransparentBrush, p.Fill));
				Assert.Equal("nogo", ((AWMapPart)map.MapParts[1]).NoGoZone.Tag);
				Assert.Equal("nogo", ((AWMapPart)map.MapParts[4]).NoGoZone.Tag);
				Assert.Equal(new[] { 1, 2, 4, 5, 6, 7, 8, 9 }, map.Layers.Keys.OrderBy(k => k));
				Assert.Equal(0.93, map.Layers[MapLayers.CityMarkers].Settings.MaxMapScale);
				Assert.Equal(0.4, map.Layers[MapLayers.DefenceLines].Settings.VisibilityLevelStart);
				Assert.Equal(0.7, map.Layers[MapLayers.TinyTroopMarkers].Settings.VisibilityLevelEnd);
				// Each city's marker sits in the city-marker layer under the city's id.
				Assert.All(Game.Cities.Values, c => Assert.Same(c.Marker, map.Layers[MapLayers.CityMarkers].LayerObjects[c.Id]));
				Assert.True(Game.Cities[11].Marker.BothIsCapital);
				TroopSelectionLO selection = Game.MapController.TroopSelectionLO, selection2 = Game.MapController.TroopSelection2LO;
				// The two troop selections use different ids, so both can be stored in the
				// city-marker layer.
				Assert.NotEqual(selection.BothId, selection2.BothId);
				Assert.Same(selection2, map.Layers[MapLayers.CityMarkers].LayerObjects[selection2.BothId]);
				Assert.False(selection.BothVisible);
				Assert.True(TestApp.Model.Root.ScreenContainer.Children.Contains(Game.MapScreen));

				// Unload clears the countries, the cities, the troop selection, every layer and
				// each part's path container, and leaves the map with width 1.
				Game.Unload();
				Assert.Null(Game.Countries);
				Assert.Null(Game.Cities);
				Assert.Null(Game.MapController.TroopSelectionLO);
				Assert.Empty(map.Layers);
				Assert.All(map.MapParts, p => Assert.Null(((AWMapPart)p).PathContainer));
				Assert.Equal(1, Game.Map.Width);

				PreGameScreen screen = TestApp.Model.PreGameModule.PreGameScreen;
				// The home panel's Clone opens the clone panel, and that panel's own Clone button
				// starts the editor load.
				FindButton(screen.HomePanel, "Clone").PerformClick();
				WaitLoaded(() => FindButton(screen.MapClonePanel, "Clone").PerformClick());
				FlatMap flat = Assert.IsType<FlatMap>(Game.Map);
				Assert.True(Game.IsEditor);
				Assert.Equal("Player's Map", Game.CloneOptions.Name);
				Assert.False(TestApp.Model.PreGameModule.Loaded);
				Assert.Equal("nogo", Game.MapController.NoGoZone.Tag);
				// In the editor the controller's path container is the only child of the flat
				// map's overlay.
				Assert.Same(Game.MapController.PathContainer, flat.OverlayContainer.Children.Single());
				Assert.Single(Game.Countries[4].CountryPath.Paths);
				Assert.Contains(10, flat.Layers.Keys);
				Assert.Equal(3000, Game.Map.Width);
			}
			finally
			{
				world.VersionPaths--;
				// Removes every map that Player created during the test and keeps the world map.
				TestApp.Server.World.Maps.RemoveAll(m => m.Id != World.WorldMapId && m.CreatorName == "Player");
			}
		}

		[Fact]
		public void DuplicateIdInServerDataIsShown()
		{
			TestApp.SignIn("Player");
			MapRecord map = TestApp.Server.World.FindMap(World.WorldMapId);
			// A copy of the first city added to the same map gives two cities the same key.
			CityRecord twin = map.Cities[0].Copy();
			map.Cities.Add(twin);
			try
			{
				Game.Load();
				// The load fails on the duplicate key, and the failure is shown in a dialog whose
				// message contains "same key".
				Assert.Contains(TestApp.OpenDialogs, d => d.Message.Contains("same key"));
			}
			finally
			{
				map.Cities.Remove(twin);
				// Unloading after the failed load must leave no GameLoader.
				Game.Unload();
			}
			Assert.Null(Game.GameLoader);
		}

		[Fact]
		public void DefenceLineAndCombatMarker()
		{
			TestApp.SignIn("Player");
			WaitLoaded(() => Game.Load());
			Player owner = new Player { Color = Colors.Red };
			Troop a = new Troop { Id = 101, Owner = owner, Position = new Point(100, 100), Count = 7 };
			Troop b = new Troop { Id = 102, Owner = new Player(), Position = new Point(300, 200), Count = 5 };
			// The line runs from troop a to troop b and takes its colour from a's owner.
			DefenceLine line = new DefenceLine(a, b);

			line.IsEnabled = true;
			// Enabling the line puts its layer object into the defence-line layer under a's id,
			// 101, and the object's copy has the same end points.
			Assert.Same(line.LO, Game.Map.Layers[MapLayers.DefenceLines].LayerObjects[101]);
			Assert.Equal(Colors.Red, ((SolidColorBrush)line.LO.BothStroke).Color);
			Assert.Equal(new Point(100, 100), line.LO.BothPointA);
			Assert.Equal(new Point(300, 200), ((LineLO)line.LO.Copy).BothPointB);

			b.Position = new Point(500, 40);
			// Redraw picks up b's new position, and the width 400 is 500 - 100, the horizontal
			// span between the end points.
			line.Redraw();
			Assert.Equal(new Point(500, 40), line.LO.BothPointB);
			Assert.Equal(400, line.LO.Width);

			// A second ShowCombatMarker reuses the first marker, so the combat layer holds only
			// one.
			line.ShowCombatMarker();
			CombatMarkerLO marker = line.CombatMarker;
			line.ShowCombatMarker();
			Assert.Same(marker, line.CombatMarker);
			Assert.Same(marker, Game.Map.Layers[MapLayers.CombatMarkers].LayerObjects.Values.Single());
			// The centre is the midpoint of (100,100) and (500,40), which is (300,70). Canvas left
			// 288 puts that centre 12 units in from the marker's edge, and the copy's army size 12
			// is the 7 + 5 troops.
			Assert.Equal(new Point(300, 70), marker.BothCenterPosition);
			Assert.Equal(288, Canvas.GetLeft(marker));
			Assert.Equal(12, ((CombatMarkerLO)marker.Copy).BothArmySize);

			// Disabling the line and destroying its marker empty both layers and clear LO.
			line.IsEnabled = false;
			line.DestroyCombatMarker();
			Assert.Null(line.LO);
			Assert.Empty(Game.Map.Layers[MapLayers.DefenceLines].LayerObjects);
			Assert.Empty(Game.Map.Layers[MapLayers.CombatMarkers].LayerObjects);
		}

		[Fact]
		public void MapExportRoundTripsAndSlices()
		{
			TestApp.SignIn("Player");
			StringToPathGeometryConverter converter = new StringToPathGeometryConverter();
			// A coordinate pair after Z with no command letter is rejected with FormatException.
			Assert.Throws<FormatException>(() => converter.Convert("M0,0 L40,0 40,30 Z 5,5"));
			// Three tagged closed paths and one untagged open curve; the tags identify the paths
			// after a XAML round trip.
			List<Path> paths = new List<Path>
			{
				new Path { Tag = "1", Data = (Geometry)converter.Convert("M100,100 L600,100 L650,500 L120,550 Z") },
				new Path { Data = (Geometry)converter.Convert("M1100,800 L1700,820 C1750,950 1720,1150 1650,1300") },
				new Path { Tag = "2", Data = (Geometry)converter.Convert("M700,200 L1300,200 L1350,700 L720,650 Z") },
				new Path { Tag = "3", Data = (Geometry)converter.Convert("M0,0 L200,0 L200,300 Z") }
			};

			// The flat export is read back as a Canvas, and it must give the same tags in the same
			// order and the same figure bounds for each path.
			Canvas flat = (Canvas)XamlReader.Load(MapExporter.ExportAsFlat(paths, 3000, 1500.5));
			Assert.Equal(1500.5, flat.Height);
			List<Path> read = flat.Children.OfType<Path>().ToList();
			Assert.Equal(paths.Select(p => p.Tag), read.Select(p => p.Tag));
			for (int i = 0; i < paths.Count; i++)
				Assert.Equal(MapHelper.GetFigureBounds(paths[i].Data), MapHelper.GetFigureBounds((Geometry)converter.Convert(read[i].Data.ToString())));

			string[] parts = null;
			// Parts are 1000 wide and each is shifted so its left edge is at 0. Path 2 spans x 700
			// to 1350, so in the second part its bounds start at -300. The export container is
			// empty again after the callback has run.
			MapExporter.ExportAsParts(paths, 1000, 1500, 20, r => parts = r);
			Assert.Empty(TestApp.Model.Root.PathsExportContainer.Children);
			Canvas[] canvases = parts.Select(x => (Canvas)XamlReader.Load(x)).ToArray();
			Assert.Equal(new object[] { "1", "2", "3" }, canvases[0].Children.OfType<Path>().Select(p => p.Tag));
			Path corner = canvases[0].Children.OfType<Path>().Single(p => "3".Equals(p.Tag));
			Assert.Equal(new Rect(0, 0, 200, 300), MapHelper.GetFigureBounds((Geometry)converter.Convert(corner.Data.ToString())));
			Path part2 = canvases[1].Children.OfType<Path>().Single(p => "2".Equals(p.Tag));
			Assert.Equal(new Rect(-300, 200, 650, 500), MapHelper.GetFigureBounds((Geometry)converter.Convert(part2.Data.ToString())));
			Assert.Equal(new Rect(-0.5, 0, 1000, 1500), ((RectangleGeometry)canvases[2].Clip).Rect);
			Assert.Equal(new Rect(0, 0, 1000.5, 1500), ((RectangleGeometry)canvases[1].Clip).Rect);

			Canvas source = new Canvas { Width = 1000, Height = 600 };
			// Only the two tile positions in the set come back.
			Dictionary<Point, ImageSource> tiles = MapExporter.SliceMapToTiles(source, 1000, 600, 9, 2, 5, 0.5, new HashSet<Point> { new Point(5, 1), new Point(8, 0) });
			Assert.Equal(new[] { new Point(8, 0), new Point(5, 1) }, tiles.Keys);
			WriteableBitmap last = (WriteableBitmap)tiles[new Point(8, 0)];
			Assert.Equal(new[] { 61, 155, 2 }, new[] { last.PixelWidth, last.PixelHeight, last.RenderCount });
			Assert.Equal(1, ((WriteableBitmap)tiles[new Point(5, 1)]).RenderCount);
			// Without a set every tile is sliced, and 9 by 2 gives 18.
			Assert.Equal(18, MapExporter.SliceMapToTiles(source, 1000, 600, 9, 2, 5).Count);

			// With parts 1 and 3 requested, only those two are returned.
			Dictionary<int, ImageSource> thirds = MapExporter.SliceMapToParts(source, 1000, 600, 10, 1, new HashSet<int> { 1, 3 });
			Assert.Equal(new[] { 1, 3 }, thirds.Keys);
			WriteableBitmap third = (WriteableBitmap)thirds[3];
			Assert.Equal(new[] { 344, 600, 2 }, new[] { third.PixelWidth, third.PixelHeight, third.RenderCount });
		}

		[Fact]
		public void CityMarkerSetsItsCopy()
		{
			TestApp.SignIn("Player");
			// Every property set below on the marker must also reach its Copy, so both objects are
			// checked.
			CityMarkerLO marker = new CityMarkerLO();
			CityMarkerLO copy = (CityMarkerLO)marker.Copy;
			Brush stroke = new SolidColorBrush(Colors.Black), faded = new SolidColorBrush(Colors.Gray), fill = new SolidColorBrush(Colors.Blue);
			marker.BothStroke = stroke;
			marker.BothStrokeFaded = faded;
			marker.BothFill = fill;
			marker.BothFlagFill = fill;
			marker.BothTextForeground = fill;
			marker.BothText = "Highgate";
			marker.BothFontSize = 15;
			marker.BothLabelMargin = new Point(5, 3);
			marker.BothLabelVisible = false;
			marker.BothLabelOpacity = 0.5;
			marker.BothIsCapital = true;
			marker.BothIsHomecountry = true;
			marker.BothUnitsAvailable = 2;

			foreach (CityMarkerLO m in new[] { marker, copy })
			{
				Assert.Equal(new object[] { stroke, faded, fill, fill, fill }, new object[] { m.BothStroke, m.BothStrokeFaded, m.BothFill, m.BothFlagFill, m.BothTextForeground });
				Assert.Equal("Highgate", m.BothText);
				Assert.Equal(15, m.BothFontSize);
				Assert.Equal(new Point(5, 3), m.BothLabelMargin);
				Assert.Equal(new Thickness(24, -7, 0, 0), ((TextBlock)m.FindName("txtLabel")).Margin);
				Assert.False(m.BothLabelVisible);
				Assert.Equal(0.5, m.BothLabelOpacity);
				Assert.Equal(2, m.BothUnitsAvailable);
				Assert.Equal(Visibility.Collapsed, ((Shape)m.FindName("markCity")).Visibility);
				Assert.Equal(Visibility.Visible, ((Shape)m.FindName("markCapital")).Visibility);
				Assert.Equal(Visibility.Visible, ((Shape)m.FindName("markHomecountry2")).Visibility);
				Assert.True(m.BothIsHomecountry);
				Assert.Same(stroke, ((Shape)m.FindName("markCapital")).Stroke);
				Assert.Equal(2, ((Shape)m.FindName("markHomecountry")).StrokeThickness);
			}

			// With no units left and capital cleared, the copy shows the plain city mark with the
			// faded stroke at thickness 1.4, and the label returns to normal weight.
			marker.BothUnitsAvailable = 0;
			marker.BothIsCapital = false;
			Assert.Same(faded, ((Shape)copy.FindName("markCity")).Stroke);
			Assert.Equal(1.4, ((Shape)copy.FindName("markCity")).StrokeThickness);
			Assert.Equal(Visibility.Visible, ((Shape)copy.FindName("markCity")).Visibility);
			Assert.Equal(FontWeights.Normal, ((TextBlock)marker.FindName("txtLabel")).FontWeight);
		}
	}
}
