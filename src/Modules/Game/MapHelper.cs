using System;
using System.Windows;
using System.Windows.Media;

namespace Cyvavio.Modules.Game
{
	/// <summary>
	/// Map arithmetic shared by the game's views.
	/// </summary>
	public class MapHelper
	{
		#region Fields (1)

		/// <summary>
		/// The size in background pixels that one background tile covers at most.
		/// </summary>
		public const int TileSize = 512;

		#endregion

		#region Methods (4)

		/// <summary>
		/// The middle of the straight line from a to b.
		/// </summary>
		public Point MapLineCenter(Point a, Point b)
		{
			return new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2);
		}

		/// <summary>
		/// How many tiles (X columns, Y rows) a background of the given size is cut into. The map
		/// is sliced in three thirds (see MapExporter.SliceMapToTiles), so the column count is a
		/// multiple of 3. For example, 4000 x 1500 gives 9 x 3.
		/// </summary>
		public Point GetTilesCount(int width, int height)
		{
			int columns = (int)Math.Ceiling(width / (double)TileSize);
			columns = Math.Max(3, (columns + 2) / 3 * 3);
			int rows = Math.Max(1, (int)Math.Ceiling(height / (double)TileSize));

			return new Point(columns, rows);
		}

		/// <summary>
		/// The box around every point of a PathGeometry's figures: start points, segment end
		/// points and curve control points. Other geometries and empty ones give Rect.Empty.
		/// </summary>
		public static Rect GetFigureBounds(Geometry geometry)
		{
			PathGeometry pathGeometry = geometry as PathGeometry;
			double[] box = null;

			if (pathGeometry == null)
				return Rect.Empty;

			foreach (PathFigure figure in pathGeometry.Figures)
			{
				include(ref box, figure.StartPoint);

				foreach (PathSegment segment in figure.Segments)
				{
					if (segment is LineSegment)
						include(ref box, ((LineSegment)segment).Point);
					else if (segment is BezierSegment)
					{
						BezierSegment bezier = (BezierSegment)segment;
						include(ref box, bezier.Point1);
						include(ref box, bezier.Point2);
						include(ref box, bezier.Point3);
					}
					else if (segment is QuadraticBezierSegment)
					{
						QuadraticBezierSegment quadratic = (QuadraticBezierSegment)segment;
						include(ref box, quadratic.Point1);
						include(ref box, quadratic.Point2);
					}
					else if (segment is ArcSegment)
						include(ref box, ((ArcSegment)segment).Point);
				}
			}

			if (box == null)
				return Rect.Empty;

			return new Rect(box[0], box[1], box[2] - box[0], box[3] - box[1]);
		}

		/// <summary>
		/// Grows the box (min x, min y, max x, max y) to hold the point.
		/// </summary>
		private static void include(ref double[] box, Point point)
		{
			if (box == null)
			{
				box = new double[] { point.X, point.Y, point.X, point.Y };
				return;
			}

			box[0] = Math.Min(box[0], point.X);
			box[1] = Math.Min(box[1], point.Y);
			box[2] = Math.Max(box[2], point.X);
			box[3] = Math.Max(box[3], point.Y);
		}

		#endregion
	}
}
