using System.Windows;
using System.Windows.Media;
using Cyvavio.Modules.Game.Views;
using Cyvavio.Service;

namespace Cyvavio.Model
{
	/// <summary>
	/// A city of the loaded game, built from the server's CityData. It belongs to the country its
	/// data names (which must already be in GameModule.Countries) and has a marker for layer 4,
	/// set from its data.
	/// </summary>
	public class City
	{
		#region Fields (1)

		private static ModelLocator model = ModelLocator.GetInstance();

		#endregion

		#region Initialization (1)

		public City(CityData data)
		{
			Id = data.Id;
			Name = data.Name;
			Position = new Point(data.PositionX, data.PositionY);
			Country = model.GameModule.Countries[data.CountryId];

			Marker = new CityMarkerLO();
			Marker.BothId = Id;
			Marker.BothPosition = Position;
			Marker.BothText = Name ?? string.Empty;
			Marker.BothIsCapital = data.IsCapital;
			Marker.BothIsHomecountry = false;
			Marker.BothLabelMargin = new Point(data.LabelMarginX, data.LabelMarginY);
			Marker.BothFill = new SolidColorBrush(Colors.White);
			Marker.BothTextForeground = new SolidColorBrush(Colors.White);
			Marker.BothStroke = new SolidColorBrush(Colors.Black);
			Marker.BothStrokeFaded = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
			// A city that raises no units has none to offer, so its marker is drawn faded.
			Marker.BothUnitsAvailable = data.IsEnabled ? data.UnitGrowth : 0;
		}

		#endregion

		#region Properties (5)

		public int Id { get; private set; }

		public string Name { get; set; }

		public Point Position { get; set; }

		public Country Country { get; private set; }

		public CityMarkerLO Marker { get; private set; }

		#endregion
	}
}
