// Stand-in for the Silverlight runtime: geometries (bounds, path markup text) and transforms (Matrix based) of System.Windows.Media.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Markup;

namespace System.Windows.Media
{
	public enum FillRule
	{
		EvenOdd, Nonzero
	}

	public enum SweepDirection
	{
		Counterclockwise, Clockwise
	}

	#region Geometry

	public abstract partial class Geometry : DependencyObject
	{
		public Transform Transform { get; set; }

		/// <summary>Box of the geometry (curves sampled), with Transform applied.</summary>
		public Rect Bounds
		{
			get
			{
				Rect r = Rect.Empty;
				foreach (Point p in OutlinePoints())
					r.Union(Transform != null ? Transform.Transform(p) : p);
				return r;
			}
		}

		internal abstract IEnumerable<Point> OutlinePoints();

		internal static string F(double v) { return v.ToString(CultureInfo.InvariantCulture); }
		internal static string F(Point p) { return F(p.X) + "," + F(p.Y); }
	}

	public sealed partial class PathSegmentCollection : PresentationFrameworkCollection<PathSegment>
	{
	}

	public sealed partial class PathFigureCollection : PresentationFrameworkCollection<PathFigure>
	{
	}

	public abstract partial class PathSegment : DependencyObject
	{
		/// <summary>Points along the segment from <paramref name="start"/> (start excluded); curves are sampled.</summary>
		internal abstract IEnumerable<Point> Sample(Point start);

		internal abstract void AppendMarkup(StringBuilder sb);

		internal static IEnumerable<Point> Bezier(Point p0, Point p1, Point p2, Point p3)
		{
			// Each Bezier curve is reduced to 16 sampled points, so Bounds for a curved figure can
			// be slightly smaller than Silverlight's, which measures the curve exactly.
			for (int i = 1; i <= 16; i++)
			{
				double t = i / 16.0, u = 1 - t;
				yield return new Point(u * u * u * p0.X + 3 * u * u * t * p1.X + 3 * u * t * t * p2.X + t * t * t * p3.X,
					u * u * u * p0.Y + 3 * u * u * t * p1.Y + 3 * u * t * t * p2.Y + t * t * t * p3.Y);
			}
		}

		internal static IEnumerable<Point> Quadratic(Point p0, Point p1, Point p2)
		{
			for (int i = 1; i <= 16; i++)
			{
				double t = i / 16.0, u = 1 - t;
				yield return new Point(u * u * p0.X + 2 * u * t * p1.X + t * t * p2.X, u * u * p0.Y + 2 * u * t * p1.Y + t * t * p2.Y);
			}
		}
	}

	public sealed partial class LineSegment : PathSegment
	{
		public Point Point { get; set; }

		internal override IEnumerable<Point> Sample(Point start) { yield return Point; }
		internal override void AppendMarkup(StringBuilder sb) { sb.Append(" L").Append(Geometry.F(Point)); }
	}

	public sealed partial class BezierSegment : PathSegment
	{
		public Point Point1 { get; set; }
		public Point Point2 { get; set; }
		public Point Point3 { get; set; }

		internal override IEnumerable<Point> Sample(Point start) { return Bezier(start, Point1, Point2, Point3); }
		internal override void AppendMarkup(StringBuilder sb) { sb.Append(" C").Append(Geometry.F(Point1)).Append(' ').Append(Geometry.F(Point2)).Append(' ').Append(Geometry.F(Point3)); }
	}

	public sealed partial class QuadraticBezierSegment : PathSegment
	{
		public Point Point1 { get; set; }
		public Point Point2 { get; set; }

		internal override IEnumerable<Point> Sample(Point start) { return Quadratic(start, Point1, Point2); }
		internal override void AppendMarkup(StringBuilder sb) { sb.Append(" Q").Append(Geometry.F(Point1)).Append(' ').Append(Geometry.F(Point2)); }
	}

	public sealed partial class ArcSegment : PathSegment
	{
		public Point Point { get; set; }
		public Size Size { get; set; }
		public double RotationAngle { get; set; }
		public bool IsLargeArc { get; set; }
		public SweepDirection SweepDirection { get; set; }

