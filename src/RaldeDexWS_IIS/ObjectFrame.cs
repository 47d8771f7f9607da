namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectFrame {
        
        private string ageField;
        
        private string backgroundField;
        
        private string countryField;
        
        private string descriptionField;
        
        private string errorMessageField;
        
        private string fileAuthorField;
        
        private string fileAuthorUsernameField;
        
        private string fileCameraNameField;
        
        private string fileDateCreatedField;
        
        private string fileDateCreatedStringField;
        
        private string fileDateImportedField;
        
        private string fileDateImportedStringField;
        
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
        
        private string fileNameFullField;
        
        private string filePathMediaField;
        
        private string filePathThumbnailField;
        
        private string fileSecondaryIdField;
        
        private string fileSourceDomainField;
        
        private string fileSourceNameField;
        
        private string fileSourceTypeField;
        
        private string fileSourceUrlField;
        
        private string fileTypeField;
        
        private string fileUrlField;
        
        private byte[] frameByteField;
        
        private byte[] frameByteMediaField;
        
        private byte[] frameByteThumbnailField;
        
        private FSDKCImage frameCImageField;
        
        private Image frameDrawingImageField;
        
        private Image frameDrawingImageThumbnailField;
        
        private byte[] frameTemplateField;
        
        private string frameTimestampField;
        
        private string genderField;
        
        private string guidField;
        
        private string guidDataItemField;
        
        private string guidDataTemplateField;
        
        private string guidParentField;
        
        private string guidTargetItemField;

        private string guidTargetProfileField;
        
        private string guidTargetSetField;
        
        private string guidTargetTemplateField;
        
        private string idField;
        
        private string isExifLocationFoundField;
        
        private string isFaceDetectedField;
        
        private string isImageField;
        
        private string isLocationDefinedField;
        
        private string isProcessedField;
        
        private string isStreamField;
        
        private string isVideoField;
        
        private ObjectFace[] listFacesField;
        
        private string nameField;
        
        private ObjectDataItemConfig objectDataItemConfigField;
        
        private string targetPriorityField;
        
        private string targetTypeField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Age {
            get {
                return this.ageField;
            }
            set {
                this.ageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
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
        public string FileDateCreatedString {
            get {
                return this.fileDateCreatedStringField;
            }
            set {
                this.fileDateCreatedStringField = value;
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
        public string FileDateImportedString {
            get {
                return this.fileDateImportedStringField;
            }
            set {
                this.fileDateImportedStringField = value;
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
        public string FileNameFull {
            get {
                return this.fileNameFullField;
            }
            set {
                this.fileNameFullField = value;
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
        public string FilePathThumbnail {
            get {
                return this.filePathThumbnailField;
            }
            set {
                this.filePathThumbnailField = value;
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
        public byte[] FrameByte {
            get {
                return this.frameByteField;
            }
            set {
                this.frameByteField = value;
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
        public FSDKCImage FrameCImage {
            get {
                return this.frameCImageField;
            }
            set {
                this.frameCImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Image FrameDrawingImage {
            get {
                return this.frameDrawingImageField;
            }
            set {
                this.frameDrawingImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Image FrameDrawingImageThumbnail {
            get {
                return this.frameDrawingImageThumbnailField;
            }
            set {
                this.frameDrawingImageThumbnailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameTemplate {
            get {
                return this.frameTemplateField;
            }
            set {
                this.frameTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FrameTimestamp {
            get {
                return this.frameTimestampField;
            }
            set {
                this.frameTimestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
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
        public string GuidDataTemplate {
            get {
                return this.guidDataTemplateField;
            }
            set {
                this.guidDataTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidParent {
            get {
                return this.guidParentField;
            }
            set {
                this.guidParentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetItem {
            get {
                return this.guidTargetItemField;
            }
            set {
                this.guidTargetItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile {
            get {
                return this.guidTargetProfileField;
            }
            set {
                this.guidTargetProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet {
            get {
                return this.guidTargetSetField;
            }
            set {
                this.guidTargetSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetTemplate {
            get {
                return this.guidTargetTemplateField;
            }
            set {
                this.guidTargetTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectFace[] ListFaces {
            get {
                return this.listFacesField;
            }
            set {
                this.listFacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ObjectDataItemConfig ObjectDataItemConfig {
            get {
                return this.objectDataItemConfigField;
            }
            set {
                this.objectDataItemConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetPriority {
            get {
                return this.targetPriorityField;
            }
            set {
                this.targetPriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetType {
            get {
                return this.targetTypeField;
            }
            set {
                this.targetTypeField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FSDK.CImage", Namespace="http://schemas.datacontract.org/2004/07/Luxand")]
    public partial class FSDKCImage {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public partial class Image {

        private System.Xml.XmlElement[] anyField;

        private System.Xml.XmlQualifiedName factoryTypeField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        public System.Xml.XmlQualifiedName FactoryType {
            get {
                return this.factoryTypeField;
            }
            set {
                this.factoryTypeField = value;
            }
        }
    }
}
