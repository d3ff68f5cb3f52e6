/*
 * Three value converters for WPF bindings. One maps a bool to Visibility, inverted by any non-null
 * parameter. One negates a bool in both directions. One turns true into a brush of the hex color
 * given as the parameter.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Cyvavio.Converters
{
	#region BoolVisibilityConverter

	public class BoolVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Any non-null ConverterParameter inverts, whatever its value; for example, parameter
		/// "false" still turns true into Collapsed. A value that is not a bool throws on the cast.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var result = (bool)value;

			if (parameter != null)
				result = !result;

			return result ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Hidden maps back like Collapsed, so only Visible and Collapsed round-trip exactly.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var result = (Visibility)value;
			var visible = result == Visibility.Visible;

			if (parameter != null)
				visible = !visible;

			return visible;
		}
	}

	#endregion

	#region BoolInvertConverter

	public class BoolInvertConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return !((bool)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return !((bool)value);
		}
	}

	#endregion

	#region BoolBrushConverter

	public class BoolBrushConverter : IValueConverter
	{
		/// <summary>
		/// True with a parameter yields a SolidColorBrush parsed by HexToColor. False, or no
		/// parameter, gives a null brush.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if ((bool)value && parameter != null)
			{
				return new SolidColorBrush(parameter.ToString().HexToColor());
			}

			return null;
		}

		/// <summary>
		/// One-way only; two-way bindings with this converter throw.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	#endregion

}
