// Stand-in for the game's server: the world it holds (accounts, shop, map categories, maps with their
// countries, cities and units) and what it starts with. Answers are built from these records; the
// records themselves never leave the server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Cyvavio.Service;

namespace GameServer
{
	public class World
	{
		#region Fields

		/// <summary>
		/// The id of the world's own map (not flat; its outlines are Content/maps/1/).
		/// </summary>
		public const int WorldMapId = 1;

		private int nextMapId = WorldMapId + 1;

		#endregion

		#region Properties

		public List<UserAccount> Accounts { get; private set; }

		public List<ShopItem> ShopItems { get; private set; }

		public List<NamedRecord> MapCategories { get; private set; }

		public List<MapRecord> Maps { get; private set; }

		/// <summary>
		/// The standard unit set a map gets when it does not bring its own units.
		/// </summary>
		public List<UnitRecord> StandardUnits { get; private set; }

		public List<NamedRecord> UnitRoles { get; private set; }

		public List<NamedRecord> UnitSounds { get; private set; }

		public List<NamedRecord> UnitIcons { get; private set; }

		#endregion

		#region Ctor

		public World()
		{
			Accounts = new List<UserAccount>
			{
				NewAccount(1, "Commander", AccountPosition.Admin, 12, 1850, "Iron Guard"),
				NewAccount(2, "Overseer", AccountPosition.Admin, 9, 1700, ""),
				NewAccount(3, "Warden", AccountPosition.Mod, 8, 1600, "Iron Guard"),
				NewAccount(4, "Sentinel", AccountPosition.Mod, 6, 1550, "Blue Fox"),
				NewAccount(5, "Veteran", AccountPosition.Elite, 7, 1500, "Blue Fox"),
				NewAccount(6, "Ace", AccountPosition.Elite, 5, 1450, ""),
				NewAccount(7, "Player", AccountPosition.Normal, 3, 1200, "Blue Fox"),
				NewAccount(8, "Newbie", AccountPosition.Normal, 1, 1000, ""),
				NewAccount(9, "Guest1", AccountPosition.Guest, 0, 1000, ""),
				NewAccount(10, "Guest2", AccountPosition.Guest, 0, 1000, "")
			};

			ShopItems = new List<ShopItem>
			{
				new ShopItem { Id = 11, ItemType = PCItemType.IncognitoMode, DurationHours = 24, Cost = 100 },
				new ShopItem { Id = 12, ItemType = PCItemType.IncognitoMode, DurationHours = 24 * 7, Cost = 500 },
				new ShopItem { Id = 13, ItemType = PCItemType.IncognitoMode, DurationHours = 24 * 30, Cost = 1500 },
				new ShopItem { Id = 21, ItemType = PCItemType.SPBoost, DurationHours = 24, Cost = 50 },
				new ShopItem { Id = 22, ItemType = PCItemType.SPBoost, DurationHours = 24 * 7, Cost = 250 },
				new ShopItem { Id = 23, ItemType = PCItemType.SPBoost, DurationHours = 24 * 30, Cost = 800 },
				new ShopItem { Id = 31, ItemType = PCItemType.ResetUpgrades, DurationHours = 0, Cost = 300 }
			};

			MapCategories = new List<NamedRecord>
			{
				new NamedRecord(1, "Real world"),
				new NamedRecord(2, "Fantasy"),
				new NamedRecord(3, "Historical")
			};

			UnitRoles = new List<NamedRecord> { new NamedRecord(1, "Land"), new NamedRecord(2, "Sea"), new NamedRecord(3, "Air") };
			UnitSounds = new List<NamedRecord> { new NamedRecord(1, "March"), new NamedRecord(2, "Engine"), new NamedRecord(3, "Jet") };
			UnitIcons = new List<NamedRecord> { new NamedRecord(1, "Soldier"), new NamedRecord(2, "Tank"), new NamedRecord(3, "Ship"), new NamedRecord(4, "Plane") };

			StandardUnits = new List<UnitRecord>
			{
				new UnitRecord { Id = 1, Name = "Infantry", IsEnabled = true },
				new UnitRecord { Id = 2, Name = "Tank", IsEnabled = true },
				new UnitRecord { Id = 3, Name = "Destroyer", IsEnabled = true },
				new UnitRecord { Id = 4, Name = "Fighter", IsEnabled = true },
				new UnitRecord { Id = 5, Name = "Nuke", IsEnabled = true, IsDisabledForced = true }
			};

			Maps = new List<MapRecord> { NewWorldMap() };

			// Some standing between the accounts.
			UserAccount player = FindAccount(7);
			player.Contacts.Add(new Contact { UserId = 5, Type = ContactType.Friend });
			player.Contacts.Add(new Contact { UserId = 8, Type = ContactType.Enemy });
			player.DonatedRepUserIds.Add(5);
			FindAccount(5).Rep = 1;
			FindAccount(4).IsAFK = true;
			FindAccount(6).Alias = "Shadow";
			FindAccount(6).Items.Add(new OwnedItem { PCItemId = 12, ActiveTo = DateTime.UtcNow.AddHours(100) });
		}

