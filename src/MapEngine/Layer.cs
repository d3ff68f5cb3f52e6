using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// The ILayer that IMap.AddLayer creates. It keeps its objects by BothId, puts each object on
	/// the map's first copy and its Copy on the second (on a map that wraps around), and shows or
	/// hides itself as the map's scale enters or leaves the range its LayerSettings give.
	/// While the layer is forced (FadeIn(true), Hide(true)) only the bool overloads change it.
	/// </summary>
	public class Layer : ILayer
	{
		private static readonly TimeSpan FadeDuration = TimeSpan.FromMilliseconds(300);

		#region Fields

		private readonly Dictionary<int, LayerObject> layerObjects = new Dictionary<int, LayerObject>();
		private readonly ReadOnlyDictionary<int, LayerObject> readOnlyLayerObjects;

		private IMap map;
		private Canvas[] containers = new Canvas[0];
		private bool visible;
		private bool forced;
		private double opacity;
		private double objectScale = 1;
		private Storyboard fadeStoryboard;

		#endregion

		#region Events

		public event Action<LayerObject> LayerObjectAdded;
		public event Action<LayerObject> LayerObjectMouseEnter;
		public event Action<LayerObject> LayerObjectMouseLeave;
		public event Action<LayerObject> LayerObjectRemoved;

		#endregion

		#region Properties

		public ReadOnlyDictionary<int, LayerObject> LayerObjects
		{
			get { return readOnlyLayerObjects; }
		}

		public LayerEvents Events
		{ get; private set; }

		public LayerSettings Settings
		{ get; private set; }

		/// <summary>
		/// True while the layer is shown (or fading in).
		/// </summary>
		public bool Visible
		{
			get { return visible; }
		}

		public double Opacity
		{
			get { return opacity; }
			set
			{
				stopFade();
				setOpacity(value);
			}
		}

		/// <summary>
		/// When true, fading out hides the layer at once and leaves its opacity as it is, instead of
		/// taking the opacity down to 0 first.
		/// </summary>
		public bool IgnoreFadeOutOpacity
		{ get; set; }

		/// <summary>
		/// Attaching to a map puts the layer's objects on it (above the layers added before);
		/// setting null takes them off.
		/// </summary>
		public IMap Map
		{
			get { return map; }
			set
			{
				if (map == value)
					return;

				detach();
				map = value;
				attach();
			}
		}

		#endregion

		#region Initialization

		public Layer(LayerSettings settings = null, LayerEvents events = null)
		{
			readOnlyLayerObjects = new ReadOnlyDictionary<int, LayerObject>(layerObjects);

			Settings = settings ?? new LayerSettings();
			Events = events ?? new LayerEvents();
			Events.Layer = this;

			opacity = Settings.InitOpacity;
			visible = opacity > 0;
			IgnoreFadeOutOpacity = Settings.InitIgnoreFadeOutOpacity;
		}

		#endregion

		#region Objects

		/// <summary>
		/// Adds the object under its BothId; an object already under that key is removed first, and
		/// so is the object from a layer that held it before.
		/// </summary>
		public void AddLayerObject(LayerObject obj)
		{
			if (obj.Layer != null && obj.Layer != this)
				obj.Layer.RemoveLayerObject(obj.BothId);

			if (layerObjects.ContainsKey(obj.BothId))
				RemoveLayerObject(obj.BothId);

			layerObjects.Add(obj.BothId, obj);
			obj.Layer = this;
			place(obj);
			subscribe(obj);
			if (obj.Copy != null)
				subscribe(obj.Copy);
			obj.SetMapScale(objectScale);

			if (LayerObjectAdded != null)
				LayerObjectAdded(obj);
		}

		public void RemoveLayerObject(int key)
		{
			LayerObject obj;

			if (!layerObjects.TryGetValue(key, out obj))
				return;

			layerObjects.Remove(key);
			unplace(obj);
			unsubscribe(obj);
			if (obj.Copy != null)
				unsubscribe(obj.Copy);
			obj.Layer = null;

			MapBase mapBase = map as MapBase;
			if (mapBase != null)
				mapBase.ForgetObject(obj);

			if (LayerObjectRemoved != null)
				LayerObjectRemoved(obj);
		}

		public void RemoveAllLayerObjects()
		{
			foreach (int key in layerObjects.Keys.ToList())
				RemoveLayerObject(key);
		}

		/// <summary>
		/// Removes every object, stops a running fade and drops the layer's own event handlers.
		/// </summary>
		public void CleanUp()
		{
			RemoveAllLayerObjects();
			stopFade();

			LayerObjectAdded = null;
			LayerObjectRemoved = null;
			LayerObjectMouseEnter = null;
			LayerObjectMouseLeave = null;
		}

		#endregion

		#region Showing and hiding

		public void FadeIn()
		{
			if (!forced)
				fadeIn();
		}

		/// <summary>
		/// Fades in and sets the forced state: true keeps the scale from hiding the layer.
		/// </summary>
		public void FadeIn(bool forced)
		{
			this.forced = forced;
			fadeIn();
		}

		public void FadeOut()
		{
			if (!forced)
				fadeOut();
		}

		public void FadeOut(bool ignoreForced)
		{
			if (!forced || ignoreForced)
				fadeOut();
		}

		public void Show()
		{
			if (!forced)
				show();
		}

		public void Show(bool ignoreForced)
		{
			if (!forced || ignoreForced)
				show();
		}

		public void Hide()
		{
			if (!forced)
				hide();
		}

		/// <summary>
		/// Hides at once and sets the forced state: true keeps the scale from showing the layer.
		/// </summary>
		public void Hide(bool forced)
		{
			this.forced = forced;
			hide();
		}

		/// <summary>
		/// Called by the map when its scale changes: fades the layer in or out as its settings say
		/// and gives its objects their MaxMapScale size.
		/// </summary>
		internal void ApplyMapScale(double mapScale)
		{
			if (Settings.IsVisibleAt(mapScale))
				FadeIn();
			else
				FadeOut();

			double factor = Settings.ObjectScaleAt(mapScale);
			if (factor != objectScale)
			{
				objectScale = factor;
				foreach (LayerObject obj in layerObjects.Values)
					obj.SetMapScale(factor);
			}
		}

		private void fadeIn()
		{
			if (visible && fadeStoryboard == null && opacity == 1)
				return;

			visible = true;
			setVisibility(Visibility.Visible);
			fade(1);
		}

		private void fadeOut()
		{
			if (!visible && fadeStoryboard == null)
				return;

			visible = false;

			if (IgnoreFadeOutOpacity)
			{
				stopFade();
				setVisibility(Visibility.Collapsed);
			}
			else
				fade(0);
		}

		private void show()
		{
			stopFade();
			visible = true;
			setOpacity(1);
			setVisibility(Visibility.Visible);
		}

		private void hide()
		{
			stopFade();
			visible = false;
			setVisibility(Visibility.Collapsed);
		}

		/// <summary>
		/// Animates the opacity of the layer's containers to the given value; when it ends the
		/// layer keeps that opacity and, if it has faded out, is collapsed.
		/// </summary>
		private void fade(double to)
		{
			stopFade();

			if (containers.Length == 0)
			{
				fadeCompleted(to);
				return;
			}

			Storyboard storyboard = new Storyboard();
			foreach (Canvas container in containers)
			{
				DoubleAnimation animation = new DoubleAnimation() { From = opacity, To = to, Duration = new Duration(FadeDuration) };
				Storyboard.SetTarget(animation, container);
				Storyboard.SetTargetProperty(animation, new PropertyPath("Opacity"));
				storyboard.Children.Add(animation);
			}

			storyboard.Completed += (s, e) =>
			{
				if (fadeStoryboard != storyboard)
					return;

				fadeStoryboard = null;
				storyboard.Stop();
				fadeCompleted(to);
			};

			fadeStoryboard = storyboard;
			storyboard.Begin();
		}

		private void fadeCompleted(double to)
		{
			setOpacity(to);
			if (!visible)
				setVisibility(Visibility.Collapsed);
		}

		private void stopFade()
		{
			if (fadeStoryboard == null)
				return;

			Storyboard storyboard = fadeStoryboard;
			fadeStoryboard = null;
			storyboard.Stop();
			setOpacity(opacity);
		}

		private void setOpacity(double value)
		{
			opacity = value;
			foreach (Canvas container in containers)
				container.Opacity = value;
		}

		private void setVisibility(Visibility visibility)
		{
			foreach (Canvas container in containers)
				container.Visibility = visibility;
		}

		#endregion

		#region Map containers

		private void attach()
		{
			MapBase mapBase = map as MapBase;

			if (mapBase == null)
				return;

			containers = mapBase.AddLayerContainers(this);
			setOpacity(opacity);
			setVisibility(visible ? Visibility.Visible : Visibility.Collapsed);

			foreach (LayerObject obj in layerObjects.Values)
				place(obj);

			ApplyMapScale(mapBase.Scale);
		}

		private void detach()
		{
			stopFade();

			foreach (LayerObject obj in layerObjects.Values)
				unplace(obj);

			MapBase mapBase = map as MapBase;
			if (mapBase != null)
				mapBase.RemoveLayerContainers(this);

			containers = new Canvas[0];
		}

		private void place(LayerObject obj)
		{
			if (containers.Length > 0)
				containers[0].Children.Add(obj);
			if (containers.Length > 1 && obj.Copy != null)
				containers[1].Children.Add(obj.Copy);
		}

		private void unplace(LayerObject obj)
		{
			foreach (Canvas container in containers)
			{
				container.Children.Remove(obj);
				if (obj.Copy != null)
					container.Children.Remove(obj.Copy);
			}
		}

		#endregion

		#region Mouse

		private void subscribe(LayerObject obj)
		{
			obj.MouseLeftButtonDown += obj_MouseLeftButtonDown;
			obj.MouseLeftButtonUp += obj_MouseLeftButtonUp;
			obj.MouseEnter += obj_MouseEnter;
			obj.MouseLeave += obj_MouseLeave;
		}

		private void unsubscribe(LayerObject obj)
		{
			obj.MouseLeftButtonDown -= obj_MouseLeftButtonDown;
			obj.MouseLeftButtonUp -= obj_MouseLeftButtonUp;
			obj.MouseEnter -= obj_MouseEnter;
			obj.MouseLeave -= obj_MouseLeave;
		}

		private void obj_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			RaiseObjectMouse(LayerMouseAction.Down, (LayerObject)sender);
		}

		private void obj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			RaiseObjectMouse(LayerMouseAction.Up, (LayerObject)sender);
		}

		private void obj_MouseEnter(object sender, MouseEventArgs e)
		{
			RaiseObjectMouse(LayerMouseAction.Enter, (LayerObject)sender);
		}

		private void obj_MouseLeave(object sender, MouseEventArgs e)
		{
			RaiseObjectMouse(LayerMouseAction.Leave, (LayerObject)sender);
		}

		/// <summary>
		/// Passes a mouse action on one of the layer's objects (or its copy) to the layer's events
		/// and handlers, always with the object itself.
		/// </summary>
		internal void RaiseObjectMouse(LayerMouseAction action, LayerObject obj)
		{
			obj = obj.Original;

			switch (action)
			{
				case LayerMouseAction.Down:
					Events.MouseLeftButtonDown(obj);
					break;
				case LayerMouseAction.Up:
					Events.MouseLeftButtonUp(obj);
					break;
				case LayerMouseAction.Enter:
					if (LayerObjectMouseEnter != null)
						LayerObjectMouseEnter(obj);
					Events.MouseEnter(obj);
					break;
				case LayerMouseAction.Leave:
					if (LayerObjectMouseLeave != null)
						LayerObjectMouseLeave(obj);
					Events.MouseLeave(obj);
					break;
			}
		}

		#endregion
	}
}
