// Stand-in for the Silverlight runtime (WCF client): bindings. In process no transport is used, so a
// binding only names how the real client would have talked to the service.
using System;

namespace System.ServiceModel.Channels
{
	public abstract partial class Binding
	{
	}
}

namespace System.ServiceModel
{
	/// <summary>
	/// Silverlight's duplex binding: the client polls the service over HTTP for the callbacks.
	/// </summary>
	public partial class PollingDuplexHttpBinding : System.ServiceModel.Channels.Binding
	{
	}
}
