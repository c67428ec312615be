using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Makes a cursor from a bitmap without Win32: the bitmap is written as a cursor (.cur) file in
    /// memory, which Cursor reads. Pixels with alpha 0 stay transparent.
    /// </summary>
    public static class CustomCursor
    {
        /// <summary>
        /// A cursor showing aBitmap (at most 256 x 256 pixels, larger is clipped) with its hot spot
        /// at aHotX, aHotY. The bitmap may be disposed afterwards.
        /// </summary>
        public static Cursor CreateCursor(Bitmap aBitmap, int aHotX, int aHotY)
        {
            int width = Math.Min(aBitmap.Width, 256);
            int height = Math.Min(aBitmap.Height, 256);
            int maskStride = ((width + 31) / 32) * 4;
            int imageSize = 40 + width * height * 4 + maskStride * height;

            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // File header: reserved, type 2 (cursor), one image.
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            // Directory entry; 0 stands for 256.
            writer.Write((byte)(width % 256));
            writer.Write((byte)(height % 256));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)aHotX);
            writer.Write((short)aHotY);
            writer.Write(imageSize);
            writer.Write(22);
            // BITMAPINFOHEADER: the height counts the colour rows and the mask rows.
            writer.Write(40);
            writer.Write(width);
            writer.Write(height * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(width * height * 4 + maskStride * height);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            // Colour rows, bottom up, BGRA.
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = aBitmap.GetPixel(x, y);
                    writer.Write(c.B);
                    writer.Write(c.G);
                    writer.Write(c.R);
                    writer.Write(c.A);
                }
            }
            // Mask rows, bottom up: a set bit is a transparent pixel.
            for (int y = height - 1; y >= 0; y--)
            {
                byte[] row = new byte[maskStride];
                for (int x = 0; x < width; x++)
                {
                    if (aBitmap.GetPixel(x, y).A == 0)
                    {
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                writer.Write(row);
            }
            writer.Flush();
            stream.Position = 0;
            return new Cursor(stream);
        }
    }
}
