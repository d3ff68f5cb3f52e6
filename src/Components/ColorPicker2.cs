/*
 * Draws a row of rounded color swatches from Colors, capped at MaxColors plus the SelectedColor if
 * it appears later in the list. Clicking any swatch but the selected one raises ColorClicked with
 * that swatch's color. Setting Colors redraws at once, while changes to SelectedColor or MaxColors
 * show only on the next Redraw.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using Cyvavio.Model;
using Cyvavio.Util;
using Cyvavio.Pages;

namespace Cyvavio.Components
{
	public class ColorPicker2 : WrapPanel
	{
		protected static ModelLocator model = ModelLocator.GetInstance();
		
		public delegate void ColorSelectedHandler(Color color);
		public event ColorSelectedHandler ColorClicked;

		public List<Color> Colors
		{
			get { return colors; }
			set
			{
				colors = value;
				Redraw();
			}
		}

		public Color? SelectedColor { get; set; }
		public Rectangle SelectedColorBox { get; private set; }
		public int MaxColors { get; set; }

		private List<Color> colors;
		
		public ColorPicker2()
		{
			MaxColors = 6;
			Orientation = Orientation.Horizontal;
		}

		public void Redraw()
		{
			Children.Clear();

			if(colors != null && colors.Count > 0)
			{
				int drawnCount = 0;
				foreach(Color c in colors)
				{
					// Once MaxColors swatches exist, later colors are skipped unless they equal
					// SelectedColor, and the selected swatch counts toward the cap. For example,
					// with 8 colors, MaxColors 6 and the 8th selected, swatches 1 to 6 and 8 are
					// drawn, seven in all.
					if (drawnCount >= MaxColors && !(SelectedColor != null && c == SelectedColor))
						continue;
					else
					{
						Rectangle colorBox = new Rectangle();
						colorBox.RadiusX = 3;
						colorBox.RadiusY = 3;
						colorBox.Margin = new Thickness(1);
						colorBox.Fill = new SolidColorBrush(c);
						colorBox.StrokeThickness = 2;
						colorBox.Width = 38;
						colorBox.Height = 22;
						colorBox.Cursor = Cursors.Hand;

						colorBox.MouseLeftButtonDown += colorBox_MouseLeftButtonDown;
						
						// The selected swatch gets a white outline and is stored in
						// SelectedColorBox; if its color appears twice, the last swatch drawn is
						// kept.
						if(SelectedColor != null && c == SelectedColor)
						{
							colorBox.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
							SelectedColorBox = colorBox;
						}
						else
						{
							colorBox.Stroke = null;
						}

						Children.Add(colorBox);
						
						drawnCount++;
					}
				}
			}
		}

		private void colorBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Rectangle r = sender as Rectangle;

			// A click on the selected swatch raises nothing; otherwise the color is read back from
			// the swatch's fill brush.
			if (r == SelectedColorBox) return;

			Color c = (r.Fill as SolidColorBrush).Color;
			
			if(ColorClicked != null)
				ColorClicked(c);
		}
	}
}
