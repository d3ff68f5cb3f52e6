// Replacement for FluxJpeg.Core (outside JPEG library): an image held as one byte plane per colour channel,
// indexed raster[channel][x, y].

namespace FluxJpeg.Core
{
	public class Image
	{
		#region Fields

		private ColorModel colorModel;
		private byte[][,] raster;

		#endregion

		#region Ctor

		public Image(ColorModel colorModel, byte[][,] raster)
		{
			this.colorModel = colorModel;
			this.raster = raster;
		}

		#endregion

		#region Properties

		public int Width
		{
			get { return raster[0].GetLength(0); }
		}

		public int Height
		{
			get { return raster[0].GetLength(1); }
		}

		public byte[][,] Raster
		{
			get { return raster; }
		}

		#endregion

		#region Public

		/// <summary>
		/// Converts a gray raster to RGB: the gray plane is copied to red, green and blue.
		/// </summary>
		public Image ChangeColorSpace(ColorSpace colorSpace)
		{
			if (colorSpace == colorModel.colorspace)
				return this;

			int w = Width;
			int h = Height;
			byte[][,] result = new byte[ChannelCount(colorSpace)][,];
			for (int c = 0; c < result.Length; c++)
				result[c] = new byte[w, h];

			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					byte g = raster[0][x, y];
					result[0][x, y] = g;
					result[1][x, y] = g;
					result[2][x, y] = g;
				}
			}

			raster = result;
			colorModel.colorspace = colorSpace;
			return this;
		}

		#endregion

		#region Internal

		internal static int ChannelCount(ColorSpace colorSpace)
		{
			return colorSpace == ColorSpace.Gray ? 1 : 3;
		}

		#endregion
	}
}
