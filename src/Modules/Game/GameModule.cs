using System;
using System.Collections.Generic;
using Cyvavio.MapEngine;
using Cyvavio.Model;
using Cyvavio.Modules.Game.Views;
using Cyvavio.Service;
using Cyvavio.Service.MSGame;

namespace Cyvavio.Modules.Game
{
	/// <summary>
	/// The game (or the editor) on its map. Load starts a GameLoader, which fetches the game data
	/// and builds the map; once it raises GameLoaded the map screen shows and the loading screen
	/// goes. Unload takes the game down again; the map object is kept for the next game.
	/// </summary>
	public class GameModule : Module
	{
		#region Fields (4)

		private GameLoader loader;
		private MapScreen mapScreen;
		private LoadingScreen loadingScreen;
		private int tempIndex = 0;

		#endregion

		#region Initialization (1)

		public GameModule()
			: base()
		{
			MapHelper = new MapHelper();
			MapController = new MapController();
		}

		#endregion

		#region Properties (23)

		/// <summary>
		/// The current map; set by MapScreen.SetMap.
		/// </summary>
		public IMap Map { get; set; }

		public MapHelper MapHelper { get; private set; }

		public MapController MapController { get; private set; }

		/// <summary>
		/// Built on first use, so no view is made before the root exists.
		/// </summary>
		public MapScreen MapScreen
		{
			get
			{
				if (mapScreen == null)
					mapScreen = new MapScreen();
				return mapScreen;
			}
		}

		public LoadingScreen LoadingScreen
		{
			get
			{
				if (loadingScreen == null)
					loadingScreen = new LoadingScreen();
				return loadingScreen;
			}
		}

		/// <summary>
		/// The loader of the current game, or null when no game is loaded.
		/// </summary>
		public GameLoader GameLoader
		{
			get { return loader; }
		}

		/// <summary>
		/// A fresh id at each read for objects that come from no server data. The ids are
		/// negative, so they never meet the ids of cities or troops on a layer.
		/// </summary>
		public int NextTempIndex
		{
			get { return --tempIndex; }
		}

		public Dictionary<int, UnitData> DefaultUnits { get; set; }

		public Dictionary<int, UnitData> Units { get; set; }

		public Dictionary<int, Country> Countries { get; set; }

		public Dictionary<int, City> Cities { get; set; }

		public GameInfo Info { get; set; }

		public GameSettings Settings { get; set; }

		public MapSettingsData MapSettings { get; set; }

		public List<MapPermissionData> MapPermissionsList { get; set; }

		public MapData MapData { get; set; }

		public bool IsEditor { get; set; }

		public CloneOptions CloneOptions { get; set; }

		public Dictionary<string, int> ContentVersions { get; set; }

		public Dictionary<int, UnitRoleData> UnitRoles { get; set; }

		public Dictionary<int, UnitSoundData> UnitSounds { get; set; }

		public Dictionary<int, UnitIconData> UnitIcons { get; set; }

		#endregion

		#region Methods (3)

		public override void Load(object data)
		{
			base.Load(data);

			loader = new GameLoader();
			loader.GameLoaded += loader_GameLoaded;
			loader.Load();
		}

		/// <summary>
		/// Unloads the loader (which unloads the map controller, clears the map and the game's
		/// units, countries and cities), hides the screens and drops the rest of the game data.
		/// </summary>
		public override void Unload()
		{
			base.Unload();

			loader.GameLoaded -= loader_GameLoaded;

			// A game still loading has no map to clear yet, and its loader must not build one later.
			if (loader.GameIsLoaded)
				loader.Unload();
			else
				model.ContentManager.ClearContentLoaded();
			loader = null;

			MapScreen.Hide();
			LoadingScreen.Hide();

			Info = null;
			Settings = null;
			MapSettings = null;
			MapPermissionsList = null;
			MapData = null;
			IsEditor = false;
			CloneOptions = null;
			ContentVersions = null;
			UnitRoles = null;
			UnitSounds = null;
			UnitIcons = null;
		}

		private void loader_GameLoaded()
		{
			MapScreen.Show();
			LoadingScreen.Hide();
		}

		#endregion
	}
}
