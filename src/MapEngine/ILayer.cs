/*
 * Contract for a map layer: an int-keyed store of LayerObjects that raises events when objects are
 * added, removed or hovered. It controls its visibility through fade, hide and show together with
 * an opacity value, and holds a settable link back to its IMap.
 */
using System;

namespace Cyvavio.MapEngine
{
	public interface ILayer
	{
		event Action<LayerObject> LayerObjectAdded;
		event Action<LayerObject> LayerObjectMouseEnter;
		event Action<LayerObject> LayerObjectMouseLeave;
		event Action<LayerObject> LayerObjectRemoved;

		ReadOnlyDictionary<int, LayerObject> LayerObjects
		{ get;}

		void AddLayerObject(LayerObject obj);
		void RemoveLayerObject(int key);
		void RemoveAllLayerObjects();
		void CleanUp();
		
		void FadeIn();
		void FadeIn(bool forced);
		void FadeOut();
		void FadeOut(bool ignoreForced);
		void Hide();
		void Hide(bool forced);

		LayerEvents Events
		{
			get;
		}

		LayerSettings Settings
		{
			get;
		}

		bool Visible
		{ get; }

		double Opacity
		{ get;set; }

		bool IgnoreFadeOutOpacity
		{ get;set;}


		void Show();
		void Show(bool ignoreForced);

		IMap Map{ get;set;}
	}
}
