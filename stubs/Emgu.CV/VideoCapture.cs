// Stand-in for Emgu CV's VideoCapture, a camera, stream or video file reader (Emgu CV 4.x and
// its native OpenCV capture backends are not served here). It opens nothing: IsOpened is false,
// QueryFrame returns null, Retrieve leaves the Mat as it is, and ImageGrabbed never fires.
using System;
using Emgu.CV.CvEnum;

namespace Emgu.CV
{
    public class VideoCapture : IDisposable
    {
        /// <summary>The capture backend asked for; the numbers are OpenCV's.</summary>
        public enum API { Any = 0, DShow = 700, Ffmpeg = 1900 }

        public VideoCapture(int camIndex, API captureApi = API.Any) { }

        public VideoCapture(string fileName, API captureApi = API.Any) { }

        public bool IsOpened { get { return false; } }

        public int Width { get { return 0; } }
        public int Height { get { return 0; } }

        /// <summary>Never raised: there is no device to grab from.</summary>
        public event EventHandler ImageGrabbed { add { } remove { } }

        /// <summary>Nothing is open, so every property reads 0.</summary>
        public double GetCaptureProperty(CapProp index)
        {
            return 0;
        }

        /// <summary>Returns false: nothing is open to take the setting.</summary>
        public bool SetCaptureProperty(CapProp property, double value)
        {
            return false;
        }

        public Mat QueryFrame()
        {
            return null;
        }

        public bool Retrieve(Mat image, int flag = 0)
        {
            return false;
        }

        public void Start() { }

        public void Stop() { }

        public void Dispose() { }
    }
}
