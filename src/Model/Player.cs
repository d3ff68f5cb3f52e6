using System.Windows.Media;

namespace Cyvavio.Model
{
	/// <summary>
	/// A player of the game; its colour draws what it owns, such as its defence lines.
	/// </summary>
	public class Player
	{
		#region Properties (1)

		public Color Color { get; set; }

		#endregion
	}
}
