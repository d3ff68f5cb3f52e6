// Stand-in for the Silverlight runtime (WCF client): stub-only table of the services listening in this
// process. A service registers at its address; a channel opened to that address talks to it directly.
using System;
using System.Collections.Generic;

namespace System.ServiceModel
{
	public static partial class ServiceHostRegistry
	{
		private class Entry
		{
			public object Service;
			public readonly List<ServiceChannel> Channels = new List<ServiceChannel>();
		}

		private static readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Makes the service reachable at the address. An address takes one service at a time.
		/// </summary>
		public static void Register(string address, object service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			lock (entries)
			{
				string key = Key(address);
				if (entries.ContainsKey(key))
					throw new InvalidOperationException("A service is already registered at " + address);
				entries.Add(key, new Entry { Service = service });
			}
		}

		/// <summary>
		/// Takes the service away; the channels open to it fault, as when a server goes down.
		/// </summary>
		public static void Unregister(string address)
		{
			Entry entry;
			lock (entries)
			{
				string key = Key(address);
				if (!entries.TryGetValue(key, out entry))
					return;
				entries.Remove(key);
			}

			foreach (ServiceChannel channel in entry.Channels.ToArray())
				channel.Fault();
		}

		internal static object Attach(Uri address, ServiceChannel channel)
		{
			lock (entries)
			{
				Entry entry;
				if (!entries.TryGetValue(Key(address.ToString()), out entry))
					return null;
				entry.Channels.Add(channel);
				return entry.Service;
			}
		}

		internal static void Detach(Uri address, ServiceChannel channel)
		{
			lock (entries)
			{
				Entry entry;
				if (entries.TryGetValue(Key(address.ToString()), out entry))
					entry.Channels.Remove(channel);
			}
		}

		private static string Key(string address)
		{
			return new Uri(address, UriKind.Absolute).GetLeftPart(UriPartial.Path).TrimEnd('/');
		}
	}
}
