using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// The world map: six parts side by side, each a third of the map wide. Parts i and i + 3 show
	/// the same third, so the screen always finds the map around it and scrolling wraps around
	/// (Position.X runs from 0 to Width and starts over). Layer objects show on parts 0-2 and their
	/// copies on parts 3-5.
	/// </summary>
	public class Map : MapBase
	{
		private readonly List<MapPart> mapParts = new List<MapPart>();

		/// <summary>
		/// The six parts, left to right.
		/// </summary>
		public IList<MapPart> MapParts
		{
			get { return mapParts.AsReadOnly(); }
		}

		public override bool IsFlat
		{
			get { return false; }
		}

		protected override int Periods
		{
			get { return 2; }
		}

		/// <summary>
		/// Creates the six parts: T1, T2 and T3 for the three thirds, twice. Parts made before are
		/// dropped.
		/// </summary>
		public void LoadMapParts<T1, T2, T3>()
			where T1 : MapPart, new()
			where T2 : MapPart, new()
			where T3 : MapPart, new()
		{
			CleanUpLoadedTiles();

			foreach (MapPart part in mapParts)
				ContentContainer.Children.Remove(part);
			mapParts.Clear();

			for (int i = 0; i < 6; i++)
			{
				MapPart part;

				if (i % 3 == 0)
					part = new T1();
				else if (i % 3 == 1)
					part = new T2();
				else
					part = new T3();

				part.Index = i;
				mapParts.Add(part);
				ContentContainer.Children.Add(part);
			}

			IsLoaded = true;
			RearrangeMap();
		}

		protected override void LoadContent()
		{
			LoadMapParts<MapPart, MapPart, MapPart>();
		}

		protected override void ArrangeContent(double width, double height)
		{
			double partWidth = width / 3;

			foreach (MapPart part in mapParts)
			{
				part.Width = partWidth;
				part.Height = height;
				Canvas.SetLeft(part, part.Index * partWidth);
				Canvas.SetTop(part, 0);
			}
		}

		protected override int GetPartIndex(double containerX)
		{
			double partWidth = ((IMap)this).Width / 3;

			return Math.Max(0, Math.Min(5, (int)Math.Floor(containerX / partWidth)));
		}

		protected override Canvas GetTilesContainer(double containerX, out double offsetX)
		{
			MapPart part = mapParts[GetPartIndex(containerX)];

			offsetX = Canvas.GetLeft(part);
			return part.TilesContainer;
		}
	}
}
