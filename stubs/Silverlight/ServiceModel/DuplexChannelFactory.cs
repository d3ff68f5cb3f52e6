// Stand-in for the Silverlight runtime (WCF client): the duplex channel factory and its channels. A channel
// goes, in process, to the service registered at its address (ServiceHostRegistry); messages pass as
// objects. Everything runs on the calling thread: a Begin call is handled by the service at once and its
// AsyncCallback runs before Begin returns.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows;

namespace System.ServiceModel
{
	public partial class DuplexChannelFactory<TChannel>
	{
		private readonly InstanceContext callbackInstance;
		private readonly EndpointAddress remoteAddress;

		public DuplexChannelFactory(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
		{
			if (callbackInstance == null)
				throw new ArgumentNullException("callbackInstance");
			if (binding == null)
				throw new ArgumentNullException("binding");
			if (remoteAddress == null)
				throw new ArgumentNullException("remoteAddress");

			ServiceContractAttribute contract = typeof(TChannel).GetCustomAttribute<ServiceContractAttribute>();
			if (!typeof(TChannel).IsInterface || contract == null)
				throw new InvalidOperationException(typeof(TChannel).Name + " is not a service contract.");
			if (contract.CallbackContract == null || !contract.CallbackContract.IsInstanceOfType(callbackInstance.GetServiceInstance()))
				throw new InvalidOperationException("The callback object does not implement the callback contract of " + typeof(TChannel).Name + ".");

			this.callbackInstance = callbackInstance;
			this.remoteAddress = remoteAddress;
		}

		/// <summary>
		/// A new channel in the Created state; it implements TChannel and ICommunicationObject.
		/// </summary>
		public TChannel CreateChannel()
		{
			TChannel channel = DispatchProxy.Create<TChannel, ServiceChannel>();
			((ServiceChannel)(object)channel).Initialize(typeof(TChannel), callbackInstance, remoteAddress.Uri);
			return channel;
		}
	}

	/// <summary>
	/// The client side of one channel. Calls of the contract's operations reach the service object
	/// under an OperationContext that names this channel.
	/// </summary>
	public class ServiceChannel : DispatchProxy, ICommunicationObject
	{
		private Type contract;
		private InstanceContext callbackInstance;
		private Uri address;
		private object service;
		private object callbackChannel;

		public CommunicationState State { get; private set; }

		public event EventHandler Faulted;

		public event EventHandler Closed;

		internal string SessionId { get; private set; }

		internal void Initialize(Type contract, InstanceContext callbackInstance, Uri address)
		{
			this.contract = contract;
			this.callbackInstance = callbackInstance;
			this.address = address;
			SessionId = "urn:uuid:" + Guid.NewGuid().ToString();
			State = CommunicationState.Created;
		}

		#region ICommunicationObject

		/// <summary>
		/// Connects to the service registered at the address; with none there, EndOpen throws
		/// EndpointNotFoundException and the channel is Faulted.
		/// </summary>
		public IAsyncResult BeginOpen(AsyncCallback callback, object state)
		{
			if (State != CommunicationState.Created)
				throw new InvalidOperationException("A channel can be opened once only.");

			State = CommunicationState.Opening;
			service = ServiceHostRegistry.Attach(address, this);
			if (service == null)
			{
				State = CommunicationState.Faulted;
				return CompletedResult.Complete(callback, state, null, new EndpointNotFoundException("There was no endpoint listening at " + address + "."));
			}

			State = CommunicationState.Opened;
			return CompletedResult.Complete(callback, state, null, null);
		}

		public void EndOpen(IAsyncResult result)
		{
			CompletedResult.End(result);
		}

		public IAsyncResult BeginClose(AsyncCallback callback, object state)
		{
			ServiceHostRegistry.Detach(address, this);
			State = CommunicationState.Closed;
			if (Closed != null)
				Closed(this, EventArgs.Empty);
			return CompletedResult.Complete(callback, state, null, null);
		}

		public void EndClose(IAsyncResult result)
		{
			CompletedResult.End(result);
		}

		#endregion

		/// <summary>
		/// The service went away: the channel faults and says so.
		/// </summary>
		internal void Fault()
		{
			if (State != CommunicationState.Opened)
				return;

			ServiceHostRegistry.Detach(address, this);
			State = CommunicationState.Faulted;
			if (Faulted != null)
				Faulted(this, EventArgs.Empty);
		}

