// Stand-in for the Silverlight runtime: Storyboard and animations; Begin sets the end values at once and raises Completed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Markup;

namespace System.Windows.Media.Animation
{
	public enum FillBehavior
	{
		HoldEnd, Stop
	}

	public enum ClockState
	{
		Active, Filling, Stopped
	}

	public abstract partial class Timeline : DependencyObject
	{
		internal DependencyObject target;
		internal PropertyPath targetProperty;

		public bool AutoReverse { get; set; }
		public Duration Duration { get; set; } = Duration.Automatic;
		public FillBehavior FillBehavior { get; set; }

		public event EventHandler Completed;

		internal void RaiseCompleted()
		{
			EventHandler h = Completed;
			if (h != null)
				Application.Guard(() => h(this, EventArgs.Empty));
		}

		/// <summary>The value the animation leaves on the property (null: leaves it as it is).</summary>
		internal virtual object EndValue(object current) { return null; }
	}

	public sealed partial class TimelineCollection : PresentationFrameworkCollection<Timeline>
	{
	}

	/// <summary>Begin applies each animation's end value (To, From + By; From when AutoReverse;
	/// none when FillBehavior is Stop) to its target at once, then raises Completed.</summary>
	[ContentProperty("Children")]
	public sealed partial class Storyboard : Timeline
	{
		private ClockState state = ClockState.Stopped;

		public TimelineCollection Children { get; } = new TimelineCollection();

		public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.target = target; }
		public static void SetTargetProperty(Timeline element, PropertyPath path) { element.targetProperty = path; }

		/// <summary>
		/// Silverlight's Begin starts a clock that animates over each Duration and raises Completed
		/// later. This stub writes all end values before it returns, never reads Duration, and
		/// raises Completed at once: first on each direct child, then on the storyboard itself.
		/// </summary>
		public void Begin()
		{
			Apply(this, null, null);
			state = ClockState.Filling;
			foreach (Timeline t in Children.ToList())
				t.RaiseCompleted();
			RaiseCompleted();
		}

		/// <summary>
		/// In Silverlight, Stop also removes the animated values, so the properties go back to
		/// their base values. This stub only resets the state field, so the values written by Begin
		/// stay.
		/// </summary>
		public void Stop() { state = ClockState.Stopped; }

		private void Apply(Timeline t, DependencyObject target, PropertyPath path)
		{
			target = t.target ?? target;
			path = t.targetProperty ?? path;
			Storyboard sb = t as Storyboard;
			if (sb != null)
			{
				foreach (Timeline child in sb.Children.ToList())
					Apply(child, target, path);
				return;
			}
			if (t.FillBehavior == FillBehavior.Stop)
				return;
			if (target == null || path == null)
				throw new InvalidOperationException("Cannot resolve the target of an animation.");
			object current = PropertyPathWalker.Get(target, path.Path);
			object end = t.EndValue(current);
			if (end != null)
				PropertyPathWalker.Set(target, path.Path, end);
		}
	}

	/// <summary>Reads and writes a property path such as "Opacity", "(Canvas.Left)" or
	/// "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)".</summary>
	internal static class PropertyPathWalker
	{
		private static readonly Regex Token = new Regex(@"^\(?(?:([\w:]+)\.)?(\w+)\)?(?:\[(\d+)\])?$");

		private static List<string> Split(string path)
		{
			List<string> tokens = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < path.Length; i++)
			{
				if (path[i] == '(')
					depth++;
				else if (path[i] == ')')
					depth--;
				else if (path[i] == '.' && depth == 0)
				{
					tokens.Add(path.Substring(start, i - start).Trim());
					start = i + 1;
				}
			}
			tokens.Add(path.Substring(start).Trim());
			return tokens;
		}

		public static object Get(object obj, string path)
		{
			foreach (string token in Split(path))
				obj = Step(obj, token, false, null);
			return obj;
		}

		public static void Set(object obj, string path, object value)
		{
			List<string> tokens = Split(path);
			for (int i = 0; i < tokens.Count - 1; i++)
				obj = Step(obj, tokens[i], false, null);
			Step(obj, tokens[tokens.Count - 1], true, value);
		}

		private static object Step(object obj, string token, bool set, object value)
		{
			Match m = Token.Match(token);
			if (!m.Success || obj == null)
				throw new InvalidOperationException("Cannot resolve TargetProperty " + token + ".");
			string owner = m.Groups[1].Value, name = m.Groups[2].Value;
			int colon = owner.IndexOf(':');
			if (colon >= 0)
				owner = owner.Substring(colon + 1);
			bool indexed = m.Groups[3].Success;
			PropertyInfo p = obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			DependencyProperty dp = p == null ? AttachedProperty(obj, owner, name) : null;
			if (p == null && dp == null)
				throw new InvalidOperationException("Cannot resolve TargetProperty " + token + ".");
			if (set && !indexed)
			{
				Type type = p != null ? p.PropertyType : dp.PropertyType;
				value = ConvertTo(value, type);
				if (p != null)
					p.SetValue(obj, value);
				else
					((DependencyObject)obj).SetValue(dp, value);
				return null;
			}
			object v = p != null ? p.GetValue(obj) : ((DependencyObject)obj).GetValue(dp);
			if (indexed)
			{
				IList list = (IList)v;
				int index = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
				if (set)
				{
					list[index] = value;
					return null;
				}
				v = list[index];
			}
			return v;
		}

		private static DependencyProperty AttachedProperty(object obj, string owner, string name)
		{
			if (owner.Length == 0 || !(obj is DependencyObject))
				return null;
			foreach (Assembly a in new[] { typeof(DependencyObject).Assembly, obj.GetType().Assembly }.Distinct())
			{
				foreach (Type t in a.GetTypes().Where(t => t.Name == owner))
				{
					FieldInfo f = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
					if (f != null && f.FieldType == typeof(DependencyProperty))
						return (DependencyProperty)f.GetValue(null);
				}
			}
			return null;
		}

		internal static object ConvertTo(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			string s = value as string;
			if (s != null && u.IsEnum)
				return Enum.Parse(u, s, true);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u))
				return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
			return value;
		}
	}

	public sealed partial class DoubleAnimation : Timeline
	{
		public double? From { get; set; }
		public double? To { get; set; }
		public double? By { get; set; }

		internal override object EndValue(object current)
		{
			if (AutoReverse)
				return From;
			if (To.HasValue)
				return To.Value;
			if (By.HasValue)
				return (From ?? Convert.ToDouble(current, CultureInfo.InvariantCulture)) + By.Value;
			return null;
		}
	}
}
