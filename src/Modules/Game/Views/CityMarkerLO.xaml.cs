/*
 * Draws a city marker on a map layer as a WPF layer object: a label, a plain or capital icon, a
 * home-country flag, and an outline whose brush and thickness depend on available units. Each
 * visual setting has a private property acting on this instance and a public Both property that
 * assigns the same value to this instance and to the object returned by Copy, cast to
 * CityMarkerLO, so the pair stays in step. The stroke brushes and the unit count are kept in
 * fields, and updateIcon pushes them to the three shapes whenever any of them changes.
 */
using System.Windows.Media;
using System.Windows;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// Adds nothing to the base layer events type; its constructor is empty.
	/// </summary>
	public class CityMarkersLayerEvents : MapEngine.LayerEvents
	{
		public CityMarkersLayerEvents()
		{
		}
	}

	public partial class CityMarkerLO : MapEngine.LayerObject
	{
		/// <summary>
		/// Base offsets for the label margin, so LabelMargin works relative to them: setting (1, 2)
		/// stores Thickness(20, -8, 0, 0), and the getter returns (1, 2) again.
		/// </summary>
		const double DEFAULT_MARGIN_X = 19;
		const double DEFAULT_MARGIN_Y = -10;

		private Brush stroke;
		private Brush strokeFaded;
		private int unitsAvailable;

		private string Text
		{
			get { return txtLabel.Text; }
			set { txtLabel.Text = value; }
		}

		private bool IsCapital
		{
			// Only the capital mark is read, because the setter always shows exactly one of the
			// two marks.
			get { return (markCapital.Visibility == Visibility.Visible); }
			set
			{
				markCity.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
				markCapital.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
				txtLabel.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
			}
		}

		private bool IsHomecountry
		{
			get { return (markHomecountry.Visibility == Visibility.Visible); }
			set
			{
				markHomecountry.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
				markHomecountry2.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		private double FontSize
		{
			get { return txtLabel.FontSize; }
			set
			{
				txtLabel.FontSize = value;
				// Sizes the layer object to the label's current actual size, so the marker's
				// bounds follow the label text.
				Width = txtLabel.ActualWidth;
				Height = txtLabel.ActualHeight;
			}
		}

		private Point LabelMargin
		{
			get { return new Point((txtLabel.Margin.Left - DEFAULT_MARGIN_X), (txtLabel.Margin.Top - DEFAULT_MARGIN_Y)); }
			set { txtLabel.Margin = new Thickness((value.X + DEFAULT_MARGIN_X), (value.Y + DEFAULT_MARGIN_Y), 0, 0); }
		}

		private bool LabelVisible
		{
			get
			{
				if (txtLabel.Visibility != Visibility.Visible) { return false; }
				return true;
			}
			set { txtLabel.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		private double LabelOpacity
		{
			get { return txtLabel.Opacity; }
			set { txtLabel.Opacity = value; }
		}

		private Brush Fill
		{
			get { return markCity.Fill; }
			// The city and capital marks share one fill, so switching IsCapital keeps the same
			// colour; the flag uses FlagFill instead.
			set { markCity.Fill = markCapital.Fill = value; }
		}

		private Brush Stroke
		{
			get { return stroke; }
			set { stroke = value; updateIcon(); }
		}

		private Brush StrokeFaded
		{
			get { return strokeFaded; }
			set { strokeFaded = value; updateIcon(); }
		}

		private Brush FlagFill
		{
			get { return markHomecountry.Fill; }
			set { markHomecountry.Fill = value; }
		}

		private Brush TextForeground
		{
			get { return txtLabel.Foreground; }
			set { txtLabel.Foreground = value; }
		}

		private int UnitsAvailable
		{
			get { return unitsAvailable; }
			set { unitsAvailable = value; updateIcon(); }
		}

		public Brush BothStroke
		{
			get { return Stroke; }
			// The chained assignment sets the copy first and then this instance; the getter reads
			// only this instance.
			set { Stroke = ((CityMarkerLO)Copy).Stroke = value; }
		}

		public Brush BothStrokeFaded
		{
			get { return StrokeFaded; }
			set { StrokeFaded = ((CityMarkerLO)Copy).StrokeFaded = value; }
		}

		public Brush BothTextForeground
		{
			get { return TextForeground; }
			set { TextForeground = ((CityMarkerLO)Copy).TextForeground = value; }
		}

		public string BothText
		{
			get { return Text; }
			// Only text is localized, and the copy gets the same localized string.
			set { Text = ((CityMarkerLO)Copy).Text = value.Localize(); }
		}

		public bool BothIsCapital
		{
			get { return IsCapital; }
			set { IsCapital = ((CityMarkerLO)Copy).IsCapital = value; }
		}

		public bool BothIsHomecountry
		{
			get { return IsHomecountry; }
			set { IsHomecountry = ((CityMarkerLO)Copy).IsHomecountry = value; }
		}

		public double BothFontSize
		{
			get { return FontSize; }
			set { FontSize = ((CityMarkerLO)Copy).FontSize = value; }
		}

		public Point BothLabelMargin
		{
			get { return LabelMargin; }
			set { LabelMargin = ((CityMarkerLO)Copy).LabelMargin = value; }
		}

		public bool BothLabelVisible
		{
			get { return LabelVisible; }
			set { LabelVisible = ((CityMarkerLO)Copy).LabelVisible = value; }
		}

		public double BothLabelOpacity
		{
			get { return LabelOpacity; }
			set { LabelOpacity = ((CityMarkerLO)Copy).LabelOpacity = value; }
		}

		public Brush BothFill
		{
			get { return Fill; }
			set { Fill = ((CityMarkerLO)Copy).Fill = value; }
		}

		public Brush BothFlagFill
		{
			get { return FlagFill; }
			set { FlagFill = ((CityMarkerLO)Copy).FlagFill = value; }
		}

		public int BothUnitsAvailable
		{
			get { return UnitsAvailable; }
			set { UnitsAvailable = ((CityMarkerLO)Copy).UnitsAvailable = value; }
		}

		public CityMarkerLO() : this(false) { }
		private CityMarkerLO(bool isCopy)
			: base(isCopy)
		{
			InitializeComponent();
		}

		public void updateIcon()
		{
			// With one or more units, the outline uses the full stroke at thickness 2. With zero
			// or negative units, it uses the faded stroke at thickness 1.4.
			if (unitsAvailable > 0)
			{
				markCity.Stroke = markCapital.Stroke = markHomecountry.Stroke = stroke;
				markCity.StrokeThickness = markCapital.StrokeThickness = markHomecountry.StrokeThickness = 2;
			}
			else
			{
				markCity.Stroke = markCapital.Stroke = markHomecountry.Stroke = strokeFaded;
				markCity.StrokeThickness = markCapital.StrokeThickness = markHomecountry.StrokeThickness = 1.4;
			}
		}

		/// <summary>
		/// Creates a fresh marker through the private constructor with isCopy true and copies none
		/// of this marker's settings.
		/// </summary>
		public override MapEngine.LayerObject Clone()
		{
			return new CityMarkerLO(true);
		}
	}
}
