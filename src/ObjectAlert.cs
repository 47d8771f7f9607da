/*
 * Carries one alert's settings, message details and images as settable properties, with no logic
 * of its own. The flags and recipient strings choose the channels (email, SMS, application), the
 * Msg fields describe the message, and the bitmaps plus the linked ObjectFrame give its picture.
 */
using Emgu.CV;
using System.Windows.Media.Imaging;

namespace RaldeDex
{
    public class ObjectAlert
    {
        /// <summary>
        /// AlertTimestamp is a double, while MsgTimestamp holds its time as a string.
        /// </summary>
        public double AlertTimestamp { get; set; }
        public int AlertRetention { get; set; }
        public bool AlertEmail { get; set; }
        /// <summary>
        /// The initializer gives false, the same value a bool has anyway, so new alerts start with
        /// SMS off.
        /// </summary>
        public bool AlertSms { get; set; } = false;
        public bool AlertApplication { get; set; }
        public string AlertRecipientsEmail { get; set; }
        public string AlertRecipientsSms { get; set; }
        public string AlertSourceType { get; set; }
        public string AlertSourceName { get; set; }
        public string AlertBackground { get; set; }

        public System.Drawing.Image FrameDrawingImage { get; set; } // SOURCE
        public string MsgName { get; set; } // SOURCE
        public int MsgReliability { get; set; } // SOURCE
        public string MsgTimestamp { get; set; } // SOURCE
        public string MsgDescription { get; set; } // SOURCE
        public bool Sent { get; set; } = false; // RESPONSE

        public BitmapSource FrameBitmapSource { get; set; }
        public BitmapSource FrameBitmapFace { get; set; }
        /// <summary>
        /// Holds a reference to the frame object, so changes to that frame show through here.
        /// </summary>
        public ObjectFrame SelectedObjectFrame { get; set; }
    }
}
