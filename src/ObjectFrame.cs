using Emgu.CV;
using Emgu.CV.Structure;
using Luxand;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Image = System.Windows.Controls.Image;
using Line = System.Windows.Shapes.Line;
using Rectangle = System.Windows.Shapes.Rectangle;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    public class ObjectFrame: System.ComponentModel.INotifyPropertyChanged
    {
        public RaldeDexWS_IIS.ObjectDataItemConfig ObjectDataItemConfig;

        //
        // DETECTED DYNAMIC
        //
        public string FrameTimestamp;
        public double FrameTimestampDouble;
        public int FrameTimeframe;
        public List<ObjectFace> ListFaces = new List<ObjectFace>();

        //
        // PROCESSED DYNAMIC
        //
        public int Id { get; set; }
        public string FilePath { get; set; }
        public string FilePathMedia { get; set; }
        public string FilePathThumbnail { get; set; }
        public int FrameWidth { get; set; }
        public int FrameHeight { get; set; }

        public Mat FrameMatImage { get; set; }
        public global::System.Drawing.Image FrameDrawingImage { get; set; }
        public Luxand.FSDK.CImage FrameCImage;
        public global::System.Drawing.Image FrameDrawingImageThumbnail { get; set; }
        public string GuidIntegration { get; set; }
        public string Guid { get; set; }
        public string GuidDataTemplate { get; set; }
        public string GuidDataItem { get; set; }
        public string GuidParent { get; set; }
        public string GuidTargetProfile { get; set; }
        public string GuidTargetSet { get; set; }
        public string GuidTargetItem { get; set; }
        public string GuidTargetTemplate { get; set; }
        public string FileSecondaryId { get; set; }
        public string FileNameFull { get; set; }
        public string FileType { get; set; }
        public string FileExtension { get; set; }
        public string FileAuthor { get; set; }
        public string FileAuthorUsername { get; set; }
        public string FileDateCreated { get; set; }
        public string FileDateImported { get; set; }
        public string FileDateCreatedLabel { get; set; }
        public string FileDateImportedLabel { get; set; }
        public string FileSourceName { get; set; }
        public string FileSourceType { get; set; }
        public string FileSourceDomain { get; set; }
        public string FileSourceUrl { get; set; }
        public string FileDescription { get; set; }
        public string FileUrl { get; set; }
        public string FileExif { get; set; }
        public string FileExifCameraBrand { get; set; }
        public string FileExifCameraModel { get; set; }
        public string FileExifCameraSerial { get; set; }
        public string FileExifAuthor { get; set; }
        public string FileExifLocationCoordinates { get; set; }
        public string UserCreatedGuid { get; set; } // Author's Guid
        public string UserCreatedUsername { get; set; } // Authors username
        public string FileLocationName { get; set; }
        public string FileLocationCountry { get; set; }
        public string FileLocationState { get; set; }
        public string FileLocationCity { get; set; }
        public string FileLocationAddress { get; set; }
        public string FileLocationPostalCode { get; set; }
        public string FileLocationDescription { get; set; }
        public string FileLocationCoordinates { get; set; }
        public string FileCameraName { get; set; }
        public string FileDuration { get; set; }
        public string IsFaceDetected { get; set; }
        public string IsImage { get; set; }
        public string IsVideo { get; set; }
        public string IsStream { get; set; }
        public string IsLocation { get; set; }
        public string IsLocationDefined { get; set; }
        public string IsExifLocationFound { get; set; }
        public string FileHash { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public string IsProcessed { get; set; }
        public int Total { get; set; }
        public float Similarity { get; set; }
        public bool IsCheckRotate { get; set; }
        public bool IsCheckResolution { get; set; }
        public bool IsCheckQuality { get; set; }
        public string Background { get; set; }
        public string TargetPriority { get; set; }
        public string TargetType { get; set; }
        public string Description { get; set; }
        public string Age { get; set; }
        public string Gender { get; set; }
        public string FileSize { get; set; }
        public byte[] FrameTemplate { get; set; }
        public byte[] FrameByteMedia { get; set; }
        public byte[] FrameByteThumbnail { get; set; }
        public string FileName { get; set; }
        public string Type { get; set; }
        public int segmentXStart { get; set; }
        public int segmentYStart { get; set; }

        private string _ProcessStatus;
        private string _BorderColor;
        private BitmapSource _FrameBitmapSource;
        private int _ListFaceCount;
        public string ProcessStatus
        {
            get
            {
                return _ProcessStatus;
            }
            set
            {
                if (_ProcessStatus == value)
                    return;
                _ProcessStatus = value;

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ProcessStatus"));
            }
        }
        public string BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                if (_BorderColor == value)
                    return;
                _BorderColor = value;

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("BorderColor"));
            }
        }

        public BitmapSource FrameBitmapSource
        {
            get
            {
                return _FrameBitmapSource;
            }
            set
            {
                if (_FrameBitmapSource == value)
                    return;
                _FrameBitmapSource = value;

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FrameBitmapSource"));
            }
        }

        public int ListFaceCount
        {
            get
            {
                return _ListFaceCount;
            }
            set
            {
                if (_ListFaceCount == value)
                    return;
                _ListFaceCount = value;

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ListFaceCount"));
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// FRAME OBJECT VARIABLES
        /// </summary>
        public ObjectFrame()
        {
            ObjectDataItemConfig = new FunctionConfig().Initialize(); // Work with frame ,but do not edit data in this object.

            // PROCESSED
            FileSecondaryId = "";
            IsExifLocationFound = "0";
            IsLocationDefined = "0";
            FileLocationDescription = "";

            IsCheckRotate = true;
            IsCheckResolution = true;
            IsCheckQuality = true;
            Similarity = 0;
        }

        //__ DESCRIPTION ___________________________________________________________
        // PURPOSE:         Makes a copy of an object.
        // _________________________________________________________________________

        public ObjectFrame Clone()
        {
            return this.MemberwiseClone() as ObjectFrame;
        }

    }
}
