using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Cyvavio.Components;
using Cyvavio.Service;
using Cyvavio.Util;

namespace Cyvavio.Model.Content
{
	/// <summary>
	/// Fetches named content (map outlines, sounds, ...) from the content address that GameConfig
	/// gives. Each file of an item is downloaded with its own WebClient; the completions arrive on
	/// other threads and are passed back through SmartDispatcher. ContentLoaded is raised once all
	/// files of an item are loaded.
	/// </summary>
	public class ContentManager
	{
		#region Fields (3)

		private static ModelLocator model = ModelLocator.GetInstance();

		private readonly Dictionary<string, ContentItem> items = new Dictionary<string, ContentItem>();
		private readonly object sync = new object();

		#endregion

		#region Properties (4)

		/// <summary>
		/// Shows on the loading screen how many files of an item have arrived.
		/// </summary>
		public bool ShowDownloadProgress { get; set; }

		/// <summary>
		/// Shows on the loading screen which item has been loaded.
		/// </summary>
		public bool ShowLoadProgress { get; set; }

		/// <summary>
		/// Shows a message when a file cannot be fetched.
		/// </summary>
		public bool ShowErrors { get; set; }

		/// <summary>
		/// The item last asked for under this name, or null when it was never asked for.
		/// </summary>
		public ContentItem this[string name]
		{
			get
			{
				lock (sync)
				{
					ContentItem item;
					items.TryGetValue(name, out item);
					return item;
				}
			}
		}

		#endregion

		#region Events (1)

		public event Action<string> ContentLoaded;

		#endregion

		#region Methods (7)

		/// <summary>
		/// Fetches the given files of the content named after a ContentName. Content that was
		/// already loaded from the same address with the same files is not fetched again unless
		/// reload is true; ContentLoaded is raised for it at once. Content with no files has
		/// nothing to fetch and is loaded at once.
		/// </summary>
		public void LoadContent(string name, bool reload, params string[] files)
		{
			ContentName contentName = (ContentName)Enum.Parse(typeof(ContentName), name);
			string url = getContentUrl(contentName);
			Dictionary<string, string> addresses = files.ToDictionary(f => f, f => getFileAddress(contentName, url, f));
			ContentItem item;

			lock (sync)
			{
				if (!reload && items.TryGetValue(name, out item) && item.Status == ContentStatus.Loaded &&
					files.All(f => item.Data.ContainsKey(f) && item.Addresses[f] == addresses[f]))
				{
					item.RenewFiles();
				}
				else
				{
					item = new ContentItem(name, files);
					foreach (KeyValuePair<string, string> address in addresses)
						item.Addresses[address.Key] = address.Value;
					item.Status = files.Length == 0 ? ContentStatus.Loaded : ContentStatus.Loading;
					items[name] = item;
				}
			}

			if (item.Status == ContentStatus.Loaded)
			{
				contentLoaded(item);
				return;
			}

			foreach (string file in files)
			{
				string fileName = file;
				WebClient client = new WebClient();

				client.OpenReadCompleted += (s, e) =>
				{
					// Read on the worker thread; only the result goes back to the UI thread.
					byte[] data = null;
					Exception error = e.Error;

					if (error == null)
					{
						try
						{
							using (Stream stream = e.Result)
							{
								MemoryStream copy = new MemoryStream();
								stream.CopyTo(copy);
								data = copy.ToArray();
							}
						}
						catch (Exception ex)
						{
							error = ex;
						}
					}

					client.Dispose();
					SmartDispatcher.BeginInvoke(() => fileDownloaded(item, fileName, data, error));
				};
				client.OpenReadAsync(new Uri(addresses[fileName], UriKind.Absolute));
			}
		}

		/// <summary>
		/// Drops every ContentLoaded handler, so a game unloaded while its content loads does not
		/// build its map when the content arrives.
		/// </summary>
		public void ClearContentLoaded()
		{
			ContentLoaded = null;
		}

		private void fileDownloaded(ContentItem item, string fileName, byte[] data, Exception error)
		{
			bool complete = false;

			lock (sync)
			{
				// A newer request under the same name replaced this item, or a file already failed.
				if (this.items[item.Name] != item || item.Status != ContentStatus.Loading)
					return;

				if (error != null)
				{
					item.Status = ContentStatus.Failed;
				}
				else
				{
					item.Data[fileName] = data;
					item.Files[fileName] = new MemoryStream(data, false);

					if (item.FileNames.All(f => item.Data.ContainsKey(f)))
					{
						item.Status = ContentStatus.Loaded;
						complete = true;
					}
				}
			}

			if (error != null)
			{
				if (ShowErrors)
					ModalDialog.ShowMessage(string.Format("Unable to load {0} ({1}): {2}", item.Name, fileName, error.Message));
				return;
			}

			if (ShowDownloadProgress)
				model.GameModule.LoadingScreen.SetMessage(string.Format("Downloading {0}... {1}/{2}", item.Name, item.Data.Count, item.FileNames.Length));

			if (complete)
				contentLoaded(item);
		}

		private void contentLoaded(ContentItem item)
		{
			if (ShowLoadProgress)
				model.GameModule.LoadingScreen.SetMessage(string.Format("Loaded {0}", item.Name));

			if (ContentLoaded != null)
				ContentLoaded(item.Name);
		}

		/// <summary>
		/// A map's outline files carry their version (from the game's content versions, 0 when
		/// there is none), as the background images do, so a new version is fetched anew.
		/// </summary>
		private static string getFileAddress(ContentName contentName, string url, string fileName)
		{
			if (contentName != ContentName.Map && contentName != ContentName.FlatMap)
				return url + fileName;

			int version = 0;
			if (model.GameModule.ContentVersions != null)
				model.GameModule.ContentVersions.TryGetValue(fileName, out version);

			return string.Format("{0}{1}?version={2}", url, fileName, version);
		}

		/// <summary>
		/// Map outlines belong to one map and one version of its outlines, so their address names
		/// the map of the game being loaded; other content has one address.
		/// </summary>
		private static string getContentUrl(ContentName contentName)
		{
			if (contentName == ContentName.Map || contentName == ContentName.FlatMap)
			{
				MapData map = model.GameModule.MapData;
				return GameConfig.GetContentUrlString(contentName, map.Id, map.VersionPaths);
			}

			return GameConfig.GetContentUrlString(contentName);
		}

		#endregion
	}
}
