// Stand-in for the Silverlight runtime: bitmaps of System.Windows.Media.Imaging (sizes read from PNG/JPEG/BMP headers; no decoding or rendering).
using System;
using System.IO;

namespace System.Windows.Media.Imaging
{
	public abstract partial class BitmapSource : ImageSource
	{
		public int PixelWidth { get; protected set; }
		public int PixelHeight { get; protected set; }

		/// <summary>Reads the image's size from its header; throws when the data is not a PNG, JPEG or BMP image.</summary>
		public virtual void SetSource(Stream streamSource)
		{
			MemoryStream ms = new MemoryStream();
			streamSource.CopyTo(ms);
			int w, h;
			if (!ReadSize(ms.ToArray(), out w, out h))
				throw new NotSupportedException("The image format is not recognised.");
			PixelWidth = w;
			PixelHeight = h;
		}

		private static int BE16(byte[] b, int i) { return (b[i] << 8) | b[i + 1]; }

		internal static bool ReadSize(byte[] b, out int w, out int h)
		{
			w = h = 0;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
			{
				w = (BE16(b, 16) << 16) | BE16(b, 18);
				h = (BE16(b, 20) << 16) | BE16(b, 22);
				return true;
			}
			if (b.Length >= 26 && b[0] == 'B' && b[1] == 'M')
			{
				w = BitConverter.ToInt32(b, 18);
				h = Math.Abs(BitConverter.ToInt32(b, 22));
				return true;
			}
			if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < b.Length)
				{
					if (b[i] != 0xFF)
						return false;
					byte marker = b[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = BE16(b, i + 5);
						w = BE16(b, i + 7);
						return true;
					}
					i += 2 + BE16(b, i + 2);
				}
			}
			return false;
		}
	}

	public sealed partial class BitmapImage : BitmapSource
	{
		public BitmapImage() { }
		public BitmapImage(Uri uriSource) { UriSource = uriSource; }

		/// <summary>Kept as given; the stand-in downloads nothing.</summary>
		public Uri UriSource { get; set; }

		public event EventHandler<RoutedEventArgs> ImageOpened;
		public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;

		/// <summary>Raises ImageOpened, or ImageFailed when the data is not an image.</summary>
		public override void SetSource(Stream streamSource)
		{
			try
			{
				base.SetSource(streamSource);
			}
			catch (NotSupportedException ex)
			{
				EventHandler<ExceptionRoutedEventArgs> failed = ImageFailed;
				if (failed != null)
					Application.Guard(() => failed(this, new ExceptionRoutedEventArgs(ex)));
				return;
			}
			EventHandler<RoutedEventArgs> opened = ImageOpened;
			if (opened != null)
				Application.Guard(() => opened(this, new RoutedEventArgs()));
		}
	}

	/// <summary>Holds Pixels (PixelWidth * PixelHeight ints, ARGB). Render leaves them as they are.</summary>
	public sealed partial class WriteableBitmap : BitmapSource
	{
		public WriteableBitmap(int pixelWidth, int pixelHeight)
		{
			PixelWidth = pixelWidth;
			PixelHeight = pixelHeight;
			Pixels = new int[pixelWidth * pixelHeight];
		}

		public int[] Pixels { get; private set; }

		/// <summary>Stand-in only: how often Render / Invalidate were called.</summary>
		public int RenderCount { get; private set; }
		public int InvalidateCount { get; private set; }

		public void Render(UIElement element, Transform transform)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			RenderCount++;
		}

		public void Invalidate() { InvalidateCount++; }

		public override void SetSource(Stream streamSource)
		{
			base.SetSource(streamSource);
			Pixels = new int[PixelWidth * PixelHeight];
		}
	}
}
