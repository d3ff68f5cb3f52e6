/*
 * Loads a game in stages that chain through callbacks. Load shows the loading screen and requests
 * the game prerequisites from the service. The reply fills the game module's settings and its
 * unit, country, city, role, sound and icon dictionaries. Content is then loaded: sounds, plus the
 * map path XAML for stored maps. Once that content is ready, loadMap builds either a
 * three-dimensional map of six parts or a flat map, with backgrounds, outlines and tiles. When the
 * map reports Loaded, or at once if it was reused, the paths, layers and markers are set up, the
 * map controller loads, and GameLoaded fires. Unload clears that data and strips the map back down
 * so the next Load can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Cyvavio.Model;
using Cyvavio.Service;
using Cyvavio.Service.MCGame;
using Cyvavio.Service.MSGame;
using System.Windows.Shapes;
using Cyvavio.Converters;
using Cyvavio.Model.Content;
using Cyvavio.MapEngine;
using System.IO;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Path = System.Windows.Shapes.Path;

namespace Cyvavio.Modules.Game.Views
{
	public class GameLoader : Module
	{
		public event Action GameLoaded;
		/// <summary>
		/// Set true only in loadingComplete and back to false in Unload.
		/// </summary>
		public bool GameIsLoaded = false;
		public bool IsDefaultMap = false;

		private GameModule game { get { return model.GameModule; } }
		private IMap map { get { return model.GameModule.Map; } }

		public override void Load()
		{
			base.Load();

			game.LoadingScreen.Show();
			// The loading screen is shown first so it covers the whole asynchronous chain started
			// here.
			loadGamePrerequisites();
		}

		public override void Unload()
		{
			base.Unload();

			// The controller is unloaded while the map and data still exist. The map is torn down
			// last because deinitializeMap still reads its layers and parts.
			game.MapController.Unload();

			game.DefaultUnits = null;
			game.Units = null;
			game.Countries = null;
			game.Cities = null;
			GameIsLoaded = false;

			deinitializeMap();
		}

		private void loadGamePrerequisites()
		{
			game.LoadingScreen.SetMessage("Loading game data...");

			// The reply arrives later in service_GamePrerequisitesReceived, which continues the
			// chain.
			proxy.SendEchoMessage(new GetGamePrerequisites(), service_GamePrerequisitesReceived);
		}
		private void service_GamePrerequisitesReceived(Response response)
		{
			// A failed reply throws inside the callback, so the chain stops and GameLoaded is
			// never raised.
			if (response.Code == ResponseCode.Failed)
				throw new Exception("Unable to get game data!");

			GamePrerequisites prerequisites = (GamePrerequisites)response.Data;

			game.Info = prerequisites.Info;
			game.Settings = prerequisites.Settings;
			game.MapSettings = prerequisites.MapSettings;
			// The list is copied when present; a missing list stays null.
			game.MapPermissionsList = prerequisites.MapPermissionsList != null ? prerequisites.MapPermissionsList.ToList() : null;
			game.MapData = prerequisites.MapData;
			game.IsEditor = prerequisites.IsEditor;
			game.CloneOptions = prerequisites.CloneOptions;
			game.ContentVersions = prerequisites.ContentVersions;

			// This global flag picks the content to fetch and the map type. Editor sessions always
			// use the flat map, even for maps whose data is not flat.
			GameConfig.IsFlatMap = game.MapData.IsFlat || game.IsEditor;

			game.MapController.ApplyColorScheme();

			// try add default units to all units list
			game.DefaultUnits = new Dictionary<int, UnitData>();

			foreach (UnitData u in prerequisites.DefaultUnitsData)
			{
				// Dictionary.Add throws on a duplicate Id, so each prerequisite list must have
				// unique Ids; the same holds for the loops below.
				game.DefaultUnits.Add(u.Id, u);

				if (u.IsDisabledForced)
					u.IsEnabled = false;
			}

			// Units refers to the same dictionary as DefaultUnits, not a copy.
			game.Units = game.DefaultUnits;

			// try add all countries
			game.Countries = new Dictionary<int, Country>();
			Country temp;
			
			foreach (CountryData c in prerequisites.CountriesData)
			{
				temp = new Country(c);
				game.Countries.Add(temp.Id, temp);
			}

			// try add all cities
			game.Cities = new Dictionary<int, City>();
			City tempCity;

			foreach (CityData c in prerequisites.CitiesData)
			{
				tempCity = new City(c);

				// Countries are filled before this loop, and each city is added to its Country's
				// city list as well as to the lookup.
				tempCity.Country.Cities.Add(tempCity);
				game.Cities.Add(tempCity.Id, tempCity);
			}

			game.UnitRoles = new Dictionary<int, UnitRoleData>();
			foreach (UnitRoleData role in prerequisites.UnitRoleData) 
				game.UnitRoles.Add(role.Id, role);

			game.UnitSounds = new Dictionary<int, UnitSoundData>();
			foreach (UnitSoundData sound in prerequisites.UnitSoundData)
				game.UnitSounds.Add(sound.Id, sound);

			game.UnitIcons = new Dictionary<int, UnitIconData>();
			foreach (UnitIconData icon in prerequisites.UnitIconData)
				game.UnitIcons.Add(icon.Id, icon);

			loadContent();
		}

		private void loadContent()
		{
			// Progress displays are turned off for this load while errors still surface.
			model.ContentManager.ShowDownloadProgress = false;
			model.ContentManager.ShowLoadProgress = false;
			model.ContentManager.ShowErrors = true;

			// sounds
			model.ContentManager.LoadContent(ContentName.Sounds.ToString(), false);

			// Only a stored map, Id not 0, whose clone options keep the map downloads path XAML.
			// Otherwise the map is built straight away without waiting for content.
			if (game.MapData.Id != 0 && (game.CloneOptions == null || game.CloneOptions.CloneMap))
			{
				// The handler is attached before the requests are made.
				model.ContentManager.ContentLoaded += contentLoaded;

				// The three file names are the keys that loadMap reads back, one per part pair.
				if (!GameConfig.IsFlatMap)
				    model.ContentManager.LoadContent(ContentName.Map.ToString(), false, "MapPaths1.xaml", "MapPaths2.xaml", "MapPaths3.xaml");
				else
                    model.ContentManager.LoadContent(ContentName.FlatMap.ToString(), false, "MapPaths.xaml");
			}
			else
				loadMap();
		}
		/// <summary>
		/// Runs for each content item that finishes and ignores the name it is given. It goes on
		/// only when both the map content of the current kind and the sounds are loaded. It
		/// detaches itself first, so loadMap runs once per load.
		/// </summary>
		private void contentLoaded(string contentName)
		{
            if (!GameConfig.IsFlatMap && model.ContentManager[ContentName.Map.ToString()].Status == ContentStatus.Loaded ||
                GameConfig.IsFlatMap && model.ContentManager[ContentName.FlatMap.ToString()].Status == ContentStatus.Loaded)
            {
                if (model.ContentManager[ContentName.Sounds.ToString()].Status == ContentStatus.Loaded)
                {
                    model.ContentManager.ContentLoaded -= contentLoaded;
                    loadMap();
                }
            }
        }

		private void loadMap()
		{
			// The first load shows the map screen; later loads reinitialize the screen that
			// already exists.
			if (map == null)
				game.MapScreen.Show();
			else
				game.MapScreen.Initialize();

			game.MapScreen.AddMapItems();
			game.LoadingScreen.SetMessage("Loading map...");
			game.LoadingScreen.Show();

			// A map is rebuilt when there is none or its flatness no longer matches. For example,
			// a game on a three-dimensional map followed by an editor session gives IsFlatMap true
			// against IsFlat false, so a new FlatMap is created.
			bool isNewMap = map == null || map.IsFlat != GameConfig.IsFlatMap;

			if (isNewMap)
			{
			    if (GameConfig.IsFlatMap)
			        game.MapScreen.SetMap(new FlatMap());
			    else
			        game.MapScreen.SetMap(new Map());

				// Only a new map needs to report Loaded; a reused map gets mapLoaded called
				// directly at the end.
				map.Loaded += mapLoaded;
			}

			if (!map.IsFlat)
			{
				if(!map.IsLoaded)
					(map as Map).LoadMapParts<AWMapPart, AWMapPart, AWMapPart>();

                if (game.MapData.Id != 0)
                {
                    // Parts 0 to 2 are paired with parts 3 to 5, and both parts of a pair share
                    // one background image. For index 0, part1.jpg and MapPaths1.xaml serve parts
                    // 0 and 3.
                    for (int index = 0; index < 3; index++)
                    {
                        AWMapPart mp1 = (map as Map).MapParts[index] as AWMapPart;
                        AWMapPart mp2 = (map as Map).MapParts[index + 3] as AWMapPart;

					    if(GameConfig.LoadMapBackground && game.MapData.Id != 0 && game.MapData.VersionBackground > 0 && (game.CloneOptions == null || game.CloneOptions.CloneBackground))
					    {
						    string ipath = string.Format("part{0}.jpg", index + 1);
						    // A file with no entry in ContentVersions keeps version 0 in the query
						    // string.
						    int v = 0;
						    if(game.ContentVersions != null)
							    game.ContentVersions.TryGetValue(ipath, out v);

						    // The URL is the map version's content URL followed by
						    // background/part1.jpg?version=v, with the part number taken from the
						    // index.
						    BitmapImage bg = new BitmapImage(new Uri(string.Format("{0}background/{1}?version={2}", GameConfig.GetContentUrlString(ContentName.MapVersions, game.MapData.Id, game.MapData.VersionPaths), ipath, v), UriKind.Absolute));

						    mp1.BackgroundImage.Source = mp2.BackgroundImage.Source = bg;
					    }
					    else
					    {
					    	mp1.Background = new SolidColorBrush(Colors.Transparent);
					    	mp2.Background = new SolidColorBrush(Colors.Transparent);
					    }

					    // The keys MapPaths1.xaml to MapPaths3.xaml match the files requested in
					    // loadContent. When the clone options leave them out, the parts get empty outlines.
					    string xaml = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"/>";
					    if (game.CloneOptions == null || game.CloneOptions.CloneMap)
					    {
						    StreamReader sr = new StreamReader(model.ContentManager[ContentName.Map.ToString()].Files["MapPaths" + (index + 1) + ".xaml"]);
						    xaml = sr.ReadToEnd();
						    sr.Close();
						    sr.Dispose();
					    }

					    // The XAML is parsed twice because one canvas cannot be a child of two
					    // parts.
					    Canvas paths = (Canvas)XamlReader.Load(xaml);
                        mp1.Children.Add(paths);
					    mp1.PathContainer = paths;

					    Canvas paths2 = (Canvas)XamlReader.Load(xaml);
                        mp2.Children.Add(paths2);
					    mp2.PathContainer = paths2;
				    }
                }
                else
                {
                    // A map that is not stored has no outlines; each part gets an empty canvas.
                    foreach (AWMapPart mp in (map as Map).MapParts)
                    {
                        mp.PathContainer = new Canvas();
                        mp.Children.Add(mp.PathContainer);
                    }
                }
			}
			else
			{
				// The flat map builds its background, its outline canvas and its tiles from the
				// same MapData and clone options.
				FlatMap flatMap = map as FlatMap;

				if (!flatMap.IsLoaded)
					flatMap.Load();

				// BACKGROUND START

				if(GameConfig.LoadMapBackground && game.MapData.Id != 0 && game.MapData.VersionBackground > 0)
				{
					if((game.CloneOptions == null || game.CloneOptions.CloneBackground))
					{
						// The editor loads one background.jpg from the map background location. A
						// game loads three versioned part images and hands them to the flat map as
						// strips.
						if (game.IsEditor)
						{
							BitmapImage background = new BitmapImage(new Uri(GameConfig.GetContentUrlString(ContentName.MapBackground, game.MapData.Id) + "background.jpg", UriKind.Absolute));
							flatMap.SetBackground(background);
						}
						else
						{
							List<Image> background = new List<Image>();

							for (int i = 0; i < 3; i++)
							{
								string ipath = string.Format("part{0}.jpg", i + 1);
								int v = 0;
								if (game.ContentVersions != null)
									game.ContentVersions.TryGetValue(ipath, out v);

								BitmapImage img = new BitmapImage(new Uri(string.Format("{0}background/{1}?version={2}", GameConfig.GetContentUrlString(ContentName.MapVersions, game.MapData.Id, game.MapData.VersionPaths), ipath, v), UriKind.Absolute));

								// Each strip fills its slot and has a negative right margin of 5.
								background.Add(new Image()
								{
									Stretch = Stretch.Fill,
									Source = img,
									Margin = new Thickness(0, 0, -5, 0)
								});
							}

							flatMap.SetBackgroundParts(background);
						}
					}
					else
						flatMap.BackgroundContainer.Background = new SolidColorBrush(Colors.Transparent);
				}
				else
					flatMap.BackgroundContainer.Background = new SolidColorBrush(Colors.Transparent);

				// BACKGROUND END

				Canvas pathContainer = null;

				// Without stored path XAML, the outline canvas is empty and sized to the map.
				if (game.MapData.Id != 0 && (game.CloneOptions == null || game.CloneOptions.CloneMap))
				{
					StreamReader sr = new StreamReader(model.ContentManager[ContentName.FlatMap.ToString()].Files["MapPaths.xaml"]);
					string xaml = sr.ReadToEnd();
					sr.Close();
					sr.Dispose();

					pathContainer = (Canvas)XamlReader.Load(xaml);
				}
				else
					pathContainer = new Canvas() { Width = game.MapData.Width, Height = game.MapData.Height };					

				flatMap.OverlayContainer.Children.Add(pathContainer);
				// For flat maps, fixPathGeometry and assignPaths read the paths through this
				// controller property.
				model.GameModule.MapController.PathContainer = pathContainer;
			}

			// The size is set before InitMap.
			map.Width = game.MapData.Width;
			map.Height = game.MapData.Height;
			map.InitMap();

			// Tiles are used only when the map has them and a stored, versioned background is
			// kept. The editor reads them from the background location, while a game reads them
			// from the versioned background folder.
			if (GameConfig.LoadMapBackground && game.MapData.UseTiles && game.MapData.Id != 0 && game.MapData.VersionBackground > 0 && 
				(game.CloneOptions == null || game.CloneOptions.CloneBackground))
			{
				map.TilesLoadingMethod = TilesLoadingMethod.Uri;
				if (game.IsEditor)
					map.TilesUri = GameConfig.GetContentUrlString(ContentName.MapBackground, game.MapData.Id);
				else
					map.TilesUri = GameConfig.GetContentUrlString(ContentName.MapVersions, game.MapData.Id, game.MapData.VersionPaths) + "background/";
				map.TilesCount = game.MapHelper.GetTilesCount(game.MapData.BackgroundWidth, game.MapData.BackgroundHeight);
				// Converts a 5-pixel overlap on the background image into map units. For example,
				// a map 2000 wide with a background 4000 wide gives 5 × 0.5 = 2.5.
				map.TileOverlap = 5 * ((double)game.MapData.Width / game.MapData.BackgroundWidth);
				map.TileVersions = game.ContentVersions;
			}
			else
			{
				// Without tiles, every tile setting is reset so nothing is left from a previous
				// map.
				map.TilesLoadingMethod = TilesLoadingMethod.None;
				map.TilesCount = new Point();
				map.TilesUri = null;
				map.TileVersions = null;
			}

			map.TilesVisibilityLevel = 0.6;

			// Only stored maps have a minimap image.
			if(game.MapData.Id != 0)
				game.MapScreen.MiniMap.Image = new BitmapImage(new Uri(string.Format("{0}background/minimap.jpg", GameConfig.GetContentUrlString(ContentName.MapVersions, game.MapData.Id, game.MapData.VersionPaths)), UriKind.Absolute));

			// A reused map raises no Loaded event, so the final stage is started here.
			if (!isNewMap)
				mapLoaded();
		}
		private void loadingComplete()
		{
			GameIsLoaded = true;

			if (GameLoaded != null)
				GameLoaded();
		}
		/// <summary>
		/// Detaching first keeps a later Loaded event from running setup twice. Setup comes before
		/// the controller loads, and GameLoaded fires last.
		/// </summary>
		private void mapLoaded()
		{
			map.Loaded -= mapLoaded;
			initializeMap();
            game.MapController.Load();
			loadingComplete();
		}

		#region  InitializeMap
		private void initializeMap()
		{
			// The editor allows zooming further in than a game does.
			if(game.IsEditor)
				map.MaxScale = 2.7;
			else
				map.MaxScale = 1.25;

			// Geometry is fixed before the paths are assigned. The layers must exist before the
			// city markers and troop selections are added to the CityMarkers layer.
			fixPathGeometry();
			assignPaths();
			addLayers();
			addCityMarkers();
			addTroopSelections();
		}

		private void deinitializeMap()
		{
			// The keys are copied with ToList because removing layers while enumerating the live
			// key collection would break the loop.
			foreach (int key in map.Layers.Keys.ToList())
			{
				map.Layers[key].CleanUp();
				map.RemoveLayer(key);
			}

			if (!map.IsFlat)
			{
                foreach (AWMapPart mp in (map as Map).MapParts)
				{
					// Each three-dimensional part loses its background and outline canvas, so
					// loadMap can attach new ones.
					mp.BackgroundImage.Source = null;
					mp.Children.Remove(mp.PathContainer);
					mp.PathContainer = null;
				}
			}
			else
			{
				(map as FlatMap).ClearBackground();
				(map as FlatMap).OverlayContainer.Children.Clear();
				model.GameModule.MapController.PathContainer = null;
			}

			// The map is shrunk to 1 by 1 and its tiles are dropped until the next loadMap sizes
			// it again.
			map.Width = 1;
			map.Height = 1;

			map.TilesLoadingMethod = TilesLoadingMethod.None;
			map.TilesUri = null;
			map.TilesCount = new Point();

			map.CleanUpLoadedTiles();

			game.MapScreen.MiniMap.Image = null;

			game.LoadingScreen.Deinitialize();
		}

		private void addLayers()
		{
			map.AddLayer(MapLayers.TroopRanges, new LayerSettings() { VisibilityLevelStart = 0 }, new TroopRangesLayerEvents());
			map.AddLayer(MapLayers.DefenceLines, new LayerSettings() { VisibilityLevelStart = 0.4 }, new DefenceLinesLayerEvents());
			map.AddLayer(MapLayers.Routes, new LayerSettings() { VisibilityLevelStart = 0.4 }, new RoutesLayerEvents());
			map.AddLayer(MapLayers.CountryLabels, new LayerSettings() { MaxMapScale = 1, InitOpacity = 1 }, new CountryLabelsLayerEvents());
			map.AddLayer(MapLayers.CityMarkers, new LayerSettings() { MaxMapScale = 0.93, VisibilityLevelStart = 0.4, InitOpacity = 1, InitIgnoreFadeOutOpacity = true }, new CityMarkersLayerEvents());
			map.AddLayer(MapLayers.TroopMarkers, new LayerSettings() { MaxMapScale = 0.93, VisibilityLevelStart = 0.7, InitIgnoreFadeOutOpacity = true }, new TroopMarkersLayerEvents());
			map.AddLayer(MapLayers.TinyTroopMarkers, new LayerSettings() { VisibilityLevelEnd = 0.7, VisibilityLevelStart = 0.2, InitIgnoreFadeOutOpacity = true }, new TinyTroopMarkersLayerEvents());
			map.AddLayer(MapLayers.CombatMarkers, new LayerSettings() { MaxMapScale = 0.93, VisibilityLevelStart = 0.2 }, new CombatMarkersLayerEvents());

			if (model.GameModule.IsEditor)
				map.AddLayer(MapLayers.Editor, new LayerSettings(), new EditorLayerEvents());
		}

		/// <summary>
		/// ensures that the geometry of the all the paths on the map are a PathGeometry, since it is 
		/// very hard to add transformation definitions to a path in XAML.
		/// </summary>
		private void fixPathGeometry()
		{
			// Each path's data is turned into text and converted back into a PathGeometry. On flat
			// maps, paths with blank data are left as they are.
			StringToPathGeometryConverter converter = new StringToPathGeometryConverter();
			if (!map.IsFlat)
			{
				foreach (AWMapPart mp in (map as Map).MapParts)
				{
					foreach (UIElement child in mp.PathContainer.Children)
					{
						if (child is Path)
						{
							Path path = child as Path;
							path.Data = (Geometry)converter.Convert(path.Data.ToString());
						}
					}
				}
			}
			else
			{
				foreach (UIElement child in model.GameModule.MapController.PathContainer.Children)
				{
					if (child is Path)
					{
						Path path = child as Path;
						string data = path.Data.ToString();

						if(!string.IsNullOrWhiteSpace(data))
							path.Data = (Geometry)converter.Convert(data);
					}
				}
			}
		}

		private void assignPaths()
		{
			// Collects every Path, from all six parts or from the flat map's single container.
			List<Path> pathList = new List<Path>();
			if (!map.IsFlat)
			{
				foreach (AWMapPart mp in (map as Map).MapParts)
					pathList.AddRange(mp.PathContainer.Children.Where(c => c is Path).OfType<Path>());
			}
			else
				pathList.AddRange(game.MapController.PathContainer.Children.Where(c => c is Path).OfType<Path>());

			for (int i = 0; i < pathList.Count; i++)
			{
				Path path = pathList[i];

				// A transparent fill, unlike a null fill, keeps the path's inside hit-testable.
				path.Fill = Common.TransparentBrush;

				if (path.Tag != null)
				{
					string tag = path.Tag.ToString();
					// A path tagged nogo becomes the no-go zone. On a three-dimensional map it
					// belongs to the part that contains it, and the editor tints it a faint red.
					if (tag == "nogo")
					{
						if (!map.IsFlat)
						{
							foreach (AWMapPart mp in (map as Map).MapParts)
							{
								if (mp.PathContainer.Children.Contains(path))
								{
									mp.NoGoZone = path;
									break;
								}
							}
						}
						else
							game.MapController.NoGoZone = path;

						if (model.GameModule.IsEditor)
							path.Fill = new SolidColorBrush(Color.FromArgb(50, 255, 0, 0));    
					}	
					else
					{
						int countryId;

						// A numeric tag is a country Id, and the path joins that country's
						// outline; an Id with no country is skipped. A non-numeric tag is cleared.
						if (int.TryParse(tag, out countryId))
						{
							Country country = null;

							if (game.Countries.TryGetValue(countryId, out country))
								country.CountryPath.Paths.Add(path);
						}
						else
						{
							path.Tag = null;
						}
					}
				}

				// Outlines are drawn only when there is no map background, or in the editor.
				if (!GameConfig.LoadMapBackground || model.GameModule.IsEditor)
				{
					path.StrokeThickness = game.MapSettings.PathThickness;
					path.Stroke = new SolidColorBrush(Utils.HexToColor(game.MapSettings.PathColor, false));
				}
				else
				{
					path.StrokeThickness = 0;
					path.Stroke = null;
				}
			}

			foreach (Country country in game.Countries.Values.ToList())
			{
				// Countries that are disabled but not hidden are drawn with the disabled brush.
				if (!country.IsEnabled && !country.IsHidden)
					country.CountryPath.Fill = CountryPath.DisabledBrush;
			}
		}

		/// <summary>
		/// adds the selected troop and selected troop2 LO
		/// </summary>
		private void addTroopSelections()
		{
			// Two hidden selection markers, with temporary Ids from NextTempIndex, go on the
			// CityMarkers layer. The controller keeps them to show the selected troops.
			TroopSelectionLO troopSelection = new TroopSelectionLO();
			troopSelection.BothId = model.GameModule.NextTempIndex;
			troopSelection.BothVisible = false;
			troopSelection.BothBrush = new SolidColorBrush(game.MapController.RouteColor);
			map.Layers[MapLayers.CityMarkers].AddLayerObject(troopSelection);

			TroopSelectionLO troopSelection2 = new TroopSelectionLO();
			troopSelection2.BothId = model.GameModule.NextTempIndex;
			troopSelection2.BothVisible = false;
			troopSelection2.BothBrush = new SolidColorBrush(game.MapController.RouteColor);
			map.Layers[MapLayers.CityMarkers].AddLayerObject(troopSelection2);

			model.GameModule.MapController.TroopSelectionLO = troopSelection;
			model.GameModule.MapController.TroopSelection2LO = troopSelection2;
		}

		private void addCityMarkers()
		{
			foreach (City city in game.Cities.Values)
			{
				// City labels start hidden and fully transparent when their markers are placed.
				city.Marker.BothLabelVisible = false;
				city.Marker.BothLabelOpacity = 0;
				map.Layers[MapLayers.CityMarkers].AddLayerObject(city.Marker);
			}
		}
		#endregion
	}
}
