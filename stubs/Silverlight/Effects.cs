// Stand-in for the Silverlight runtime: effects of System.Windows.Media.Effects; a ShaderEffect keeps the values pushed to each register.
using System;
using System.Collections.Generic;

namespace System.Windows.Media.Effects
{
	public abstract partial class Effect : DependencyObject
	{
	}

	public sealed partial class PixelShader : DependencyObject
	{
		public Uri UriSource { get; set; }
	}

	/// <summary>No GPU: the values pushed to the shader's constant registers are kept in
	/// ShaderConstants (stand-in only) so they can be read.</summary>
	public abstract partial class ShaderEffect : Effect
	{
		private readonly Dictionary<int, object> constants = new Dictionary<int, object>();

		public PixelShader PixelShader { get; protected set; }

		/// <summary>Stand-in only: last value pushed to each constant register (c0, c1, ...).</summary>
		public IReadOnlyDictionary<int, object> ShaderConstants { get { return constants; } }

		protected static DependencyProperty RegisterPixelShaderSamplerProperty(string dpName, Type ownerType, int samplerRegisterIndex)
		{
			return DependencyProperty.Register(dpName, typeof(Brush), ownerType, new PropertyMetadata(null));
		}

		protected static PropertyChangedCallback PixelShaderConstantCallback(int floatRegisterIndex)
		{
			return (d, e) => ((ShaderEffect)d).constants[floatRegisterIndex] = e.NewValue;
		}

		/// <summary>Pushes the property's current value to its register.</summary>
		protected void UpdateShaderValue(DependencyProperty dp)
		{
			if (dp.Metadata != null && dp.Metadata.PropertyChangedCallback != null)
			{
				object value = GetValue(dp);
				dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(dp, value, value));
			}
		}
	}
}
