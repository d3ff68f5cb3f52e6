using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Cyvavio.Shaders
{
	/// <summary>
	/// A WPF pixel-shader effect that tints its input by a color and loads TintShader.ps from the
	/// assembly's resources separately for each instance.
	/// </summary>
	public class TintShaderEffect : ShaderEffect
	{
		/// <summary>
		/// Binds the brush of the element the effect is applied to into sampler register s0.
		/// </summary>
		public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(TintShaderEffect), 0);

		/// <summary>
		/// Copied into constant register c0 each time it changes; the default is opaque white.
		/// </summary>
		public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register("TintColor", typeof(Color), typeof(TintShaderEffect),
			new PropertyMetadata(Color.FromArgb(255, 255, 255, 255), PixelShaderConstantCallback(0)));

		public Brush Input
		{
			get
			{
				return (Brush)GetValue(InputProperty);
			}
			set
			{
				SetValue(InputProperty, value);
			}
		}

		public Color TintColor
		{
			get
			{
				return (Color)GetValue(TintColorProperty);
			}
			set
			{
				SetValue(TintColorProperty, value);
			}
		}

		public TintShaderEffect()
		{
			PixelShader = new PixelShader { UriSource = new Uri("/Cyvavio;component/Shaders/TintShader.ps", UriKind.Relative) };

			// Pushes the current values, including the defaults, to the shader, because the change
			// callbacks fire only when a value is set.
			UpdateShaderValue(InputProperty);
			UpdateShaderValue(TintColorProperty);
		}
	}
}
