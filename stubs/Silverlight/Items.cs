// Stand-in for the Silverlight runtime: buttons, toggle buttons, range controls, ItemsControl/Selector/ComboBox/ListBox (with the stub's user-action helpers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace System.Windows.Controls.Primitives
{
	public abstract partial class ButtonBase : ContentControl
	{
		public System.Windows.Input.ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		public event RoutedEventHandler Click;

		/// <summary>Stand-in helper: the user clicks the control (nothing happens when it is disabled). Toggle buttons
		/// change IsChecked first (raising Checked/Unchecked), then Click is raised and Command runs.</summary>
		public void PerformClick()
		{
			if (!IsEnabled)
				return;
			Application.Guard(OnClick);
		}

		protected virtual void OnClick()
		{
			RoutedEventHandler h = Click;
			if (h != null)
				h(this, new RoutedEventArgs { OriginalSource = this });
			// Command is consulted only at click time. Silverlight also disables the button while
			// CanExecute is false and follows CanExecuteChanged, which this stub does not.
			if (Command != null && Command.CanExecute(CommandParameter))
				Command.Execute(CommandParameter);
		}
	}

	public partial class ToggleButton : ButtonBase
	{
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleButton), null);

		/// <summary>
		/// IsChecked lives in this field, not in IsCheckedProperty. A value set through
		/// IsCheckedProperty neither shows in IsChecked nor raises Checked or Unchecked here, while
		/// in Silverlight IsChecked is that dependency property.
		/// </summary>
		private bool? isChecked = false;

		/// <summary>A change raises Checked, Unchecked or Indeterminate.</summary>
		public bool? IsChecked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				RoutedEventHandler h = value == true ? Checked : value == false ? Unchecked : Indeterminate;
				if (h != null)
					h(this, new RoutedEventArgs { OriginalSource = this });
			}
		}

		public bool IsThreeState { get; set; }

		public event RoutedEventHandler Checked;
		public event RoutedEventHandler Unchecked;
		public event RoutedEventHandler Indeterminate;

		protected override void OnClick()
		{
			OnToggle();
			base.OnClick();
		}

		protected internal virtual void OnToggle()
		{
			if (isChecked == true)
				IsChecked = IsThreeState ? (bool?)null : false;
			else
				IsChecked = isChecked.HasValue;
		}
	}

	public partial class SelectionChangedEventArgs : RoutedEventArgs
	{
		public SelectionChangedEventArgs(IList removedItems, IList addedItems)
		{
			RemovedItems = removedItems;
			AddedItems = addedItems;
		}

		public IList AddedItems { get; private set; }
		public IList RemovedItems { get; private set; }
	}

	public abstract partial class Selector : ItemsControl
	{
		private int selectedIndex = -1;
		private object selectedItem;

		public object SelectedItem
		{
			get { return selectedItem; }
			set { Select(value == null ? -1 : Items.IndexOf(value), value == null); }
		}

		public event SelectionChangedEventHandler SelectionChanged;

		private void Select(int index, bool allowNone)
		{
			if (index < 0 && !allowNone)
				return;
			if (index == selectedIndex)
				return;
			object old = selectedItem;
			selectedIndex = index;
			selectedItem = index >= 0 ? Items[index] : null;
			object now = selectedItem;
			foreach (ListBoxItem li in ItemsHostChildren.OfType<ListBoxItem>())
				li.IsSelected = ReferenceEquals(li, ContainerOf(now));
			SelectionChangedEventHandler h = SelectionChanged;
			if (h != null)
			{
				SelectionChangedEventArgs args = new SelectionChangedEventArgs(old != null ? new List<object> { old } : new List<object>(), now != null ? new List<object> { now } : new List<object>()) { OriginalSource = this };
				Application.Guard(() => h(this, args));
			}
		}

		/// <summary>The selected item keeps its selection while it is still among the items.</summary>
		internal override void OnItemsChanged()
		{
			object selected = selectedItem;
			base.OnItemsChanged();
			int index = selected != null ? Items.IndexOf(selected) : -1;
			if (index >= 0)
			{
				selectedIndex = index;
				return;
			}
			if (selectedIndex >= 0)
				Select(-1, true);
		}
	}
}

namespace System.Windows.Controls
{
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public partial class Button : ButtonBase
	{
	}

	public partial class CheckBox : ToggleButton
	{
	}

	public sealed partial class ItemCollection : PresentationFrameworkCollection<object>
	{
		internal bool FromSource;
		internal Action Changed;

		internal void Fill(IEnumerable source)
		{
			FromSource = false;
			Clear();
			if (source != null)
			{
				foreach (object o in source)
					Add(o);
			}
			FromSource = source != null;
		}

