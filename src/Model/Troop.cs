using System.Windows;

namespace Cyvavio.Model
{
	/// <summary>
	/// A troop on the map: where it stands, who owns it and how many units it holds.
	/// </summary>
	public class Troop
	{
		#region Properties (4)

		public int Id { get; set; }

		public Player Owner { get; set; }

		public Point Position { get; set; }

		public int Count { get; set; }

		#endregion
	}
}
