// Stand-in for the Luxand FaceSDK .NET wrapper (FSDK, namespace Luxand): a face detection and
// recognition engine that no served package provides. CImage wraps the image it is given and
// detection finds no face; a template is the face region's grey levels; MatchFaces compares the
// two templates it is handed byte by byte; the attribute detector has nothing to run and reports
// failure.
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;

namespace Luxand
{
    public static class FSDK
    {
        /// <summary>Length in bytes of a face template.</summary>
        public const int TemplateSize = 1040;

        private const int FSDKE_OK = 0;
        private const int FSDKE_FAILED = -1;

        public struct TPoint
        {
            public int x, y;
        }

        /// <summary>Centre (xc, yc) and width w of a face.</summary>
        public struct TFacePosition
        {
            public int xc, yc, w;
        }

        /// <summary>Accepted and not used: there is no detector to configure.</summary>
        public static int SetFaceDetectionThreshold(int threshold)
        {
            return FSDKE_OK;
        }

        /// <summary>Accepted and not used: there is no detector to configure.</summary>
        public static int SetFaceDetectionParameters(bool handleArbitraryRotations, bool determineFaceRotationAngle, int internalResizeWidth)
        {
            return FSDKE_OK;
        }

        /// <summary>Accepted and not used: there is no detection model to switch.</summary>
        public static int SetParameter(string parameterName, string parameterValue)
        {
            return FSDKE_OK;
        }

        /// <summary>
        /// Similarity is 1 minus the mean absolute byte difference over 255, the shorter
        /// template counting as zeros past its end: 1 for identical templates.
        /// </summary>
        public static int MatchFaces(ref byte[] faceTemplate1, ref byte[] faceTemplate2, ref float similarity)
        {
            if (faceTemplate1 == null || faceTemplate2 == null) return FSDKE_FAILED;
            int length = Math.Max(faceTemplate1.Length, faceTemplate2.Length);
            if (length == 0) { similarity = 1; return FSDKE_OK; }
            long difference = 0;
            for (int i = 0; i < length; i++)
                difference += Math.Abs((i < faceTemplate1.Length ? faceTemplate1[i] : 0) - (i < faceTemplate2.Length ? faceTemplate2[i] : 0));
            similarity = (float)(1.0 - difference / (255.0 * length));
            return FSDKE_OK;
        }

        /// <summary>No attribute model is there to run: the values come back empty.</summary>
        public static int DetectFacialAttributeUsingFeatures(int image, ref TPoint[] facialFeatures, string attributeName, out string attributeValues, long maxSizeInBytes)
        {
            attributeValues = "";
            return FSDKE_FAILED;
        }

        /// <summary>
        /// Reads the confidence of value from attribute values written as "Name=0.95;Other=0.05";
        /// confidence is left as it is when value is not there.
        /// </summary>
        public static int GetValueConfidence(string attributeValues, string value, ref float confidence)
        {
            foreach (string pair in (attributeValues ?? "").Split(';'))
            {
                string[] parts = pair.Split('=');
                float parsed;
                if (parts.Length == 2 && parts[0].Trim() == value && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    confidence = parsed;
                    return FSDKE_OK;
                }
            }
            return FSDKE_FAILED;
        }

        /// <summary>An image handed to the engine; it keeps its own copy of the pixels.</summary>
        public class CImage : IDisposable
        {
            private static int lastHandle;
            private Bitmap image;

            public CImage(Image image)
            {
                this.image = new Bitmap(image);
                ImageHandle = Interlocked.Increment(ref lastHandle);
            }

            public int ImageHandle { get; private set; }
            public int Width { get { return image.Width; } }
            public int Height { get { return image.Height; } }

            /// <summary>A new copy of the image, which the caller may draw on.</summary>
            public Image ToCLRImage()
            {
                return new Bitmap(image);
            }

            /// <summary>There is no detector: no face is found.</summary>
            public TFacePosition[] DetectMultipleFaces()
            {
                return new TFacePosition[0];
            }

            /// <summary>There is no detector: no feature point is found.</summary>
            public TPoint[] DetectFacialFeaturesInRegion(ref TFacePosition facePosition)
            {
                return new TPoint[0];
            }

            /// <summary>
            /// There is no recogniser: the template is the grey levels of the face's square
            /// (side w around xc, yc) at 32 x 32, the rest of TemplateSize zero, so MatchFaces
            /// compares the faces' pixels.
            /// </summary>
            public byte[] GetFaceTemplateInRegion(ref TFacePosition facePosition)
            {
                byte[] template = new byte[TemplateSize];
                Rectangle region = Rectangle.Intersect(new Rectangle(facePosition.xc - facePosition.w / 2, facePosition.yc - facePosition.w / 2, facePosition.w, facePosition.w), new Rectangle(0, 0, image.Width, image.Height));
                if (region.Width <= 0 || region.Height <= 0) return template;
                using (Bitmap face = new Bitmap(32, 32))
                {
                    using (Graphics graphics = Graphics.FromImage(face))
                        graphics.DrawImage(image, new Rectangle(0, 0, 32, 32), region, GraphicsUnit.Pixel);
                    for (int y = 0; y < 32; y++)
                        for (int x = 0; x < 32; x++)
                        {
                            Color color = face.GetPixel(x, y);
                            template[y * 32 + x] = (byte)((color.R * 299 + color.G * 587 + color.B * 114) / 1000);
                        }
                }
                return template;
            }

            public void Dispose()
            {
                if (image != null) image.Dispose();
                image = null;
            }
        }
    }
}