		protected override void InsertItem(int index, object item)
		{
			CheckWritable();
			base.InsertItem(index, item);
			if (Changed != null)
				Changed();
		}

		protected override void RemoveItem(int index)
		{
			CheckWritable();
			base.RemoveItem(index);
			if (Changed != null)
				Changed();
		}

		protected override void SetItem(int index, object item)
		{
			CheckWritable();
			base.SetItem(index, item);
			if (Changed != null)
				Changed();
		}

		protected override void ClearItems()
		{
			CheckWritable();
			base.ClearItems();
			if (Changed != null)
				Changed();
		}

		private void CheckWritable()
		{
			if (FromSource)
				throw new InvalidOperationException("Operation not supported on read-only collection.");
		}
	}

	/// <summary>Shows its items in an items host panel (ItemsPanel, else a StackPanel): an item that is an element is
	/// shown itself, else the ItemTemplate's content with the item as DataContext, else a TextBlock with the item's
	/// DisplayMemberPath value or text.</summary>
	[ContentProperty("Items")]
	public partial class ItemsControl : Control
	{
		private readonly ItemCollection items = new ItemCollection();
		private IEnumerable itemsSource;
		private Panel host;
		private readonly Dictionary<object, UIElement> containers = new Dictionary<object, UIElement>(ReferenceEqualityComparer.Instance);

		public ItemsControl()
		{
			items.Changed = OnItemsChanged;
		}

		public ItemCollection Items { get { return items; } }
		public string DisplayMemberPath { get; set; }
		public DataTemplate ItemTemplate { get; set; }
		public ItemsPanelTemplate ItemsPanel { get; set; }

		public IEnumerable ItemsSource
		{
			get { return itemsSource; }
			set
			{
				INotifyCollectionChanged old = itemsSource as INotifyCollectionChanged;
				if (old != null)
					old.CollectionChanged -= SourceChanged;
				itemsSource = value;
				INotifyCollectionChanged now = value as INotifyCollectionChanged;
				if (now != null)
					now.CollectionChanged += SourceChanged;
				items.Changed = null;
				items.Fill(value);
				items.Changed = OnItemsChanged;
				OnItemsChanged();
			}
		}

		private void SourceChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			items.Changed = null;
			items.Fill(itemsSource);
			items.Changed = OnItemsChanged;
			OnItemsChanged();
		}

		internal IEnumerable<UIElement> ItemsHostChildren { get { return host != null ? host.Children : Enumerable.Empty<UIElement>(); } }

		internal UIElement ContainerOf(object item)
		{
			UIElement c;
			return item != null && containers.TryGetValue(item, out c) ? c : null;
		}

		internal virtual void OnItemsChanged()
		{
			if (host == null)
			{
				host = (ItemsPanel != null ? ItemsPanel.LoadContent() as Panel : null) ?? new StackPanel();
				AttachChild(host);
			}
			// Each change clears the host and builds every item's element anew, so any state held
			// by earlier containers is lost. Silverlight adds, removes or moves only the
			// containers the change touches.
			host.Children.Clear();
			containers.Clear();
			foreach (object item in items)
			{
				UIElement element = item as UIElement;
				if (element == null)
				{
					FrameworkElement content = ItemTemplate != null ? ItemTemplate.LoadContent() as FrameworkElement : null;
					if (content == null)
						content = new TextBlock { Text = Convert.ToString(DisplayValue(item)) };
					content.DataContext = item;
					element = Wrap(item, content);
				}
				if (item != null && !containers.ContainsKey(item))
					containers.Add(item, element);
				host.Children.Add(element);
			}
		}

		internal virtual UIElement Wrap(object item, FrameworkElement content) { return content; }

		private object DisplayValue(object item)
		{
			if (item == null || string.IsNullOrEmpty(DisplayMemberPath))
				return item;
			object v = item;
			foreach (string part in DisplayMemberPath.Split('.'))
			{
				PropertyInfo p = v == null ? null : v.GetType().GetProperty(part);
				v = p != null ? p.GetValue(v) : null;
			}
			return v;
		}

		internal override IEnumerable<UIElement> TreeChildren { get { return host != null ? new UIElement[] { host } : Enumerable.Empty<UIElement>(); } }
	}

	public partial class ListBoxItem : ContentControl
	{
		/// <summary>
		/// This is a plain flag here: setting it does not select or deselect the item in the parent
		/// selector, as it does in Silverlight.
		/// </summary>
		public bool IsSelected { get; set; }
	}

	public partial class ComboBoxItem : ListBoxItem
	{
	}

	public partial class ComboBox : Selector
	{
		internal override UIElement Wrap(object item, FrameworkElement content) { return new ComboBoxItem { Content = content }; }
	}
}
