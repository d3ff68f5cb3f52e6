using System;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// How a layer follows the map's scale. The layer is shown while VisibilityLevelStart &lt;= scale
	/// &lt; VisibilityLevelEnd (no end unless one is set). Above MaxMapScale (when set) its objects stop
	/// growing with the map. InitOpacity is the layer's opacity when it is created, the value a
	/// first fade starts from; InitIgnoreFadeOutOpacity is the first value of
	/// ILayer.IgnoreFadeOutOpacity.
	/// </summary>
	public class LayerSettings
	{
		public double VisibilityLevelStart
		{ get; set; }

		public double VisibilityLevelEnd
		{ get; set; }

		public double MaxMapScale
		{ get; set; }

		public double InitOpacity
		{ get; set; }

		public bool InitIgnoreFadeOutOpacity
		{ get; set; }

		public LayerSettings()
		{
			VisibilityLevelEnd = double.PositiveInfinity;
		}

		/// <summary>
		/// True when a layer with these settings is shown at the given map scale.
		/// </summary>
		public bool IsVisibleAt(double mapScale)
		{
			return mapScale >= VisibilityLevelStart && mapScale < VisibilityLevelEnd;
		}

		/// <summary>
		/// The scale given to the layer's objects at the given map scale, so that above MaxMapScale
		/// they keep the size they have at MaxMapScale. For example MaxMapScale 0.93 at map scale
		/// 1.86 gives 0.5.
		/// </summary>
		public double ObjectScaleAt(double mapScale)
		{
			if (MaxMapScale > 0 && mapScale > MaxMapScale)
				return MaxMapScale / mapScale;

			return 1;
		}
	}
}
