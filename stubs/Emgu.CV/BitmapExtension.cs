// Stand-in for Emgu CV's BitmapExtension (assembly Emgu.CV.Bitmap in Emgu CV 4.x, which is not
// served here; kept in this assembly, same namespace): conversions between System.Drawing
// bitmaps and Mat or Image, copying the pixels.
using System.Drawing;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class BitmapExtension
    {
        /// <summary>A 24bpp bitmap of the Mat, or null when the Mat is empty.</summary>
        public static Bitmap ToBitmap(this Mat mat)
        {
            return mat.CreateBitmap();
        }

        public static Bitmap ToBitmap<TColor, TDepth>(this Image<TColor, TDepth> image)
            where TColor : struct, IColor
            where TDepth : new()
        {
            return new Mat(image.Width, image.Height, 3, ColorSpace.ToBgr(typeof(TColor), image.Data)).CreateBitmap();
        }

        public static Image<TColor, TDepth> ToImage<TColor, TDepth>(this Bitmap bitmap)
            where TColor : struct, IColor
            where TDepth : new()
        {
            return bitmap.ToMat().ToImage<TColor, TDepth>();
        }

        /// <summary>A three-channel BGR Mat of the bitmap.</summary>
        public static Mat ToMat(this Bitmap bitmap)
        {
            return Mat.FromBitmap(bitmap);
        }
    }
}
