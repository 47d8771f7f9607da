/*
 * Holds one face taken from a frame: its detection data (position, feature points, template and
 * several image forms) and, once matched, the recognized target's details, similarity, quality and
 * alert settings. Almost all members are public mutable fields filled by callers; the constructor
 * only seeds three strings, and Clone gives a shallow copy.
 */
using Luxand;
using System;
using System.Drawing;
using System.Windows.Media.Imaging;
using RaldeDex.RaldeDexWS_IIS;
using Image = System.Drawing.Image;

namespace RaldeDex
{
    public class ObjectFace
    {
        public ObjectDataItemConfig ObjectDataManagementItemConfig;
        public string Guid;

        // DETECTED
        public int DetectedId;
        public string DetectedDbId;
        public string DetectedTimestamp;
        public int DetectedTimeframe;
        public string DetectedName;
        public string DetectedDescription;
        /// <summary>
        /// Sized from FSDK.TemplateSize, so every instance starts with a zero-filled buffer of the
        /// library's template length.
        /// </summary>
        public byte[] DetectedTemplate = new byte[FSDK.TemplateSize];
        public FSDK.CImage DetectedCImage;
        public BitmapSource DetectedBitmapSource;
        public byte[] DetectedByte;
        public Image DetectedDrawingImage;
        public Luxand.FSDK.TFacePosition DetectedPosition;
        public Luxand.FSDK.TPoint[] DetectedFeatures;
        // RECOGNIZED
        public string RecognizedTargetSetName;
        public string RecognizedName;
        public string RecognizedCountry;
        public string RecognizedAge;
        public string RecognizedGender;
        public string RecognizedDescription;
        public string RecognizedGuidTargetProfile;
        public string RecognizedGuidTargetItem;
        public string RecognizedGuidTargetSet;
        public string RecognizedGuidTargetTemplate;
        public string RecognizedPriority;
        public string RecognizedType;
        public string RecognizedPriorityColor;
        public int RecognizedSimilarity;
        public int RecognizedQuality;
        public double RecognizedSimilarityDouble;
        /// <summary>
        /// A fixed 1040-byte buffer is allocated for every instance, even before any match is
        /// recorded.
        /// </summary>
        public byte[] RecognizedTemplate = new byte[1040];
        public FSDK.CImage RecognizedCImage;
        public byte[] RecognizedByte;
        public Image RecognizedDrawingImage;
        public int AlertRetention { get; set; }
        public bool AlertEmail { get; set; }
        public bool AlertSms { get; set; }
        public bool AlertApplication { get; set; }
        public string AlertRecipientsEmail { get; set; }
        public string AlertRecipientsSms { get; set; }
        public bool RecognizedBTargetWanted;
        public bool RecognizedBTargetMissing;
        public bool RecognizedBTargetInformative;
        public int SourceIndex;
        public int RecognizedListIndex;
        public int segmentXStart { get; set; }
        public int segmentYStart { get; set; }
        public string Filename;

        /// <summary>
        /// FRAME OBJECT VARIABLES
        /// </summary>
        public ObjectFace()
        {
            // Name and gender start empty and age as the string "0"; every other string field
            // stays null.
            RecognizedName = "";
            RecognizedAge = "0";
            RecognizedGender = "";
        }

        //__ DESCRIPTION ___________________________________________________________
        // PURPOSE:         Makes a copy of an object.
        // _________________________________________________________________________

        public ObjectFace Clone()
        {
            // MemberwiseClone copies value fields but shares every reference, so the clone and the
            // original point to the same template arrays, images, config and feature array;
            // writing bytes into the clone's DetectedTemplate changes the original too.
            return this.MemberwiseClone() as ObjectFace;
        }

    }
}
