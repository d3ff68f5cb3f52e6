using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Cyvavio.Shaders
{
   /// <summary>
   /// A WPF pixel-shader effect that applies tone mapping with exposure, defog, gamma, fog color,
   /// vignette and blue-shift settings. Each setting is tied to its own shader constant register,
   /// c0 through c6, and the input goes to sampler s0. All instances share one PixelShader that is
   /// loaded once in the static constructor. Each instance constructor pushes every value, so the
   /// defaults reach the shader before any setting changes.
   /// </summary>
   public class ToneMappingEffect : ShaderEffect
   {
      /// <summary>
      /// Sampler s0 receives the brush of the element the effect is applied to.
      /// </summary>
      public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ToneMappingEffect), 0);

      /// <summary>
      /// Registers c0 to c6 follow the declaration order here; the shader must read each value from
      /// the same index, or a value lands in the wrong parameter.
      /// </summary>
      public static readonly DependencyProperty ExposureProperty = DependencyProperty.Register("Exposure", typeof(double), typeof(ToneMappingEffect),
         new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

      public static readonly DependencyProperty DefogProperty = DependencyProperty.Register("Defog", typeof(double), typeof(ToneMappingEffect),
         new PropertyMetadata(0.09, PixelShaderConstantCallback(1)));

      public static readonly DependencyProperty GammaProperty = DependencyProperty.Register("Gamma", typeof(double), typeof(ToneMappingEffect),
         new PropertyMetadata(0.77, PixelShaderConstantCallback(2)));

      /// <summary>
      /// A Color reaches the shader as a four-component value; this default has full alpha, full
      /// red and green, and zero blue.
      /// </summary>
      public static readonly DependencyProperty FogColorProperty = DependencyProperty.Register("FogColor", typeof(Color), typeof(ToneMappingEffect),
         new PropertyMetadata(Color.FromArgb(255, 255, 255, 0), PixelShaderConstantCallback(3)));

      public static readonly DependencyProperty VignetteRadiusProperty = DependencyProperty.Register("VignetteRadius", typeof(double), typeof(ToneMappingEffect),
         new PropertyMetadata(0.0, PixelShaderConstantCallback(4)));

      /// <summary>
      /// A Point fills two components of register c5; the default is 0.5, 0.5.
      /// </summary>
      public static readonly DependencyProperty VignetteCenterProperty = DependencyProperty.Register("VignetteCenter", typeof(Point), typeof(ToneMappingEffect),
         new PropertyMetadata(new Point(0.5, 0.5), PixelShaderConstantCallback(5)));

      public static readonly DependencyProperty BlueShiftProperty = DependencyProperty.Register("BlueShift", typeof(double), typeof(ToneMappingEffect),
         new PropertyMetadata(1.0, PixelShaderConstantCallback(6)));

      /// <summary>
      /// Static, so a single PixelShader object is shared by every instance and the .ps file is not
      /// loaded again for each effect.
      /// </summary>
      static PixelShader pixelShader;

      static ToneMappingEffect()
      {
         pixelShader = new PixelShader();
         pixelShader.UriSource = new Uri("/Cyvavio;component/Shaders/ToneMapping.ps", UriKind.Relative);
      }

      public ToneMappingEffect()
      {
         // Assigns the shared shader; unlike TintShaderEffect, no new PixelShader is created here.
         PixelShader = pixelShader;

         // Without these calls the registers would not receive the defaults, such as Gamma 0.77
         // and BlueShift 1.0, until a property is set.
         UpdateShaderValue(InputProperty);
         UpdateShaderValue(ExposureProperty);
         UpdateShaderValue(DefogProperty);
         UpdateShaderValue(GammaProperty);
         UpdateShaderValue(FogColorProperty);
         UpdateShaderValue(VignetteRadiusProperty);
         UpdateShaderValue(VignetteCenterProperty);
         UpdateShaderValue(BlueShiftProperty);
      }

      /// <summary>
      /// Browsable(false) hides Input from designer property grids, while the other settings stay
      /// visible.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public Brush Input
      {
         get { return (Brush)GetValue(InputProperty); }
         set { SetValue(InputProperty, value); }
      }

      public double Exposure
      {
         get { return (double)GetValue(ExposureProperty); }
         set { SetValue(ExposureProperty, value); }
      }

      public double Defog
      {
         get { return (double)GetValue(DefogProperty); }
         set { SetValue(DefogProperty, value); }
      }

      public double Gamma
      {
         get { return (double)GetValue(GammaProperty); }
         set { SetValue(GammaProperty, value); }
      }

      public Color FogColor
      {
         get { return (Color)GetValue(FogColorProperty); }
         set { SetValue(FogColorProperty, value); }
      }

      public double VignetteRadius
      {
         get { return (double)GetValue(VignetteRadiusProperty); }
         set { SetValue(VignetteRadiusProperty, value); }
      }

      public Point VignetteCenter
      {
         get { return (Point)GetValue(VignetteCenterProperty); }
         set { SetValue(VignetteCenterProperty, value); }
      }

      public double BlueShift
      {
         get { return (double)GetValue(BlueShiftProperty); }
         set { SetValue(BlueShiftProperty, value); }
      }
   }
}
