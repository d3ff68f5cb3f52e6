/*
 * Int32 constants usable as layer keys; the values run 1, 2, then 4 to 10, so 3 is not assigned.
 */
using System;

namespace Cyvavio.Modules.Game
{
	public struct MapLayers
	{
		public const Int32 Routes = 1;
		public const Int32 CountryLabels = 2;
		public const Int32	CityMarkers = 4;
		public const Int32 TroopMarkers = 5;
		public const Int32 TinyTroopMarkers = 6;
		public const Int32 CombatMarkers = 7;
		public const Int32 TroopRanges = 8;
		public const Int32 DefenceLines = 9;
		public const Int32 Editor = 10;
	}
}
