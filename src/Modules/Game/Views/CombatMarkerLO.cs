/*
 * Draws a fight marker: a red disc with a white ring and the unit count in its middle, sized SIZE
 * and placed so its centre falls on the given point. The game sets position and count through the
 * Both properties, which write the same value to this object and to the one in Copy. Clone makes
 * that counterpart with isCopy true.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// Marks a fight on the map: a red disc centred on CenterPosition showing the number of
	/// units in the fight.
	/// </summary>
	public class CombatMarkerLO : MapEngine.LayerObject
	{
		#region Fields (4)

		const double SIZE = 24;

		private readonly TextBlock txtArmySize;
		private Point centerPosition;
		private int armySize;

		#endregion

		#region Initialization (2)

		public CombatMarkerLO() : this(false) { }

		private CombatMarkerLO(bool isCopy)
			: base(isCopy)
		{
			Width = Height = SIZE;

			txtArmySize = new TextBlock
			{
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				Foreground = new SolidColorBrush(Colors.White),
				FontWeight = FontWeights.Bold
			};

			Grid root = new Grid();
			root.Children.Add(new Ellipse
			{
				Fill = new SolidColorBrush(Color.FromArgb(220, 200, 0, 0)),
				Stroke = new SolidColorBrush(Colors.White),
				StrokeThickness = 2
			});
			root.Children.Add(txtArmySize);
			Content = root;
		}

		#endregion

		#region Properties (4)

		private Point CenterPosition
		{
			get { return centerPosition; }
			set
			{
				centerPosition = value;
				// The corner is shifted by half the size so that the disc is centred on the point;
				// a centre of (100, 50) puts the corner at (88, 38).
				Canvas.SetLeft(this, value.X - SIZE / 2);
				Canvas.SetTop(this, value.Y - SIZE / 2);
			}
		}

		private int ArmySize
		{
			get { return armySize; }
			set
			{
				armySize = value;
				// The invariant culture keeps the number's text the same whatever the user's
				// culture is.
				txtArmySize.Text = value.ToString(CultureInfo.InvariantCulture);
			}
		}

		public Point BothCenterPosition
		{
			get { return CenterPosition; }
			set { CenterPosition = ((CombatMarkerLO)Copy).CenterPosition = value; }
		}

		public int BothArmySize
		{
			get { return ArmySize; }
			set { ArmySize = ((CombatMarkerLO)Copy).ArmySize = value; }
		}

		#endregion

		#region Methods (1)

		public override MapEngine.LayerObject Clone()
		{
			return new CombatMarkerLO(true);
		}

		#endregion
	}
}
