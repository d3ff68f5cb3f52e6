// Stand-in for the game's server: the list of maps, the map editor (opened on a clone of a map) and the data a client loads
// a game or the editor with.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvavio.Service;
using Cyvavio.Service.MSGame;

namespace GameServer
{
	public partial class Server
	{
		#region Editor

		/// <summary>
		/// With clone options: clones the map for the user (guests may not; normal users may own
		/// one map without the map pack) and opens the editor on the clone. Without: opens the
		/// editor on the user's own map. The session's next game prerequisites answer for it.
		/// </summary>
		private Response LaunchEditor(Session session, UserAccount account, MCEditor.LaunchEditor msg)
		{
			MapRecord source = World.FindMap(msg.MapId);
			if (source == null)
				return Failed("Map not found");

			CloneOptions options = msg.CloneOptions;
			MapRecord map;

			if (options == null)
			{
				if (source.CreatorId != account.Id && account.Position != AccountPosition.Admin)
					return Failed("You can only edit your own maps");
				map = source;
			}
			else
			{
				if (account.Position == AccountPosition.Guest)
					return Failed("Guests cannot create maps");
				if (!source.IsCloneable && account.Position != AccountPosition.Admin)
					return Failed("This map cannot be cloned");
				if (string.IsNullOrWhiteSpace(options.Name))
					return Failed("Name cannot be empty");
				if (!World.MapCategories.Any(c => c.Id == options.CategoryId))
					return Failed("Unknown map category");
				if (account.Position == AccountPosition.Normal && World.Maps.Any(m => m.CreatorId == account.Id))
					return Failed("You need the map pack to own more than one map");

				map = World.CloneMap(source, options, account);
			}

			session.EditorMapId = map.Id;
			session.EditorCloneOptions = options != null ? CopyOf(options) : null;
			return Ok(map.Id);
		}

		/// <summary>
		/// One page of the maps, in the order they were made: PageSize maps from page PageNum
		/// (the first page is 1).
		/// </summary>
		private Response GetMaps(MCEditor.GetMaps msg)
		{
			return Ok(World.Maps.OrderBy(m => m.Id).Skip((msg.PageNum - 1) * msg.PageSize).Take(msg.PageSize).Select(ToMapData).ToList());
		}

		#endregion

		#region Game

		/// <summary>
		/// The editor's map (flat, with the clone options) right after LaunchEditor; otherwise a
		/// game on the world's map.
		/// </summary>
		private Response GetGamePrerequisites(Session session)
		{
			bool isEditor = session.EditorMapId != 0;
			MapRecord map = World.FindMap(isEditor ? session.EditorMapId : World.WorldMapId);
			CloneOptions options = session.EditorCloneOptions;

			session.EditorMapId = 0;
			session.EditorCloneOptions = null;
			if (map == null)
				return Failed("Map not found");

			session.Location = isEditor ? "[%Map editor%]" : "[%In game%]";

			Dictionary<string, int> versions = new Dictionary<string, int>();
			if (map.ContentMapId != 0)
			{
				foreach (string file in new[] { "MapPaths.xaml", "MapPaths1.xaml", "MapPaths2.xaml", "MapPaths3.xaml" })
					versions.Add(file, map.VersionPaths);
			}

			return Ok(new GamePrerequisites
			{
				Info = new GameInfo(),
				Settings = new GameSettings(),
				MapSettings = new MapSettingsData { PathThickness = map.PathThickness, PathColor = map.PathColor },
				MapPermissionsList = new List<MapPermissionData>(),
				MapData = ToMapData(map),
				IsEditor = isEditor,
				CloneOptions = options,
				ContentVersions = versions,
				DefaultUnitsData = map.Units.Select(u => new UnitData { Id = u.Id, IsEnabled = u.IsEnabled, IsDisabledForced = u.IsDisabledForced }).ToList(),
				CountriesData = map.Countries.Select(c => ToCountryData(map, c)).ToList(),
				CitiesData = map.Cities.Select(ToCityData).ToList(),
				UnitRoleData = World.UnitRoles.Select(r => new UnitRoleData { Id = r.Id }).ToList(),
				UnitSoundData = World.UnitSounds.Select(s => new UnitSoundData { Id = s.Id }).ToList(),
				UnitIconData = World.UnitIcons.Select(i => new UnitIconData { Id = i.Id }).ToList()
			});
		}

		#endregion

		#region Answers built from the world

		private static MapData ToMapData(MapRecord map)
		{
			return new MapData
			{
				Id = map.Id,
				Name = map.Name,
				Description = map.Description,
				CategoryId = map.CategoryId,
				CreatorId = map.CreatorId,
				CreatorName = map.CreatorName,
				IsFlat = map.IsFlat,
				IsCloneable = map.IsCloneable,
				IsPublished = true,
				IsVisible = true,
				Width = map.Width,
				Height = map.Height,
				PrototypeId = map.PrototypeId,
				PrototypeName = map.PrototypeName,
				VersionPaths = map.VersionPaths,
				VersionBackground = map.VersionBackground,
				UseTiles = map.UseTiles,
				BackgroundWidth = map.BackgroundWidth,
				BackgroundHeight = map.BackgroundHeight,
				CountriesCount = map.Countries.Count,
				DateCreated = map.DateCreated,
				DateModified = map.DateCreated
			};
		}

		private static CountryData ToCountryData(MapRecord map, CountryRecord country)
		{
			List<CityRecord> cities = map.Cities.Where(c => c.CountryId == country.Id).ToList();
			return new CountryData
			{
				Id = country.Id,
				Name = country.Name,
				IsEnabled = country.IsEnabled,
				IsHidden = country.IsHidden,
				LabelPositionX = country.LabelPositionX,
				LabelPositionY = country.LabelPositionY,
				LabelFontSize = 14,
				MainDefenceUnitId = country.MainDefenceUnitId,
				SecondaryDefenceUnitId = country.SecondaryDefenceUnitId,
				Population = cities.Sum(c => c.Population),
				WeeklyIncome = cities.Sum(c => c.WeeklyIncome),
				UnitGrowth = cities.Sum(c => c.UnitGrowth)
			};
		}

		private static CityData ToCityData(CityRecord city)
		{
			return new CityData
			{
				Id = city.Id,
				CountryId = city.CountryId,
				Name = city.Name,
				IsCapital = city.IsCapital,
				IsPort = city.IsPort,
				IsEnabled = true,
				PositionX = city.PositionX,
				PositionY = city.PositionY,
				Population = city.Population,
				WeeklyIncome = city.WeeklyIncome,
				UnitGrowth = city.UnitGrowth
			};
		}

		private static CloneOptions CopyOf(CloneOptions options)
		{
			return new CloneOptions
			{
				CloneMap = options.CloneMap,
				CloneBackground = options.CloneBackground,
				CloneCountriesCities = options.CloneCountriesCities,
				CloneUnits = options.CloneUnits,
				Name = options.Name,
				CategoryId = options.CategoryId
			};
		}

		#endregion
	}
}
