using System;
using System.Windows.Threading;

namespace FJ.Helpers
{
	public static class DelayedStart
	{
		#region Public

		/// <summary>
		/// Runs the action once on the UI thread after the given number of milliseconds.
		/// </summary>
		public static void Run(int milliseconds, Action action)
		{
			DispatcherTimer timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromMilliseconds(milliseconds);
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				action();
			};
			timer.Start();
		}

		#endregion
	}
}
