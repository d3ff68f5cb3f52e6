// Stand-in for the game's server: the service the app's connection reaches (registered in process at the
// service address), the sessions of the connected clients, and the content files served over HTTP. Each
// message the app sends has one handler (Server.Users.cs, Server.Game.cs) that computes its answer from
// the World; the answer goes back through the client's DuplexServiceCallback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Cyvavio.Service;
using Cyvavio.Service.MCAdmin;
using Cyvavio.Service.MCGame;

namespace GameServer
{
	public partial class Server : DuplexService, IDisposable
	{
		#region Fields

		/// <summary>
		/// The reason a purchase is refused when the account cannot pay (the app compares it).
		/// </summary>
		public const string NotEnoughProtoCoins = "Not enough ProtoCoins";

		private readonly object sync = new object();
		private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		private readonly Queue<KeyValuePair<Session, Response>> heldAnswers = new Queue<KeyValuePair<Session, Response>>();
		private ContentHost content;

		#endregion

		#region Ctor

		public Server()
		{
			World = new World();
			ContentFolder = Path.Combine(AppContext.BaseDirectory, "Content");
		}

		#endregion

		#region Properties

		/// <summary>
		/// Everything the server knows; tests may read and change it (under no concurrent call).
		/// </summary>
		public World World { get; private set; }

		/// <summary>
		/// The folder whose files are served at the content address: Content/ beside the server's
		/// assembly.
		/// </summary>
		public string ContentFolder { get; private set; }

		public string ServiceAddress { get; private set; }

		public string ContentAddress { get; private set; }

		public bool IsRunning
		{
			get { return ServiceAddress != null; }
		}

		/// <summary>
		/// While true, answers wait (as on a slow network) until ReleaseAnswers sends them.
		/// </summary>
		public bool HoldAnswers { get; set; }

		#endregion

		#region Public

		/// <summary>
		/// Registers the service at serviceAddress (where the app's channel finds it) and serves
		/// the content files at contentAddress (an http prefix ending with a slash).
		/// </summary>
		public void Start(string serviceAddress, string contentAddress)
		{
			content = new ContentHost(this, contentAddress);
			ServiceHostRegistry.Register(serviceAddress, this);

			ServiceAddress = serviceAddress;
			ContentAddress = contentAddress;
		}

		/// <summary>
		/// Takes the service away (open client channels fault) and stops serving content.
		/// </summary>
		public void Stop()
		{
			if (!IsRunning)
				return;

			ServiceHostRegistry.Unregister(ServiceAddress);
			content.Stop();
			content = null;
			lock (sync)
			{
				sessions.Clear();
				heldAnswers.Clear();
			}
			ServiceAddress = null;
			ContentAddress = null;
		}

		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// Adds ProtoCoins to an account, as a payment at the pay station would.
		/// </summary>
		public void CreditCoins(string login, int coins)
		{
			lock (sync)
			{
				World.FindAccount(login).ProtoCoins += coins;
			}
		}

		/// <summary>
		/// Sends the held answers in the order they were made; a client that has gone meanwhile
		/// gets none.
		/// </summary>
		public void ReleaseAnswers()
		{
			while (true)
			{
				KeyValuePair<Session, Response> held;
				lock (sync)
				{
					if (heldAnswers.Count == 0)
						return;
					held = heldAnswers.Dequeue();
				}

				try
				{
					held.Key.Callback.SendToClient(held.Value);
				}
				catch (CommunicationException)
				{
					// The client's channel has closed: its answer has nowhere to go.
					continue;
				}
			}
		}

		#endregion

		#region DuplexService

		/// <summary>
		/// Handles the message at once and sends the answer to the calling client before returning.
		/// </summary>
		public IAsyncResult BeginSendToService(DuplexMessage msg, AsyncCallback callback, object asyncState)
		{
			OperationContext context = OperationContext.Current;

			Session session;
			Response answer;
			lock (sync)
			{
				if (!sessions.TryGetValue(context.SessionId, out session))
				{
					session = new Session(context.SessionId, context.GetCallbackChannel<DuplexServiceCallback>());
					sessions.Add(session.Id, session);
					string id = session.Id;
					EventHandler gone = (sender, e) => { lock (sync) { sessions.Remove(id); } };
					context.Channel.Closed += gone;
					context.Channel.Faulted += gone;
				}
				answer = Handle(session, msg);
				if (answer != null && HoldAnswers)
				{
					heldAnswers.Enqueue(new KeyValuePair<Session, Response>(session, answer));
					answer = null;
				}
			}

			// Outside the lock: the client may send again while it handles the answer.
			if (answer != null)
				session.Callback.SendToClient(answer);

			// A completed task is the IAsyncResult of a call already handled.
			TaskCompletionSource<object> completed = new TaskCompletionSource<object>(asyncState);
			completed.SetResult(null);
			IAsyncResult result = completed.Task;
			if (callback != null)
				callback(result);
			return result;
		}

