using System.Collections.Generic;
using System.IO;

namespace Cyvavio.Model.Content
{
	/// <summary>
	/// One named content item (for example the map outlines) and the files fetched for it, keyed
	/// by file name.
	/// </summary>
	public class ContentItem
	{
		#region Fields (2)

		// The downloaded bytes, kept so the streams can be handed out again when the same content
		// is asked for a second time (readers close the streams they read).
		internal readonly Dictionary<string, byte[]> Data = new Dictionary<string, byte[]>();

		// The address each file is (or was) fetched from.
		internal readonly Dictionary<string, string> Addresses = new Dictionary<string, string>();

		#endregion

		#region Initialization (1)

		public ContentItem(string name, string[] fileNames)
		{
			Name = name;
			FileNames = fileNames;
			Status = ContentStatus.NotLoaded;
			Files = new Dictionary<string, Stream>();
		}

		#endregion

		#region Properties (4)

		public string Name { get; private set; }

		public string[] FileNames { get; private set; }

		public ContentStatus Status { get; internal set; }

		public Dictionary<string, Stream> Files { get; private set; }

		#endregion

		#region Methods (1)

		/// <summary>
		/// Gives every file a fresh stream over its downloaded bytes.
		/// </summary>
		internal void RenewFiles()
		{
			Files.Clear();

			foreach (KeyValuePair<string, byte[]> file in Data)
				Files[file.Key] = new MemoryStream(file.Value, false);
		}

		#endregion
	}
}
