// Stand-in for the enums of Emgu CV's Emgu.CV.CvEnum namespace (Emgu CV 4.x is not served here).
// Only the members the program names; the numbers are OpenCV's.
namespace Emgu.CV.CvEnum
{
    [System.Flags]
    public enum ImreadModes { Color = 1, IgnoreOrientation = 128 }

    /// <summary>Horizontal mirrors the image left to right.</summary>
    public enum FlipType { Horizontal = 1 }

    public enum ColorConversion { Bgr2Gray = 6, Gray2Bgr = 8 }

    public enum ColorMapType { Jet = 2 }

    /// <summary>Default is Reflect101: the edge pixel is not repeated (dcb|abcd|cba).</summary>
    public enum BorderType { Reflect101 = 4, Default = 4 }

    public enum CapProp { PosFrames = 1, FrameWidth = 3, FrameHeight = 4, Fps = 5, FrameCount = 7, Buffersize = 38 }
}
