// Stand-in for the Silverlight runtime (WCF client): the context of the call a service is handling,
// through which the service reaches the calling client's callback object.
using System;

namespace System.ServiceModel
{
	public sealed partial class OperationContext
	{
		[ThreadStatic]
		private static OperationContext current;

		private readonly ServiceChannel channel;

		internal OperationContext(ServiceChannel channel)
		{
			this.channel = channel;
		}

		/// <summary>
		/// The context of the call being handled on this thread, or null outside a call.
		/// </summary>
		public static OperationContext Current
		{
			get { return current; }
			internal set { current = value; }
		}

		/// <summary>
		/// Names the client's channel; the same for every call made through it.
		/// </summary>
		public string SessionId
		{
			get { return channel.SessionId; }
		}

		/// <summary>
		/// The client's channel; its Closed and Faulted events tell the service the client has gone.
		/// </summary>
		public ICommunicationObject Channel
		{
			get { return channel; }
		}

		public T GetCallbackChannel<T>()
		{
			return channel.GetCallbackChannel<T>();
		}
	}
}
