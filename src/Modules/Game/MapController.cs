using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cyvavio.Model;
using Cyvavio.Modules.Game.Views;

namespace Cyvavio.Modules.Game
{
	/// <summary>
	/// Holds what the game works with on a loaded map: the outline container and no-go zone of a
	/// flat map, the two troop selection objects and the colours of routes and countries.
	/// </summary>
	public class MapController : Module
	{
		#region Initialization (1)

		public MapController()
			: base()
		{
			RouteColor = Color.FromArgb(255, 255, 204, 0);
		}

		#endregion

		#region Properties (5)

		private GameModule game { get { return model.GameModule; } }

		/// <summary>
		/// The canvas holding the outlines of a flat map (a multi-part map keeps one per part).
		/// </summary>
		public Canvas PathContainer { get; set; }

		/// <summary>
		/// The outline tagged "nogo" on a flat map.
		/// </summary>
		public Path NoGoZone { get; set; }

		/// <summary>
		/// The colour of routes and of the troop selections.
		/// </summary>
		public Color RouteColor { get; set; }

		public TroopSelectionLO TroopSelectionLO { get; set; }

		public TroopSelectionLO TroopSelection2LO { get; set; }

		#endregion

		#region Methods (3)

		/// <summary>
		/// Runs once the map is built: the countries now hold their outlines, so they take their
		/// colours.
		/// </summary>
		public override void Load(object data)
		{
			base.Load(data);

			ApplyColorScheme();
		}

		public override void Unload()
		{
			base.Unload();

			TroopSelectionLO = null;
			TroopSelection2LO = null;
			NoGoZone = null;
		}

		/// <summary>
		/// Colours every country's outlines from its data: a disabled country that is not hidden
		/// is greyed, the others are see-through so the background shows. Does nothing before
		/// the countries exist.
		/// </summary>
		public void ApplyColorScheme()
		{
			if (game.Countries == null)
				return;

			foreach (Country country in game.Countries.Values)
			{
				if (!country.IsEnabled && !country.IsHidden)
					country.CountryPath.Fill = CountryPath.DisabledBrush;
				else
					country.CountryPath.Fill = Common.TransparentBrush;
			}
		}

		#endregion
	}
}
