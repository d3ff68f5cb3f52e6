using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Cyvavio.Components
{
	/// <summary>
	/// A panel that shows after ShowDelay and hides after HideDelay, fading out over
	/// FadeOutDuration (all in milliseconds). Show(true) and Hide(true) wait for the delay;
	/// Show(false) and Hide(false) act at once. A Show cancels a pending hide and a Hide cancels
	/// a pending show, so a hover card stays open while the mouse goes back to it.
	/// </summary>
	public class FadingPanel : UIPanel
	{
		#region Fields

		private DispatcherTimer showTimer;
		private DispatcherTimer hideTimer;
		private Storyboard fadeOut;

		#endregion

		#region Properties

		/// <summary>
		/// When true, showing puts the panel above its siblings.
		/// </summary>
		public bool AutoBringToTop { get; set; }

		public int FadeOutDuration { get; set; }

		public int ShowDelay { get; set; }

		public int HideDelay { get; set; }

		#endregion

		#region Ctor

		public FadingPanel()
		{
			AutoBringToTop = true;

			showTimer = new DispatcherTimer();
			showTimer.Tick += showTimer_Tick;
			hideTimer = new DispatcherTimer();
			hideTimer.Tick += hideTimer_Tick;
		}

		#endregion

		#region Public

		public void Show(bool useDelay)
		{
			hideTimer.Stop();
			StopFade();

			if (IsShown)
			{
				// A pending hide or a fade is called off, and a panel collapsed directly shows
				// again.
				Visibility = Visibility.Visible;
				BringToTop();
			}
			else if (useDelay && ShowDelay > 0)
			{
				if (!showTimer.IsEnabled)
				{
					showTimer.Interval = TimeSpan.FromMilliseconds(ShowDelay);
					showTimer.Start();
				}
			}
			else
			{
				ShowNow();
			}
		}

		public void Hide(bool useDelay)
		{
			showTimer.Stop();
			if (!IsShown)
				return;

			if (useDelay && HideDelay > 0)
			{
				// Each call starts the delay again.
				hideTimer.Stop();
				hideTimer.Interval = TimeSpan.FromMilliseconds(HideDelay);
				hideTimer.Start();
			}
			else
			{
				FadeOut();
			}
		}

		#endregion

		#region Private

		private void ShowNow()
		{
			BringToTop();
			base.Show();
		}

		private void FadeOut()
		{
			hideTimer.Stop();
			if (FadeOutDuration > 0 && Visibility == Visibility.Visible)
			{
				DoubleAnimation animation = new DoubleAnimation();
				animation.To = 0;
				animation.Duration = new Duration(TimeSpan.FromMilliseconds(FadeOutDuration));
				Storyboard.SetTarget(animation, this);
				Storyboard.SetTargetProperty(animation, new PropertyPath("Opacity"));

				fadeOut = new Storyboard();
				fadeOut.Children.Add(animation);
				fadeOut.Completed += fadeOut_Completed;
				fadeOut.Begin();
			}
			else
			{
				HideNow();
			}
		}

		private void HideNow()
		{
			StopFade();
			base.Hide();
		}

		/// <summary>
		/// Stops a running fade and makes the panel opaque again for its next showing.
		/// </summary>
		private void StopFade()
		{
			if (fadeOut != null)
			{
				Storyboard storyboard = fadeOut;
				fadeOut = null;
				storyboard.Stop();
			}
			Opacity = 1;
		}

		private void BringToTop()
		{
			Panel parent = Parent as Panel;
			if (!AutoBringToTop || parent == null)
				return;

			int top = 0;
			foreach (UIElement child in parent.Children)
			{
				if (child != this)
					top = Math.Max(top, Canvas.GetZIndex(child));
			}
			Canvas.SetZIndex(this, top + 1);
		}

		#endregion

		#region Event handlers

		private void showTimer_Tick(object sender, EventArgs e)
		{
			showTimer.Stop();
			ShowNow();
		}

		private void hideTimer_Tick(object sender, EventArgs e)
		{
			FadeOut();
		}

		private void fadeOut_Completed(object sender, EventArgs e)
		{
			// A fade that was called off no longer hides the panel.
			if (sender == fadeOut)
				HideNow();
		}

		#endregion
	}
}
