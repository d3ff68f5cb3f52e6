// Stand-in for the Silverlight runtime (WCF client): holds the client's callback object of a duplex channel.
using System;

namespace System.ServiceModel
{
	public sealed partial class InstanceContext
	{
		private readonly object implementation;

		public InstanceContext(object implementation)
		{
			if (implementation == null)
				throw new ArgumentNullException("implementation");
			this.implementation = implementation;
		}

		public object GetServiceInstance()
		{
			return implementation;
		}
	}
}
