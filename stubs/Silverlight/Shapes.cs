// Stand-in for the Silverlight runtime: shapes of System.Windows.Shapes.
using System;
using System.Windows.Media;

namespace System.Windows.Media
{
}

namespace System.Windows.Shapes
{
	public abstract partial class Shape : FrameworkElement
	{
		public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(Shape), null);
		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(Shape), null);
		public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(Shape), null);

		/// <summary>
		/// These are plain stored values in this stub; in Silverlight they wrap their registered
		/// dependency properties, so a value set through FillProperty also shows in Fill.
		/// </summary>
		public Brush Fill { get; set; }
		public Brush Stroke { get; set; }
		public double StrokeThickness { get; set; } = 1;

		/// <summary>Box of the shape in its own coordinates.</summary>
		internal virtual Rect GetGeometryBounds() { return new Rect(0, 0, ActualWidth, ActualHeight); }
	}

	public sealed partial class Path : Shape
	{
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(Geometry), typeof(Path), null);

		public Geometry Data { get; set; }

		internal override Rect GetGeometryBounds() { return Data != null ? Data.Bounds : Rect.Empty; }
	}

	public sealed partial class Rectangle : Shape
	{
		public double RadiusX { get; set; }
		public double RadiusY { get; set; }
	}

	public sealed partial class Ellipse : Shape
	{
	}

	public sealed partial class Line : Shape
	{
		public double X1 { get; set; }
		public double Y1 { get; set; }
		public double X2 { get; set; }
		public double Y2 { get; set; }

		internal override Rect GetGeometryBounds() { return new Rect(new Point(X1, Y1), new Point(X2, Y2)); }
	}
}
