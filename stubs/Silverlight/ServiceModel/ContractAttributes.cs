// Stand-in for the Silverlight runtime (WCF client): the attributes that mark a service contract and its operations.
using System;

namespace System.ServiceModel
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
	public sealed partial class ServiceContractAttribute : Attribute
	{
		public string ConfigurationName { get; set; }

		/// <summary>
		/// The contract the client's callback object implements; the service calls back through it.
		/// </summary>
		public Type CallbackContract { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class OperationContractAttribute : Attribute
	{
		public bool IsOneWay { get; set; }

		/// <summary>
		/// True on the Begin method of a Begin/End pair: the operation is the name without "Begin".
		/// </summary>
		public bool AsyncPattern { get; set; }

		public string Action { get; set; }
	}
}
