using System.Windows.Media;

namespace Cyvavio
{
	public static class Common
	{
		#region Brushes

		/// <summary>
		/// A transparent fill that still takes mouse input (a null fill does not).
		/// </summary>
		public static readonly Brush TransparentBrush = new SolidColorBrush(Colors.Transparent);

		#endregion
	}
}
