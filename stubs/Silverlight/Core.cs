// Stand-in for the Silverlight runtime: value types, dependency properties, routed event args and collections of System.Windows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace System.Windows
{
	public partial struct Point
	{
		/// <summary>
		/// Stub value types, dependency property store, routed event arguments and collections:
		/// SetValue keeps values in a per-object dictionary unless the property mirrors a CLR
		/// property of a stub class, and the collections report adds and removes through Added and
		/// Removed.
		/// </summary>
		public double X { get; set; }
		public double Y { get; set; }

		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}

		public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Point a, Point b) { return !(a == b); }
		public override bool Equals(object o) { return o is Point && (Point)o == this; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
		public override string ToString() { return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture); }
	}

	public partial struct Size
	{
		public double Width { get; set; }
		public double Height { get; set; }

		/// <summary>
		/// A negative width or height is stored as given, unlike Silverlight, whose Size
		/// constructor throws ArgumentException for it.
		/// </summary>
		public Size(double width, double height)
		{
			Width = width;
			Height = height;
		}
		public static bool operator ==(Size a, Size b) { return a.Width == b.Width && a.Height == b.Height; }
		public static bool operator !=(Size a, Size b) { return !(a == b); }
		public override bool Equals(object o) { return o is Size && (Size)o == this; }
		public override int GetHashCode() { return Width.GetHashCode() ^ (Height.GetHashCode() * 397); }
		public override string ToString() { return Width.ToString(CultureInfo.InvariantCulture) + "," + Height.ToString(CultureInfo.InvariantCulture); }
	}

	public partial struct Rect
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		/// <summary>
		/// A negative width or height is stored as given, unlike Silverlight, whose Rect
		/// constructor throws ArgumentException for it. Here a negative Width just makes IsEmpty
		/// true, so Rect(0, 0, -1, 5) acts as Empty in Contains, Intersect and Union.
		/// </summary>
		public Rect(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public Rect(Point a, Point b) : this(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y)) { }

		public static Rect Empty { get { return new Rect { X = double.PositiveInfinity, Y = double.PositiveInfinity, Width = double.NegativeInfinity, Height = double.NegativeInfinity }; } }
		public bool IsEmpty { get { return Width < 0; } }
		public double Right { get { return IsEmpty ? double.NegativeInfinity : X + Width; } }
		public double Bottom { get { return IsEmpty ? double.NegativeInfinity : Y + Height; } }

		public bool Contains(Point p)
		{
			return !IsEmpty && p.X >= X && p.X <= X + Width && p.Y >= Y && p.Y <= Y + Height;
		}

		public void Intersect(Rect r)
		{
			if (IsEmpty || r.IsEmpty || r.X > Right || r.Right < X || r.Y > Bottom || r.Bottom < Y)
			{
				this = Empty;
				return;
			}
			double x = Math.Max(X, r.X), y = Math.Max(Y, r.Y);
			Width = Math.Min(Right, r.Right) - x;
			Height = Math.Min(Bottom, r.Bottom) - y;
			X = x;
			Y = y;
		}

		public void Union(Rect r)
		{
			if (r.IsEmpty)
				return;
			if (IsEmpty)
			{
				this = r;
				return;
			}
			double x = Math.Min(X, r.X), y = Math.Min(Y, r.Y);
			Width = Math.Max(Right, r.Right) - x;
			Height = Math.Max(Bottom, r.Bottom) - y;
			X = x;
			Y = y;
		}

		public void Union(Point p) { Union(new Rect(p.X, p.Y, 0, 0)); }

		public static bool operator ==(Rect a, Rect b) { return a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && (Rect)o == this; }
		public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Width.GetHashCode() ^ Height.GetHashCode(); }
		public override string ToString()
		{
			return IsEmpty ? "Empty" : string.Join(",", new[] { X, Y, Width, Height }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public partial struct Thickness
	{
		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }

		public Thickness(double uniform) : this(uniform, uniform, uniform, uniform) { }

		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public static bool operator ==(Thickness a, Thickness b) { return a.Left == b.Left && a.Top == b.Top && a.Right == b.Right && a.Bottom == b.Bottom; }
		public static bool operator !=(Thickness a, Thickness b) { return !(a == b); }
		public override bool Equals(object o) { return o is Thickness && (Thickness)o == this; }
		public override int GetHashCode() { return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode(); }
		public override string ToString() { return string.Join(",", new[] { Left, Top, Right, Bottom }.Select(v => v.ToString(CultureInfo.InvariantCulture))); }
	}

	public partial struct CornerRadius
	{
		public double TopLeft { get; set; }
		public double TopRight { get; set; }
		public double BottomRight { get; set; }
		public double BottomLeft { get; set; }

		public CornerRadius(double uniform) : this(uniform, uniform, uniform, uniform) { }

		public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
		{
			TopLeft = topLeft;
			TopRight = topRight;
			BottomRight = bottomRight;
			BottomLeft = bottomLeft;
		}
	}

	public enum GridUnitType
	{
		Auto, Pixel, Star
	}

	public partial struct GridLength
	{
		public double Value { get; private set; }
		public GridUnitType GridUnitType { get; private set; }

		public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }

		/// <summary>
		/// A negative value is kept as given, unlike Silverlight, where the GridLength constructor
		/// throws ArgumentException for it.
		/// </summary>
		public GridLength(double value, GridUnitType type)
		{
			Value = type == GridUnitType.Auto ? 1 : value;
			GridUnitType = type;
		}

		public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }
		public bool IsAuto { get { return GridUnitType == GridUnitType.Auto; } }
		public bool IsStar { get { return GridUnitType == GridUnitType.Star; } }
		public override string ToString() { return IsAuto ? "Auto" : IsStar ? Value.ToString(CultureInfo.InvariantCulture) + "*" : Value.ToString(CultureInfo.InvariantCulture); }
	}

	public partial struct Duration
	{
		private TimeSpan timeSpan;
		private int kind; // 0 time span, 1 automatic

		public Duration(TimeSpan timeSpan)
		{
			this.timeSpan = timeSpan;
			kind = 0;
		}

		public static Duration Automatic { get { return new Duration { kind = 1 }; } }
		public static bool operator ==(Duration a, Duration b) { return a.kind == b.kind && a.timeSpan == b.timeSpan; }
		public static bool operator !=(Duration a, Duration b) { return !(a == b); }
		public override bool Equals(object o) { return o is Duration && (Duration)o == this; }
		public override int GetHashCode() { return timeSpan.GetHashCode() ^ kind; }
		public override string ToString() { return kind == 1 ? "Automatic" : timeSpan.ToString(); }
	}

	public enum Visibility
	{
		Visible, Collapsed
	}

	public enum HorizontalAlignment
	{
		Left, Center, Right, Stretch
	}

	public enum VerticalAlignment
	{
		Top, Center, Bottom, Stretch
	}

	public enum TextWrapping
	{
		NoWrap = 1, Wrap = 2
	}

	public enum WindowState
	{
		Normal, Minimized, Maximized
	}

	public partial struct FontWeight
	{
		internal int weight;
		public override bool Equals(object o) { return o is FontWeight && ((FontWeight)o).weight == weight; }
		public override int GetHashCode() { return weight; }

		public override string ToString()
		{
			foreach (PropertyInfo p in typeof(FontWeights).GetProperties(BindingFlags.Public | BindingFlags.Static))
			{
				if (((FontWeight)p.GetValue(null)).weight == weight)
					return p.Name;
			}
			return weight.ToString(CultureInfo.InvariantCulture);
		}
	}

	public static partial class FontWeights
	{
		private static FontWeight W(int w) { return new FontWeight { weight = w }; }
		public static FontWeight Normal { get { return W(400); } }
		public static FontWeight Bold { get { return W(700); } }
	}

	#region Dependency properties

	public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

	public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

	public partial class DependencyPropertyChangedEventArgs : EventArgs
	{
		internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
		{
			Property = property;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public DependencyProperty Property { get; private set; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
	}

	public partial class PropertyMetadata
	{
		public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }

		public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			DefaultValue = defaultValue;
			PropertyChangedCallback = propertyChangedCallback;
		}

		public object DefaultValue { get; private set; }
		internal PropertyChangedCallback PropertyChangedCallback { get; private set; }
	}

	/// <summary>
	/// A property key. Properties the stand-in's own classes declare as plain CLR properties also get a
	/// DependencyProperty (e.g. UIElement.OpacityProperty): GetValue/SetValue on those go to the CLR property.
	/// </summary>
	public partial class DependencyProperty
	{
		internal string Name;
		internal Type PropertyType;
		internal Type OwnerType;
		internal PropertyMetadata Metadata;
		internal bool IsAttached;
		private PropertyInfo clrProperty;
		private bool clrResolved;

		private DependencyProperty() { }

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
		{
			return new DependencyProperty { Name = name, PropertyType = propertyType, OwnerType = ownerType, Metadata = typeMetadata };
		}

		public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
		{
			return new DependencyProperty { Name = name, PropertyType = propertyType, OwnerType = ownerType, Metadata = defaultMetadata, IsAttached = true };
		}

		internal object DefaultValue
		{
			get
			{
				if (Metadata != null && (Metadata.DefaultValue != null || !PropertyType.IsValueType))
					return Metadata.DefaultValue;
				return PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null;
			}
		}

		/// <summary>The CLR property of a stand-in class this property mirrors, or null.</summary>
		internal PropertyInfo ClrProperty
		{
			get
			{
				if (!clrResolved)
				{
					clrResolved = true;
					if (!IsAttached && OwnerType.Assembly == typeof(DependencyProperty).Assembly)
						clrProperty = OwnerType.GetProperty(Name, BindingFlags.Public | BindingFlags.Instance);
				}
				return clrProperty;
			}
		}

		public override string ToString() { return OwnerType.Name + "." + Name; }
	}

	public partial class DependencyObject
	{
		private Dictionary<DependencyProperty, object> values;

		public System.Windows.Threading.Dispatcher Dispatcher { get { return System.Windows.Threading.Dispatcher.Main; } }

		public object GetValue(DependencyProperty dp)
		{
			if (dp.ClrProperty != null && dp.ClrProperty.DeclaringType.IsInstanceOfType(this))
				return dp.ClrProperty.GetValue(this);
			object value;
			if (values != null && values.TryGetValue(dp, out value))
				return value;
			return dp.DefaultValue;
		}

		public void SetValue(DependencyProperty dp, object value)
		{
			if (dp.ClrProperty != null && dp.ClrProperty.DeclaringType.IsInstanceOfType(this))
			{
				dp.ClrProperty.SetValue(this, value);
				return;
			}
			object old = GetValue(dp);
			if (values == null)
				values = new Dictionary<DependencyProperty, object>();
			// Any object is stored without checking it against PropertyType, unlike Silverlight,
			// where SetValue throws ArgumentException when the value does not fit the property's
			// type. A wrong type here only fails later, when a typed getter such as Canvas.GetLeft
			// casts it.
			values[dp] = value;
			if (!Equals(old, value))
				OnValueChanged(dp, old, value);
		}

		internal virtual void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
		{
			if (dp.Metadata != null && dp.Metadata.PropertyChangedCallback != null)
				dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
		}
	}

	public sealed partial class PropertyPath
	{
		public PropertyPath(string path, params object[] pathParameters)
		{
			Path = path;
			PathParameters = pathParameters;
		}

		public string Path { get; private set; }
		internal object[] PathParameters;
	}

	#endregion

	#region Routed events

	public partial class RoutedEventArgs : EventArgs
	{
		public object OriginalSource { get; internal set; }
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public partial class ExceptionRoutedEventArgs : RoutedEventArgs
	{
		public ExceptionRoutedEventArgs(Exception errorException)
		{
			ErrorException = errorException;
		}

		public Exception ErrorException { get; private set; }
	}

	public partial class SizeChangedEventArgs : RoutedEventArgs
	{
		internal SizeChangedEventArgs(Size previousSize, Size newSize)
		{
			PreviousSize = previousSize;
			NewSize = newSize;
		}

		public Size PreviousSize { get; private set; }
		public Size NewSize { get; private set; }
	}

	public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

	#endregion

	#region Collections

	/// <summary>List base of the framework collections; Added/Removed let the owner set parents.</summary>
	public partial class PresentationFrameworkCollection<T> : Collection<T>
	{
		internal Action<T> Added;
		internal Action<T> Removed;

		protected override void InsertItem(int index, T item)
		{
			if (Added != null)
				Added(item);
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, T item)
		{
			T old = this[index];
			if (Removed != null)
				Removed(old);
			if (Added != null)
				Added(item);
			base.SetItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			T old = this[index];
			base.RemoveItem(index);
			if (Removed != null)
				Removed(old);
		}

		protected override void ClearItems()
		{
			List<T> old = this.ToList();
			base.ClearItems();
			if (Removed != null)
			{
				foreach (T item in old)
					Removed(item);
			}
		}
	}

	public partial class ResourceDictionary : DependencyObject, IDictionary<object, object>, IDictionary
	{
		private readonly Dictionary<object, object> items = new Dictionary<object, object>();

		/// <summary>Missing keys give null.</summary>
		public object this[object key]
		{
			get
			{
				object value;
				return items.TryGetValue(key, out value) ? value : null;
			}
			set { items[key] = value; }
		}

		public bool Contains(object key) { return items.ContainsKey(key); }
		public void Add(object key, object value) { items.Add(key, value); }
		public bool Remove(object key) { return items.Remove(key); }
		public void Clear() { items.Clear(); }
		public int Count { get { return items.Count; } }
		public ICollection<object> Keys { get { return items.Keys; } }
		public ICollection<object> Values { get { return items.Values; } }
		public bool ContainsKey(object key) { return items.ContainsKey(key); }
		public bool TryGetValue(object key, out object value) { return items.TryGetValue(key, out value); }
		public bool IsReadOnly { get { return false; } }
		public void Add(KeyValuePair<object, object> item) { Add(item.Key, item.Value); }
		public bool Contains(KeyValuePair<object, object> item) { return ((ICollection<KeyValuePair<object, object>>)items).Contains(item); }
		public void CopyTo(KeyValuePair<object, object>[] array, int index) { ((ICollection<KeyValuePair<object, object>>)items).CopyTo(array, index); }
		public bool Remove(KeyValuePair<object, object> item) { return ((ICollection<KeyValuePair<object, object>>)items).Remove(item); }
		public IEnumerator<KeyValuePair<object, object>> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
		bool IDictionary.IsFixedSize { get { return false; } }
		ICollection IDictionary.Keys { get { return items.Keys; } }
		ICollection IDictionary.Values { get { return items.Values; } }
		void IDictionary.Remove(object key) { items.Remove(key); }
		IDictionaryEnumerator IDictionary.GetEnumerator() { return items.GetEnumerator(); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return items; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
	}

	#endregion
}

namespace System.Windows.Markup
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed partial class ContentPropertyAttribute : Attribute
	{
		public ContentPropertyAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}

namespace System.Windows.Data
{
	public partial interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}
}
