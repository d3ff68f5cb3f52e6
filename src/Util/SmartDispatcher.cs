using System;
using System.Windows;
using System.Windows.Threading;

namespace Cyvavio.Util
{
	/// <summary>
	/// Runs work on the UI thread: at once when the caller is already on it, else through the
	/// UI dispatcher. Before Initialize, work runs directly.
	/// </summary>
	public static class SmartDispatcher
	{
		#region Fields

		private static Dispatcher instance;

		#endregion

		#region Public

		/// <summary>
		/// Takes the UI dispatcher. Call once on the UI thread, after the root visual exists.
		/// </summary>
		public static void Initialize()
		{
			if (instance == null)
				instance = Deployment.Current.Dispatcher;
		}

		/// <summary>
		/// True when the caller may touch the UI directly.
		/// </summary>
		public static bool CheckAccess()
		{
			return instance == null || instance.CheckAccess();
		}

		public static void BeginInvoke(Action action)
		{
			if (CheckAccess())
				action();
			else
				instance.BeginInvoke(action);
		}

		#endregion
	}
}
