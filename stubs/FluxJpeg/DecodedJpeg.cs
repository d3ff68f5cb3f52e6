// Replacement for FluxJpeg.Core (outside JPEG library): the result of JpegDecoder.Decode().

namespace FluxJpeg.Core
{
	public class DecodedJpeg
	{
		public DecodedJpeg(Image image)
		{
			Image = image;
		}

		public Image Image { get; private set; }
	}
}
