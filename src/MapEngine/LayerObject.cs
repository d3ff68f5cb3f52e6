using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cyvavio.MapEngine
{
	/// <summary>
	/// Base of the objects shown on a map layer. An object made with isCopy false makes its copy
	/// with Clone() and keeps it in Copy: a map whose view wraps around shows the object on the
	/// first copy of the map and Copy on the second. The Both… members set a value on the object
	/// and on its copy. Positions are map coordinates: Canvas.Left/Top inside the layer, and
	/// Width/Height give the object's bounds for GetLayerObjectsUnderPoint.
	/// </summary>
	public abstract class LayerObject : UserControl
	{
		#region Fields

		private int id;
		private ScaleTransform mapScaleTransform;

		#endregion

		#region Properties

		/// <summary>
		/// The copy made by Clone(); null for a copy.
		/// </summary>
		public LayerObject Copy
		{ get; private set; }

		/// <summary>
		/// For a copy, the object it copies; for an object, the object itself.
		/// </summary>
		public LayerObject Original
		{ get; private set; }

		/// <summary>
		/// The layer that holds the object, or null.
		/// </summary>
		public ILayer Layer
		{ get; internal set; }

		/// <summary>
		/// The object's key in its layer.
		/// </summary>
		public int BothId
		{
			get { return id; }
			set
			{
				id = value;
				if (Copy != null)
					Copy.id = value;
			}
		}

		public bool BothVisible
		{
			get { return Visibility == Visibility.Visible; }
			set
			{
				Visibility = value ? Visibility.Visible : Visibility.Collapsed;
				if (Copy != null)
					Copy.Visibility = Visibility;
			}
		}

		/// <summary>
		/// Top-left corner in map coordinates (Canvas.Left/Top).
		/// </summary>
		public Point BothPosition
		{
			get { return new Point(Canvas.GetLeft(this), Canvas.GetTop(this)); }
			set
			{
				Canvas.SetLeft(this, value.X);
				Canvas.SetTop(this, value.Y);
				if (Copy != null)
				{
					Canvas.SetLeft(Copy, value.X);
					Canvas.SetTop(Copy, value.Y);
				}
			}
		}

		#endregion

		#region Initialization

		protected LayerObject(bool isCopy)
		{
			Original = this;

			if (!isCopy)
			{
				Copy = Clone();
				if (Copy != null)
					Copy.Original = this;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Makes the copy shown on the second copy of the map (made with isCopy true).
		/// </summary>
		public abstract LayerObject Clone();

		/// <summary>
		/// Bounds in map coordinates: Canvas.Left/Top and Width/Height (the content's size when
		/// the object has none).
		/// </summary>
		public Rect Bounds
		{
			get
			{
				double w = ActualWidth, h = ActualHeight;
				FrameworkElement content = Content as FrameworkElement;

				if (w == 0 && h == 0 && content != null)
				{
					w = content.ActualWidth;
					h = content.ActualHeight;
				}

				return new Rect(Canvas.GetLeft(this), Canvas.GetTop(this), w, h);
			}
		}

		/// <summary>
		/// Scales the object and its copy about their centres (the layer's MaxMapScale rule). An
		/// object that has a render transform of its own keeps it.
		/// </summary>
		internal void SetMapScale(double factor)
		{
			applyMapScale(factor);
			if (Copy != null)
				Copy.applyMapScale(factor);
		}

		private void applyMapScale(double factor)
		{
			if (RenderTransform != null && RenderTransform != mapScaleTransform)
				return;

			if (factor == 1)
			{
				RenderTransform = null;
				return;
			}

			if (mapScaleTransform == null)
				mapScaleTransform = new ScaleTransform();

			Rect bounds = Bounds;
			mapScaleTransform.CenterX = bounds.Width / 2;
			mapScaleTransform.CenterY = bounds.Height / 2;
			mapScaleTransform.ScaleX = mapScaleTransform.ScaleY = factor;
			RenderTransform = mapScaleTransform;
		}

		#endregion
	}
}
