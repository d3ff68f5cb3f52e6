// Stand-in for the Silverlight runtime (WCF client): the state of a channel and the errors it reports.
using System;

namespace System.ServiceModel
{
	public enum CommunicationState
	{
		Created,
		Opening,
		Opened,
		Closing,
		Closed,
		Faulted
	}

	/// <summary>
	/// What every channel offers: its state, opening and closing (Begin/End, as Silverlight has no
	/// blocking calls on the UI thread) and the Faulted event when the connection is lost.
	/// </summary>
	public partial interface ICommunicationObject
	{
		CommunicationState State { get; }

		event EventHandler Faulted;

		event EventHandler Closed;

		IAsyncResult BeginOpen(AsyncCallback callback, object state);

		void EndOpen(IAsyncResult result);

		IAsyncResult BeginClose(AsyncCallback callback, object state);

		void EndClose(IAsyncResult result);
	}

	public partial class CommunicationException : Exception
	{
		public CommunicationException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Opening a channel to an address where no service is listening.
	/// </summary>
	public partial class EndpointNotFoundException : CommunicationException
	{
		public EndpointNotFoundException(string message)
			: base(message)
		{
		}
	}
}
