// Stand-in for the Silverlight runtime: data binding used by the XAML loader ({Binding}, one way along a dotted path).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows.Data
{
	public enum BindingMode
	{
		OneWay = 1, OneTime = 2, TwoWay = 3
	}

	public partial class Binding
	{
		public Binding() { }

		public PropertyPath Path { get; set; }
		public IValueConverter Converter { get; set; }
		public object ConverterParameter { get; set; }
		/// <summary>
		/// TwoWay is kept but acts like OneWay in this stub: nothing writes target changes back to
		/// the source, as Silverlight does.
		/// </summary>
		public BindingMode Mode { get; set; } = BindingMode.OneWay;
		public object Source { get; set; }
		public string ElementName { get; set; }
	}

	/// <summary>Keeps one target property up to date with its binding: the source is Binding.Source, the named element, or the
	/// target's (inherited) DataContext; every object along the path that raises PropertyChanged is listened to.</summary>
	internal sealed class BindingWatcher
	{
		private readonly Binding binding;
		private readonly object target;
		private readonly PropertyInfo property;
		private readonly FrameworkElement context;
		private readonly Dictionary<string, object> names;
		private readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> listening = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();
		private readonly object original;
		private bool applied;

		internal BindingWatcher(Binding binding, object target, PropertyInfo property, FrameworkElement context, Dictionary<string, object> names)
		{
			this.binding = binding;
			this.target = target;
			this.property = property;
			this.context = context;
			this.names = names;
			original = property.CanRead ? property.GetValue(target) : null;
			if (context != null && binding.Source == null && binding.ElementName == null)
				context.DataContextChanged += (s, e) => Update();
		}

		private object Source()
		{
			if (binding.Source != null)
				return binding.Source;
			if (binding.ElementName != null)
			{
				object element;
				return names.TryGetValue(binding.ElementName, out element) ? element : context != null ? context.FindName(binding.ElementName) : null;
			}
			return context != null ? context.DataContext : null;
		}

		internal void Update()
		{
			foreach (KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler> l in listening)
				l.Key.PropertyChanged -= l.Value;
			listening.Clear();
			object value = Source();
			bool found = value != null;
			string path = binding.Path != null ? binding.Path.Path : "";
			foreach (string part in path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (value == null)
				{
					found = false;
					break;
				}
				INotifyPropertyChanged notifier = value as INotifyPropertyChanged;
				if (notifier != null && binding.Mode != BindingMode.OneTime)
				{
					string name = part;
					PropertyChangedEventHandler handler = (s, e) =>
					{
						if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
							Update();
					};
					notifier.PropertyChanged += handler;
					listening.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(notifier, handler));
				}
				// Each part is taken as a plain property name, so an indexed step such as Items[0]
				// or an attached one such as (Grid.Row), which Silverlight resolves, finds nothing
				// here.
				PropertyInfo p = null;
				for (Type t = value.GetType(); t != null && p == null; t = t.BaseType)
					p = t.GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (p == null)
				{
					found = false;
					break;
				}
				value = p.GetValue(value);
			}
			if (!found)
			{
				// No source (yet): the target gets back the value it had before the binding set it.
				if (applied)
					property.SetValue(target, original);
				applied = false;
				return;
			}
			if (binding.Converter != null)
				value = binding.Converter.Convert(value, property.PropertyType, binding.ConverterParameter, CultureInfo.CurrentCulture);
			property.SetValue(target, XamlLoader.Coerce(value, property.PropertyType, null));
			applied = true;
		}
	}
}
