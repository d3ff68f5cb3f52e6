// Replacement for FluxJpeg.Core (outside JPEG library): writes an Image as a baseline JPEG to a stream. The
// coding itself is done by the StbImageWriteSharp package (ImageWriter.WriteJpg).

using System.IO;
using StbImageWriteSharp;

namespace FluxJpeg.Core.Encoder
{
	public class JpegEncoder
	{
		#region Fields

		private Image image;
		private int quality;
		private Stream outStream;

		#endregion

		#region Ctor

		/// <summary>
		/// quality runs from 1 (smallest file) to 100 (best picture).
		/// </summary>
		public JpegEncoder(Image image, int quality, Stream outStream)
		{
			this.image = image;
			this.quality = quality;
			this.outStream = outStream;
		}

		#endregion

		#region Public

		public void Encode()
		{
			int w = image.Width;
			int h = image.Height;
			byte[][,] raster = image.Raster;

			// The writer takes the pixels interleaved, row by row.
			byte[] data = new byte[w * h * 3];
			int i = 0;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					for (int c = 0; c < 3; c++)
						data[i++] = raster[c][x, y];
				}
			}

			new ImageWriter().WriteJpg(data, w, h, ColorComponents.RedGreenBlue, outStream, quality);
		}

		#endregion
	}
}
