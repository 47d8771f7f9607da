namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectDataItem {
        
        private string fileAuthorField;
        
        private string fileAuthorUsernameField;
        
        private string fileCameraNameField;
        
        private string fileDateCreatedField;
        
        private string fileDateCreatedLabelField;
        
        private string fileDateImportedField;
        
        private string fileDateImportedLabelField;
        
        private string fileDescriptionField;
        
        private string fileDurationField;
        
        private string fileExifField;
        
        private string fileExifAuthorField;
        
        private string fileExifCameraBrandField;
        
        private string fileExifCameraModelField;
        
        private string fileExifCameraSerialField;
        
        private string fileExifLocationCoordinatesField;
        
        private string fileExtensionField;
        
        private string fileHashField;
        
        private string fileLocationAddressField;
        
        private string fileLocationCityField;
        
        private string fileLocationCoordinatesField;
        
        private string fileLocationCountryField;
        
        private string fileLocationDescriptionField;
        
        private string fileLocationNameField;
        
        private string fileLocationPostalCodeField;
        
        private string fileLocationStateField;
        
        private string fileNameField;
        
        private string filePathMediaField;
        
        private string fileSecondaryIdField;
        
        private string fileSourceDomainField;
        
        private string fileSourceNameField;
        
        private string fileSourceTypeField;
        
        private string fileSourceUrlField;
        
        private string fileTypeField;
        
        private string fileUrlField;
        
        private byte[] frameByteMediaField;
        
        private byte[] frameByteThumbnailField;
        
        private System.Drawing.Image frameDrawingImageField;
        
        private System.Drawing.Image frameDrawingImageThumbnailField;
        
        private string guidDataItemField;
        
        private string guidDataSetField;
        
        private string isExifLocationFoundField;
        
        private string isFaceDetectedField;
        
        private string isImageField;
        
        private string isLocationDefinedField;
        
        private string isProcessedField;
        
        private string isStreamField;
        
        private string isVideoField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileAuthor {
            get {
                return this.fileAuthorField;
            }
            set {
                this.fileAuthorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileAuthorUsername {
            get {
                return this.fileAuthorUsernameField;
            }
            set {
                this.fileAuthorUsernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileCameraName {
            get {
                return this.fileCameraNameField;
            }
            set {
                this.fileCameraNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateCreated {
            get {
                return this.fileDateCreatedField;
            }
            set {
                this.fileDateCreatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateCreatedLabel {
            get {
                return this.fileDateCreatedLabelField;
            }
            set {
                this.fileDateCreatedLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateImported {
            get {
                return this.fileDateImportedField;
            }
            set {
                this.fileDateImportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateImportedLabel {
            get {
                return this.fileDateImportedLabelField;
            }
            set {
                this.fileDateImportedLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDescription {
            get {
                return this.fileDescriptionField;
            }
            set {
                this.fileDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDuration {
            get {
                return this.fileDurationField;
            }
            set {
                this.fileDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExif {
            get {
                return this.fileExifField;
            }
            set {
                this.fileExifField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifAuthor {
            get {
                return this.fileExifAuthorField;
            }
            set {
                this.fileExifAuthorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraBrand {
            get {
                return this.fileExifCameraBrandField;
            }
            set {
                this.fileExifCameraBrandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraModel {
            get {
                return this.fileExifCameraModelField;
            }
            set {
                this.fileExifCameraModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraSerial {
            get {
                return this.fileExifCameraSerialField;
            }
            set {
                this.fileExifCameraSerialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifLocationCoordinates {
            get {
                return this.fileExifLocationCoordinatesField;
            }
            set {
                this.fileExifLocationCoordinatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExtension {
            get {
                return this.fileExtensionField;
            }
            set {
                this.fileExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileHash {
            get {
                return this.fileHashField;
            }
            set {
                this.fileHashField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationAddress {
            get {
                return this.fileLocationAddressField;
            }
            set {
                this.fileLocationAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCity {
            get {
                return this.fileLocationCityField;
            }
            set {
                this.fileLocationCityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCoordinates {
            get {
                return this.fileLocationCoordinatesField;
            }
            set {
                this.fileLocationCoordinatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCountry {
            get {
                return this.fileLocationCountryField;
            }
            set {
                this.fileLocationCountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationDescription {
            get {
                return this.fileLocationDescriptionField;
            }
            set {
                this.fileLocationDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationName {
            get {
                return this.fileLocationNameField;
            }
            set {
                this.fileLocationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationPostalCode {
            get {
                return this.fileLocationPostalCodeField;
            }
            set {
                this.fileLocationPostalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationState {
            get {
                return this.fileLocationStateField;
            }
            set {
                this.fileLocationStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FilePathMedia {
            get {
                return this.filePathMediaField;
            }
            set {
                this.filePathMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSecondaryId {
            get {
                return this.fileSecondaryIdField;
            }
            set {
                this.fileSecondaryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceDomain {
            get {
                return this.fileSourceDomainField;
            }
            set {
                this.fileSourceDomainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceName {
            get {
                return this.fileSourceNameField;
            }
            set {
                this.fileSourceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceType {
            get {
                return this.fileSourceTypeField;
            }
            set {
                this.fileSourceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceUrl {
            get {
                return this.fileSourceUrlField;
            }
            set {
                this.fileSourceUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileUrl {
            get {
                return this.fileUrlField;
            }
            set {
                this.fileUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameByteMedia {
            get {
                return this.frameByteMediaField;
            }
            set {
                this.frameByteMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameByteThumbnail {
            get {
                return this.frameByteThumbnailField;
            }
            set {
                this.frameByteThumbnailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Drawing.Image FrameDrawingImage {
            get {
                return this.frameDrawingImageField;
            }
            set {
                this.frameDrawingImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Drawing.Image FrameDrawingImageThumbnail {
            get {
                return this.frameDrawingImageThumbnailField;
            }
            set {
                this.frameDrawingImageThumbnailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataItem {
            get {
                return this.guidDataItemField;
            }
            set {
                this.guidDataItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataSet {
            get {
                return this.guidDataSetField;
            }
            set {
                this.guidDataSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsExifLocationFound {
            get {
                return this.isExifLocationFoundField;
            }
            set {
                this.isExifLocationFoundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsFaceDetected {
            get {
                return this.isFaceDetectedField;
            }
            set {
                this.isFaceDetectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsImage {
            get {
                return this.isImageField;
            }
            set {
                this.isImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsLocationDefined {
            get {
                return this.isLocationDefinedField;
            }
            set {
                this.isLocationDefinedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsProcessed {
            get {
                return this.isProcessedField;
            }
            set {
                this.isProcessedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsStream {
            get {
                return this.isStreamField;
            }
            set {
                this.isStreamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsVideo {
            get {
                return this.isVideoField;
            }
            set {
                this.isVideoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid {
            get {
                return this.userCreatedGuidField;
            }
            set {
                this.userCreatedGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedUsername {
            get {
                return this.userCreatedUsernameField;
            }
            set {
                this.userCreatedUsernameField = value;
            }
        }
    }
}