		#endregion

		#region Public

		/// <summary>
		/// The sign-in hash of a password: MD5 of its UTF-8 bytes, lower-case hex. Each account's
		/// password is "secret-" followed by its login in lower case.
		/// </summary>
		public static string MakeHash(string password)
		{
			byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
			return Convert.ToHexString(hash).ToLowerInvariant();
		}

		public UserAccount FindAccount(int id)
		{
			return Accounts.FirstOrDefault(a => a.Id == id);
		}

		public UserAccount FindAccount(string login)
		{
			return Accounts.FirstOrDefault(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase));
		}

		public MapRecord FindMap(int id)
		{
			return Maps.FirstOrDefault(m => m.Id == id);
		}

		public ShopItem FindShopItem(int id)
		{
			return ShopItems.FirstOrDefault(i => i.Id == id);
		}

		/// <summary>
		/// A new map made from source as the clone options say: the outlines (shared with the
		/// source's content files), the countries and cities, the units (else the standard set).
		/// Maps made in the editor are flat.
		/// </summary>
		public MapRecord CloneMap(MapRecord source, CloneOptions options, UserAccount creator)
		{
			MapRecord clone = new MapRecord
			{
				Id = nextMapId++,
				Name = options.Name,
				Description = source.Description,
				CategoryId = options.CategoryId,
				CreatorId = creator.Id,
				CreatorName = creator.Login,
				IsFlat = true,
				IsCloneable = false,
				Width = source.Width,
				Height = source.Height,
				PrototypeId = source.Id,
				PrototypeName = source.Name,
				ContentMapId = options.CloneMap ? source.ContentMapId : 0,
				VersionPaths = options.CloneMap ? source.VersionPaths : 0,
				VersionBackground = options.CloneBackground ? source.VersionBackground : 0,
				PathThickness = source.PathThickness,
				PathColor = source.PathColor,
				DateCreated = DateTime.UtcNow
			};

			if (options.CloneCountriesCities)
			{
				clone.Countries.AddRange(source.Countries.Select(c => c.Copy()));
				clone.Cities.AddRange(source.Cities.Select(c => c.Copy()));
			}
			clone.Units.AddRange((options.CloneUnits ? source.Units : StandardUnits).Select(u => u.Copy()));

			Maps.Add(clone);
			return clone;
		}

		#endregion

		#region Private

		private static UserAccount NewAccount(int id, string login, AccountPosition position, int rank, int elo, string coalition)
		{
			return new UserAccount
			{
				Id = id,
				Login = login,
				Hash = MakeHash("secret-" + login.ToLowerInvariant()),
				Position = position,
				Rank = rank,
				SPSpent = rank * 40,
				SPSpentUpgrades = rank * 15,
				Elo = elo,
				Coalition = coalition
			};
		}

