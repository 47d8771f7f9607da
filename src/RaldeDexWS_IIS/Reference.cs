#pragma warning disable 1591

namespace RaldeDex.RaldeDexWS_IIS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectTemplate {
        
        private bool alertApplicationField;
        
        private bool alertApplicationFieldSpecified;
        
        private bool alertEmailField;
        
        private bool alertEmailFieldSpecified;
        
        private string alertRecipientsEmailField;
        
        private string alertRecipientsSmsField;
        
        private bool alertSmsField;
        
        private bool alertSmsFieldSpecified;
        
        private string fileNameField;
        
        private string fileTypeField;
        
        private byte[] frameByteMediaField;
        
        private string guidField;
        
        private string guidDataItemField;
        
        private string guidDataSetField;
        
        private string guidTargetItemField;
        
        private string guidTargetProfileField;
        
        private string guidTargetSetField;
        
        private string guidTargetTemplateField;
        
        private byte[] imageField;
        
        private bool isMediaField;
        
        private bool isMediaFieldSpecified;
        
        private bool isTargetField;
        
        private bool isTargetFieldSpecified;
        
        private string targetAgeField;
        
        private string targetDescriptionField;
        
        private string targetGenderField;
        
        private string targetNameField;
        
        private string targetSetNameField;
        
        private byte[] templateField;
        
