// Stand-in for the Silverlight runtime (WCF client): the address of a service endpoint.
using System;

namespace System.ServiceModel
{
	public partial class EndpointAddress
	{
		public EndpointAddress(string uri)
		{
			Uri = new Uri(uri, UriKind.Absolute);
		}

		public Uri Uri { get; private set; }

		public override string ToString()
		{
			return Uri.ToString();
		}
	}
}
