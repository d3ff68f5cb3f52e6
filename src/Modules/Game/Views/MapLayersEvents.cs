namespace Cyvavio.Modules.Game.Views
{
	// The handlers of each map layer (see MapLayers); each passes its objects' mouse actions on
	// to the map's subscriptions through LayerEvents.

	public class TroopRangesLayerEvents : MapEngine.LayerEvents
	{
	}

	public class DefenceLinesLayerEvents : MapEngine.LayerEvents
	{
	}

	public class RoutesLayerEvents : MapEngine.LayerEvents
	{
	}

	public class CountryLabelsLayerEvents : MapEngine.LayerEvents
	{
	}

	public class TroopMarkersLayerEvents : MapEngine.LayerEvents
	{
	}

	public class TinyTroopMarkersLayerEvents : MapEngine.LayerEvents
	{
	}

	public class CombatMarkersLayerEvents : MapEngine.LayerEvents
	{
	}

	public class EditorLayerEvents : MapEngine.LayerEvents
	{
	}
}
