using System;
using System.Collections.Generic;
using Cyvavio.Components;
using Cyvavio.Model;
using Cyvavio.Service;
using Cyvavio.Util;

namespace Cyvavio
{
	/// <summary>
	/// The app's way to the game's server. Connect opens the connection and signs in; each echo
	/// message gets a fresh echo state, and the Response that carries that state goes, once, to the
	/// callback given with the message, on the app's thread.
	/// </summary>
	public class ConnectionProxy
	{
		#region Fields (3)

		private readonly Dictionary<int, Action<Response>> pendingResponses = new Dictionary<int, Action<Response>>();
		private int lastState;
		private IServiceConnection connection;

		#endregion Fields

		#region Properties (2)

		// Read when needed: the proxy is created while the model is being built.
		private static ModelLocator model
		{
			get { return ModelLocator.GetInstance(); }
		}

		public IServiceConnection Connection
		{
			get { return connection; }
		}

		#endregion Properties

		#region Methods (7)

		// Public Methods (3)

		/// <summary>
		/// Opens the connection to the service address GameConfig names; once it is ready the
		/// app signs in.
		/// </summary>
		public void Connect()
		{
			if (connection != null && connection.IsOpen)
				return;

			connection = new ServiceConnection(GameConfig.ServiceAddress);
			connection.Ready += connection_Ready;
			connection.MessageReceived += connection_MessageReceived;
			connection.Disconnected += connection_Disconnected;
			connection.Open();
		}

		/// <summary>
		/// Sends the message with a fresh echo state and returns that state. The callback (may be
		/// null) is registered before sending, as the answer can arrive before this returns.
		/// </summary>
		public int SendEchoMessage(EchoDuplexMessage msg, Action<Response> callback)
		{
			int state;
			lock (pendingResponses)
			{
				state = ++lastState;
				if (callback != null)
					pendingResponses[state] = callback;
			}

			msg.State = state;
			connection.SendMessage(msg);
			return state;
		}

		/// <summary>
		/// Drops the callback waiting for the answer with this echo state; a late answer is ignored.
		/// </summary>
		public void UnsubscribeResponse(int state)
		{
			lock (pendingResponses)
			{
				pendingResponses.Remove(state);
			}
		}

		// Private Methods (4)

		private void connection_Ready()
		{
			SendEchoMessage(new MCGlobal.SignIn
			{
				Login = GameConfig.Login,
				Hash = GameConfig.Hash,
				KGameAuthToken = GameConfig.KGameAuthToken,
				LanguageId = GameConfig.PageLanguageId
			}, service_SignInResponse);
		}

		private void connection_MessageReceived(DuplexMessage msg)
		{
			Response response = msg as Response;
			if (response == null)
				return;

			SmartDispatcher.BeginInvoke(() =>
			{
				Action<Response> callback;
				lock (pendingResponses)
				{
					if (!pendingResponses.TryGetValue(response.State, out callback))
						return;
					pendingResponses.Remove(response.State);
				}
				callback(response);
			});
		}

		private void connection_Disconnected(string reason, bool lost)
		{
			lock (pendingResponses)
			{
				pendingResponses.Clear();
			}

			if (lost && model.Root != null)
				SmartDispatcher.BeginInvoke(() => ModalDialog.ShowMessage(reason));
		}

		private void service_SignInResponse(Response response)
		{
			AccountInfo info = response.Data as AccountInfo;
			if (response.Code != ResponseCode.OK || info == null)
			{
				ModalDialog.ShowMessage(response.Data != null ? response.Data.ToString() : "Unable to sign in");
				return;
			}

			model.Account = new Account
			{
				Id = info.Id,
				Login = info.Login,
				Rank = info.Rank,
				Position = info.Position,
				SPSpent = info.SPSpent,
				SPSpentUpgrades = info.SPSpentUpgrades,
				ProtoCoins = info.ProtoCoins,
				PCItems = new List<UserPCItemData>(info.UserPCItems ?? new List<UserPCItemData>())
			};
			model.IsIncognito = info.Alias != null;
			model.Alias = info.Alias;
			model.PCItems = new List<PCItemData>(info.PCItems ?? new List<PCItemData>());
			model.MapCategories = new List<ValueId>(info.MapCategories ?? new List<ValueId>());
			model.UserModule.Contacts = new List<ContactInfo>(info.Contacts ?? new List<ContactInfo>());
			model.UserModule.DonatedRepUserIds = new List<int>(info.DonatedRepUserIds ?? new List<int>());

			model.PreGameModule.Load();
			Music.Play();
		}

		#endregion Methods
	}
}
