/*
 * Converts WriteableBitmap pixels to and from raw bytes and JPEG using the FluxJpeg library.
 * Pixels are packed ARGB ints, alpha in the top byte and blue in the lowest. Encoding splits them
 * into red, green and blue planes and drops alpha. Decoding rebuilds fully opaque pixels row by
 * row.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cyvavio
{
    public static class MyWriteableBitmapExtensions
    {
        public static byte[] ToByteArray(this WriteableBitmap bmp)
        {
            // Copies the raw int memory, four bytes per pixel in machine byte order; on a
            // little-endian machine each pixel gives blue, green, red, alpha.
            int[] p = bmp.Pixels;
            int len = p.Length * 4;
            byte[] result = new byte[len];
            Buffer.BlockCopy(p, 0, result, 0, len);
            return result;
        }

        public static void FromByteArray(this WriteableBitmap bmp, byte[] buffer)
        {
            // The buffer may not hold more than four bytes per pixel, otherwise BlockCopy throws
            // ArgumentException; a shorter buffer fills only the first pixels.
            Buffer.BlockCopy(buffer, 0, bmp.Pixels, 0, buffer.Length);
        }

        public static byte[] EncodeJpeg(this WriteableBitmap bmp, int quality = 100)
        {
            MemoryStream stream = new MemoryStream();
            bmp.EncodeJpeg(stream, quality);
            return stream.ToArray();
        }

        public static void EncodeJpeg(this WriteableBitmap bmp, Stream destinationStream, int quality = 100)
        {
            int width = bmp.PixelWidth;
            int height = bmp.PixelHeight;
            byte[][,] raster = new byte[3][,];
            raster[0] = new byte[width, height];
            raster[1] = new byte[width, height];
            raster[2] = new byte[width, height];

            int v;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Pixels are stored row by row, and the byte casts keep bits 16 to 23 for red,
                    // 8 to 15 for green and 0 to 7 for blue.
                    v = bmp.Pixels[width * y + x];
                    raster[0][x, y] = (byte)(v >> 16);
                    raster[1][x, y] = (byte)(v >> 8);
                    raster[2][x, y] = (byte)(v);
                }
            }


            FluxJpeg.Core.ColorModel cm = new FluxJpeg.Core.ColorModel { colorspace = FluxJpeg.Core.ColorSpace.RGB };
            FluxJpeg.Core.Image img = new FluxJpeg.Core.Image(cm, raster);
            FluxJpeg.Core.Encoder.JpegEncoder encoder = new FluxJpeg.Core.Encoder.JpegEncoder(img, quality, destinationStream);
            encoder.Encode();
        }

        public static WriteableBitmap DecodeJpeg(Stream sourceStream)
        {
            FluxJpeg.Core.Decoder.JpegDecoder decoder = new FluxJpeg.Core.Decoder.JpegDecoder(sourceStream);
            FluxJpeg.Core.DecodedJpeg decodedJpeg = decoder.Decode();
            FluxJpeg.Core.Image img = decodedJpeg.Image;
            img.ChangeColorSpace(FluxJpeg.Core.ColorSpace.RGB);

            int w = img.Width;
            int h = img.Height;
            WriteableBitmap imgOut = new WriteableBitmap(w, h);
            int[] pixels = imgOut.Pixels;
            byte[][,] raster = img.Raster;
            int j = 0;
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Alpha is set to 0xFF, so every decoded pixel is opaque.
                    pixels[j++] = (0xFF << 24) | (raster[0][x, y] << 16) | (raster[1][x, y] << 8) | raster[2][x, y];
                }
            }
            return imgOut;
        }

    }
}
