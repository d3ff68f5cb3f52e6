// Stand-in for the Silverlight runtime: UIElement and FrameworkElement (element tree, DataContext, Loaded, names, stub user-action helpers).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
	public partial class UIElement : DependencyObject
	{
		public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), null);

		internal UIElement parent;
		private double opacity = 1;

		public double Opacity { get { return opacity; } set { opacity = value; } }
		/// <summary>
		/// In this stub, Visibility is a plain auto-property and is not stored through
		/// VisibilityProperty, so GetValue or SetValue on that property never sees or changes this
		/// value. In Silverlight, both are the same dependency property value.
		/// </summary>
		public Visibility Visibility { get; set; }
		public Transform RenderTransform { get; set; }
		public Point RenderTransformOrigin { get; set; }
		public Geometry Clip { get; set; }
		public bool IsHitTestVisible { get; set; } = true;

		public event MouseButtonEventHandler MouseLeftButtonDown;
		public event MouseButtonEventHandler MouseLeftButtonUp;
		public event MouseEventHandler MouseMove;
		public event MouseEventHandler MouseEnter;
		public event MouseEventHandler MouseLeave;
		public event MouseEventHandler LostMouseCapture;

		/// <summary>Children in the element tree (panel children, content, child).</summary>
		internal virtual IEnumerable<UIElement> TreeChildren { get { return Enumerable.Empty<UIElement>(); } }

		private bool captured;

		/// <summary>
		/// In this stub, CaptureMouse only sets a flag and always returns true. In Silverlight,
		/// CaptureMouse can return false, for example when the left button is not down or another
		/// element holds the capture.
		/// </summary>
		public bool CaptureMouse()
		{
			captured = true;
			return true;
		}

		public void ReleaseMouseCapture()
		{
			if (!captured)
				return;
			captured = false;
			if (LostMouseCapture != null)
				LostMouseCapture(this, new MouseEventArgs(this, new Point()));
		}

		/// <summary>
		/// No measure or arrange pass runs in this stub: UpdateLayout only raises LayoutUpdated on
		/// each FrameworkElement in this subtree. Silverlight's UpdateLayout runs a real layout
		/// pass.
		/// </summary>
		public void UpdateLayout()
		{
			foreach (UIElement e in SelfAndDescendants().ToList())
			{
				FrameworkElement fe = e as FrameworkElement;
				if (fe != null)
					fe.RaiseLayoutUpdated();
			}
		}

		public GeneralTransform TransformToVisual(UIElement visual)
		{
			Matrix m = ToRootMatrix();
			if (visual != null)
				m = Matrix.Multiply(m, visual.ToRootMatrix().Invert());
			return new MatrixTransform(m);
		}

		internal IEnumerable<UIElement> SelfAndDescendants()
		{
			yield return this;
			foreach (UIElement c in TreeChildren.ToList())
			{
				foreach (UIElement d in c.SelfAndDescendants())
					yield return d;
			}
		}

		/// <summary>Element coordinates to root coordinates: RenderTransform, Canvas.Left/Top, Margin, up the tree.</summary>
		internal Matrix ToRootMatrix()
		{
			Matrix m = Matrix.Identity;
			for (UIElement e = this; e != null; e = e.parent)
			{
				if (e.RenderTransform != null)
				{
					FrameworkElement fe0 = e as FrameworkElement;
					double ox = fe0 != null ? e.RenderTransformOrigin.X * fe0.ActualWidth : 0, oy = fe0 != null ? e.RenderTransformOrigin.Y * fe0.ActualHeight : 0;
					m = Matrix.Multiply(m, new Matrix(1, 0, 0, 1, -ox, -oy));
					m = Matrix.Multiply(m, e.RenderTransform.Value);
					m = Matrix.Multiply(m, new Matrix(1, 0, 0, 1, ox, oy));
				}
				double x = 0, y = 0;
				FrameworkElement fe = e as FrameworkElement;
				if (fe != null)
				{
					x += fe.Margin.Left;
					y += fe.Margin.Top;
				}
				if (e.parent is Canvas)
				{
					x += Canvas.GetLeft(e);
					y += Canvas.GetTop(e);
				}
				m = Matrix.Multiply(m, new Matrix(1, 0, 0, 1, x, y));
			}
			return m;
		}

		#region Raising input events (also the stand-in's user-action helpers)

		private void Bubble<T>(T args, Func<UIElement, Delegate> handlers) where T : RoutedEventArgs
		{
			args.OriginalSource = this;
			for (UIElement e = this; e != null; e = e.parent)
			{
				Delegate d = handlers(e);
				if (d != null)
					Application.Guard(() => d.DynamicInvoke(e, args));
				MouseEventArgs me = args as MouseEventArgs;
				KeyEventArgs ke = args as KeyEventArgs;
				if ((me != null && me.Handled) || (ke != null && ke.Handled))
					break;
			}
		}

		private MouseButtonEventArgs ButtonArgs(Point position) { return new MouseButtonEventArgs(this, position); }

		/// <summary>Stand-in helper: the left button goes down at <paramref name="position"/> (element coordinates); bubbles.</summary>
		public void RaiseMouseLeftButtonDown(Point position) { Bubble(ButtonArgs(position), e => e.MouseLeftButtonDown); }

		/// <summary>Stand-in helper: the left button goes up at <paramref name="position"/> (element coordinates); bubbles.</summary>
		public void RaiseMouseLeftButtonUp(Point position) { Bubble(ButtonArgs(position), e => e.MouseLeftButtonUp); }

		/// <summary>Stand-in helper: the mouse moves to <paramref name="position"/> (element coordinates); bubbles.</summary>
		public void RaiseMouseMove(Point position) { Bubble(new MouseEventArgs(this, position), e => e.MouseMove); }

		/// <summary>Stand-in helper: the mouse enters this element at <paramref name="position"/> (element coordinates); does not bubble.</summary>
		public void RaiseMouseEnter(Point position) { Raise(MouseEnter, new MouseEventArgs(this, position)); }

		/// <summary>Stand-in helper: the mouse leaves this element at <paramref name="position"/> (element coordinates); does not bubble.</summary>
		public void RaiseMouseLeave(Point position) { Raise(MouseLeave, new MouseEventArgs(this, position)); }

		private void Raise(MouseEventHandler handler, MouseEventArgs args)
		{
			args.OriginalSource = this;
			if (handler != null)
				Application.Guard(() => handler(this, args));
		}

		#endregion
	}

	public partial class FrameworkElement : UIElement
	{
		/// <summary>
		/// In this stub, Width, Height, Margin and Tag are kept in fields or auto-properties rather
		/// than in these registered properties, so GetValue or SetValue on them is independent of
		/// the CLR properties. In Silverlight, the CLR properties wrap these dependency properties.
		/// </summary>
		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), null);
		public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), null);
		public static readonly DependencyProperty MarginProperty = DependencyProperty.Register("Margin", typeof(Thickness), typeof(FrameworkElement), null);
		public static readonly DependencyProperty TagProperty = DependencyProperty.Register("Tag", typeof(object), typeof(FrameworkElement), null);

		private double width = double.NaN, height = double.NaN;
		private object dataContext;
		private bool hasDataContext;
		private ResourceDictionary resources;
		internal bool isLoaded;

		/// <summary>Names of a loaded XAML root (the XAML loader fills it); FindName looks here.</summary>
		internal Dictionary<string, object> NameScopeTable;

		public string Name { get; set; }
		public object Tag { get; set; }
		public Thickness Margin { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
		public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
		public double MinWidth { get; set; }
		public double MaxWidth { get; set; } = double.PositiveInfinity;
		public Cursor Cursor { get; set; }
		public DependencyObject Parent { get { return parent; } }

		public ResourceDictionary Resources
		{
			get { return resources ?? (resources = new ResourceDictionary()); }
			set { resources = value; }
		}

		public double Width { get { return width; } set { SetSize(value, height); } }
		public double Height { get { return height; } set { SetSize(width, value); } }

		/// <summary>No layout engine: Width/Height where set, else 0.</summary>
		public double ActualWidth { get { return double.IsNaN(width) ? 0 : width; } }
		public double ActualHeight { get { return double.IsNaN(height) ? 0 : height; } }

		private void SetSize(double w, double h)
		{
			Size old = new Size(ActualWidth, ActualHeight);
			width = w;
			height = h;
			Size now = new Size(ActualWidth, ActualHeight);
			// In this stub, SizeChanged is raised at once from the Width or Height setter and
			// compares the declared sizes. Silverlight raises it during layout, when the rendered
			// size changes.
			if (old != now && SizeChanged != null)
				SizeChanged(this, new SizeChangedEventArgs(old, now) { OriginalSource = this });
		}

		public object DataContext
		{
			get { return hasDataContext ? dataContext : parent is FrameworkElement ? ((FrameworkElement)parent).DataContext : null; }
			set
			{
				object old = DataContext;
				dataContext = value;
				hasDataContext = true;
				if (!ReferenceEquals(old, value))
					NotifyDataContextChanged();
			}
		}

		public event RoutedEventHandler Loaded;
		public event RoutedEventHandler Unloaded;
		public event SizeChangedEventHandler SizeChanged;
		public event EventHandler LayoutUpdated;

		/// <summary>Raised whenever the effective DataContext changes (set here, on an ancestor, or by re-parenting).</summary>
		internal event EventHandler DataContextChanged;

		internal void RaiseLayoutUpdated()
		{
			EventHandler h = LayoutUpdated;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		internal void NotifyDataContextChanged()
		{
			if (DataContextChanged != null)
				DataContextChanged(this, EventArgs.Empty);
			foreach (UIElement c in TreeChildren.ToList())
			{
				FrameworkElement fe = c as FrameworkElement;
				if (fe != null && !fe.hasDataContext)
					fe.NotifyDataContextChanged();
			}
		}

		public object FindName(string name)
		{
			for (UIElement e = this; e != null; e = e.parent)
			{
				FrameworkElement fe = e as FrameworkElement;
				if (fe != null && fe.NameScopeTable != null)
				{
					object found;
					if (fe.NameScopeTable.TryGetValue(name, out found))
						return found;
					return fe.SelfAndDescendants().OfType<FrameworkElement>().FirstOrDefault(d => d.Name == name);
				}
			}
			UIElement root = this;
			while (root.parent != null)
				root = root.parent;
			return root.SelfAndDescendants().OfType<FrameworkElement>().FirstOrDefault(d => d.Name == name);
		}

		#region Tree

		/// <summary>Puts child under this element: sets Parent, DataContext and Loaded follow.</summary>
		internal void AttachChild(UIElement child)
		{
			if (child == null)
				return;
			if (child.parent != null && child.parent != this)
				throw new InvalidOperationException("Element is already the child of another element.");
			FrameworkElement fe = child as FrameworkElement;
			object oldContext = fe != null ? fe.DataContext : null;
			child.parent = this;
			if (fe != null)
			{
				if (!fe.hasDataContext && !ReferenceEquals(oldContext, fe.DataContext))
					fe.NotifyDataContextChanged();
				if (isLoaded)
					fe.RaiseLoadedTree();
			}
		}

		internal void DetachChild(UIElement child)
		{
			if (child == null || child.parent != this)
				return;
			FrameworkElement fe = child as FrameworkElement;
			object oldContext = fe != null ? fe.DataContext : null;
			child.parent = null;
			if (fe != null)
			{
				if (!fe.hasDataContext && !ReferenceEquals(oldContext, null))
					fe.NotifyDataContextChanged();
				if (fe.isLoaded)
					fe.RaiseUnloadedTree();
			}
		}

		internal void RaiseLoadedTree()
		{
			if (isLoaded)
				return;
			isLoaded = true;
			RoutedEventHandler h = Loaded;
			if (h != null)
				Application.Guard(() => h(this, new RoutedEventArgs { OriginalSource = this }));
			OnLoadedInternal();
			foreach (UIElement c in TreeChildren.ToList())
			{
				FrameworkElement fe = c as FrameworkElement;
				if (fe != null && c.parent == this)
					fe.RaiseLoadedTree();
			}
		}

		internal void RaiseUnloadedTree()
		{
			if (!isLoaded)
				return;
			isLoaded = false;
			foreach (UIElement c in TreeChildren.ToList())
			{
				FrameworkElement fe = c as FrameworkElement;
				if (fe != null)
					fe.RaiseUnloadedTree();
			}
			OnUnloadedInternal();
			RoutedEventHandler h = Unloaded;
			if (h != null)
				Application.Guard(() => h(this, new RoutedEventArgs { OriginalSource = this }));
		}

		internal virtual void OnLoadedInternal() { }
		internal virtual void OnUnloadedInternal() { }

		#endregion
	}
}

