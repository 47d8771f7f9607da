// Stand-in for Emgu CV's Image<TColor, TDepth> and the colour types in Emgu.CV.Structure
// (Emgu CV 4.x is not served here). Only 8-bit depth (byte) is held; the pixel work is done here.
using System;
using Emgu.CV.Structure;

namespace Emgu.CV.Structure
{
    /// <summary>A colour space; Dimension is its number of channels.</summary>
    public interface IColor
    {
        int Dimension { get; }
    }

    public struct Bgr : IColor { public int Dimension { get { return 3; } } }

    public struct Gray : IColor { public int Dimension { get { return 1; } } }

    /// <summary>Hue, lightness, saturation; hue is stored halved (0-179) as OpenCV does for bytes.</summary>
    public struct Hls : IColor { public int Dimension { get { return 3; } } }
}

namespace Emgu.CV
{
    /// <summary>
    /// An image whose pixels are held in the TColor colour space, channels side by side.
    /// </summary>
    public class Image<TColor, TDepth>
        where TColor : struct, IColor
        where TDepth : new()
    {
        internal readonly int Width, Height;
        internal readonly byte[] Data;
        private readonly int channels = default(TColor).Dimension;

        internal Image(int width, int height, byte[] data)
        {
            Width = width;
            Height = height;
            Data = data;
        }

        /// <summary>One channel of the image as a grey image; setting it writes that channel back.</summary>
        public Image<Gray, TDepth> this[int channel]
        {
            get
            {
                byte[] plane = new byte[Width * Height];
                for (int i = 0; i < plane.Length; i++) plane[i] = Data[i * channels + channel];
                return new Image<Gray, TDepth>(Width, Height, plane);
            }
            set
            {
                for (int i = 0; i < Width * Height; i++) Data[i * channels + channel] = value.Data[i];
            }
        }

        /// <summary>
        /// Equalises the histogram of each channel in place: every value is mapped through the
        /// channel's cumulative histogram so the values spread over 0-255.
        /// </summary>
        public void _EqualizeHist()
        {
            int count = Width * Height;
            for (int c = 0; c < channels; c++)
            {
                int[] cumulative = new int[256];
                for (int i = 0; i < count; i++) cumulative[Data[i * channels + c]]++;
                for (int v = 1; v < 256; v++) cumulative[v] += cumulative[v - 1];
                int lowest = 0;
                while (cumulative[lowest] == 0) lowest++;
                int below = cumulative[lowest];
                // A channel with a single value has nothing to spread.
                if (below == count) continue;
                byte[] map = new byte[256];
                for (int v = 0; v < 256; v++)
                    map[v] = (byte)Math.Max(0, Math.Round((cumulative[v] - below) * 255.0 / (count - below)));
                for (int i = 0; i < count; i++) Data[i * channels + c] = map[Data[i * channels + c]];
            }
        }

        public Image<TOtherColor, TOtherDepth> Convert<TOtherColor, TOtherDepth>()
            where TOtherColor : struct, IColor
            where TOtherDepth : new()
        {
            byte[] bgr = ColorSpace.ToBgr(typeof(TColor), Data);
            return new Image<TOtherColor, TOtherDepth>(Width, Height, ColorSpace.FromBgr(typeof(TOtherColor), bgr));
        }

        /// <summary>A Mat with a copy of the pixels, channels unchanged.</summary>
        public Mat Mat
        {
            get { return new Mat(Width, Height, channels, (byte[])Data.Clone()); }
        }
    }

    /// <summary>Conversions between BGR bytes and the other colour spaces, per pixel.</summary>
    internal static class ColorSpace
    {
        internal static byte[] GrayToBgr(byte[] gray)
        {
            byte[] bgr = new byte[gray.Length * 3];
            for (int i = 0; i < gray.Length; i++) bgr[i * 3] = bgr[i * 3 + 1] = bgr[i * 3 + 2] = gray[i];
            return bgr;
        }

        internal static byte[] BgrToGray(byte[] bgr)
        {
            byte[] gray = new byte[bgr.Length / 3];
            for (int i = 0; i < gray.Length; i++)
                gray[i] = (byte)Math.Round(0.114 * bgr[i * 3] + 0.587 * bgr[i * 3 + 1] + 0.299 * bgr[i * 3 + 2]);
            return gray;
        }

        internal static byte[] FromBgr(Type color, byte[] bgr)
        {
            if (color == typeof(Bgr)) return (byte[])bgr.Clone();
            if (color == typeof(Gray)) return BgrToGray(bgr);
            if (color == typeof(Hls)) return BgrToHls(bgr);
            throw new NotSupportedException("Colour type " + color.Name + " is not supported.");
        }

        internal static byte[] ToBgr(Type color, byte[] data)
        {
            if (color == typeof(Bgr)) return (byte[])data.Clone();
            if (color == typeof(Gray)) return GrayToBgr(data);
            if (color == typeof(Hls)) return HlsToBgr(data);
            throw new NotSupportedException("Colour type " + color.Name + " is not supported.");
        }

        private static byte[] BgrToHls(byte[] bgr)
        {
            byte[] hls = new byte[bgr.Length];
            for (int i = 0; i < bgr.Length; i += 3)
            {
                double b = bgr[i] / 255.0, g = bgr[i + 1] / 255.0, r = bgr[i + 2] / 255.0;
                double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
                double l = (max + min) / 2, d = max - min, h = 0, s = 0;
                if (d > 0)
                {
                    s = l < 0.5 ? d / (max + min) : d / (2 - max - min);
                    if (max == r) h = 60 * (g - b) / d;
                    else if (max == g) h = 120 + 60 * (b - r) / d;
                    else h = 240 + 60 * (r - g) / d;
                    if (h < 0) h += 360;
                }
                hls[i] = (byte)(Math.Round(h / 2) % 180);
                hls[i + 1] = (byte)Math.Round(l * 255);
                hls[i + 2] = (byte)Math.Round(s * 255);
            }
            return hls;
        }

        private static byte[] HlsToBgr(byte[] hls)
        {
            byte[] bgr = new byte[hls.Length];
            for (int i = 0; i < hls.Length; i += 3)
            {
                double h = hls[i] * 2.0, l = hls[i + 1] / 255.0, s = hls[i + 2] / 255.0;
                double r = l, g = l, b = l;
                if (s > 0)
                {
                    double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
                    r = Hue(p, q, h + 120);
                    g = Hue(p, q, h);
                    b = Hue(p, q, h - 120);
                }
                bgr[i] = (byte)Math.Round(b * 255);
                bgr[i + 1] = (byte)Math.Round(g * 255);
                bgr[i + 2] = (byte)Math.Round(r * 255);
            }
            return bgr;
        }

        private static double Hue(double p, double q, double degrees)
        {
            degrees = (degrees % 360 + 360) % 360;
            if (degrees < 60) return p + (q - p) * degrees / 60;
            if (degrees < 180) return q;
            if (degrees < 240) return p + (q - p) * (240 - degrees) / 60;
            return p;
        }
    }
}
