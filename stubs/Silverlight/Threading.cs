// Stand-in for the Silverlight runtime: Dispatcher (runs work at once on the calling thread), DispatcherTimer and the virtual HostClock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Threading
{
	public partial class Dispatcher
	{
		internal static readonly Dispatcher Main = new Dispatcher();

		public bool CheckAccess() { return true; }

		public DispatcherOperation BeginInvoke(Action a)
		{
			Application.Guard(a);
			return new DispatcherOperation();
		}
	}

	/// <summary>Work given to BeginInvoke; the stand-in has already run it.</summary>
	public partial class DispatcherOperation
	{
	}

	public partial class DispatcherTimer
	{
		private TimeSpan interval;
		internal TimeSpan Due;
		internal long Order;

		public TimeSpan Interval
		{
			get { return interval; }
			set
			{
				if (value < TimeSpan.Zero)
					throw new ArgumentOutOfRangeException("value");
				interval = value;
				if (IsEnabled)
					HostClock.Schedule(this);
			}
		}

		public bool IsEnabled { get; private set; }

		public event EventHandler Tick;

		public void Start()
		{
			if (IsEnabled)
				return;
			IsEnabled = true;
			HostClock.Schedule(this);
		}

		public void Stop()
		{
			IsEnabled = false;
			HostClock.Unschedule(this);
		}

		internal void RaiseTick()
		{
			EventHandler h = Tick;
			if (h != null)
				Application.Guard(() => h(this, EventArgs.Empty));
		}
	}

	/// <summary>Stand-in only: the virtual clock that drives DispatcherTimers. Time moves only when a host or test moves it.</summary>
	public static partial class HostClock
	{
		private static readonly object sync = new object();
		private static readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
		private static long order;

		/// <summary>Virtual time since the clock started (or was reset).</summary>
		public static TimeSpan Now { get; private set; }

		internal static void Schedule(DispatcherTimer t)
		{
			lock (sync)
			{
				// A zero interval ticks once per frame in Silverlight; one frame here is 1 ms.
				t.Due = Now + (t.Interval > TimeSpan.Zero ? t.Interval : TimeSpan.FromMilliseconds(1));
				t.Order = order++;
				if (!timers.Contains(t))
					timers.Add(t);
			}
		}

		internal static void Unschedule(DispatcherTimer t)
		{
			lock (sync)
				timers.Remove(t);
		}

		private static DispatcherTimer Next(TimeSpan until)
		{
			lock (sync)
				return timers.Where(t => t.Due <= until).OrderBy(t => t.Due).ThenBy(t => t.Order).FirstOrDefault();
		}

		/// <summary>Moves the clock by <paramref name="time"/>, firing due Ticks in time order.</summary>
		public static void Advance(TimeSpan time)
		{
			TimeSpan until = Now + time;
			DispatcherTimer t;
			while ((t = Next(until)) != null)
			{
				Now = t.Due;
				Schedule(t);
				t.RaiseTick();
			}
			Now = until;
		}

		/// <summary>Advances from tick to tick until no timer is running or <paramref name="max"/> has passed. True when idle.</summary>
		public static bool RunUntilIdle(TimeSpan max)
		{
			TimeSpan until = Now + max;
			while (true)
			{
				DispatcherTimer t;
				lock (sync)
					t = timers.OrderBy(x => x.Due).ThenBy(x => x.Order).FirstOrDefault();
				if (t == null)
					return true;
				if (t.Due > until)
				{
					Now = until;
					return false;
				}
				Now = t.Due;
				Schedule(t);
				t.RaiseTick();
			}
		}

		/// <summary>Stops every timer and sets the clock back to zero (between tests).</summary>
		public static void Reset()
		{
			lock (sync)
			{
				foreach (DispatcherTimer t in timers.ToList())
					t.Stop();
				timers.Clear();
				Now = TimeSpan.Zero;
			}
		}
	}
}