		/// <summary>
		/// The world map: three parts of 1000 x 1500 side by side. Its outlines (MapPaths1..3.xaml,
		/// and MapPaths.xaml for the flat view) place each country by its id; Frostisle is disabled
		/// and a no-go outline lies between Eastmark and Westholm. Its background (3000 x 1500, in
		/// tiles) is served as blank placeholders.
		/// </summary>
		private MapRecord NewWorldMap()
		{
			MapRecord map = new MapRecord
			{
				Id = WorldMapId,
				Name = "World",
				Description = "The world of the game",
				CategoryId = 1,
				CreatorId = 1,
				CreatorName = "Commander",
				IsFlat = false,
				IsCloneable = true,
				Width = 3000,
				Height = 1500,
				ContentMapId = WorldMapId,
				VersionPaths = 1,
				VersionBackground = 1,
				UseTiles = true,
				BackgroundWidth = 3000,
				BackgroundHeight = 1500,
				PathThickness = 1.5,
				PathColor = "#FF3C3C3C",
				DateCreated = new DateTime(2012, 1, 1, 0, 0, 0, DateTimeKind.Utc)
			};

			map.Countries.Add(new CountryRecord { Id = 1, Name = "Northreach", LabelPositionX = 350, LabelPositionY = 250, MainDefenceUnitId = 1, SecondaryDefenceUnitId = 2 });
			map.Countries.Add(new CountryRecord { Id = 2, Name = "Eastmark", LabelPositionX = 1000, LabelPositionY = 420, MainDefenceUnitId = 2, SecondaryDefenceUnitId = 1 });
			map.Countries.Add(new CountryRecord { Id = 3, Name = "Southvale", LabelPositionX = 1400, LabelPositionY = 1050, MainDefenceUnitId = 1, SecondaryDefenceUnitId = 3 });
			map.Countries.Add(new CountryRecord { Id = 4, Name = "Westholm", LabelPositionX = 2400, LabelPositionY = 420, MainDefenceUnitId = 4, SecondaryDefenceUnitId = 1 });
			map.Countries.Add(new CountryRecord { Id = 5, Name = "Frostisle", LabelPositionX = 2550, LabelPositionY = 1150, MainDefenceUnitId = 1, SecondaryDefenceUnitId = 1, IsEnabled = false });

			map.Cities.Add(new CityRecord { Id = 11, CountryId = 1, Name = "Highgate", IsCapital = true, PositionX = 350, PositionY = 300, Population = 900, WeeklyIncome = 60, UnitGrowth = 3 });
			map.Cities.Add(new CityRecord { Id = 12, CountryId = 1, Name = "Coldharbour", IsPort = true, PositionX = 200, PositionY = 450, Population = 400, WeeklyIncome = 30, UnitGrowth = 1 });
			map.Cities.Add(new CityRecord { Id = 21, CountryId = 2, Name = "Eastburg", IsCapital = true, PositionX = 850, PositionY = 400, Population = 800, WeeklyIncome = 55, UnitGrowth = 3 });
			map.Cities.Add(new CityRecord { Id = 22, CountryId = 2, Name = "Riverton", IsPort = true, PositionX = 1200, PositionY = 500, Population = 350, WeeklyIncome = 25, UnitGrowth = 1 });
			map.Cities.Add(new CityRecord { Id = 31, CountryId = 3, Name = "Sunmere", IsCapital = true, PositionX = 1400, PositionY = 1000, Population = 700, WeeklyIncome = 50, UnitGrowth = 2 });
			map.Cities.Add(new CityRecord { Id = 32, CountryId = 3, Name = "Dunmore", PositionX = 1250, PositionY = 1150, Population = 300, WeeklyIncome = 20, UnitGrowth = 1 });
			map.Cities.Add(new CityRecord { Id = 41, CountryId = 4, Name = "Westhold", IsCapital = true, IsPort = true, PositionX = 2400, PositionY = 400, Population = 750, WeeklyIncome = 50, UnitGrowth = 2 });
			map.Cities.Add(new CityRecord { Id = 51, CountryId = 5, Name = "Icemoor", IsCapital = true, IsPort = true, PositionX = 2550, PositionY = 1100, Population = 200, WeeklyIncome = 15, UnitGrowth = 1 });

			map.Units.AddRange(StandardUnits.Select(u => u.Copy()));
			return map;
		}

