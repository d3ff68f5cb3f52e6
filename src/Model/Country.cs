using System.Collections.Generic;
using Cyvavio.Service;

namespace Cyvavio.Model
{
	/// <summary>
	/// A country of the loaded game, built from the server's CountryData. Its cities and its
	/// outlines are added while the game loads.
	/// </summary>
	public class Country
	{
		#region Initialization (1)

		public Country(CountryData data)
		{
			Id = data.Id;
			IsEnabled = data.IsEnabled;
			IsHidden = data.IsHidden;
			Cities = new List<City>();
			CountryPath = new CountryPath();
		}

		#endregion

		#region Properties (5)

		public int Id { get; private set; }

		public bool IsEnabled { get; set; }

		public bool IsHidden { get; set; }

		public List<City> Cities { get; private set; }

		public CountryPath CountryPath { get; private set; }

		#endregion
	}
}
