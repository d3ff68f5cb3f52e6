/*
 * Turns map paths into XAML markup and renders a map element into bitmaps. ExportAsFlat writes
 * every path into one Canvas string. ExportAsParts splits the map into three side-by-side parts
 * and rebuilds each path with only the points near each part, shifted into that part's
 * coordinates. It hands back three Canvas strings through a callback after the shared export
 * container has run a layout pass. SliceMapToTiles and SliceMapToParts render a UIElement into
 * WriteableBitmaps, as a tile grid or as three vertical strips, and at the right edge both draw
 * the map's start again so it wraps.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Cyvavio.Model;
using System.Windows.Controls;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Cyvavio.Modules.Game
{
    public class MapExporter
    {
        /// <summary>
        /// Shared model lookup; only ExportAsParts uses it, to reach the export container on the
        /// root view.
        /// </summary>
        private static ModelLocator model = ModelLocator.GetInstance();

        /// <summary>
        /// Builds a single XAML Canvas of the given size with one Path element per input path, in
        /// input order, clipped to the map rectangle.
        /// </summary>
        public static string ExportAsFlat(IEnumerable<Path> paths, double mapWidth, double mapHeight)
        {
            StringBuilder sb = new StringBuilder();
            // Sizes are formatted with the invariant culture so the markup always uses a dot as
            // the decimal separator, e.g. 1024.5 rather than "1024,5" under a comma culture.
            sb.AppendFormat("<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" Width=\"{0}\" Height=\"{1}\">",
                mapWidth.ToString(CultureInfo.InvariantCulture),
                mapHeight.ToString(CultureInfo.InvariantCulture)
                );
            sb.Append(Environment.NewLine);
            // The clip stops any geometry lying outside 0,0 to mapWidth,mapHeight from being drawn
            // when the markup is loaded.
            sb.AppendFormat("<Canvas.Clip><RectangleGeometry Rect=\"0,0,{0},{1}\"/></Canvas.Clip>",
                mapWidth.ToString(CultureInfo.InvariantCulture),
                mapHeight.ToString(CultureInfo.InvariantCulture)
                );
            sb.Append(Environment.NewLine);
            foreach (var figure in paths)
            {
                // The Tag attribute is written only when a tag is set; both Tag and Data are
                // written through their ToString output.
                if (figure.Tag != null)
                {
                    sb.AppendFormat("<Path Tag=\"{0}\" Data=\"{1}\"/>", figure.Tag.ToString(), figure.Data.ToString());
                }
                else
                {
                    sb.AppendFormat("<Path Data=\"{0}\"/>", figure.Data.ToString());
                }
                sb.Append(Environment.NewLine);
            }
            sb.Append("</Canvas>");
            return sb.ToString();
        }

        /// <summary>
        /// Splits the paths across three parts of partWidth by partHeight placed left to right.
        /// Each part keeps the points that fall inside its rectangle widened by partMargin on both
        /// sides, plus the neighbouring point on each crossing, so lines run on past the part's
        /// edge. The strings are built later, inside a LayoutUpdated handler, and passed to
        /// callback as an array of three, one per part.
        /// </summary>
        public static void ExportAsParts(IEnumerable<Path> paths, double partWidth, double partHeight, int partMargin, Action<string[]> callback)
        {
            // The three visible rectangles sit side by side with Y at 0; with partWidth 400 they
            // start at X 0, 400 and 800.
            Rect[] partRects = new Rect[3] {
                new Rect { X = 0, Width = partWidth, Height = partHeight },
                new Rect { X = partWidth, Width = partWidth, Height = partHeight },
                new Rect { X = partWidth * 2, Width = partWidth, Height = partHeight }
            };
            // Each rectangle widened by partMargin on both sides: with partWidth 400 and margin 20
            // they span -20..420, 380..820 and 780..1220.
            Rect[] extendedPartRects = partRects.Select(r => new Rect { X = r.X - partMargin, Y = r.Y, Width = r.Width + partMargin * 2, Height = r.Height }).ToArray();
            List<Path>[] parts = new List<Path>[3] { new List<Path>(), new List<Path>(), new List<Path>() };
            // Every kept path is also added to this container, and the container is emptied again
            // once the strings are built.
            var container = model.Root.PathsExportContainer;
            foreach (var origPath in paths)
            {
                for (int i = 0; i < partRects.Length; i++)
                {
                    var visibleRect = partRects[i];
                    var extendedRect = extendedPartRects[i];
                    var actualExtendedRect = new Rect(extendedRect.X, extendedRect.Y, extendedRect.Width, extendedRect.Height);
                    // Cheap rejection: a path whose bounds from MapHelper.GetFigureBounds do not
                    // touch the widened rectangle is skipped for this part.
                    actualExtendedRect.Intersect(MapHelper.GetFigureBounds(origPath.Data));
                    if (!actualExtendedRect.IsEmpty)
                    {
                        var path = new Path { Tag = origPath.Tag, Data = new PathGeometry() };
                        // Data must be a PathGeometry; otherwise the as cast yields null and
                        // reading Figures throws a NullReferenceException.
                        foreach (var origSubpath in (origPath.Data as PathGeometry).Figures)
                        {
                            var subGeom = new PathFigure
                            {
                                IsClosed = origSubpath.IsClosed,
                                IsFilled = origSubpath.IsFilled
                            };
                            // The start point is tested against the widened rectangle. Written
                            // points are moved left by the part's X and rounded to whole units; Y
                            // is not moved because every part starts at Y 0.
                            bool startInside = extendedRect.Contains(origSubpath.StartPoint);
                            if (startInside)
                            {
                                subGeom.StartPoint = new Point(Math.Round(origSubpath.StartPoint.X - visibleRect.X), Math.Round(origSubpath.StartPoint.Y));
                            }
                            LineSegment pLine = null;
                            bool lastInside = false;
                            for (int j = 0; j < origSubpath.Segments.Count; j++)
                            {
                                // Bezier segments are flattened to a straight line to their
                                // rounded end point (Point3); segments of any other type are
                                // skipped.
                                var ls = origSubpath.Segments[j] as LineSegment;
                                bool isFirst = j == 0;
                                if (ls == null)
                                {
                                    var bs = origSubpath.Segments[j] as BezierSegment;
                                    if (bs != null)
                                    {
                                        ls = new LineSegment { Point = new Point(Math.Round(bs.Point3.X), Math.Round(bs.Point3.Y)) };
                                    }
                                }

                                if (ls != null)
                                {
                                    // A point equal to the previous one is skipped, so repeated
                                    // points, including beziers that round to the same point, add
                                    // no segment.
                                    if (pLine == null || pLine.Point != ls.Point)
                                    {
                                        bool pointInside = extendedRect.Contains(ls.Point);
                                        // A point is written when it is inside the widened
                                        // rectangle, when the last written point was inside (the
                                        // line leaving the rectangle), or when it is the first
                                        // segment of a figure whose start was inside.
                                        if (pointInside || lastInside || (isFirst && startInside))
                                        {
                                            var nonExtPoint = new Point(Math.Round(ls.Point.X - visibleRect.X), Math.Round(ls.Point.Y));
                                            // Without the original start point, the start is set when the first
                                            // point is written: entering from outside, the previous outside point
                                            // becomes the start, so the line crossing into the rect is kept.
                                            if (!startInside && subGeom.Segments.Count == 0)
                                            {
                                                subGeom.StartPoint = pLine != null ? new Point(Math.Round(pLine.Point.X - visibleRect.X), Math.Round(pLine.Point.Y)) : new Point(Math.Round(origSubpath.StartPoint.X - visibleRect.X), Math.Round(origSubpath.StartPoint.Y));
                                                subGeom.Segments.Add(new LineSegment { Point = nonExtPoint });
                                            }
                                            else
                                            {
                                                subGeom.Segments.Add(new LineSegment { Point = nonExtPoint });
                                            }
                                            // Re-entry from outside: the previous, unwritten
                                            // outside point is inserted just before the point just
                                            // added. Points A (inside), B and C (outside), D
                                            // (inside) give A, B, then C and D, so the line C to D
                                            // crossing back in is kept.
                                            if (pointInside && pLine != null && !lastInside)
                                            {
                                                subGeom.Segments.Insert(subGeom.Segments.Count > 0 ? subGeom.Segments.Count - 1 : 0, new LineSegment { Point = new Point(Math.Round(pLine.Point.X - visibleRect.X), Math.Round(pLine.Point.Y)) });
                                            }
                                            // lastInside records whether the last written point was inside,
                                            // which lets the next point close the line leaving the
                                            // rect.
                                            lastInside = pointInside;
                                        }
                                        // pLine follows every distinct point, written or not, so
                                        // it can serve as the start point or entry point above.
                                        pLine = ls;
                                    }
                                }
                            }
                            // Figures with no kept segments are dropped, and a path is kept for a
                            // part only when at least one figure survives.
                            if (subGeom.Segments.Count > 0)
                            {
                                (path.Data as PathGeometry).Figures.Add(subGeom);
                            }
                        }
                        if ((path.Data as PathGeometry).Figures.Count > 0)
                        {
                            parts[i].Add(path);
                            container.Children.Add(path);
                        }
                    }
                }
            }

            // The handler removes itself first, so it runs once even if the container raises
            // LayoutUpdated again.
            EventHandler containerUpdatedHandler = null;
            containerUpdatedHandler = (s, e) =>
                {
                    container.LayoutUpdated -= containerUpdatedHandler;
                    string[] resultParts = new string[3];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        var rectParts = parts[i];
                        var visibleRect = partRects[i];
                        // Part 2 (index 2) gets its clip moved half a unit left and part 1 gets
                        // its clip half a unit wider; with partWidth 400 the clips are 0..400,
                        // 0..400.5 and -0.5..399.5.
                        double xFix = i == 2 ? -0.5 : 0;
                        double wFix = i == 1 ? 0.5 : 0;
                        StringBuilder sb = new StringBuilder();
                        // Because each visible rectangle starts at partWidth * i, the Margin and
                        // the base of the clip's X both work out to 0.
                        sb.AppendFormat("<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" Margin=\"{0},0,0,0\" Width=\"{1}\" Height=\"{2}\">",
                            (visibleRect.X - partWidth * i).ToString(CultureInfo.InvariantCulture),
                            visibleRect.Width.ToString(CultureInfo.InvariantCulture),
                            visibleRect.Height.ToString(CultureInfo.InvariantCulture)
                            );
                        sb.Append(Environment.NewLine);
                        sb.AppendFormat("<Canvas.Clip><RectangleGeometry Rect=\"{0},0,{1},{2}\"/></Canvas.Clip>",
                            (partWidth * i - visibleRect.X + xFix).ToString(CultureInfo.InvariantCulture),
                            (partWidth + wFix).ToString(CultureInfo.InvariantCulture),
                            partHeight.ToString(CultureInfo.InvariantCulture)
                            );
                        sb.Append(Environment.NewLine);
                        foreach (var figure in rectParts)
                        {
                            if (figure.Tag != null)
                            {
                                sb.AppendFormat("<Path Tag=\"{0}\" Data=\"{1}\"/>", figure.Tag.ToString(), figure.Data.ToString());
                            }
                            else
                            {
                                sb.AppendFormat("<Path Data=\"{0}\"/>", figure.Data.ToString());
                            }
                            sb.Append(Environment.NewLine);
                        }
                        sb.Append("</Canvas>");
                        resultParts[i] = sb.ToString();
                    }
                    // The container is emptied before the callback, so the temporary paths are
                    // gone when the caller gets the strings.
                    container.Children.Clear();
                    callback(resultParts);
                };
            container.LayoutUpdated += containerUpdatedHandler;
            container.UpdateLayout();
        }

        /// <summary>
        /// Renders sourceElement into horizontalTiles by verticalTiles bitmaps, each enlarged by
        /// tileOverlap pixels and optionally scaled. Only tiles listed in tilesFilter are made when
        /// a filter is given. Columns are grouped into thirds of the map, so horizontalTiles must
        /// be at least 3, or the division by horizontalTiles / 3 fails.
        /// </summary>
        public static Dictionary<Point, ImageSource> SliceMapToTiles(UIElement sourceElement, int sourceWidth, int sourceHeight, int horizontalTiles, int verticalTiles, int tileOverlap, double scale = 1, HashSet<Point> tilesFilter = null)
        {
            Dictionary<Point, ImageSource> result = new Dictionary<Point, ImageSource>();
            double tileWidth = sourceWidth / (double)horizontalTiles;
            double tileHeight = sourceHeight / (double)verticalTiles;
            for (int y = 0; y < verticalTiles; y++)
            {
                for (int x = 0; x < horizontalTiles; x++)
                {
                    if (tilesFilter == null || tilesFilter.Contains(new Point(x, y)))
                    {
                        // Tile X is measured from the start of its third, and each third starts at
                        // a whole multiple of the rounded third width. With width 1000 and 6
                        // columns, column 4 is in third 2, which starts at round(2 * 333) = 666,
                        // giving X 666 rather than 666.67.
                        int realPart = x / (horizontalTiles / 3);
                        int realX = (int)Math.Round(realPart * Math.Round(sourceWidth / 3d));
                        Rect sourceRect = new Rect((x - realPart * horizontalTiles / 3) * tileWidth + realX, y * tileHeight, tileWidth, tileHeight);
                        // The bitmap is the scaled tile size plus tileOverlap pixels in each
                        // direction, so neighbouring tiles share a strip.
                        WriteableBitmap tileBitmap = new WriteableBitmap((int)Math.Round(tileWidth * scale) + tileOverlap, (int)Math.Round(tileHeight * scale) + tileOverlap);
                        // The translate is added before the scale, so the source rectangle is
                        // moved to the origin first and then scaled.
                        TransformGroup tileTransformGroup = new TransformGroup();
                        TranslateTransform tileTranslateTransform = new TranslateTransform
                        {
                            X = -sourceRect.X,
                            Y = -sourceRect.Y
                        };
                        tileTransformGroup.Children.Add(tileTranslateTransform);
                        if (scale != 1)
                        {
                            ScaleTransform tileScaleTransform = new ScaleTransform
                            {
                                ScaleX = scale,
                                ScaleY = scale
                            };
                            tileTransformGroup.Children.Add(tileScaleTransform);
                        }
                        tileBitmap.Render(sourceElement, tileTransformGroup);
                        // In the last column the element is drawn a second time with its left edge
                        // placed tileWidth along, so the overlap strip shows the map's own start.
                        if (x == horizontalTiles - 1)
                        {
                            tileTranslateTransform.X = tileWidth;
                            tileBitmap.Render(sourceElement, tileTransformGroup);
                        }
                        tileBitmap.Invalidate();
                        result.Add(new Point(x, y), tileBitmap);
                    }
                }
            }
            // Forces a collection once all the bitmaps have been rendered.
            GC.Collect();
            return result;
        }

        /// <summary>
        /// Renders sourceElement into up to three vertical strips keyed 1 to 3, each extended to
        /// the right by partsOverlap and optionally scaled; partsFilter limits which strips are
        /// made.
        /// </summary>
        public static Dictionary<int, ImageSource> SliceMapToParts(UIElement sourceElement, int sourceWidth, int sourceHeight, int partsOverlap, double scale = 1, HashSet<int> partsFilter = null)
        {
            Dictionary<int, ImageSource> result = new Dictionary<int, ImageSource>();
            // Rounded up so three parts always cover the width: 1000 gives 334, and the parts
            // start at 0, 334 and 668.
            int partWidth = (int)Math.Ceiling(sourceWidth / 3d);
            int partHeight = sourceHeight;
            for (int i = 1; i <= 3; i++)
            {
                if (partsFilter == null || partsFilter.Contains(i))
                {
                    var sourceRect = new Rect(partWidth * (i - 1), 0, partWidth + partsOverlap, partHeight);
                    WriteableBitmap tileBitmap = new WriteableBitmap((int)Math.Round(sourceRect.Width * scale), (int)Math.Round(sourceRect.Height * scale));
                    TransformGroup tileTransformGroup = new TransformGroup();
                    TranslateTransform tileTranslateTransform = new TranslateTransform
                    {
                        X = -sourceRect.X,
                        Y = -sourceRect.Y
                    };
                    tileTransformGroup.Children.Add(tileTranslateTransform);
                    if (scale != 1)
                    {
                        ScaleTransform tileScaleTransform = new ScaleTransform
                        {
                            ScaleX = scale,
                            ScaleY = scale
                        };
                        tileTransformGroup.Children.Add(tileScaleTransform);
                    }
                    tileBitmap.Render(sourceElement, tileTransformGroup);
                    tileBitmap.Invalidate();
                    // With width 1000 the third part starts at 668, so the second render places
                    // the map's start at 332 before scaling.
                    if (i == 3)
                    {
                        // The second render draws the map's left edge where the map ends in this
                        // part, so the start of the map reappears at the right end of part 3.
                        tileTranslateTransform.X = sourceWidth - sourceRect.X;
                        tileBitmap.Render(sourceElement, tileTransformGroup);
                        tileBitmap.Invalidate();
                    }
                    result.Add(i, tileBitmap);
                }
            }
            GC.Collect();
            return result;
        }
    }
}
