using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cyvavio.Model
{
	/// <summary>
	/// The outlines of one country. On a multi-part map each outline appears in two parts, so a
	/// country holds both copies and its fill goes to all of them.
	/// </summary>
	public class CountryPath
	{
		#region Fields (2)

		public static Brush DisabledBrush = new SolidColorBrush(Color.FromArgb(160, 96, 96, 96));

		private Brush fill;

		#endregion

		#region Initialization (1)

		public CountryPath()
		{
			Paths = new List<Path>();
		}

		#endregion

		#region Properties (2)

		public List<Path> Paths { get; private set; }

		public Brush Fill
		{
			get { return fill; }
			set
			{
				fill = value;

				foreach (Path path in Paths)
					path.Fill = value;
			}
		}

		#endregion
	}
}
