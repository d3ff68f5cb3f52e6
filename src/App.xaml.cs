/*
 * Starts the application by copying the host page's start parameters into GameConfig, maximizing
 * and activating the window when it runs out of browser, and installing Root as the visual root
 * before SmartDispatcher is initialized. Unhandled exceptions go to the model unless a debugger is
 * attached.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Cyvavio.Model;
using Cyvavio.Pages;
using Cyvavio.Util;
using FJ.Helpers;

namespace Cyvavio
{
	public partial class App
	{
		public App()
		{
			Startup += Application_Startup;
			Exit += Application_Exit;
			UnhandledException += Application_UnhandledException;

			InitializeComponent();

		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			if(e.InitParams != null && e.InitParams.Count > 0)
			{
				// Login, Hash and KonToken are read without a key check, so any non-empty
				// parameter set must contain all three or the indexer throws.
				GameConfig.Login = e.InitParams["Login"];
				GameConfig.Hash = e.InitParams["Hash"];
				GameConfig.KGameAuthToken = e.InitParams["KonToken"];
				
				// A LanguageId that fails to parse leaves PageLanguageId at 0, because TryParse
				// writes 0 to its out argument on failure.
				if(e.InitParams.ContainsKey("LanguageId"))
					int.TryParse(e.InitParams["LanguageId"], out GameConfig.PageLanguageId);
			}

			if (Current.IsRunningOutOfBrowser)
			{
				Current.MainWindow.WindowState = WindowState.Maximized;
				Current.MainWindow.Activate();
				// After activating the window at once, a second Activate is scheduled through
				// DelayedStart.Run with a value of 1000.
				DelayedStart.Run(1000, () =>
				{
					Current.MainWindow.Activate();
				});
			}

			RootVisual = new Root();

			SmartDispatcher.Initialize();
		}

		private void Application_Exit(object sender, EventArgs e)
		{
		}

		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			// With a debugger attached, the exception stays unhandled so it reaches the debugger.
			// Otherwise it is marked handled, which keeps the application running, and is passed
			// to the model.
			if (!System.Diagnostics.Debugger.IsAttached)
			{
				e.Handled = true;
				ModelLocator.GetInstance().ThrowException(e.ExceptionObject);
			}
		}

		private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
		{
			try
			{
				string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
				errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");

				HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
			}
			catch (Exception)
			{
			}
		}
	}
}
