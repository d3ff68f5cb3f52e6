/*
 * Generates a random captcha string from a set of allowed characters and shows it as a row of
 * images in lstImages, one per character. The dependency properties supply the defaults for the
 * parameterless Generate along with each image's URI pattern, size and margin. The generated text
 * is exposed through CaptchaValue.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cyvavio.Components
{
	public partial class CaptchaControl
	{
		public static readonly DependencyProperty ImagesSourceProperty = DependencyProperty.Register("ImagesSource", typeof(string), typeof(CaptchaControl), null);
		/// <summary>
		/// Image width and height default to 20. Length is registered without metadata, so it stays
		/// 0 until set and the parameterless Generate throws.
		/// </summary>
		public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(int), typeof(CaptchaControl), new PropertyMetadata(20));
		public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(int), typeof(CaptchaControl), new PropertyMetadata(20));
		public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(CaptchaControl), new PropertyMetadata(new Thickness()));
		public static readonly DependencyProperty CaptchaValueProperty = DependencyProperty.Register("CaptchaValue", typeof(string), typeof(CaptchaControl), null);
		public static readonly DependencyProperty CharsProperty = DependencyProperty.Register("Chars", typeof(string), typeof(CaptchaControl), null);
		public static readonly DependencyProperty LengthProperty = DependencyProperty.Register("Length", typeof(int), typeof(CaptchaControl), null);

		public string ImagesSource
		{
			get { return (string)GetValue(ImagesSourceProperty); }
			set { SetValue(ImagesSourceProperty, value); }
		}

		public int ImageWidth
		{
			get { return (int)GetValue(ImageWidthProperty); }
			set { SetValue(ImageWidthProperty, value); }
		}

		public int ImageHeight
		{
			get { return (int)GetValue(ImageHeightProperty); }
			set { SetValue(ImageHeightProperty, value); }
		}

		public Thickness ImageMargin
		{
			get { return (Thickness)GetValue(ImageMarginProperty); }
			set { SetValue(ImageMarginProperty, value); }
		}

		public string CaptchaValue
		{
			get { return (string)GetValue(CaptchaValueProperty); }
			set { SetValue(CaptchaValueProperty, value); }
		}

		public string Chars
		{
			get { return (string)GetValue(CharsProperty); }
			set { SetValue(CharsProperty, value); }
		}

		public int Length
		{
			get { return (int)GetValue(LengthProperty); }
			set { SetValue(LengthProperty, value); }
		}

		private Random random;

		public CaptchaControl()
		{
			InitializeComponent();
			// The seed is the millisecond part of the clock, a value from 0 to 999.
			random = new Random(DateTime.Now.Millisecond);
		}

		public void Generate()
		{
			Generate(Chars, Length);
		}

		public void Generate(string chars, int length)
		{
			// With valid input, Enumerable.Repeat yields chars length times and one random
			// character is taken from each copy. So chars "ABC" with length 4 can give "CABA", and
			// characters may repeat.
			if(!String.IsNullOrWhiteSpace(chars) && length > 0)
			{
				// build new captcha string

				CaptchaValue = new string(Enumerable.Repeat(chars, length).Select(s => s[random.Next(s.Length)]).ToArray());

				// Each character of CaptchaValue is put into the ImagesSource format string as
				// {0}. For example, pattern "img/{0}.png" and value "CA" give img/C.png and
				// img/A.png. Each tuple also carries ImageWidth, ImageHeight and ImageMargin, and
				// a null ImagesSource makes String.Format throw.
				lstImages.ItemsSource = CaptchaValue.Select(c => new Tuple<Uri, int, int, Thickness>(new Uri(String.Format(ImagesSource, c), UriKind.RelativeOrAbsolute), ImageWidth, ImageHeight, ImageMargin));
			}
			else
			{
				// Reached when chars is null, empty or only whitespace, or when length is 0 or
				// less.
				throw new ArgumentOutOfRangeException();
			}
		}
	}
}
