/*
 * The horizontal counterpart of a vertical accordion: a Grid whose content is shown or hidden by
 * width and opacity, either at once through Expanded or animated over 0.2 s through
 * ExpandCollapse. After an expand, the completion handler returns the width to automatic sizing.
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
	public class AccordionHorizontal : Grid
	{
		private bool expanded;

		private Storyboard storyboard;
		private DoubleAnimation widthAnimation;
		private DoubleAnimation opacityAnimation;

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (expanded)
				{
					// A NaN width lets the grid size itself to its content.
					Width = Double.NaN;
					Opacity = 1;
					UpdateLayout();
				}
				else
				{
					Width = 0;
					Opacity = 0;
				}
			}
		}

		public AccordionHorizontal()
		{
			storyboard = new Storyboard();
			storyboard.Completed += storyboard_Completed;

			widthAnimation = new DoubleAnimation();
			Storyboard.SetTarget(widthAnimation, this);
			Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("(this.Width)"));
			storyboard.Children.Add(widthAnimation);

			opacityAnimation = new DoubleAnimation();
			Storyboard.SetTarget(opacityAnimation, this);
			Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("(this.Opacity)"));
			storyboard.Children.Add(opacityAnimation);

			// The grid starts collapsed, with zero width and full transparency.
			Expanded = false;
		}

		public void ExpandCollapse()
		{
			if (expanded)
			{
				// A collapse animates from the current rendered width, even when Width was NaN.
				widthAnimation.From = ActualWidth;
				widthAnimation.To = 0;
				opacityAnimation.From = 1;
				opacityAnimation.To = 0;
			}
			else
			{
				// The natural width is measured by auto-sizing and laying out first; Width is then
				// reset to 0 so the animation starts from nothing. For example, content 200 wide
				// animates from 0 to 200.
				Width = Double.NaN;
				UpdateLayout();

				widthAnimation.From = 0;
				widthAnimation.To = ActualWidth;
				opacityAnimation.From = 0;
				opacityAnimation.To = 1;
				Width = 0;
			}

			// The flag is flipped before the storyboard starts, so the completion handler tests
			// the new state.
			expanded = !expanded;

			widthAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
			opacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
			storyboard.Begin();
		}

		private void storyboard_Completed(object sender, EventArgs e)
		{
			// Only an expand ends with Width back at NaN; a collapse leaves it at 0.
			if (expanded)
			{
				Width = Double.NaN;
				UpdateLayout();
			}
		}
	}
}
