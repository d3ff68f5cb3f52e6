// Stand-in for the Silverlight runtime: the browser bridge (System.Windows.Browser); HtmlWindow records what it was asked to do.
using System;
using System.Collections.Generic;

namespace System.Windows.Browser
{
	public static partial class HtmlPage
	{
		private static readonly HtmlWindow window = new HtmlWindow();

		public static HtmlWindow Window { get { return window; } }
	}

	/// <summary>Navigate and Eval do nothing in a browser; stand-in only: Navigations and Evaluations list what they were given.</summary>
	public sealed partial class HtmlWindow
	{
		private readonly List<KeyValuePair<Uri, string>> navigations = new List<KeyValuePair<Uri, string>>();

		/// <summary>Stand-in only: each Navigate call's URI and target frame, in order.</summary>
		public IList<KeyValuePair<Uri, string>> Navigations { get { return navigations; } }
		public HtmlWindow Navigate(Uri navigateToUri, string target) { return Navigate(navigateToUri, target, ""); }

		public HtmlWindow Navigate(Uri navigateToUri, string target, string targetFeatures)
		{
			lock (navigations)
				navigations.Add(new KeyValuePair<Uri, string>(navigateToUri, target));
			return this;
		}

		private readonly List<string> evaluations = new List<string>();

		/// <summary>Stand-in only: each Eval call's code, in order.</summary>
		public IList<string> Evaluations { get { return evaluations; } }

		/// <summary>There is no script engine, so the result is null.</summary>
		public object Eval(string code)
		{
			lock (evaluations)
				evaluations.Add(code);
			return null;
		}
	}
}
