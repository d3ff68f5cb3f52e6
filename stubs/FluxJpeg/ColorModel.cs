// Replacement for FluxJpeg.Core (outside JPEG library): the colour spaces an Image's raster can hold, and the
// colour model that names one of them.

namespace FluxJpeg.Core
{
	/// <summary>
	/// Colour spaces of a raster: Gray has one channel, RGB three (red, green, blue).
	/// </summary>
	public enum ColorSpace
	{
		Gray,
		RGB
	}

	/// <summary>
	/// Describes the raster given to an Image.
	/// </summary>
	public struct ColorModel
	{
		public ColorSpace colorspace;
	}
}
