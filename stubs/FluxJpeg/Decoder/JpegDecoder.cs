// Replacement for FluxJpeg.Core (outside JPEG library): reads a JPEG from a stream into an Image. The decoding
// itself is done by the StbImageSharp package (ImageResult.FromStream).

using System.IO;
using StbImageSharp;

namespace FluxJpeg.Core.Decoder
{
	public class JpegDecoder
	{
		private Stream input;

		public JpegDecoder(Stream input)
		{
			this.input = input;
		}

		/// <summary>
		/// A gray file gives a Gray image (one plane), any other an RGB image (three planes).
		/// </summary>
		public DecodedJpeg Decode()
		{
			ImageResult result = ImageResult.FromStream(input, ColorComponents.Default);
			int w = result.Width;
			int h = result.Height;
			int stride = (int)result.Comp;
			ColorSpace colorSpace = stride <= 2 ? ColorSpace.Gray : ColorSpace.RGB;
			int channels = Image.ChannelCount(colorSpace);

			byte[][,] raster = new byte[channels][,];
			for (int c = 0; c < channels; c++)
				raster[c] = new byte[w, h];

			int i = 0;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					for (int c = 0; c < channels; c++)
						raster[c][x, y] = result.Data[i + c];
					i += stride;
				}
			}

			return new DecodedJpeg(new Image(new ColorModel { colorspace = colorSpace }, raster));
		}
	}
}
