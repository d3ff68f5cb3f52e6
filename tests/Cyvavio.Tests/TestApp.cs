using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Threading;
using Cyvavio;
using Cyvavio.Components;
using Cyvavio.Model;
using GameServer;

namespace Cyvavio.Tests
{
	/// <summary>
	/// Runs the app as the host stand-in does: one server stand-in on free local ports, and the app (re)started
	/// and signed in as the given login.
	/// </summary>
	public static class TestApp
	{
		private static Server server;

		public static ModelLocator Model
		{
			get { return ModelLocator.GetInstance(); }
		}

		public static Server Server
		{
			get
			{
				if (server == null)
				{
					GameConfig.ServiceAddress = "http://localhost:" + FreePort() + "/DuplexService";
					GameConfig.ContentAddress = "http://localhost:" + FreePort() + "/content/";
					server = new Server();
					server.Start(GameConfig.ServiceAddress, GameConfig.ContentAddress);
				}
				return server;
			}
		}

		public static string HashOf(string login)
		{
			return World.MakeHash("secret-" + login.ToLowerInvariant());
		}

		/// <summary>Starts a fresh App with these init parameters (the previous session is closed first).</summary>
		public static App Start(IDictionary<string, string> initParams)
		{
			Server.ToString();
			ModelLocator model = Model;
			if (model.GameModule.Loaded)
			{
				model.GameModule.Unload();
			}
			if (model.PreGameModule.Loaded)
			{
				model.PreGameModule.Unload();
			}
			if (model.Root != null)
			{
				// The game's screens outlive the old root: the new root starts without them, and the model holds
				// no root until the new app makes one.
				model.GameModule.LoadingScreen.Deinitialize();
				model.Root.ScreenContainer.Children.Clear();
				model.Root = null;
			}
			if (model.Proxy.Connection != null)
			{
				model.Proxy.Connection.Close(null);
			}
			model.Account = null;
			model.IsIncognito = false;
			HostClock.Reset();

			App app = new App();
			app.Start(initParams);
			FrameworkElement root = app.RootVisual as FrameworkElement;
			if (root != null)
			{
				root.Width = 1024;
				root.Height = 768;
			}
			return app;
		}

		/// <summary>Starts the app signed in as the login (with its right hash unless one is given).</summary>
		public static App SignIn(string login, string hash = null)
		{
			return Start(new Dictionary<string, string> { { "Login", login }, { "Hash", hash ?? HashOf(login) }, { "KonToken", "token" } });
		}

		public static IEnumerable<ModalDialog> OpenDialogs
		{
			get { return Model.Root.DialogContainer.Children.OfType<ModalDialog>().Where(d => d.IsOpen).ToList(); }
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
