// Stand-in for the Silverlight runtime: controls, panels, text, image, popup and tooltips of System.Windows.Controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace System.Windows.Controls
{
	/// <summary>
	/// Stub element tree: content, child and collection setters pass elements to AttachChild and
	/// DetachChild, TreeChildren lists them, and most values are plain properties that keep
	/// whatever they are given.
	/// </summary>
	public enum Orientation
	{
		Vertical, Horizontal
	}

	public partial class Control : FrameworkElement
	{
		public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(Control), null);
		public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(Control), null);
		public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled", typeof(bool), typeof(Control), null);

		private bool isEnabled = true;

		public Brush Foreground { get; set; } = new SolidColorBrush(Colors.Black);
		public Brush Background { get; set; }

		/// <summary>
		/// Returns only the value set on this control, and a disabled parent does not change it. In
		/// Silverlight, a control inside a disabled control reads IsEnabled as false.
		/// </summary>
		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (IsEnabledChanged != null)
					IsEnabledChanged(this, new DependencyPropertyChangedEventArgs(IsEnabledProperty, !value, value));
			}
		}

		public event DependencyPropertyChangedEventHandler IsEnabledChanged;
	}

	[ContentProperty("Content")]
	public partial class ContentControl : Control
	{
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ContentControl), null);

		private object content;

		public object Content
		{
			get { return content; }
			set
			{
				if (ReferenceEquals(content, value))
					return;
				DetachChild(content as UIElement);
				content = value;
				AttachChild(value as UIElement);
			}
		}

		internal override IEnumerable<UIElement> TreeChildren
		{
			get
			{
				UIElement e = content as UIElement;
				return e != null ? new[] { e } : Enumerable.Empty<UIElement>();
			}
		}
	}

	[ContentProperty("Content")]
	public partial class UserControl : Control
	{
		private UIElement content;

		public UIElement Content
		{
			get { return content; }
			set
			{
				if (ReferenceEquals(content, value))
					return;
				DetachChild(content);
				content = value;
				AttachChild(value);
			}
		}

		internal override IEnumerable<UIElement> TreeChildren { get { return content != null ? new[] { content } : Enumerable.Empty<UIElement>(); } }
	}

	public sealed partial class UIElementCollection : PresentationFrameworkCollection<UIElement>
	{
		internal UIElementCollection(FrameworkElement owner)
		{
			Added = e =>
			{
				if (e == null)
					throw new ArgumentNullException("value");
				owner.AttachChild(e);
			};
			Removed = owner.DetachChild;
		}
	}

	[ContentProperty("Children")]
	public abstract partial class Panel : FrameworkElement
	{
		public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(Panel), null);

		private UIElementCollection children;

		public UIElementCollection Children { get { return children ?? (children = new UIElementCollection(this)); } }
		public Brush Background { get; set; }

		internal override IEnumerable<UIElement> TreeChildren { get { return Children; } }
	}

	public partial class Canvas : Panel
	{
		public static readonly DependencyProperty LeftProperty = DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
		public static readonly DependencyProperty TopProperty = DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
		public static readonly DependencyProperty ZIndexProperty = DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), new PropertyMetadata(0));

		public static double GetLeft(UIElement element) { return (double)element.GetValue(LeftProperty); }
		public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
		public static double GetTop(UIElement element) { return (double)element.GetValue(TopProperty); }
		public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
		public static int GetZIndex(UIElement element) { return (int)element.GetValue(ZIndexProperty); }
		public static void SetZIndex(UIElement element, int value) { element.SetValue(ZIndexProperty, value); }
	}

	public partial class StackPanel : Panel
	{
		public Orientation Orientation { get; set; }
	}

	/// <summary>From the Silverlight Toolkit.</summary>
	public partial class WrapPanel : Panel
	{
		public Orientation Orientation { get; set; } = Orientation.Horizontal;
	}

	public sealed partial class RowDefinition : DependencyObject
	{
		public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
	}

	public sealed partial class ColumnDefinition : DependencyObject
	{
		public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
	}

	public sealed partial class RowDefinitionCollection : PresentationFrameworkCollection<RowDefinition>
	{
	}

	public sealed partial class ColumnDefinitionCollection : PresentationFrameworkCollection<ColumnDefinition>
	{
	}

	public partial class Grid : Panel
	{
		public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));
		public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));
		public static readonly DependencyProperty RowSpanProperty = DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));
		public static readonly DependencyProperty ColumnSpanProperty = DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

		private readonly RowDefinitionCollection rows = new RowDefinitionCollection();
		private readonly ColumnDefinitionCollection columns = new ColumnDefinitionCollection();

		public RowDefinitionCollection RowDefinitions { get { return rows; } }
		public ColumnDefinitionCollection ColumnDefinitions { get { return columns; } }

		public static int GetRow(FrameworkElement element) { return (int)element.GetValue(RowProperty); }
		public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
		public static int GetColumn(FrameworkElement element) { return (int)element.GetValue(ColumnProperty); }
		public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
		public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
		public static int GetColumnSpan(FrameworkElement element) { return (int)element.GetValue(ColumnSpanProperty); }
		public static void SetColumnSpan(FrameworkElement element, int value) { element.SetValue(ColumnSpanProperty, value); }
	}

	[ContentProperty("Child")]
	public sealed partial class Border : FrameworkElement
	{
		private UIElement child;

		public UIElement Child
		{
			get { return child; }
			set
			{
				if (ReferenceEquals(child, value))
					return;
				DetachChild(child);
				child = value;
				AttachChild(value);
			}
		}

		public Brush Background { get; set; }
		public Brush BorderBrush { get; set; }
		public Thickness BorderThickness { get; set; }
		public CornerRadius CornerRadius { get; set; }
		public Thickness Padding { get; set; }

		internal override IEnumerable<UIElement> TreeChildren { get { return child != null ? new[] { child } : Enumerable.Empty<UIElement>(); } }
	}

	[ContentProperty("Inlines")]
	public sealed partial class TextBlock : FrameworkElement
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), null);

		private readonly InlineCollection inlines = new InlineCollection();

		/// <summary>The text of the inlines (runs; a LineBreak gives a new line). Setting it replaces them with one run.</summary>
		public string Text
		{
			get { return string.Concat(inlines.Select(i => i is LineBreak ? "\n" : i is Run ? ((Run)i).Text : "")); }
			set
			{
				inlines.Clear();
				if (!string.IsNullOrEmpty(value))
					inlines.Add(new Run { Text = value });
			}
		}

		public InlineCollection Inlines { get { return inlines; } }
		public Brush Foreground { get; set; } = new SolidColorBrush(Colors.Black);
		public double FontSize { get; set; } = 11;
		public FontWeight FontWeight { get; set; } = FontWeights.Normal;
		public TextWrapping TextWrapping { get; set; } = TextWrapping.NoWrap;
	}

	public partial class TextChangedEventArgs : RoutedEventArgs
	{
	}

	public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

	public partial class TextBox : Control
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBox), null);

		private string text = "";

		/// <summary>Setting a different text raises TextChanged (as typing does).</summary>
		public string Text
		{
			get { return text; }
			set
			{
				value = value ?? "";
				if (MaxLength > 0 && value.Length > MaxLength)
					value = value.Substring(0, MaxLength);
				if (text == value)
					return;
				text = value;
				SelectionStart = Math.Min(SelectionStart, text.Length);
				SelectionLength = 0;
				TextChangedEventHandler h = TextChanged;
				if (h != null)
					Application.Guard(() => h(this, new TextChangedEventArgs { OriginalSource = this }));
			}
		}

		public bool IsReadOnly { get; set; }
		public int MaxLength { get; set; }
		public int SelectionStart { get; set; }
		public int SelectionLength { get; set; }

		public event TextChangedEventHandler TextChanged;
	}

	public sealed partial class Image : FrameworkElement
	{
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(Image), null);

		private ImageSource source;

		/// <summary>A BitmapImage source's ImageOpened/ImageFailed are passed on as this element's events.</summary>
		public ImageSource Source
		{
			get { return source; }
			set
			{
				BitmapImage old = source as BitmapImage;
				if (old != null)
				{
					old.ImageOpened -= BitmapOpened;
					old.ImageFailed -= BitmapFailed;
				}
				source = value;
				BitmapImage now = value as BitmapImage;
				if (now != null)
				{
					now.ImageOpened += BitmapOpened;
					now.ImageFailed += BitmapFailed;
				}
			}
		}

		public Stretch Stretch { get; set; } = Stretch.Uniform;

		private void BitmapOpened(object sender, RoutedEventArgs e)
		{
			if (ImageOpened != null)
				ImageOpened(this, new RoutedEventArgs { OriginalSource = this });
		}

		private void BitmapFailed(object sender, ExceptionRoutedEventArgs e)
		{
			if (ImageFailed != null)
				ImageFailed(this, new ExceptionRoutedEventArgs(e.ErrorException) { OriginalSource = this });
		}

		public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
		public event EventHandler<RoutedEventArgs> ImageOpened;
	}
}

namespace System.Windows.Controls.Primitives
{
}

namespace System.Windows.Input
{
}

namespace System.Windows.Documents
{
	public abstract partial class TextElement : DependencyObject
	{
		public string Name { get; set; }
	}

	public abstract partial class Inline : TextElement
	{
	}

	[ContentProperty("Text")]
	public sealed partial class Run : Inline
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Run), null);

		public string Text { get; set; } = "";
	}

	public sealed partial class LineBreak : Inline
	{
	}

	public sealed partial class InlineCollection : PresentationFrameworkCollection<Inline>
	{
	}
}

namespace System.Windows
{
}