		internal T GetCallbackChannel<T>()
		{
			if (!(callbackChannel is T))
			{
				T proxy = DispatchProxy.Create<T, CallbackChannel>();
				CallbackChannel channel = (CallbackChannel)(object)proxy;
				channel.Owner = this;
				channel.Target = callbackInstance.GetServiceInstance();
				callbackChannel = proxy;
			}
			return (T)callbackChannel;
		}

		protected override object Invoke(MethodInfo method, object[] args)
		{
			OperationContractAttribute operation = method.GetCustomAttribute<OperationContractAttribute>();

			if (operation != null && operation.AsyncPattern)
			{
				// Begin<Operation>(..., AsyncCallback callback, object asyncState)
				MethodInfo end = contract.GetMethod("End" + method.Name.Substring("Begin".Length));
				object value = Call(method, end, args);
				return CompletedResult.Complete((AsyncCallback)args[args.Length - 2], args[args.Length - 1], value, null);
			}

			if (method.Name.StartsWith("End", StringComparison.Ordinal) && contract.GetMethod("Begin" + method.Name.Substring("End".Length)) != null)
				return CompletedResult.End((IAsyncResult)args[0]);

			return Call(method, null, args);
		}

		/// <summary>
		/// Runs the operation on the service; a Begin/End pair of the service is run to its end.
		/// Exceptions come out as they were thrown.
		/// </summary>
		private object Call(MethodInfo method, MethodInfo end, object[] args)
		{
			if (State != CommunicationState.Opened)
				throw new CommunicationException("The channel cannot be used: it is " + State + ".");

			OperationContext previous = OperationContext.Current;
			OperationContext.Current = new OperationContext(this);
			try
			{
				if (end == null)
					return method.Invoke(service, args);

				object[] beginArgs = (object[])args.Clone();
				beginArgs[beginArgs.Length - 2] = null;
				beginArgs[beginArgs.Length - 1] = null;
				object serviceResult = method.Invoke(service, beginArgs);
				return end.Invoke(service, new object[] { serviceResult });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally
			{
				OperationContext.Current = previous;
			}
		}
	}

	/// <summary>
	/// The service's way back to the client: calls go to the client's callback object while the
	/// client's channel is open.
	/// </summary>
	public class CallbackChannel : DispatchProxy
	{
		internal ServiceChannel Owner;
		internal object Target;

		protected override object Invoke(MethodInfo method, object[] args)
		{
			if (Owner.State != CommunicationState.Opened)
				throw new CommunicationException("The client's channel is " + Owner.State + ".");

			// As on Silverlight, the app's callback runs as the runtime runs its code: an exception goes to
			// Application.UnhandledException.
			object result = null;
			Application.Guard(() => result = method.Invoke(Target, args));
			return result;
		}
	}

	/// <summary>
	/// The result of a call that completed before its Begin method returned.
	/// </summary>
	internal sealed class CompletedResult : IAsyncResult
	{
		private readonly object value;
		private readonly Exception error;
		private ManualResetEvent waitHandle;

		private CompletedResult(object asyncState, object value, Exception error)
		{
			AsyncState = asyncState;
			this.value = value;
			this.error = error;
		}

		public object AsyncState { get; private set; }

		public WaitHandle AsyncWaitHandle
		{
			get
			{
				if (waitHandle == null)
					waitHandle = new ManualResetEvent(true);
				return waitHandle;
			}
		}

		public bool CompletedSynchronously
		{
			get { return true; }
		}

		public bool IsCompleted
		{
			get { return true; }
		}

		internal static IAsyncResult Complete(AsyncCallback callback, object asyncState, object value, Exception error)
		{
			CompletedResult result = new CompletedResult(asyncState, value, error);
			if (callback != null)
				callback(result);
			return result;
		}

		internal static object End(IAsyncResult result)
		{
			CompletedResult completed = result as CompletedResult;
			if (completed == null)
				throw new ArgumentException("The result does not come from this channel.", "result");
			if (completed.error != null)
				throw completed.error;
			return completed.value;
		}
	}
}
