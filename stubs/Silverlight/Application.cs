// Stand-in for the Silverlight runtime: Application (with the host API Start/Stop/SiteFolder), Window, Deployment, SilverlightHost, resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Interop;
using System.Windows.Resources;

namespace System.Windows
{
	public partial class Application
	{
		private static Application current;
		private static string siteFolder;
		private UIElement rootVisual;
		private Window mainWindow;
		private SilverlightHost host;
		private bool started;

		public Application()
		{
			current = this;
			Resources = new ResourceDictionary();
		}

		public static Application Current { get { return current; } }

		/// <summary>Stand-in: the folder the host serves the app from (relative media URIs resolve here). Default: &lt;AppContext.BaseDirectory&gt;/Site.</summary>
		public static string SiteFolder
		{
			get { return siteFolder ?? Path.Combine(AppContext.BaseDirectory, "Site"); }
			set { siteFolder = value; }
		}

		public event StartupEventHandler Startup;
		public event EventHandler Exit;
		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		public ResourceDictionary Resources { get; set; }

		/// <summary>Setter is stand-in only (the host decides in Silverlight).</summary>
		public bool IsRunningOutOfBrowser { get; set; }

		public Window MainWindow { get { return mainWindow ?? (mainWindow = new Window()); } }

		public SilverlightHost Host { get { return host ?? (host = new SilverlightHost(this)); } }

		/// <summary>
		/// Silverlight lets RootVisual be set only once. This stub lets it be replaced any number
		/// of times: it moves the SizeChanged hook to the new root and raises Loaded on that root's
		/// tree when Start has already run.
		/// </summary>
		public UIElement RootVisual
		{
			get { return rootVisual; }
			set
			{
				FrameworkElement old = rootVisual as FrameworkElement;
				if (old != null)
					old.SizeChanged -= RootSizeChanged;
				rootVisual = value;
				FrameworkElement fe = value as FrameworkElement;
				if (fe != null)
				{
					fe.SizeChanged += RootSizeChanged;
					if (started)
						fe.RaiseLoadedTree();
				}
			}
		}

		private void RootSizeChanged(object sender, SizeChangedEventArgs e)
		{
			Host.Content.RaiseResized();
		}

		/// <summary>Stand-in host API: raises Startup with the init parameters (an exception from a handler goes to UnhandledException,
		/// rethrown when not Handled), then raises Loaded on the RootVisual tree.</summary>
		public void Start(IDictionary<string, string> initParams)
		{
			Host.InitParams = initParams ?? new Dictionary<string, string>();
			Guard(() =>
			{
				StartupEventHandler h = Startup;
				if (h != null)
					h(this, new StartupEventArgs(Host.InitParams));
			});
			started = true;
			FrameworkElement root = rootVisual as FrameworkElement;
			if (root != null)
				root.RaiseLoadedTree();
		}

		/// <summary>Stand-in host API: raises Exit.</summary>
		public void Stop()
		{
			Guard(() =>
			{
				EventHandler h = Exit;
				if (h != null)
					h(this, EventArgs.Empty);
			});
			started = false;
		}

		/// <summary>Runs code the runtime calls (event handlers, timer ticks, dispatched work): an exception goes to
		/// Application.UnhandledException and is rethrown only when no handler marks it Handled.</summary>
		internal static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
				if (inner.Data.Contains("SilverlightStandIn.Reported"))
					ExceptionDispatchInfo.Capture(inner).Throw();
				inner.Data["SilverlightStandIn.Reported"] = true;
				Application app = current;
				ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(inner, false);
				if (app != null && app.UnhandledException != null)
					app.UnhandledException(app, args);
				if (!args.Handled)
					ExceptionDispatchInfo.Capture(inner).Throw();
			}
		}

		/// <summary>"/Assembly;component/path" gives the embedded resource of that assembly; other relative URIs look in the app's assembly.</summary>
		public static StreamResourceInfo GetResourceStream(Uri uriResource)
		{
			string s = uriResource.OriginalString.TrimStart('/');
			Assembly asm = null;
			int c = s.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
			if (c >= 0)
			{
				string name = s.Substring(0, c);
				s = s.Substring(c + ";component/".Length);
				asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
				if (asm == null)
				{
					try
					{
						asm = Assembly.Load(new AssemblyName(name));
					}
					catch (IOException)
					{
						return null;
					}
				}
			}
			else if (current != null)
			{
				asm = current.GetType().Assembly;
			}
			if (asm == null)
				return null;
			string resource = asm.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase) || string.Equals(n, s.Replace('/', '\\'), StringComparison.OrdinalIgnoreCase));
			if (resource == null)
				return null;
			return new StreamResourceInfo(asm.GetManifestResourceStream(resource), ContentTypeOf(s));
		}

		private static string ContentTypeOf(string path)
		{
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".xaml": return "application/xaml+xml";
				case ".png": return "image/png";
				case ".jpg": case ".jpeg": return "image/jpeg";
				case ".mp3": return "audio/mpeg";
				default: return "application/octet-stream";
			}
		}
	}

	public delegate void StartupEventHandler(object sender, StartupEventArgs e);

	public sealed partial class StartupEventArgs : EventArgs
	{
		internal StartupEventArgs(IDictionary<string, string> initParams)
		{
			InitParams = initParams;
		}

		public IDictionary<string, string> InitParams { get; private set; }
	}

	public partial class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
		{
			ExceptionObject = ex;
			Handled = handled;
		}

		public Exception ExceptionObject { get; set; }
		public bool Handled { get; set; }
	}

	/// <summary>The out-of-browser window.</summary>
	public partial class Window : DependencyObject
	{
		public WindowState WindowState { get; set; }
		public bool IsActive { get; private set; }

		/// <summary>
		/// This stub always marks the window active and returns true, whatever the window state or
		/// hosting. In Silverlight, Activate can fail and return false, and IsActive follows the
		/// real window's focus.
		/// </summary>
		public bool Activate()
		{
			IsActive = true;
			return true;
		}
	}

	public sealed partial class Deployment : DependencyObject
	{
		private static readonly Deployment deployment = new Deployment();

		public static Deployment Current { get { return deployment; } }
	}
}

namespace System.Windows.Interop
{
	public sealed partial class SilverlightHost
	{
		private readonly Application app;

		internal SilverlightHost(Application app)
		{
			this.app = app;
			Content = new Content(app);
		}

		public Content Content { get; private set; }
		public IDictionary<string, string> InitParams { get; internal set; }
	}

	/// <summary>The plug-in's area: its size is the root visual's size (the host gives the root visual its size).</summary>
	public sealed partial class Content
	{
		private readonly Application app;

		internal Content(Application app)
		{
			this.app = app;
		}

		public double ActualWidth { get { FrameworkElement fe = app.RootVisual as FrameworkElement; return fe != null ? fe.ActualWidth : 0; } }
		public double ActualHeight { get { FrameworkElement fe = app.RootVisual as FrameworkElement; return fe != null ? fe.ActualHeight : 0; } }

		public event EventHandler Resized;

		internal void RaiseResized()
		{
			if (Resized != null)
				Resized(this, EventArgs.Empty);
		}
	}
}

namespace System.Windows.Resources
{
	public partial class StreamResourceInfo
	{
		public StreamResourceInfo(Stream stream, string contentType)
		{
			Stream = stream;
			ContentType = contentType;
		}

		public Stream Stream { get; private set; }
		public string ContentType { get; private set; }
	}
}
