/*
 * A Grid that shows or hides its content vertically, either at once through Expanded or by
 * animating height and opacity together through ExpandCollapse. A single storyboard holds both
 * animations, and its completion handler puts the height back to automatic sizing after an expand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Cyvavio.Model;
using Cyvavio.Util;
using Cyvavio.Pages;

namespace Cyvavio.Components
{
	public class Accordion : Grid
	{
		private bool expanded;

		private Storyboard storyboard;
		private DoubleAnimation heightAnimation;
		private DoubleAnimation opacityAnimation;

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (expanded)
				{
					// A NaN height lets the grid size itself to its content.
					Height = Double.NaN;
					Opacity = 1;
					UpdateLayout();
				}
				else
				{
					Height = 0;
					Opacity = 0;
				}
			}
		}

		public Accordion()
		{
			storyboard = new Storyboard();
			storyboard.Completed += storyboard_Completed;

			heightAnimation = new DoubleAnimation();
			Storyboard.SetTarget(heightAnimation, this);
			Storyboard.SetTargetProperty(heightAnimation, new PropertyPath("(this.Height)"));
			storyboard.Children.Add(heightAnimation);

			opacityAnimation = new DoubleAnimation();
			Storyboard.SetTarget(opacityAnimation, this);
			Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("(this.Opacity)"));
			storyboard.Children.Add(opacityAnimation);

			// The grid starts collapsed, with zero height and full transparency.
			Expanded = false;
		}

		public void ExpandCollapse()
		{
			if (expanded)
			{
				// A collapse starts from the current rendered height, so it also works when Height
				// was NaN.
				heightAnimation.From = ActualHeight;
				heightAnimation.To = 0;
				opacityAnimation.From = 1;
				opacityAnimation.To = 0;
			}
			else
			{
				// To find the target height, the grid is briefly auto-sized and laid out,
				// ActualHeight is read, and Height is reset to 0 before the storyboard starts. For
				// example, content that measures 120 animates from 0 to 120 over 0.3 s.
				Height = Double.NaN;
				UpdateLayout();

				heightAnimation.From = 0;
				heightAnimation.To = ActualHeight;
				opacityAnimation.From = 0;
				opacityAnimation.To = 1;

				Height = 0;
			}

			// The flag flips before the animation runs, so storyboard_Completed and any next call
			// already see the new state.
			expanded = !expanded;

			heightAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));
			opacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));
			storyboard.Begin();
		}

		private void storyboard_Completed(object sender, EventArgs e)
		{
			// Only an expand puts the local Height back to NaN; a collapse leaves it at 0.
			if (expanded)
			{
				Height = Double.NaN;
				UpdateLayout();
			}
		}
	}
}
