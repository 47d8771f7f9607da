// Stand-in for Emgu CV's CvInvoke (Emgu CV 4.x is not served here): the image operations the
// program calls, done on the Mat's managed pixels. Source and destination may be the same Mat.
// Imdecode decodes only the formats System.Drawing reads (not WebP, which OpenCV also reads).
using System;
using System.Drawing;
using Emgu.CV.CvEnum;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        /// <summary>
        /// Decodes encoded image bytes into dst as three BGR channels; like imdecode, bytes that
        /// cannot be decoded leave dst empty rather than throw.
        /// </summary>
        public static void Imdecode(byte[] buf, ImreadModes loadType, Mat dst)
        {
            try
            {
                using (Bitmap bitmap = new Bitmap(new System.IO.MemoryStream(buf)))
                    dst.Assign(Mat.FromBitmap(bitmap));
            }
            catch (ArgumentException) { dst.Assign(new Mat()); }
        }

        /// <summary>Mirrors src left to right (the only flip the program asks for).</summary>
        public static void Flip(Mat src, Mat dst, FlipType flipType)
        {
            int channels = src.NumberOfChannels, width = src.Width;
            byte[] data = new byte[src.Data.Length];
            for (int y = 0; y < src.Height; y++)
                for (int x = 0; x < width; x++)
                    Buffer.BlockCopy(src.Data, ((y * width) + x) * channels, data, ((y * width) + width - 1 - x) * channels, channels);
            dst.Assign(new Mat(width, src.Height, channels, data));
        }

        /// <summary>
        /// Bgr2Gray weighs B, G, R by 0.114, 0.587, 0.299; Gray2Bgr copies the grey into all three.
        /// A source with the wrong number of channels throws.
        /// </summary>
        public static void CvtColor(Mat src, Mat dst, ColorConversion code, int dstCn = 0)
        {
            if (code == ColorConversion.Gray2Bgr)
            {
                if (src.NumberOfChannels != 1) throw new ArgumentException("Gray2Bgr needs a one-channel image.", "src");
                dst.Assign(new Mat(src.Width, src.Height, 3, ColorSpace.GrayToBgr(src.Data)));
                return;
            }
            if (src.NumberOfChannels != 3) throw new ArgumentException("Bgr2Gray needs a three-channel image.", "src");
            dst.Assign(new Mat(src.Width, src.Height, 1, ColorSpace.BgrToGray(src.Data)));
        }

        /// <summary>
        /// Separable Gaussian blur. A sigma of 0 or less is taken from the kernel size as OpenCV
        /// does; sigmaY 0 means sigmaX. Both border types reflect without repeating the edge.
        /// </summary>
        public static void GaussianBlur(Mat src, Mat dst, Size ksize, double sigmaX, double sigmaY = 0, BorderType borderType = BorderType.Reflect101)
        {
            if (sigmaY <= 0) sigmaY = sigmaX;
            double[] kernelX = Kernel(ksize.Width, sigmaX), kernelY = Kernel(ksize.Height, sigmaY);
            int width = src.Width, height = src.Height, channels = src.NumberOfChannels;
            double[] rows = new double[src.Data.Length];
            byte[] data = new byte[src.Data.Length];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    for (int c = 0; c < channels; c++)
                    {
                        double sum = 0;
                        for (int k = 0; k < kernelX.Length; k++)
                            sum += kernelX[k] * src.Data[(y * width + Reflect(x + k - kernelX.Length / 2, width)) * channels + c];
                        rows[(y * width + x) * channels + c] = sum;
                    }
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    for (int c = 0; c < channels; c++)
                    {
                        double sum = 0;
                        for (int k = 0; k < kernelY.Length; k++)
                            sum += kernelY[k] * rows[(Reflect(y + k - kernelY.Length / 2, height) * width + x) * channels + c];
                        data[(y * width + x) * channels + c] = ToByte(sum);
                    }
            dst.Assign(new Mat(width, height, channels, data));
        }

        /// <summary>
        /// Brings out detail with an unsharp mask rather than OpenCV's edge-preserving filter:
        /// the difference between the image and its Gaussian blur (sigma sigmaS / 2) is added
        /// once more. sigmaR, the edge range of the real filter, has no part in it.
        /// </summary>
        public static void DetailEnhance(Mat src, Mat dst, float sigmaS = 10, float sigmaR = 0.15f)
        {
            double sigma = Math.Max(0.5, sigmaS / 2.0);
            int size = 2 * (int)Math.Ceiling(2 * sigma) + 1;
            Mat blurred = new Mat();
            GaussianBlur(src, blurred, new Size(size, size), sigma);
            byte[] data = new byte[src.Data.Length];
            for (int i = 0; i < data.Length; i++) data[i] = ToByte(2.0 * src.Data[i] - blurred.Data[i]);
            dst.Assign(new Mat(src.Width, src.Height, src.NumberOfChannels, data));
        }

        /// <summary>
        /// Maps grey values (a BGR source is made grey first) to the Jet scale, dark blue through
        /// cyan, yellow and red; the result has three channels.
        /// </summary>
        public static void ApplyColorMap(Mat src, Mat dst, ColorMapType colorMapType)
        {
            byte[] gray = src.NumberOfChannels == 1 ? src.Data : ColorSpace.BgrToGray(src.Data);
            byte[] data = new byte[gray.Length * 3];
            for (int i = 0; i < gray.Length; i++)
            {
                double v = gray[i] / 255.0;
                data[i * 3] = ToByte(255 * (1.5 - Math.Abs(4 * v - 1)));
                data[i * 3 + 1] = ToByte(255 * (1.5 - Math.Abs(4 * v - 2)));
                data[i * 3 + 2] = ToByte(255 * (1.5 - Math.Abs(4 * v - 3)));
            }
            dst.Assign(new Mat(src.Width, src.Height, 3, data));
        }

        private static double[] Kernel(int size, double sigma)
        {
            if (sigma <= 0) sigma = 0.3 * ((size - 1) * 0.5 - 1) + 0.8;
            double[] kernel = new double[size];
            double sum = 0;
            for (int i = 0; i < size; i++)
            {
                double d = i - (size - 1) / 2.0;
                sum += kernel[i] = Math.Exp(-d * d / (2 * sigma * sigma));
            }
            for (int i = 0; i < size; i++) kernel[i] /= sum;
            return kernel;
        }

        private static int Reflect(int i, int length)
        {
            if (length == 1) return 0;
            while (i < 0 || i >= length) i = i < 0 ? -i : 2 * length - 2 - i;
            return i;
        }

        internal static byte ToByte(double value)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(value)));
        }
    }
}
