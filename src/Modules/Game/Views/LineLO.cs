using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// A straight line between two map points (a defence line). The object sits at the top-left
	/// corner of the box around its two points and is as large as that box; the line inside runs
	/// from PointA to PointB.
	/// </summary>
	public class LineLO : MapEngine.LayerObject
	{
		#region Fields (3)

		private readonly Line line;
		private Point pointA;
		private Point pointB;

		#endregion

		#region Initialization (2)

		public LineLO() : this(false) { }

		private LineLO(bool isCopy)
			: base(isCopy)
		{
			line = new Line { StrokeThickness = 3 };
			Canvas canvas = new Canvas();
			canvas.Children.Add(line);
			Content = canvas;
			IsHitTestVisible = false;
		}

		#endregion

		#region Properties (6)

		private Point PointA
		{
			get { return pointA; }
			set { pointA = value; arrange(); }
		}

		private Point PointB
		{
			get { return pointB; }
			set { pointB = value; arrange(); }
		}

		private Brush Stroke
		{
			get { return line.Stroke; }
			set { line.Stroke = value; }
		}

		public Point BothPointA
		{
			get { return PointA; }
			set { PointA = ((LineLO)Copy).PointA = value; }
		}

		public Point BothPointB
		{
			get { return PointB; }
			set { PointB = ((LineLO)Copy).PointB = value; }
		}

		public Brush BothStroke
		{
			get { return Stroke; }
			set { Stroke = ((LineLO)Copy).Stroke = value; }
		}

		#endregion

		#region Methods (2)

		/// <summary>
		/// Places the object on the box around both points and the line inside it.
		/// </summary>
		private void arrange()
		{
			double left = Math.Min(pointA.X, pointB.X);
			double top = Math.Min(pointA.Y, pointB.Y);

			Canvas.SetLeft(this, left);
			Canvas.SetTop(this, top);
			Width = Math.Abs(pointA.X - pointB.X);
			Height = Math.Abs(pointA.Y - pointB.Y);

			line.X1 = pointA.X - left;
			line.Y1 = pointA.Y - top;
			line.X2 = pointB.X - left;
			line.Y2 = pointB.Y - top;
		}

		public override MapEngine.LayerObject Clone()
		{
			return new LineLO(true);
		}

		#endregion
	}
}
