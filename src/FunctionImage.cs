/*
 * Makes JPEG thumbnails and play-icon overlays for images and video frames. Both thumbnail methods
 * keep the aspect ratio: a landscape image is scaled to 480 pixels wide, any other to 270 pixels
 * high. The byte version returns JPEG bytes; the Image version returns a new Image and leaves the
 * caller's image as it was. WatermarkVideo centres a bundled play icon on a decoded frame.
 */
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows;

namespace RaldeDex
{
    public class FunctionImage
    {
        public byte[] CreateThumbnailFromByte(byte[] _image)
        {
            System.Drawing.Image source = ByteArrayToDrawingImage(_image);
            System.Drawing.Image img = source;

            double origHeight = img.Size.Height;
            double origWidth = img.Size.Width;

            // Example: 1920x1080 gives scaleFactor 4 and a 480x270 thumbnail. A 1080x1920
            // portrait, like a square, takes the else branch: 1080 / (1920/270) = 151.875, rounded
            // to 152, giving 152x270.
            if(origWidth > origHeight)
            {

                double scaleFactor = origWidth / 480;

                int newHeight = Convert.ToInt32(origHeight / scaleFactor);

                try
                {
                    // If scaling throws, an empty bitmap of the target size stands in, so a JPEG
                    // is still returned.
                    img = img.GetThumbnailImage(480, newHeight, null, new IntPtr());
                }
                catch
                {
                    img = new System.Drawing.Bitmap(480, newHeight);
                }
            }
            else
            {
                double scaleFactor = origHeight / 270;

                int newWidth = Convert.ToInt32(origWidth / scaleFactor);

                try
                {
                    img = img.GetThumbnailImage(newWidth, 270, null, new IntPtr());
                }
                catch
                {
                    img = new System.Drawing.Bitmap(newWidth, 270);
                }
            }
          
            // Disposes the source only after scaling; the thumbnail is a separate image and
            // survives this.
            source.Dispose();
            using (img)
            using (var outStream = new MemoryStream())
            {
                img.Save(outStream, ImageFormat.Jpeg);
                return outStream.ToArray();
            }
        }

        public System.Drawing.Image CreateThumbnailFromImage(System.Drawing.Image _image)
        {
            // Works on a clone, so disposing the source below cannot affect the caller's image.
            System.Drawing.Image source = _image.Clone() as System.Drawing.Image;
            System.Drawing.Image img = source;
 

            double origHeight = img.Size.Height;
            double origWidth = img.Size.Width;

            if (origWidth > origHeight)
            {

                double scaleFactor = origWidth / 480;

                int newHeight = Convert.ToInt32(origHeight / scaleFactor);

                try
                {
                    img = img.GetThumbnailImage(480, newHeight, null, new IntPtr());
                }
                catch
                {
                    img = new System.Drawing.Bitmap(480, newHeight);
                }
            }
            else
            {
                double scaleFactor = origHeight / 270;

                int newWidth = Convert.ToInt32(origWidth / scaleFactor);

                try
                {
                    img = img.GetThumbnailImage(newWidth, 270, null, new IntPtr());
                }
                catch
                {
                    img = new System.Drawing.Bitmap(newWidth, 270);
                }
            }
               

            source.Dispose();
            return img;

        }

        public byte[] WatermarkVideo(byte[] _image)
        {
            System.Drawing.Image img = ByteArrayToDrawingImage(_image);

            Bitmap watermark = RaldeDex.Properties.Resources.icon_watermark_play;
            using (Graphics graphicsImage = System.Drawing.Graphics.FromImage(img))
            {
                watermark.SetResolution(graphicsImage.DpiX, graphicsImage.DpiY);
                // Centres with integer division: a 480x270 frame and a 64x64 icon give x = 208, y
                // = 103.
                int x = (img.Width - watermark.Width) / 2;
                int y = (img.Height - watermark.Height) / 2;
                graphicsImage.DrawImage(watermark, x, y, watermark.Width, watermark.Height);
            }

            using (img)
            using (var outStream = new MemoryStream())
            {
                img.Save(outStream, ImageFormat.Jpeg);
                return outStream.ToArray();
            }
        }

        /// <summary>
        /// Leaves the stream open because GDI+ needs it for as long as the returned Image is used.
        /// </summary>
        public System.Drawing.Image ByteArrayToDrawingImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }
    }
}
