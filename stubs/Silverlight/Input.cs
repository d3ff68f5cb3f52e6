// Stand-in for the Silverlight runtime: mouse and keyboard event args, keys, cursors (System.Windows.Input) and ink strokes (System.Windows.Ink).
using System;
using System.Windows.Input;

namespace System.Windows.Input
{
	public delegate void MouseEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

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
			// ClickCount starts at 1 and changes only where stub code sets it. Silverlight counts
			// quick successive clicks, giving 2 on a double click.
			ClickCount = 1;
		}

		public int ClickCount { get; internal set; }
	}

	public sealed partial class KeyEventArgs : RoutedEventArgs
	{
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
		public static Cursor Hand { get; } = new Cursor("Hand");
	}
}

namespace System.Windows.Ink
{
	public sealed partial class Stroke : DependencyObject
	{
		public Stroke() { }
	}
}
