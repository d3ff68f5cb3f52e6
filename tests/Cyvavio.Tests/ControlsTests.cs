/*
 * Builds controls, converters, bitmap helpers and shader effects directly, without signing in, and
 * checks their output. Two helpers support the tests. Images walks the visual tree and collects
 * every Image. Gradient fills a bitmap with a colour that depends on pixel position, so copies and
 * JPEG encodings can be compared pixel by pixel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Cyvavio.Components;
using Cyvavio.Converters;
using Cyvavio.Shaders;
using Xunit;

namespace Cyvavio.Tests
{
	// Controls and media, each made as the app makes it.
	public class ControlsTests
	{
		/// <summary>
		/// Searches the visual tree depth first, adding each Image before recursing into it, so
		/// images come back in tree order; the captcha test relies on that order matching its
		/// characters.
		/// </summary>
		private static List<Image> Images(DependencyObject d)
		{
			List<Image> found = new List<Image>();
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(d); i++)
			{
				DependencyObject c = VisualTreeHelper.GetChild(d, i);
				if (c is Image)
					found.Add((Image)c);
				found.AddRange(Images(c));
			}
			return found;
		}

		/// <summary>
		/// Builds packed ARGB pixels row by row: alpha in the top byte, red = x*10, green = y*15,
		/// blue fixed at 128. For x = 2, y = 1 and alpha 0x80 the pixel is 0x80140F80. Red and
		/// green stay within a byte only while w &lt;= 26 and h &lt;= 18, which the 24 by 16
		/// bitmaps used here keep.
		/// </summary>
		private static WriteableBitmap Gradient(int w, int h, int alpha)
		{
			WriteableBitmap bmp = new WriteableBitmap(w, h);
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					bmp.Pixels[y * w + x] = (alpha << 24) | (x * 10 << 16) | (y * 15 << 8) | 128;
				}
			}
			return bmp;
		}

		[Fact]
		public void CaptchaShowsOneSizedImagePerCharacter()
		{
			// Generate with "XYZ" and length 5 draws five characters from that set, and each
			// character becomes one image whose source is ImagesSource formatted with that
			// character.
			CaptchaControl captcha = new CaptchaControl { ImagesSource = "img/{0}.png", ImageWidth = 30, ImageHeight = 40, ImageMargin = new Thickness(2, 0, 3, 0) };
			captcha.Generate("XYZ", 5);

			List<Image> images = Images(captcha);
			Assert.Equal(5, captcha.CaptchaValue.Length);
			Assert.All(captcha.CaptchaValue, c => Assert.Contains(c, "XYZ"));
			Assert.Equal(captcha.CaptchaValue.Select(c => "img/" + c + ".png"), images.Select(i => ((BitmapImage)i.Source).UriSource.OriginalString));
			Assert.All(images, i => Assert.Equal(new object[] { 30.0, 40.0, new Thickness(2, 0, 3, 0) }, new object[] { i.Width, i.Height, i.Margin }));
			// A fresh CaptchaControl with no properties set is expected to throw from Generate.
			Assert.Throws<ArgumentOutOfRangeException>(() => new CaptchaControl().Generate());
		}

		[Fact]
		public void CaptchaUsesItsCharsAndLengthAndRefusesBlankOrEmpty()
		{
			// A single character with length 2 leaves only one possible value, "QQ".
			CaptchaControl captcha = new CaptchaControl { ImagesSource = "{0}.png", Chars = "Q", Length = 2 };
			captcha.Generate();
			Assert.Equal("QQ", captcha.CaptchaValue);
			Assert.Equal(2, Images(captcha).Count);
			// Chars made only of whitespace, or a zero length, throw, and the earlier value "QQ"
			// is kept.
			Assert.Throws<ArgumentOutOfRangeException>(() => captcha.Generate("  ", 3));
			Assert.Throws<ArgumentOutOfRangeException>(() => captcha.Generate("AB", 0));
			Assert.Equal("QQ", captcha.CaptchaValue);
		}

		[Fact]
		public void ColorPickerCapsSwatchesOutlinesSelectedAndReportsOtherClicks()
		{
			List<Color> colors = Enumerable.Range(0, 6).Select(i => Color.FromArgb(255, (byte)(i * 40), 0, 0)).ToList();
			// With MaxColors 3 only the first three colours are shown. The selected colour,
			// colours[4], lies beyond that cap and is added as a fourth swatch with a white
			// outline.
			ColorPicker2 picker = new ColorPicker2 { MaxColors = 3, SelectedColor = colors[4] };
			picker.Colors = colors;
			List<Color> clicked = new List<Color>();
			picker.ColorClicked += c => clicked.Add(c);

			Rectangle[] boxes = picker.Children.Cast<Rectangle>().ToArray();
			Assert.Equal(new[] { colors[0], colors[1], colors[2], colors[4] }, boxes.Select(b => ((SolidColorBrush)b.Fill).Color));
			Assert.Equal(Colors.White, ((SolidColorBrush)boxes[3].Stroke).Color);
			Assert.All(boxes.Take(3), b => Assert.Null(b.Stroke));
			// Clicking an unselected swatch raises ColorClicked with its colour. Clicking the
			// selected swatch raises nothing, so only colours[1] is recorded.
			boxes[1].RaiseMouseLeftButtonDown(new Point(5, 5));
			boxes[3].RaiseMouseLeftButtonDown(new Point(5, 5));
			Assert.Equal(new[] { colors[1] }, clicked);
		}

		[Fact]
		public void AccordionsOpenToAutoSizeAndCloseToZero()
		{
			Accordion acc = new Accordion { Children = { new Border { Height = 50 } } };
			AccordionHorizontal hor = new AccordionHorizontal { Children = { new Border { Width = 50 } } };
			// Reads the height or width and the opacity of both accordions together for each state
			// check.
			Func<double[]> sizes = () => new[] { acc.Height, acc.Opacity, hor.Width, hor.Opacity };

			// A closed accordion has zero size and zero opacity. An open one gets NaN, which
			// leaves layout to size it to its content, and opacity 1.
			Assert.Equal(new double[] { 0, 0, 0, 0 }, sizes());
			acc.Expanded = true;
			hor.Expanded = true;
			Assert.Equal(new double[] { double.NaN, 1, double.NaN, 1 }, sizes());
			// ExpandCollapse toggles Expanded, and size and opacity follow the new state.
			acc.ExpandCollapse();
			hor.ExpandCollapse();
			Assert.Equal(new double[] { 0, 0, 0, 0 }, sizes());
			Assert.False(acc.Expanded || hor.Expanded);
			acc.ExpandCollapse();
			hor.ExpandCollapse();
			Assert.Equal(new double[] { double.NaN, 1, double.NaN, 1 }, sizes());
			Assert.True(acc.Expanded && hor.Expanded);
		}

		[Fact]
		public void ConvertersMapBoolsInvertedByAnyParameter()
		{
			BoolVisibilityConverter vis = new BoolVisibilityConverter();
			BoolInvertConverter inv = new BoolInvertConverter();
			BoolBrushConverter brush = new BoolBrushConverter();

			// Any non-null parameter inverts the mapping whatever its text: "false" and "x" both
			// flip it.
			Assert.Equal(new object[] { Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible },
				new[] { vis.Convert(true, null, null, null), vis.Convert(false, null, null, null), vis.Convert(true, null, "false", null), vis.Convert(false, null, "x", null) });
			Assert.Equal(new object[] { true, false, false, true },
				new[] { vis.ConvertBack(Visibility.Visible, null, null, null), vis.ConvertBack(Visibility.Collapsed, null, null, null), vis.ConvertBack(Visibility.Visible, null, "x", null), vis.ConvertBack(Visibility.Collapsed, null, "false", null) });
			Assert.Equal(new object[] { false, true, true }, new[] { inv.Convert(true, null, null, null), inv.Convert(false, null, null, null), inv.ConvertBack(false, null, null, null) });
			// On true, BoolBrushConverter parses the parameter as a hex colour, so "#FF8000" gives
			// 255,128,0. False or a missing parameter gives null.
			Assert.Equal(Color.FromArgb(255, 255, 128, 0), ((SolidColorBrush)brush.Convert(true, null, "#FF8000", null)).Color);
			Assert.Null(brush.Convert(false, null, "#FF8000", null));
			Assert.Null(brush.Convert(true, null, null, null));
		}

		[Fact]
		public void BitmapBytesRoundTripAndJpegKeepsSizeAndColours()
		{
			WriteableBitmap bmp = Gradient(24, 16, 0x80);
			// ToByteArray writes four bytes per pixel, so a 24 by 16 bitmap gives 1536 bytes, and
			// FromByteArray restores exactly the same pixels.
			byte[] bytes = bmp.ToByteArray();
			WriteableBitmap copy = new WriteableBitmap(24, 16);
			copy.FromByteArray(bytes);
			Assert.Equal(24 * 16 * 4, bytes.Length);
			Assert.Equal(bmp.Pixels, copy.Pixels);

			// The decoded JPEG is opaque even though the source alpha is 0x80, and each colour
			// channel may differ from the source by at most 8.
			WriteableBitmap jpeg = MyWriteableBitmapExtensions.DecodeJpeg(new MemoryStream(bmp.EncodeJpeg()));
			Assert.Equal(new[] { 24, 16 }, new[] { jpeg.PixelWidth, jpeg.PixelHeight });
			Assert.All(Enumerable.Range(0, 24 * 16), i =>
			{
				Assert.Equal(0xFF, (jpeg.Pixels[i] >> 24) & 0xFF);
				Assert.All(new[] { 0, 8, 16 }, s => Assert.InRange(((jpeg.Pixels[i] >> s) & 0xFF) - ((bmp.Pixels[i] >> s) & 0xFF), -8, 8));
			});
		}

		[Fact]
		public void ShortByteBufferKeepsTheRestAndJpegQualityCounts()
		{
			WriteableBitmap bmp = Gradient(24, 16, 0xFF);
			WriteableBitmap part = Gradient(24, 16, 0x10);
			// Eight bytes cover only the first two pixels, so the rest of part keeps its own
			// gradient with alpha 0x10.
			part.FromByteArray(bmp.ToByteArray().Take(8).ToArray());
			Assert.Equal(bmp.Pixels.Take(2), part.Pixels.Take(2));
			Assert.Equal(Gradient(24, 16, 0x10).Pixels.Skip(2), part.Pixels.Skip(2));
			// A buffer one pixel longer than the bitmap is rejected with ArgumentException.
			Assert.Throws<ArgumentException>(() => part.FromByteArray(new byte[24 * 16 * 4 + 4]));
			// Quality 10 must give a smaller JPEG than the default quality.
			Assert.True(bmp.EncodeJpeg(10).Length < bmp.EncodeJpeg().Length);
		}

		[Fact]
		public void ShaderEffectsPushPropertiesToTheirRegisters()
		{
			TintShaderEffect tint = new TintShaderEffect();
			ToneMappingEffect tone = new ToneMappingEffect();
			// Reads the tone-mapping effect's first seven shader registers. As the setters below
			// show, they hold, in order, Exposure, Defog, Gamma, FogColor, VignetteRadius,
			// VignetteCenter and BlueShift.
			Func<object[]> registers = () => Enumerable.Range(0, 7).Select(i => tone.ShaderConstants[i]).ToArray();

			// Each effect's pixel shader URI must name a resource the application can load.
			Assert.NotNull(Application.GetResourceStream(tint.PixelShader.UriSource));
			Assert.NotNull(Application.GetResourceStream(tone.PixelShader.UriSource));
			Assert.Equal(Colors.White, tint.ShaderConstants[0]);
			tint.TintColor = Color.FromArgb(255, 10, 20, 30);
			Assert.Equal(Color.FromArgb(255, 10, 20, 30), tint.ShaderConstants[0]);
			Assert.Equal(new object[] { 0.0, 0.09, 0.77, Color.FromArgb(255, 255, 255, 0), 0.0, new Point(0.5, 0.5), 1.0 }, registers());
			tone.Exposure = 1;
			tone.Defog = 2;
			tone.Gamma = 3;
			tone.FogColor = Colors.Red;
			tone.VignetteRadius = 4;
			tone.VignetteCenter = new Point(1, 2);
			tone.BlueShift = 5;
			Assert.Equal(new object[] { 1.0, 2.0, 3.0, Colors.Red, 4.0, new Point(1, 2), 5.0 }, registers());
		}
	}
}
