using System;
using System.Windows.Controls;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// One part of a Map: a canvas a third of the map wide, in map coordinates. Map.LoadMapParts
	/// creates six; parts i and i + 3 show the same third of the map. Tiles go into
	/// TilesContainer, which sits above the part's leading Image children (its background) and
	/// below whatever comes after them (outlines).
	/// </summary>
	public class MapPart : Canvas
	{
		private Canvas tilesContainer;

		/// <summary>
		/// The part's place on the map, 0 to 5.
		/// </summary>
		public int Index
		{ get; internal set; }

		public Canvas TilesContainer
		{
			get
			{
				if (tilesContainer == null)
					tilesContainer = new Canvas();

				if (!Children.Contains(tilesContainer))
				{
					int index = 0;
					while (index < Children.Count && Children[index] is Image)
						index++;

					Children.Insert(index, tilesContainer);
				}

				return tilesContainer;
			}
		}
	}
}