        private string timestampField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
        /// <remarks/>
        public bool AlertApplication {
            get {
                return this.alertApplicationField;
            }
            set {
                this.alertApplicationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlertApplicationSpecified {
            get {
                return this.alertApplicationFieldSpecified;
            }
            set {
                this.alertApplicationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool AlertEmail {
            get {
                return this.alertEmailField;
            }
            set {
                this.alertEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlertEmailSpecified {
            get {
                return this.alertEmailFieldSpecified;
            }
            set {
                this.alertEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertRecipientsEmail {
            get {
                return this.alertRecipientsEmailField;
            }
            set {
                this.alertRecipientsEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertRecipientsSms {
            get {
                return this.alertRecipientsSmsField;
            }
            set {
                this.alertRecipientsSmsField = value;
            }
        }
        
        /// <remarks/>
        public bool AlertSms {
            get {
                return this.alertSmsField;
            }
            set {
                this.alertSmsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlertSmsSpecified {
            get {
                return this.alertSmsFieldSpecified;
            }
            set {
                this.alertSmsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameByteMedia {
            get {
                return this.frameByteMediaField;
            }
            set {
                this.frameByteMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataItem {
            get {
                return this.guidDataItemField;
            }
            set {
                this.guidDataItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataSet {
            get {
                return this.guidDataSetField;
            }
            set {
                this.guidDataSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetItem {
            get {
                return this.guidTargetItemField;
            }
            set {
                this.guidTargetItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile {
            get {
                return this.guidTargetProfileField;
            }
            set {
                this.guidTargetProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet {
            get {
                return this.guidTargetSetField;
            }
            set {
                this.guidTargetSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetTemplate {
            get {
                return this.guidTargetTemplateField;
            }
            set {
                this.guidTargetTemplateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        /// <remarks/>
        public bool IsMedia {
            get {
                return this.isMediaField;
            }
            set {
                this.isMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMediaSpecified {
            get {
                return this.isMediaFieldSpecified;
            }
            set {
                this.isMediaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool IsTarget {
            get {
                return this.isTargetField;
            }
            set {
                this.isTargetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsTargetSpecified {
            get {
                return this.isTargetFieldSpecified;
            }
            set {
                this.isTargetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetAge {
            get {
                return this.targetAgeField;
            }
            set {
                this.targetAgeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetDescription {
            get {
                return this.targetDescriptionField;
            }
            set {
                this.targetDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetGender {
            get {
                return this.targetGenderField;
            }
            set {
                this.targetGenderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetName {
            get {
                return this.targetNameField;
            }
            set {
                this.targetNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetSetName {
            get {
                return this.targetSetNameField;
            }
            set {
                this.targetSetNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid {
            get {
                return this.userCreatedGuidField;
            }
            set {
                this.userCreatedGuidField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectTargetItem {
        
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
        
        private string fileNameFullField;
        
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
        
        private string guidTargetItemField;
        
        private string guidTargetProfileField;
        
        private string guidTargetSetField;
        
        private string isProcessedField;
        
        private string is_exif_location_foundField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileAuthor {
            get {
                return this.fileAuthorField;
            }
            set {
                this.fileAuthorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileAuthorUsername {
            get {
                return this.fileAuthorUsernameField;
            }
            set {
                this.fileAuthorUsernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileCameraName {
            get {
                return this.fileCameraNameField;
            }
            set {
                this.fileCameraNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateCreated {
            get {
                return this.fileDateCreatedField;
            }
            set {
                this.fileDateCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateCreatedLabel {
            get {
                return this.fileDateCreatedLabelField;
            }
            set {
                this.fileDateCreatedLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateImported {
            get {
                return this.fileDateImportedField;
            }
            set {
                this.fileDateImportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDateImportedLabel {
            get {
                return this.fileDateImportedLabelField;
            }
            set {
                this.fileDateImportedLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDescription {
            get {
                return this.fileDescriptionField;
            }
            set {
                this.fileDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileDuration {
            get {
                return this.fileDurationField;
            }
            set {
                this.fileDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExif {
            get {
                return this.fileExifField;
            }
            set {
                this.fileExifField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifAuthor {
            get {
                return this.fileExifAuthorField;
            }
            set {
                this.fileExifAuthorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraBrand {
            get {
                return this.fileExifCameraBrandField;
            }
            set {
                this.fileExifCameraBrandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraModel {
            get {
                return this.fileExifCameraModelField;
            }
            set {
                this.fileExifCameraModelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifCameraSerial {
            get {
                return this.fileExifCameraSerialField;
            }
            set {
                this.fileExifCameraSerialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExifLocationCoordinates {
            get {
                return this.fileExifLocationCoordinatesField;
            }
            set {
                this.fileExifLocationCoordinatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileExtension {
            get {
                return this.fileExtensionField;
            }
            set {
                this.fileExtensionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileHash {
            get {
                return this.fileHashField;
            }
            set {
                this.fileHashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationAddress {
            get {
                return this.fileLocationAddressField;
            }
            set {
                this.fileLocationAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCity {
            get {
                return this.fileLocationCityField;
            }
            set {
                this.fileLocationCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCoordinates {
            get {
                return this.fileLocationCoordinatesField;
            }
            set {
                this.fileLocationCoordinatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCountry {
            get {
                return this.fileLocationCountryField;
            }
            set {
                this.fileLocationCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationDescription {
            get {
                return this.fileLocationDescriptionField;
            }
            set {
                this.fileLocationDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationName {
            get {
                return this.fileLocationNameField;
            }
            set {
                this.fileLocationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationPostalCode {
            get {
                return this.fileLocationPostalCodeField;
            }
            set {
                this.fileLocationPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationState {
            get {
                return this.fileLocationStateField;
            }
            set {
                this.fileLocationStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileNameFull {
            get {
                return this.fileNameFullField;
            }
            set {
                this.fileNameFullField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FilePathMedia {
            get {
                return this.filePathMediaField;
            }
            set {
                this.filePathMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSecondaryId {
            get {
                return this.fileSecondaryIdField;
            }
            set {
                this.fileSecondaryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceDomain {
            get {
                return this.fileSourceDomainField;
            }
            set {
                this.fileSourceDomainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceName {
            get {
                return this.fileSourceNameField;
            }
            set {
                this.fileSourceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceType {
            get {
                return this.fileSourceTypeField;
            }
            set {
                this.fileSourceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSourceUrl {
            get {
                return this.fileSourceUrlField;
            }
            set {
                this.fileSourceUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileUrl {
            get {
                return this.fileUrlField;
            }
            set {
                this.fileUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameByteMedia {
            get {
                return this.frameByteMediaField;
            }
            set {
                this.frameByteMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FrameByteThumbnail {
            get {
                return this.frameByteThumbnailField;
            }
            set {
                this.frameByteThumbnailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Drawing.Image FrameDrawingImage {
            get {
                return this.frameDrawingImageField;
            }
            set {
                this.frameDrawingImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Drawing.Image FrameDrawingImageThumbnail {
            get {
                return this.frameDrawingImageThumbnailField;
            }
            set {
                this.frameDrawingImageThumbnailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetItem {
            get {
                return this.guidTargetItemField;
            }
            set {
                this.guidTargetItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile {
            get {
                return this.guidTargetProfileField;
            }
            set {
                this.guidTargetProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet {
            get {
                return this.guidTargetSetField;
            }
            set {
                this.guidTargetSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsProcessed {
            get {
                return this.isProcessedField;
            }
            set {
                this.isProcessedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_exif_location_found {
            get {
                return this.is_exif_location_foundField;
            }
            set {
                this.is_exif_location_foundField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid {
            get {
                return this.userCreatedGuidField;
            }
            set {
                this.userCreatedGuidField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectTargetSetAlert {
        
        private string alertEmailField;
        
        private string alertSmsField;
        
        private string emailRecipientsField;
        
        private string guidTargetSetField;
        
        private string smsRecipientsField;
        
        private string targetPriorityField;
        
        private string targetPriorityLabelField;
        
        private string targetTypeField;
        
        private string targetTypeLabelField;
        
        private string thresholdRecognitionField;
        
        private string thresholdRecognitionEnabledField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertEmail {
            get {
                return this.alertEmailField;
            }
            set {
                this.alertEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertSms {
            get {
                return this.alertSmsField;
            }
            set {
                this.alertSmsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailRecipients {
            get {
                return this.emailRecipientsField;
            }
            set {
                this.emailRecipientsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet {
            get {
                return this.guidTargetSetField;
            }
            set {
                this.guidTargetSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SmsRecipients {
            get {
                return this.smsRecipientsField;
            }
            set {
                this.smsRecipientsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetPriority {
            get {
                return this.targetPriorityField;
            }
            set {
                this.targetPriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetPriorityLabel {
            get {
                return this.targetPriorityLabelField;
            }
            set {
                this.targetPriorityLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetType {
            get {
                return this.targetTypeField;
            }
            set {
                this.targetTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetTypeLabel {
            get {
                return this.targetTypeLabelField;
            }
            set {
                this.targetTypeLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ThresholdRecognition {
            get {
                return this.thresholdRecognitionField;
            }
            set {
                this.thresholdRecognitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ThresholdRecognitionEnabled {
            get {
                return this.thresholdRecognitionEnabledField;
            }
            set {
                this.thresholdRecognitionEnabledField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectTargetSet {
        
        private string backgroundColorField;
        
        private string dateCreatedField;
        
        private string descriptionField;
        
        private string foregroundColorField;
        
        private string guidTargetSetField;
        
        private bool isCheckedField;
        
        private bool isCheckedFieldSpecified;
        
        private string nameField;
        
        private string orderByField;
        
        private string orderDirectionField;
        
        private int totalField;
        
        private bool totalFieldSpecified;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BackgroundColor {
            get {
                return this.backgroundColorField;
            }
            set {
                this.backgroundColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ForegroundColor {
            get {
                return this.foregroundColorField;
            }
            set {
                this.foregroundColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet {
            get {
                return this.guidTargetSetField;
            }
            set {
                this.guidTargetSetField = value;
            }
        }
        
        /// <remarks/>
        public bool IsChecked {
            get {
                return this.isCheckedField;
            }
            set {
                this.isCheckedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCheckedSpecified {
            get {
                return this.isCheckedFieldSpecified;
            }
            set {
                this.isCheckedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderBy {
            get {
                return this.orderByField;
            }
            set {
                this.orderByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderDirection {
            get {
                return this.orderDirectionField;
            }
            set {
                this.orderDirectionField = value;
            }
        }
        
        /// <remarks/>
        public int Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSpecified {
            get {
                return this.totalFieldSpecified;
            }
            set {
                this.totalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid {
            get {
                return this.userCreatedGuidField;
            }
            set {
                this.userCreatedGuidField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectUserType {
        
        private string descriptionField;
        
        private string guidField;
        
        private string is_dataField;
        
        private string is_projectField;
        
        private string is_targetField;
        
        private string is_userField;
        
        private string is_visual_analysisField;
        
        private string is_visual_intelligenceField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_data {
            get {
                return this.is_dataField;
            }
            set {
                this.is_dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_project {
            get {
                return this.is_projectField;
            }
            set {
                this.is_projectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_target {
            get {
                return this.is_targetField;
            }
            set {
                this.is_targetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_user {
            get {
                return this.is_userField;
            }
            set {
                this.is_userField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_visual_analysis {
            get {
                return this.is_visual_analysisField;
            }
            set {
                this.is_visual_analysisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Is_visual_intelligence {
            get {
                return this.is_visual_intelligenceField;
            }
            set {
                this.is_visual_intelligenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectShared {
        
        private string guidSharedField;
        
        private string guidUserField;
        
        private string guidUserGroupField;
        
        private string guidUserOwnerField;
        
        private bool isCheckedField;
        
        private bool isCheckedFieldSpecified;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidShared {
            get {
                return this.guidSharedField;
            }
            set {
                this.guidSharedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidUser {
            get {
                return this.guidUserField;
            }
            set {
                this.guidUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidUserGroup {
            get {
                return this.guidUserGroupField;
            }
            set {
                this.guidUserGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidUserOwner {
            get {
                return this.guidUserOwnerField;
            }
            set {
                this.guidUserOwnerField = value;
            }
        }
        
        /// <remarks/>
        public bool IsChecked {
            get {
                return this.isCheckedField;
            }
            set {
                this.isCheckedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCheckedSpecified {
            get {
                return this.isCheckedFieldSpecified;
            }
            set {
                this.isCheckedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectUserGroupUser {
        
        private string guidUserField;
        
        private string guidUserGroupField;
        
        private bool isCheckedField;
        
        private bool isCheckedFieldSpecified;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidUser {
            get {
                return this.guidUserField;
            }
            set {
                this.guidUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidUserGroup {
            get {
                return this.guidUserGroupField;
            }
            set {
                this.guidUserGroupField = value;
            }
        }
        
        /// <remarks/>
        public bool IsChecked {
            get {
                return this.isCheckedField;
            }
            set {
                this.isCheckedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCheckedSpecified {
            get {
                return this.isCheckedFieldSpecified;
            }
            set {
                this.isCheckedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}

#pragma warning restore 1591
