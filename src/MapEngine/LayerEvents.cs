using System;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// The mouse actions a layer passes on for its objects.
	/// </summary>
	public enum LayerMouseAction
	{
		Down, Up, Enter, Leave
	}

	/// <summary>
	/// Per-layer mouse handlers. The layer calls these for its objects (an object's copy reports
	/// as the object itself). Each one passes the object on to the map's subscriptions of its
	/// type (IMap.SubscribeMouseDown&lt;T&gt; and the rest); a subclass overrides them to add what its
	/// layer does and calls the base method to keep the subscriptions working.
	/// </summary>
	public class LayerEvents
	{
		/// <summary>
		/// The layer these handlers belong to; set when the layer is created.
		/// </summary>
		public ILayer Layer
		{ get; internal set; }

		public IMap Map
		{
			get { return Layer != null ? Layer.Map : null; }
		}

		#region Handlers

		public virtual void MouseLeftButtonDown(LayerObject obj)
		{
			dispatch(LayerMouseAction.Down, obj);
		}

		public virtual void MouseLeftButtonUp(LayerObject obj)
		{
			dispatch(LayerMouseAction.Up, obj);
		}

		public virtual void MouseEnter(LayerObject obj)
		{
			dispatch(LayerMouseAction.Enter, obj);
		}

		public virtual void MouseLeave(LayerObject obj)
		{
			dispatch(LayerMouseAction.Leave, obj);
		}

		#endregion

		private void dispatch(LayerMouseAction action, LayerObject obj)
		{
			MapBase map = Map as MapBase;

			if (map != null)
				map.DispatchMouse(action, obj);
		}
	}
}
