/*
 * Names two endpoint kinds: WCF with value 0 and SignalR with value 1.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cyvavio
{
	public enum EndpointType
	{
		WCF,
		SignalR,
	}
}
