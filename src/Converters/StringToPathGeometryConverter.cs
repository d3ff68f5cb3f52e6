/*
 * Turns path markup text into a PathGeometry in one pass over the string. Convert resets the parse
 * fields, reads an optional fill rule, then loops over commands. A letter sets the command, and
 * numbers with no letter repeat the last one. Each command reads its numbers through readPoint and
 * readNumber, which move pos past separators, and appends segments to the current figure.
 * ensureFigure creates that figure at the pen when none is open. current and lastControl carry the
 * pen position and the last control point from one command to the next; relative points and the S
 * mirror use them.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Cyvavio.Converters
{
	#region StringToPathGeometryConverter

	/// <summary>
	/// Turns path markup ("F1 M 10,10 L 20,10 20,20 Z") into a PathGeometry made of figures and
	/// segments, so outlines loaded as text can be walked and transformed. Knows M, L, H, V, C, S,
	/// Q, A and Z, both absolute (upper case) and relative (lower case), and a leading F0 (even-odd)
	/// or F1 (non-zero) fill rule.
	/// </summary>
	public class StringToPathGeometryConverter
	{
		#region Fields (6)

		private PathGeometry geometry;
		private string text;
		private int pos;
		private PathFigure figure;
		private Point current;
		private Point lastControl;

		#endregion

		#region Methods (9)

		public object Convert(string path)
		{
			geometry = new PathGeometry();
			text = path ?? string.Empty;
			pos = 0;
			figure = null;
			current = new Point();
			lastControl = new Point();

			char command = ' ';
			char previous = ' ';
			Point figureStart = new Point();

			skipSeparators();
			// The F needs at least one character after it. F0 gives EvenOdd and any other number
			// gives Nonzero.
			if (pos < text.Length - 1 && (text[pos] == 'F' || text[pos] == 'f'))
			{
				pos++;
				geometry.FillRule = readNumber() == 0 ? FillRule.EvenOdd : FillRule.Nonzero;
				skipSeparators();
			}

			while (pos < text.Length)
			{
				// A number with no letter repeats the command before it. For "M 0,0 10,0" the
				// second pair becomes a line to (10,0).
				if (char.IsLetter(text[pos]))
					command = text[pos++];
				else if (command == ' ')
					throw new FormatException("Path markup must start with a command: " + text);
				else if (command == 'Z' || command == 'z')
					throw new FormatException(string.Format("Number after '{0}' at {1} in: {2}", command, pos, text));
				// Numbers after a move are line points, as the markup rules say.
				else if (command == 'M')
					command = 'L';
				else if (command == 'm')
					command = 'l';

				bool relative = char.IsLower(command);
				// The origin is the pen before this command reads anything. At (5,5), "l 10,0"
				// gives (15,5); "L 10,0" gives (10,0).
				Point origin = relative ? current : new Point();

				switch (char.ToUpperInvariant(command))
				{
					case 'M':
						current = readPoint(origin);
						figureStart = current;
						figure = new PathFigure { StartPoint = current, IsClosed = false, IsFilled = true };
						geometry.Figures.Add(figure);
						break;
					case 'L':
						lineTo(readPoint(origin));
						break;
					case 'H':
						// H keeps the pen's Y and V keeps its X; only the other coordinate is
						// read.
						lineTo(new Point(readNumber() + origin.X, current.Y));
						break;
					case 'V':
						lineTo(new Point(current.X, readNumber() + origin.Y));
						break;
					case 'C':
					{
						Point p1 = readPoint(origin);
						Point p2 = readPoint(origin);
						bezierTo(p1, p2, readPoint(origin));
						break;
					}
					// Example: a C ending at (10,10) with second control point (8,6) makes the
					// next S start with control point (12,14). After any other command, S uses the
					// pen itself.
					case 'S':
					{
						// The first control point mirrors the previous curve's second one.
						Point p1 = "CcSs".IndexOf(previous) >= 0 ? new Point(2 * current.X - lastControl.X, 2 * current.Y - lastControl.Y) : current;
						Point p2 = readPoint(origin);
						bezierTo(p1, p2, readPoint(origin));
						break;
					}
					case 'Q':
					{
						Point p1 = readPoint(origin);
						Point p2 = readPoint(origin);
						ensureFigure();
						figure.Segments.Add(new QuadraticBezierSegment { Point1 = p1, Point2 = p2 });
						// Q records lastControl, but the S case mirrors it only after C or S.
						lastControl = p1;
						current = p2;
						break;
					}
					case 'A':
					{
						double width = readNumber();
						double height = readNumber();
						double angle = readNumber();
						// Any nonzero flag counts as true; a sweep of 1 is Clockwise.
						bool isLargeArc = readNumber() != 0;
						bool sweep = readNumber() != 0;
						Point end = readPoint(origin);
						ensureFigure();
						figure.Segments.Add(new ArcSegment
						{
							Point = end,
							Size = new Size(width, height),
							RotationAngle = angle,
							IsLargeArc = isLargeArc,
							SweepDirection = sweep ? SweepDirection.Clockwise : SweepDirection.Counterclockwise
						});
						current = end;
						break;
					}
					case 'Z':
						if (figure != null)
							figure.IsClosed = true;
						// A figure drawn after Z without a move starts where the closed one began.
						figure = null;
						// Curves after Z are measured from the start of the closed figure.
						current = figureStart;
						break;
					default:
						throw new FormatException(string.Format("Unknown path command '{0}' in: {1}", command, text));
				}

				previous = command;
				skipSeparators();
			}

			// The fields are cleared so the converter holds no reference to the returned geometry.
			PathGeometry result = geometry;
			geometry = null;
			figure = null;
			return result;
		}

		/// <summary>
		/// A figure started here begins at the pen, with no M of its own.
		/// </summary>
		private void ensureFigure()
		{
			if (figure == null)
			{
				figure = new PathFigure { StartPoint = current, IsClosed = false, IsFilled = true };
				geometry.Figures.Add(figure);
			}
		}

		private void lineTo(Point point)
		{
			ensureFigure();
			figure.Segments.Add(new LineSegment { Point = point });
			current = point;
		}

		private void bezierTo(Point p1, Point p2, Point p3)
		{
			ensureFigure();
			figure.Segments.Add(new BezierSegment { Point1 = p1, Point2 = p2, Point3 = p3 });
			lastControl = p2;
			current = p3;
		}

		private Point readPoint(Point origin)
		{
			double x = readNumber();
			double y = readNumber();
			return new Point(x + origin.X, y + origin.Y);
		}

		private double readNumber()
		{
			skipSeparators();
			int start = pos;

			// Only a leading sign is taken. A second dot ends the number, so "1.5.5" reads as 1.5
			// and then .5.
			if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
				pos++;

			bool dot = false;
			while (pos < text.Length && (char.IsDigit(text[pos]) || (text[pos] == '.' && !dot)))
			{
				if (text[pos] == '.')
					dot = true;
				pos++;
			}

			// Exponent, as in 1e-5.
			if (pos < text.Length - 1 && (text[pos] == 'e' || text[pos] == 'E') &&
				(char.IsDigit(text[pos + 1]) || text[pos + 1] == '-' || text[pos + 1] == '+'))
			{
				// Skips the e and the sign or first digit after it.
				pos += 2;
				while (pos < text.Length && char.IsDigit(text[pos]))
					pos++;
			}

			if (pos == start)
				throw new FormatException(string.Format("Number expected at {0} in: {1}", start, text));

			// InvariantCulture always reads the dot as the decimal point; a comma has already
			// ended the number as a separator.
			return double.Parse(text.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private void skipSeparators()
		{
			while (pos < text.Length && (char.IsWhiteSpace(text[pos]) || text[pos] == ','))
				pos++;
		}

		#endregion
	}

	#endregion
}
