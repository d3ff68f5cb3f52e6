using System;
using System.ServiceModel;

namespace Cyvavio.Service
{
	/// <summary>
	/// The app's connection to the game's duplex service: a channel of the DuplexService contract
	/// over the polling duplex binding, whose callback object hands each message the service sends
	/// on to MessageReceived.
	/// </summary>
	public class ServiceConnection : IServiceConnection
	{
		#region Fields (4)

		private readonly string address;
		private DuplexService channel;
		private bool isReady;
		private bool isClosing;

		#endregion Fields

		#region Initialization (1)

		public ServiceConnection(string address)
		{
			this.address = address;
		}

		#endregion Initialization

		#region Events (4)

		public event Action<DuplexMessage> MessageReceived;
		public event Action<bool> MessageSent;
		/// <summary>
		/// The reason, and true when the connection was lost rather than closed by the app.
		/// </summary>
		public event Action<string, bool> Disconnected;
		public event Action Ready;

		#endregion Events

		#region Properties (2)

		public bool IsOpen
		{
			get { return channel != null && ((ICommunicationObject)channel).State == CommunicationState.Opened; }
		}

		public bool IsReady
		{
			get { return isReady && IsOpen; }
		}

		#endregion Properties

		#region Methods (7)

		// Public Methods (3)

		/// <summary>
		/// Opens a channel to the service address; Ready is raised once it is open, Disconnected
		/// when it cannot be opened.
		/// </summary>
		public void Open()
		{
			DuplexChannelFactory<DuplexService> factory = new DuplexChannelFactory<DuplexService>(
				new InstanceContext(new Callback(this)),
				new PollingDuplexHttpBinding(),
				new EndpointAddress(address));

			channel = factory.CreateChannel();
			isClosing = false;

			ICommunicationObject communication = (ICommunicationObject)channel;
			communication.BeginOpen(channel_Opened, communication);
		}

		public void SendMessage(DuplexMessage msg)
		{
			if (!IsOpen)
			{
				onMessageSent(false);
				return;
			}

			try
			{
				channel.BeginSendToService(msg, channel_MessageSent, channel);
			}
			catch (CommunicationException)
			{
				onMessageSent(false);
			}
		}

		/// <summary>
		/// Closes the channel, then calls back.
		/// </summary>
		public void Close(Action callback)
		{
			if (channel == null)
			{
				if (callback != null)
					callback();
				return;
			}

			isClosing = true;
			isReady = false;
			ICommunicationObject communication = (ICommunicationObject)channel;
			communication.Faulted -= channel_Faulted;
			channel = null;

			communication.BeginClose((IAsyncResult result) =>
			{
				communication.EndClose(result);
				onDisconnected("The connection was closed.", false);
				if (callback != null)
					callback();
			}, null);
		}

		// Private Methods (4)

		private void channel_Opened(IAsyncResult result)
		{
			ICommunicationObject communication = (ICommunicationObject)result.AsyncState;
			try
			{
				communication.EndOpen(result);
			}
			catch (CommunicationException e)
			{
				channel = null;
				onDisconnected(e.Message, true);
				return;
			}

			communication.Faulted += channel_Faulted;
			isReady = true;
			if (Ready != null)
				Ready();
		}

		private void channel_MessageSent(IAsyncResult result)
		{
			try
			{
				((DuplexService)result.AsyncState).EndSendToService(result);
			}
			catch (CommunicationException)
			{
				onMessageSent(false);
				return;
			}
			onMessageSent(true);
		}

		private void channel_Faulted(object sender, EventArgs e)
		{
			((ICommunicationObject)sender).Faulted -= channel_Faulted;
			isReady = false;
			channel = null;
			if (!isClosing)
				onDisconnected("The connection to the server was lost.", true);
		}

		private void onMessageSent(bool sent)
		{
			if (MessageSent != null)
				MessageSent(sent);
		}

		private void onDisconnected(string reason, bool lost)
		{
			if (Disconnected != null)
				Disconnected(reason, lost);
		}

		#endregion Methods

		#region Nested types (1)

		/// <summary>
		/// The object the service calls back: each message it sends is raised as MessageReceived.
		/// </summary>
		private class Callback : DuplexServiceCallback
		{
			private readonly ServiceConnection connection;

			public Callback(ServiceConnection connection)
			{
				this.connection = connection;
			}

			public void SendToClient(DuplexMessage msg)
			{
				if (connection.MessageReceived != null)
					connection.MessageReceived(msg);
			}
		}

		#endregion Nested types
	}
}
