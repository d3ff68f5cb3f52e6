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

	public enum EasingMode
	{
		EaseOut, EaseIn, EaseInOut
	}

	public partial struct KeyTime
	{
		public KeyTime(TimeSpan timeSpan) : this()
		{
			TimeSpan = timeSpan;
		}

		public TimeSpan TimeSpan { get; private set; }
		public static KeyTime FromTimeSpan(TimeSpan timeSpan) { return new KeyTime(timeSpan); }
		public static implicit operator KeyTime(TimeSpan timeSpan) { return new KeyTime(timeSpan); }
		public override string ToString() { return TimeSpan.ToString(); }
	}

	public partial struct RepeatBehavior
	{
		private int kind; // 0 count, 1 duration, 2 forever
		private double count;
		private TimeSpan duration;

		public RepeatBehavior(double count) : this()
		{
			this.count = count;
		}

		public RepeatBehavior(TimeSpan duration) : this()
		{
			kind = 1;
			this.duration = duration;
		}

		public static RepeatBehavior Forever { get { return new RepeatBehavior { kind = 2 }; } }
		public bool HasCount { get { return kind == 0; } }
		public bool HasDuration { get { return kind == 1; } }
		public double Count { get { return kind == 0 && count == 0 && duration == TimeSpan.Zero ? 1 : count; } }
		public TimeSpan Duration { get { return duration; } }
		internal bool IsForever { get { return kind == 2; } }
		public override string ToString() { return kind == 2 ? "Forever" : kind == 1 ? duration.ToString() : Count.ToString(CultureInfo.InvariantCulture) + "x"; }
	}

	public partial interface IEasingFunction
	{
		double Ease(double normalizedTime);
	}

	public abstract partial class EasingFunctionBase : DependencyObject, IEasingFunction
	{
		public EasingMode EasingMode { get; set; } = EasingMode.EaseOut;

		public double Ease(double normalizedTime)
		{
			switch (EasingMode)
			{
				case EasingMode.EaseIn:
					return EaseInCore(normalizedTime);
				case EasingMode.EaseOut:
					return 1 - EaseInCore(1 - normalizedTime);
				default:
					return normalizedTime < 0.5 ? EaseInCore(normalizedTime * 2) / 2 : (1 - EaseInCore((1 - normalizedTime) * 2)) / 2 + 0.5;
			}
		}

		protected abstract double EaseInCore(double normalizedTime);
	}

	public partial class QuadraticEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t; } }
	public partial class CubicEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t * t; } }
	public partial class QuarticEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t * t * t; } }
	public partial class QuinticEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t * t * t * t; } }
	public partial class SineEase : EasingFunctionBase { protected override double EaseInCore(double t) { return 1 - Math.Sin(Math.PI / 2 * (1 - t)); } }
	public partial class CircleEase : EasingFunctionBase { protected override double EaseInCore(double t) { return 1 - Math.Sqrt(1 - t * t); } }

	public partial class PowerEase : EasingFunctionBase
	{
		public double Power { get; set; } = 2;
		protected override double EaseInCore(double t) { return Math.Pow(t, Power); }
	}

	public partial class ExponentialEase : EasingFunctionBase
	{
		public double Exponent { get; set; } = 2;
		protected override double EaseInCore(double t) { return Exponent == 0 ? t : (Math.Exp(Exponent * t) - 1) / (Math.Exp(Exponent) - 1); }
	}

	public partial class BackEase : EasingFunctionBase
	{
		public double Amplitude { get; set; } = 1;
		protected override double EaseInCore(double t) { return t * t * t - t * Amplitude * Math.Sin(Math.PI * t); }
	}

	public partial class ElasticEase : EasingFunctionBase
	{
		public int Oscillations { get; set; } = 3;
		public double Springiness { get; set; } = 3;

		protected override double EaseInCore(double t)
		{
			double e = Springiness == 0 ? t : (Math.Exp(Springiness * t) - 1) / (Math.Exp(Springiness) - 1);
			return e * Math.Sin((2 * Math.PI * Oscillations + Math.PI / 2) * t);
		}
	}

	public abstract partial class Timeline : DependencyObject
	{
		internal DependencyObject target;
		internal string targetName;
		internal PropertyPath targetProperty;

		public bool AutoReverse { get; set; }
		public TimeSpan? BeginTime { get; set; } = TimeSpan.Zero;
		public Duration Duration { get; set; } = Duration.Automatic;
		public FillBehavior FillBehavior { get; set; }
		public RepeatBehavior RepeatBehavior { get; set; } = new RepeatBehavior(1);
		public double SpeedRatio { get; set; } = 1;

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

	/// <summary>Begin applies each animation's end value (To, From + By, or the last key frame; From when AutoReverse;
	/// none when FillBehavior is Stop) to its target at once, then raises Completed, unless a timeline repeats Forever.</summary>
	[ContentProperty("Children")]
	public sealed partial class Storyboard : Timeline
	{
		private ClockState state = ClockState.Stopped;
		internal FrameworkElement owner;

		public TimelineCollection Children { get; } = new TimelineCollection();

		public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.target = target; }
		public static DependencyObject GetTarget(Timeline timeline) { return timeline.target; }
		public static void SetTargetName(Timeline element, string name) { element.targetName = name; }
		public static string GetTargetName(Timeline element) { return element.targetName; }
		public static void SetTargetProperty(Timeline element, PropertyPath path) { element.targetProperty = path; }
		public static PropertyPath GetTargetProperty(Timeline element) { return element.targetProperty; }

		public ClockState GetCurrentState() { return state; }

		public void Begin()
		{
			bool forever = false;
			Apply(this, null, null, null, ref forever);
			state = forever ? ClockState.Active : ClockState.Filling;
			if (!forever)
			{
				foreach (Timeline t in Children.ToList())
					t.RaiseCompleted();
				RaiseCompleted();
			}
		}

		public void Stop() { state = ClockState.Stopped; }

		private void Apply(Timeline t, DependencyObject target, string name, PropertyPath path, ref bool forever)
		{
			target = t.target ?? target;
			name = t.targetName ?? name;
			path = t.targetProperty ?? path;
			if (t.RepeatBehavior.IsForever)
				forever = true;
			Storyboard sb = t as Storyboard;
			if (sb != null)
			{
				foreach (Timeline child in sb.Children.ToList())
					Apply(child, target, name, path, ref forever);
				return;
			}
			if (t.FillBehavior == FillBehavior.Stop)
				return;
			if (target == null && name != null)
				target = ResolveName(name);
			if (target == null || path == null)
				throw new InvalidOperationException("Cannot resolve the target of an animation.");
			object current = PropertyPathWalker.Get(target, path.Path);
			object end = t.EndValue(current);
			if (end != null)
				PropertyPathWalker.Set(target, path.Path, end);
		}

		private DependencyObject ResolveName(string name)
		{
			FrameworkElement scope = owner ?? (Application.Current != null ? Application.Current.RootVisual as FrameworkElement : null);
			return scope != null ? scope.FindName(name) as DependencyObject : null;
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
		public IEasingFunction EasingFunction { get; set; }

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

	public sealed partial class ColorAnimation : Timeline
	{
		public Color? From { get; set; }
		public Color? To { get; set; }
		public Color? By { get; set; }
		public IEasingFunction EasingFunction { get; set; }

		internal override object EndValue(object current)
		{
			if (AutoReverse)
				return From;
			if (To.HasValue)
				return To.Value;
			if (By.HasValue)
			{
				Color a = From ?? (Color)current, b = By.Value;
				return Color.FromArgb((byte)(a.A + b.A), (byte)(a.R + b.R), (byte)(a.G + b.G), (byte)(a.B + b.B));
			}
			return null;
		}
	}

	public sealed partial class PointAnimation : Timeline
	{
		public Point? From { get; set; }
		public Point? To { get; set; }
		public Point? By { get; set; }
		public IEasingFunction EasingFunction { get; set; }

		internal override object EndValue(object current)
		{
			if (AutoReverse)
				return From;
			if (To.HasValue)
				return To.Value;
			if (By.HasValue)
			{
				Point a = From ?? (Point)current;
				return new Point(a.X + By.Value.X, a.Y + By.Value.Y);
			}
			return null;
		}
	}

	#region Key frames

	public abstract partial class DoubleKeyFrame : DependencyObject
	{
		public KeyTime KeyTime { get; set; }
		public double Value { get; set; }
	}

	public sealed partial class LinearDoubleKeyFrame : DoubleKeyFrame { }
	public sealed partial class DiscreteDoubleKeyFrame : DoubleKeyFrame { }
	public sealed partial class SplineDoubleKeyFrame : DoubleKeyFrame { }
	public sealed partial class EasingDoubleKeyFrame : DoubleKeyFrame { public IEasingFunction EasingFunction { get; set; } }

	public abstract partial class ColorKeyFrame : DependencyObject
	{
		public KeyTime KeyTime { get; set; }
		public Color Value { get; set; }
	}

	public sealed partial class LinearColorKeyFrame : ColorKeyFrame { }
	public sealed partial class DiscreteColorKeyFrame : ColorKeyFrame { }
	public sealed partial class SplineColorKeyFrame : ColorKeyFrame { }
	public sealed partial class EasingColorKeyFrame : ColorKeyFrame { public IEasingFunction EasingFunction { get; set; } }

	public abstract partial class PointKeyFrame : DependencyObject
	{
		public KeyTime KeyTime { get; set; }
		public Point Value { get; set; }
	}

	public sealed partial class LinearPointKeyFrame : PointKeyFrame { }
	public sealed partial class DiscretePointKeyFrame : PointKeyFrame { }
	public sealed partial class EasingPointKeyFrame : PointKeyFrame { public IEasingFunction EasingFunction { get; set; } }

	public abstract partial class ObjectKeyFrame : DependencyObject
	{
		public KeyTime KeyTime { get; set; }
		public object Value { get; set; }
	}

	public sealed partial class DiscreteObjectKeyFrame : ObjectKeyFrame { }

	public sealed partial class DoubleKeyFrameCollection : PresentationFrameworkCollection<DoubleKeyFrame> { }
	public sealed partial class ColorKeyFrameCollection : PresentationFrameworkCollection<ColorKeyFrame> { }
	public sealed partial class PointKeyFrameCollection : PresentationFrameworkCollection<PointKeyFrame> { }
	public sealed partial class ObjectKeyFrameCollection : PresentationFrameworkCollection<ObjectKeyFrame> { }

	internal static class KeyFrameHelper
	{
		/// <summary>The frame with the latest KeyTime (the later one in the list on a tie), or null.</summary>
		public static T Last<T>(IEnumerable<T> frames, Func<T, KeyTime> time) where T : class
		{
			T last = null;
			foreach (T f in frames)
			{
				if (last == null || time(f).TimeSpan >= time(last).TimeSpan)
					last = f;
			}
			return last;
		}
	}

	[ContentProperty("KeyFrames")]
	public sealed partial class DoubleAnimationUsingKeyFrames : Timeline
	{
		public DoubleKeyFrameCollection KeyFrames { get; } = new DoubleKeyFrameCollection();

		internal override object EndValue(object current)
		{
			DoubleKeyFrame f = AutoReverse ? null : KeyFrameHelper.Last(KeyFrames, k => k.KeyTime);
			return f != null ? (object)f.Value : null;
		}
	}

	[ContentProperty("KeyFrames")]
	public sealed partial class ColorAnimationUsingKeyFrames : Timeline
	{
		public ColorKeyFrameCollection KeyFrames { get; } = new ColorKeyFrameCollection();

		internal override object EndValue(object current)
		{
			ColorKeyFrame f = AutoReverse ? null : KeyFrameHelper.Last(KeyFrames, k => k.KeyTime);
			return f != null ? (object)f.Value : null;
		}
	}

	[ContentProperty("KeyFrames")]
	public sealed partial class PointAnimationUsingKeyFrames : Timeline
	{
		public PointKeyFrameCollection KeyFrames { get; } = new PointKeyFrameCollection();

		internal override object EndValue(object current)
		{
			PointKeyFrame f = AutoReverse ? null : KeyFrameHelper.Last(KeyFrames, k => k.KeyTime);
			return f != null ? (object)f.Value : null;
		}
	}

	[ContentProperty("KeyFrames")]
	public sealed partial class ObjectAnimationUsingKeyFrames : Timeline
	{
		public ObjectKeyFrameCollection KeyFrames { get; } = new ObjectKeyFrameCollection();

		internal override object EndValue(object current)
		{
			ObjectKeyFrame f = AutoReverse ? null : KeyFrameHelper.Last(KeyFrames, k => k.KeyTime);
			return f != null ? f.Value : null;
		}
	}

	#endregion
}
