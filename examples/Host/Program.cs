using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Cyvavio;

namespace Host
{
	/// <summary>
	/// The start: does the Silverlight host's part and no more. It starts the game's server stand-in, creates the
	/// app, raises Startup with the init parameters of the command line (Login=… Hash=… KonToken=… [LanguageId=…]),
	/// runs until the app is idle, prints the root visual's tree, raises Exit and ends.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Dictionary<string, string> initParams = new Dictionary<string, string>();
			foreach (string arg in args)
			{
				int i = arg.IndexOf('=');
				if (i > 0)
				{
					initParams[arg.Substring(0, i)] = arg.Substring(i + 1);
				}
			}

			using (GameServer.Server server = new GameServer.Server())
			{
				server.Start(GameConfig.ServiceAddress, GameConfig.ContentAddress);

				App app = new App();
				app.Start(initParams);
				FrameworkElement root = app.RootVisual as FrameworkElement;
				if (root != null)
				{
					root.Width = 1024;
					root.Height = 768;
				}
				HostClock.RunUntilIdle(TimeSpan.FromSeconds(30));

				Print(app.RootVisual, 0);
				app.Stop();
			}
			return 0;
		}

		private static void Print(DependencyObject element, int depth)
		{
			if (element == null)
			{
				return;
			}
			FrameworkElement fe = element as FrameworkElement;
			string line = new string(' ', depth * 2) + element.GetType().Name;
			if (fe != null && !string.IsNullOrEmpty(fe.Name))
			{
				line += " #" + fe.Name;
			}
			if (fe != null && fe.Visibility == Visibility.Collapsed)
			{
				line += " (collapsed)";
			}
			string text = element is TextBlock ? ((TextBlock)element).Text : element is TextBox ? ((TextBox)element).Text : element is ContentControl ? ((ContentControl)element).Content as string : null;
			if (!string.IsNullOrEmpty(text))
			{
				line += " \"" + text + "\"";
			}
			Console.WriteLine(line);
			int count = VisualTreeHelper.GetChildrenCount(element);
			for (int i = 0; i < count; i++)
			{
				Print(VisualTreeHelper.GetChild(element, i), depth + 1);
			}
		}
	}
}
