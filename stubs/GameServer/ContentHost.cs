// Stand-in for the game's server: serves the content files (map outlines, ...) over HTTP at the content
// address. A map's outlines are asked for as maps/{mapId}/<file>; a cloned map uses the files of the map it
// was cloned from. A map's images (background parts, tiles, mini map: any .jpg under maps/{mapId}/) are one
// blank placeholder, Content/blank.jpg. Everything else is the file at the same path under the content folder.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	internal class ContentHost
	{
		private readonly Server server;
		private readonly HttpListener listener;
		private readonly string basePath;
		private readonly Thread thread;

		public ContentHost(Server server, string contentAddress)
		{
			this.server = server;
			basePath = new Uri(contentAddress, UriKind.Absolute).AbsolutePath;

			listener = new HttpListener();
			listener.Prefixes.Add(contentAddress);
			listener.Start();

			thread = new Thread(serve) { IsBackground = true, Name = "GameServer content" };
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
			thread.Join();
		}

		private void serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}

				try
				{
					answer(context);
				}
				catch (HttpListenerException)
				{
					// The client went away; nothing to answer.
				}
			}
		}

		private void answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			string file = findFile(context.Request.Url.AbsolutePath);

			if (file == null)
			{
				response.StatusCode = 404;
				response.Close();
				return;
			}

			byte[] data = File.ReadAllBytes(file);
			response.StatusCode = 200;
			response.Close(data, false);
		}

		/// <summary>
		/// The file under the content folder for a request path, or null.
		/// </summary>
		private string findFile(string requestPath)
		{
			string[] parts = Uri.UnescapeDataString(requestPath.Substring(basePath.Length)).Split('/');

			int mapId;
			if (parts.Length > 2 && parts[0] == "maps" && int.TryParse(parts[1], out mapId))
			{
				if (requestPath.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
					return Path.Combine(server.ContentFolder, "blank.jpg");
				int contentMapId = server.ContentMapIdOf(mapId);
				if (contentMapId == 0)
					return null;
				parts[1] = contentMapId.ToString();
			}

			string path = Path.Combine(server.ContentFolder, Path.Combine(parts));
			return File.Exists(path) ? path : null;
		}
	}
}
