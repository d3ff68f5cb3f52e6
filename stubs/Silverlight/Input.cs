// Stand-in for the Silverlight runtime: mouse and keyboard event args, keys, cursors (System.Windows.Input) and ink strokes (System.Windows.Ink).
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace System.Windows.Input
{
	public delegate void MouseEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
	public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);
	public delegate void KeyEventHandler(object sender, KeyEventArgs e);

	/// <summary>Carries the pointer position in root coordinates.</summary>
	public partial class MouseEventArgs : RoutedEventArgs
	{
		private readonly Point rootPosition;

		internal MouseEventArgs(UIElement source, Point position)
		{
			rootPosition = source.ToRootMatrix().Transform(position);
		}

		public bool Handled { get; set; }

		/// <summary>Position relative to <paramref name="relativeTo"/> (null: the root).</summary>
		public Point GetPosition(UIElement relativeTo)
		{
			return relativeTo == null ? rootPosition : relativeTo.ToRootMatrix().Invert().Transform(rootPosition);
		}
	}

	public sealed partial class MouseButtonEventArgs : MouseEventArgs
	{
		internal MouseButtonEventArgs(UIElement source, Point position) : base(source, position)
		{
			ClickCount = 1;
		}

		public int ClickCount { get; internal set; }
	}

	public sealed partial class MouseWheelEventArgs : RoutedEventArgs
	{
		private readonly MouseEventArgs position;

		internal MouseWheelEventArgs(UIElement source, Point position, int delta)
		{
			this.position = new MouseEventArgs(source, position);
			Delta = delta;
		}

		public int Delta { get; private set; }
		public bool Handled { get; set; }

		public Point GetPosition(UIElement relativeTo) { return position.GetPosition(relativeTo); }
	}

	public sealed partial class KeyEventArgs : RoutedEventArgs
	{
		internal KeyEventArgs(Key key)
		{
			Key = key;
			PlatformKeyCode = (int)key;
		}

		public Key Key { get; private set; }
		public int PlatformKeyCode { get; private set; }
		public bool Handled { get; set; }
	}

	public enum Key
	{
		None = 0, Back = 1, Tab = 2, Enter = 3, Shift = 4, Ctrl = 5, Alt = 6, CapsLock = 7, Escape = 8, Space = 9,
		PageUp = 10, PageDown = 11, End = 12, Home = 13, Left = 14, Up = 15, Right = 16, Down = 17, Insert = 18, Delete = 19,
		D0 = 20, D1, D2, D3, D4, D5, D6, D7, D8, D9,
		A = 30, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1 = 56, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		NumPad0 = 68, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
		Multiply = 78, Add = 79, Subtract = 80, Decimal = 81, Divide = 82, Unknown = 255
	}

	[Flags]
	public enum ModifierKeys
	{
		None = 0, Alt = 1, Control = 2, Shift = 4, Windows = 8, Apple = 8
	}

	public static partial class Keyboard
	{
		/// <summary>Setter is stand-in only (a test holds modifier keys down).</summary>
		public static ModifierKeys Modifiers { get; set; }
	}

	public sealed partial class Cursor
	{
		private readonly string name;

		internal Cursor(string name)
		{
			this.name = name;
		}

		public override string ToString() { return name; }
	}

	public static partial class Cursors
	{
		public static Cursor Arrow { get; } = new Cursor("Arrow");
		public static Cursor Hand { get; } = new Cursor("Hand");
		public static Cursor Wait { get; } = new Cursor("Wait");
		public static Cursor IBeam { get; } = new Cursor("IBeam");
		public static Cursor SizeNS { get; } = new Cursor("SizeNS");
		public static Cursor SizeWE { get; } = new Cursor("SizeWE");
		public static Cursor Stylus { get; } = new Cursor("Stylus");
		public static Cursor Eraser { get; } = new Cursor("Eraser");
		public static Cursor None { get; } = new Cursor("None");
	}

	public partial struct StylusPoint
	{
		public StylusPoint(double x, double y) : this()
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }
	}

	public sealed partial class StylusPointCollection : Collection<StylusPoint>
	{
	}
}

namespace System.Windows.Ink
{
	public sealed partial class Stroke : DependencyObject
	{
		public Stroke() { }
		public Stroke(StylusPointCollection stylusPoints) { StylusPoints = stylusPoints; }

		public StylusPointCollection StylusPoints { get; set; } = new StylusPointCollection();

		public Rect GetBounds()
		{
			Rect r = Rect.Empty;
			foreach (StylusPoint p in StylusPoints)
				r.Union(new Point(p.X, p.Y));
			return r;
		}
	}
}
