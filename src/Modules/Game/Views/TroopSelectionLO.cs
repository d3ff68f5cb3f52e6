/*
 * Draws the troop selection as a 30-pixel ring that ignores mouse hits, so clicks reach what lies
 * beneath it. Its stroke is set through BothBrush, which writes the same brush to this object and
 * to its Copy; Clone makes that counterpart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// The ring drawn around a selected troop. The game places it with BothPosition and shows it
	/// with BothVisible.
	/// </summary>
	public class TroopSelectionLO : MapEngine.LayerObject
	{
		#region Fields (2)

		const double SIZE = 30;

		private readonly Ellipse ring;

		#endregion

		#region Initialization (2)

		public TroopSelectionLO() : this(false) { }

		private TroopSelectionLO(bool isCopy)
			: base(isCopy)
		{
			Width = Height = SIZE;
			IsHitTestVisible = false;

			// Only the stroke changes later, through Brush. No fill is set, so the inside of the
			// ring stays see-through.
			ring = new Ellipse { StrokeThickness = 3 };
			Grid root = new Grid();
			root.Children.Add(ring);
			Content = root;
		}

		#endregion

		#region Properties (2)

		private Brush Brush
		{
			get { return ring.Stroke; }
			set { ring.Stroke = value; }
		}

		public Brush BothBrush
		{
			get { return Brush; }
			set { Brush = ((TroopSelectionLO)Copy).Brush = value; }
		}

		#endregion

		#region Methods (1)

		public override MapEngine.LayerObject Clone()
		{
			return new TroopSelectionLO(true);
		}

		#endregion
	}
}