		/// <summary>End point only (the arc's bulge is not measured).</summary>
		internal override IEnumerable<Point> Sample(Point start) { yield return Point; }

		internal override void AppendMarkup(StringBuilder sb)
		{
			sb.Append(" A").Append(Geometry.F(Size.Width)).Append(',').Append(Geometry.F(Size.Height)).Append(' ').Append(Geometry.F(RotationAngle))
				.Append(IsLargeArc ? " 1 " : " 0 ").Append(SweepDirection == SweepDirection.Clockwise ? "1 " : "0 ").Append(Geometry.F(Point));
		}
	}

	[ContentProperty("Segments")]
	public sealed partial class PathFigure : DependencyObject
	{
		public Point StartPoint { get; set; }
		public PathSegmentCollection Segments { get; set; } = new PathSegmentCollection();
		public bool IsClosed { get; set; }
		public bool IsFilled { get; set; } = true;

		internal IEnumerable<Point> Outline()
		{
			yield return StartPoint;
			Point current = StartPoint;
			foreach (PathSegment s in Segments)
			{
				foreach (Point p in s.Sample(current))
				{
					current = p;
					yield return p;
				}
			}
		}
	}

	/// <summary>ToString gives path markup: the text the geometry was given as (Markup), else markup written from its figures.</summary>
	[ContentProperty("Figures")]
	public sealed partial class PathGeometry : Geometry
	{
		public PathFigureCollection Figures { get; set; } = new PathFigureCollection();
		public FillRule FillRule { get; set; }

		/// <summary>Path markup text this geometry came from (set by the XAML loader when Path.Data is given as text).</summary>
		internal string Markup;

		internal override IEnumerable<Point> OutlinePoints() { return Figures.SelectMany(f => f.Outline()); }

		public override string ToString()
		{
			if (Markup != null)
				return Markup;
			StringBuilder sb = new StringBuilder();
			if (FillRule == FillRule.Nonzero)
				sb.Append("F1 ");
			foreach (PathFigure f in Figures)
			{
				sb.Append(sb.Length > 0 && sb[sb.Length - 1] != ' ' ? " M" : "M").Append(F(f.StartPoint));
				foreach (PathSegment s in f.Segments)
					s.AppendMarkup(sb);
				if (f.IsClosed)
					sb.Append(" Z");
			}
			return sb.ToString();
		}
	}

	public sealed partial class RectangleGeometry : Geometry
	{
		public Rect Rect { get; set; }

		internal override IEnumerable<Point> OutlinePoints()
		{
			if (Rect.IsEmpty)
				yield break;
			yield return new Point(Rect.X, Rect.Y);
			yield return new Point(Rect.Right, Rect.Bottom);
		}
	}

	#endregion

	#region Transforms

	/// <summary>Row-vector affine matrix: p' = (x*M11 + y*M21 + OffsetX, x*M12 + y*M22 + OffsetY).</summary>
	public partial struct Matrix
	{
		private bool notIdentityDefault;
		private double m11, m22;

		public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			notIdentityDefault = true;
			this.m11 = m11;
			M12 = m12;
			M21 = m21;
			this.m22 = m22;
			OffsetX = offsetX;
			OffsetY = offsetY;
		}

		// A default(Matrix) is the identity, as in Silverlight.
		public double M11 { get { return notIdentityDefault ? m11 : 1; } set { Fix(); m11 = value; } }
		public double M12 { get; set; }
		public double M21 { get; set; }
		public double M22 { get { return notIdentityDefault ? m22 : 1; } set { Fix(); m22 = value; } }
		public double OffsetX { get; set; }
		public double OffsetY { get; set; }

		private void Fix()
		{
			if (!notIdentityDefault)
			{
				m11 = 1;
				m22 = 1;
				notIdentityDefault = true;
			}
		}

		public static Matrix Identity { get { return new Matrix(1, 0, 0, 1, 0, 0); } }
		public bool IsIdentity { get { return M11 == 1 && M12 == 0 && M21 == 0 && M22 == 1 && OffsetX == 0 && OffsetY == 0; } }

		public Point Transform(Point p) { return new Point(p.X * M11 + p.Y * M21 + OffsetX, p.X * M12 + p.Y * M22 + OffsetY); }