namespace System.Windows.Media
{
	public static partial class VisualTreeHelper
	{
		public static int GetChildrenCount(DependencyObject reference)
		{
			UIElement e = reference as UIElement;
			return e == null ? 0 : e.TreeChildren.Count();
		}

		public static DependencyObject GetChild(DependencyObject reference, int childIndex)
		{
			return ((UIElement)reference).TreeChildren.ElementAt(childIndex);
		}

		public static DependencyObject GetParent(DependencyObject reference)
		{
			UIElement e = reference as UIElement;
			return e == null ? null : e.parent;
		}

		/// <summary>Elements of the subtree whose box (Width/Height, or a shape's geometry) contains the point, topmost first.</summary>
		public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
		{
			List<UIElement> hits = new List<UIElement>();
			Collect(subtree, intersectingPoint, hits);
			hits.Reverse();
			return hits;
		}

		private static void Collect(UIElement e, Point p, List<UIElement> hits)
		{
			if (e.Visibility != Visibility.Visible || !e.IsHitTestVisible)
				return;
			Point local = e.ToRootMatrix().Invert().Transform(p);
			Rect box = new Rect(0, 0, ((FrameworkElement)e).ActualWidth, ((FrameworkElement)e).ActualHeight);
			System.Windows.Shapes.Shape shape = e as System.Windows.Shapes.Shape;
			if (shape != null)
				box = shape.GetGeometryBounds();
			if (!box.IsEmpty && (box.Width > 0 || box.Height > 0) && box.Contains(local))
				hits.Add(e);
			IEnumerable<UIElement> children = e.TreeChildren;
			Panel panel = e as Panel;
			if (panel != null)
				children = children.OrderBy(c => Canvas.GetZIndex(c));
			foreach (UIElement c in children.ToList())
				Collect(c, p, hits);
		}
	}
}
