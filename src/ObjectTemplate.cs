/*
 * Stores one target template with its raw bytes, image forms, the ids linking it to target and
 * data records, the target's descriptive text, a recognition threshold and alert settings. It has
 * no logic; every member is a public field or auto-property set by callers.
 */
using System;
using System.Windows.Media.Imaging;

namespace RaldeDex
{
    public class ObjectTemplate
    {
        /// <summary>
        /// Unlike ObjectFace's buffers, Template and Image have no initializer and stay null until
        /// a caller assigns them.
        /// </summary>
        public byte[] Template;
        public byte[] Image;
        public byte[] FrameByteMedia;
        public global::System.Drawing.Image FrameDrawingImage;
        public string Guid { get; set; } // GUID TARGET ITEM OR A COPY
        public string GuidTargetItem { get; set; } // GUID TARGET ITEM OR A COPY
        public string GuidTargetProfile { get; set; } // GUID TARGET PROFILE OR A COPY
        public string GuidTargetSet { get; set; } // GUID TARGET SET OR A COPY
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string GuidDataItem { get; set; } // GUID TARGET DATA ITEM
        public string GuidDataSet { get; set; } // GUID TARGET DATA SET
        public string TargetSetName { get; set; }
        public string TargetName { get; set; }
        public string TargetDescription { get; set; }
        public string TargetAge { get; set; }
        public string TargetPriority { get; set; }
        public string TargetType { get; set; }
        public string TargetPriorityName { get; set; }
        /// <summary>
        /// Priority, its name and its colour are all kept as strings.
        /// </summary>
        public string TargetPriorityColor { get; set; }
        public string TargetGender { get; set; }
        public string TargetCountry { get; set; }
        public string Timestamp { get; set; }
        public int AlertRetention { get; set; }
        /// <summary>
        /// ThresholdRecognition is an int, like ObjectFace.RecognizedSimilarity, not a double like
        /// RecognizedSimilarityDouble.
        /// </summary>
        public int ThresholdRecognition { get; set; }
        public bool AlertEmail { get; set; }
        public bool AlertSms { get; set; }
        public bool AlertApplication { get; set; }
        public string AlertRecipientsEmail { get; set; }
        public string AlertRecipientsSms { get; set; }
        public BitmapSource FrameBitmapSource { get; set; }
    }
}