		public void EndSendToService(IAsyncResult result)
		{
			if (!(result is Task<object>))
				throw new ArgumentException("The result does not come from this server.", "result");
		}

		#endregion

		#region Private

		/// <summary>
		/// One handler per message; the answer carries the message's echo state. Only sign-in is
		/// answered before the session has signed in.
		/// </summary>
		private Response Handle(Session session, DuplexMessage message)
		{
			EchoDuplexMessage msg = message as EchoDuplexMessage;
			if (msg == null)
				return null;

			UserAccount account = World.FindAccount(session.AccountId);
			Response answer;

			if (account == null && !(msg is MCGlobal.SignIn))
				answer = Failed("Not signed in");
			else if (msg is MCGlobal.SignIn)
				answer = SignIn(session, (MCGlobal.SignIn)msg);
			else if (msg is MCEditor.LaunchEditor)
				answer = LaunchEditor(session, account, (MCEditor.LaunchEditor)msg);
			else if (msg is MCEditor.GetMaps)
				answer = GetMaps((MCEditor.GetMaps)msg);
			else if (msg is GetGamePrerequisites)
				answer = GetGamePrerequisites(session);
			else if (msg is MCUser.BuyPCItem)
				answer = BuyPCItem(account, (MCUser.BuyPCItem)msg);
			else if (msg is MCUser.BuyIncognitoMode)
				answer = BuyIncognitoMode(account, (MCUser.BuyIncognitoMode)msg);
			else if (msg is MCUser.GetAdditionalUserInfo)
				answer = GetAdditionalUserInfo(account, (MCUser.GetAdditionalUserInfo)msg);
			else if (msg is MCUser.AddFriend)
				answer = AddFriend(account, (MCUser.AddFriend)msg);
			else if (msg is MCUser.RemoveFriend)
				answer = RemoveFriend(account, (MCUser.RemoveFriend)msg);
			else if (msg is MCUser.AddIgnore)
				answer = AddIgnore(account, (MCUser.AddIgnore)msg);
			else if (msg is MCUser.RemoveIgnore)
				answer = RemoveIgnore(account, (MCUser.RemoveIgnore)msg);
			else if (msg is MCUser.DonateRep)
				answer = DonateRep(account, (MCUser.DonateRep)msg);
			else if (msg is MuteUser)
				answer = MuteUser(account, (MuteUser)msg);
			else if (msg is WarnUser)
				answer = WarnUser(account, (WarnUser)msg);
			else
				answer = Failed("Unknown message " + msg.GetType().Name);

			answer.State = msg.State;
			return answer;
		}

		private static Response Ok(object data)
		{
			return new Response { Code = ResponseCode.OK, Data = data };
		}

		private static Response Failed(string reason)
		{
			return new Response { Code = ResponseCode.Failed, Data = reason };
		}

		/// <summary>
		/// The map whose outline files a map uses (0: none, or no such map); asked by the content host.
		/// </summary>
		internal int ContentMapIdOf(int mapId)
		{
			lock (sync)
			{
				MapRecord map = World.FindMap(mapId);
				return map != null ? map.ContentMapId : 0;
			}
		}

		private Session FindSession(int accountId)
		{
			return sessions.Values.FirstOrDefault(s => s.AccountId == accountId);
		}

		#endregion

		#region Nested types

		/// <summary>
		/// One client channel: who signed in on it and what it is doing.
		/// </summary>
		private class Session
		{
			public Session(string id, DuplexServiceCallback callback)
			{
				Id = id;
				Callback = callback;
			}

			public string Id { get; private set; }

			public DuplexServiceCallback Callback { get; private set; }

			public int AccountId { get; set; }

			/// <summary>
			/// The map an editor session was opened for (0: none); the next game prerequisites
			/// answer for it.
			/// </summary>
			public int EditorMapId { get; set; }

			public CloneOptions EditorCloneOptions { get; set; }

			/// <summary>
			/// Where the user is, as the user card shows it.
			/// </summary>
			public string Location { get; set; }
		}

		#endregion
	}
}