		/// <summary>a then b.</summary>
		internal static Matrix Multiply(Matrix a, Matrix b)
		{
			return new Matrix(a.M11 * b.M11 + a.M12 * b.M21, a.M11 * b.M12 + a.M12 * b.M22,
				a.M21 * b.M11 + a.M22 * b.M21, a.M21 * b.M12 + a.M22 * b.M22,
				a.OffsetX * b.M11 + a.OffsetY * b.M21 + b.OffsetX, a.OffsetX * b.M12 + a.OffsetY * b.M22 + b.OffsetY);
		}

		internal double Determinant { get { return M11 * M22 - M12 * M21; } }

		internal Matrix Invert()
		{
			double d = Determinant;
			if (d == 0)
				throw new InvalidOperationException("Matrix is not invertible.");
			return new Matrix(M22 / d, -M12 / d, -M21 / d, M11 / d, (M21 * OffsetY - M22 * OffsetX) / d, (M12 * OffsetX - M11 * OffsetY) / d);
		}

		public static bool operator ==(Matrix a, Matrix b) { return a.M11 == b.M11 && a.M12 == b.M12 && a.M21 == b.M21 && a.M22 == b.M22 && a.OffsetX == b.OffsetX && a.OffsetY == b.OffsetY; }
		public static bool operator !=(Matrix a, Matrix b) { return !(a == b); }
		public override bool Equals(object o) { return o is Matrix && (Matrix)o == this; }
		public override int GetHashCode() { return M11.GetHashCode() ^ M22.GetHashCode() ^ OffsetX.GetHashCode() ^ OffsetY.GetHashCode(); }
		public override string ToString() { return IsIdentity ? "Identity" : string.Join(",", new[] { M11, M12, M21, M22, OffsetX, OffsetY }.Select(Geometry.F)); }
	}

	public abstract partial class GeneralTransform : DependencyObject
	{
		public abstract bool TryTransform(Point inPoint, out Point outPoint);

		public Point Transform(Point point)
		{
			Point result;
			if (!TryTransform(point, out result))
				throw new InvalidOperationException("Could not transform the point.");
			return result;
		}
	}

	public abstract partial class Transform : GeneralTransform
	{
		/// <summary>The transform as a matrix.</summary>
		internal abstract Matrix Value { get; }

		public override bool TryTransform(Point inPoint, out Point outPoint)
		{
			outPoint = Value.Transform(inPoint);
			return true;
		}

		internal static Matrix About(double cx, double cy, Matrix m)
		{
			return Matrix.Multiply(Matrix.Multiply(new Matrix(1, 0, 0, 1, -cx, -cy), m), new Matrix(1, 0, 0, 1, cx, cy));
		}
	}

	public sealed partial class TranslateTransform : Transform
	{
		public double X { get; set; }
		public double Y { get; set; }
		internal override Matrix Value { get { return new Matrix(1, 0, 0, 1, X, Y); } }
	}

	public sealed partial class ScaleTransform : Transform
	{
		public double ScaleX { get; set; } = 1;
		public double ScaleY { get; set; } = 1;
		public double CenterX { get; set; }
		public double CenterY { get; set; }
		internal override Matrix Value { get { return About(CenterX, CenterY, new Matrix(ScaleX, 0, 0, ScaleY, 0, 0)); } }
	}

	public sealed partial class MatrixTransform : Transform
	{
		public MatrixTransform() { }
		public MatrixTransform(Matrix matrix) { Matrix = matrix; }

		public Matrix Matrix { get; set; }
		internal override Matrix Value { get { return Matrix; } }
	}

	public sealed partial class TransformCollection : PresentationFrameworkCollection<Transform>
	{
	}

	/// <summary>Children apply in order.</summary>
	[ContentProperty("Children")]
	public sealed partial class TransformGroup : Transform
	{
		public TransformCollection Children { get; set; } = new TransformCollection();

		internal override Matrix Value
		{
			get
			{
				Matrix m = Matrix.Identity;
				foreach (Transform t in Children)
					m = Matrix.Multiply(m, t.Value);
				return m;
			}
		}
	}

	#endregion
}
