// Stand-in for Emgu CV's IBackgroundSubtractor and BackgroundSubtractorMOG2 (Emgu CV 4.x is not
// served here). Instead of OpenCV's mixture of Gaussians it keeps one running Gaussian per pixel
// of the grey image; the mask values are MOG2's: 255 foreground, 127 shadow, 0 background.
using System;

namespace Emgu.CV
{
    public interface IBackgroundSubtractor
    {
        /// <summary>
        /// Writes the foreground mask of image into fgMask and learns image into the model; a
        /// negative learningRate learns at 1/frames seen, at least 1/history.
        /// </summary>
        void Apply(Mat image, Mat fgMask, double learningRate = -1);
    }

    public class BackgroundSubtractorMOG2 : IBackgroundSubtractor, IDisposable
    {
        private readonly int history;
        private readonly float varThreshold;
        private readonly bool shadowDetection;
        private double[] mean, variance;
        private int frames;

        public BackgroundSubtractorMOG2(int history = 500, float varThreshold = 16, bool shadowDetection = true)
        {
            this.history = history;
            this.varThreshold = varThreshold;
            this.shadowDetection = shadowDetection;
        }

        public void Apply(Mat image, Mat fgMask, double learningRate = -1)
        {
            byte[] gray = image.NumberOfChannels == 1 ? image.Data : ColorSpace.BgrToGray(image.Data);
            // A frame of another size starts the model over.
            if (mean == null || mean.Length != gray.Length)
            {
                mean = new double[gray.Length];
                variance = new double[gray.Length];
                for (int i = 0; i < gray.Length; i++) { mean[i] = gray[i]; variance[i] = 15 * 15; }
                frames = 0;
            }
            frames++;
            double rate = learningRate < 0 ? 1.0 / Math.Min(frames, Math.Max(1, history)) : learningRate;
            byte[] mask = new byte[gray.Length];
            for (int i = 0; i < gray.Length; i++)
            {
                double difference = gray[i] - mean[i];
                if (difference * difference > varThreshold * variance[i])
                    // A shadow darkens the background by at most half and is not counted as an object.
                    mask[i] = shadowDetection && difference < 0 && gray[i] >= 0.5 * mean[i] ? (byte)127 : (byte)255;
                mean[i] += rate * difference;
                variance[i] = Math.Max(4, variance[i] + rate * (difference * difference - variance[i]));
            }
            fgMask.Assign(new Mat(image.Width, image.Height, 1, mask));
        }

        public void Dispose()
        {
            mean = variance = null;
        }
    }
}