		#endregion
	}

	/// <summary>
	/// An id with a name: map categories, unit roles, sounds and icons.
	/// </summary>
	public class NamedRecord
	{
		public NamedRecord(int id, string name)
		{
			Id = id;
			Name = name;
		}

		public int Id { get; set; }

		public string Name { get; set; }
	}

	public class UserAccount
	{
		public UserAccount()
		{
			Items = new List<OwnedItem>();
			Contacts = new List<Contact>();
			DonatedRepUserIds = new List<int>();
		}

		public int Id { get; set; }

		public string Login { get; set; }

		/// <summary>
		/// What the app sends at sign-in (World.MakeHash of the password).
		/// </summary>
		public string Hash { get; set; }

		public AccountPosition Position { get; set; }

		public int Rank { get; set; }

		public int SPSpent { get; set; }

		public int SPSpentUpgrades { get; set; }

		/// <summary>
		/// Starts at 0; only the server's CreditCoins adds coins.
		/// </summary>
		public int ProtoCoins { get; set; }

		public int Elo { get; set; }

		public int Rep { get; set; }

		public string Coalition { get; set; }

		public bool IsAFK { get; set; }

		/// <summary>
		/// The name shown while incognito.
		/// </summary>
		public string Alias { get; set; }

		public List<OwnedItem> Items { get; private set; }

		public List<Contact> Contacts { get; private set; }

		public List<int> DonatedRepUserIds { get; private set; }

		public DateTime MutedUntil { get; set; }

		public int MutedChannelId { get; set; }

		public int Warnings { get; set; }
	}

	public class OwnedItem
	{
		public int PCItemId { get; set; }

		/// <summary>
		/// UTC.
		/// </summary>
		public DateTime ActiveTo { get; set; }
	}

	public class Contact
	{
		public int UserId { get; set; }

		public ContactType Type { get; set; }
	}

	public class ShopItem
	{
		public int Id { get; set; }

		public PCItemType ItemType { get; set; }

		public int DurationHours { get; set; }

		public int Cost { get; set; }
	}

	public class MapRecord
	{
		public MapRecord()
		{
			Countries = new List<CountryRecord>();
			Cities = new List<CityRecord>();
			Units = new List<UnitRecord>();
		}

		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public int CategoryId { get; set; }

		public int CreatorId { get; set; }

		public string CreatorName { get; set; }

		public bool IsFlat { get; set; }

		public bool IsCloneable { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public int PrototypeId { get; set; }

		public string PrototypeName { get; set; }

		/// <summary>
		/// The map whose outline files (Content/maps/{id}/) this map uses; 0 for none.
		/// </summary>
		public int ContentMapId { get; set; }

		public int VersionPaths { get; set; }

		public int VersionBackground { get; set; }

		public bool UseTiles { get; set; }

		public int BackgroundWidth { get; set; }

		public int BackgroundHeight { get; set; }

		public double PathThickness { get; set; }

		public string PathColor { get; set; }

		public DateTime DateCreated { get; set; }

		public List<CountryRecord> Countries { get; private set; }

		public List<CityRecord> Cities { get; private set; }

		public List<UnitRecord> Units { get; private set; }
	}

	public class CountryRecord
	{
		public CountryRecord()
		{
			IsEnabled = true;
		}

		public int Id { get; set; }

		public string Name { get; set; }

		public bool IsEnabled { get; set; }

		public bool IsHidden { get; set; }

		public int LabelPositionX { get; set; }

		public int LabelPositionY { get; set; }

		public int MainDefenceUnitId { get; set; }

		public int SecondaryDefenceUnitId { get; set; }

		public CountryRecord Copy()
		{
			return (CountryRecord)MemberwiseClone();
		}
	}

	public class CityRecord
	{
		public int Id { get; set; }

		public int CountryId { get; set; }

		public string Name { get; set; }

		public bool IsCapital { get; set; }

		public bool IsPort { get; set; }

		public int PositionX { get; set; }

		public int PositionY { get; set; }

		public int Population { get; set; }

		public int WeeklyIncome { get; set; }

		public int UnitGrowth { get; set; }

		public CityRecord Copy()
		{
			return (CityRecord)MemberwiseClone();
		}
	}

	public class UnitRecord
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public bool IsEnabled { get; set; }

		/// <summary>
		/// Switched off by the game whatever the map says.
		/// </summary>
		public bool IsDisabledForced { get; set; }

		public UnitRecord Copy()
		{
			return (UnitRecord)MemberwiseClone();
		}
	}
}
