namespace Cyvavio.Modules.Game.Views
{
	// The handlers of each map layer (see MapLayers); each passes its objects' mouse actions on
	// to the map's subscriptions through LayerEvents.

	public class TroopRangesLayerEvents : MapEngine.LayerEvents
	{
		public TroopRangesLayerEvents()
		{
		}
	}

	public class DefenceLinesLayerEvents : MapEngine.LayerEvents
	{
		public DefenceLinesLayerEvents()
		{
		}
	}

	public class RoutesLayerEvents : MapEngine.LayerEvents
	{
		public RoutesLayerEvents()
		{
		}
	}

	public class CountryLabelsLayerEvents : MapEngine.LayerEvents
	{
		public CountryLabelsLayerEvents()
		{
		}
	}

	public class TroopMarkersLayerEvents : MapEngine.LayerEvents
	{
		public TroopMarkersLayerEvents()
		{
		}
	}

	public class TinyTroopMarkersLayerEvents : MapEngine.LayerEvents
	{
		public TinyTroopMarkersLayerEvents()
		{
		}
	}

	public class CombatMarkersLayerEvents : MapEngine.LayerEvents
	{
		public CombatMarkersLayerEvents()
		{
		}
	}

	public class EditorLayerEvents : MapEngine.LayerEvents
	{
		public EditorLayerEvents()
		{
		}
	}
}
