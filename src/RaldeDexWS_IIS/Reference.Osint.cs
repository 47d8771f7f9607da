namespace RaldeDex.RaldeDexWS_IIS {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintProfileItem {
        
        private string bFRField;
        
        private string bLocationField;
        
        private string iconPathFRField;
        
        private string iconPathLocationField;
        
        private string keyField;
        
        private ObjectOsintLocationShort[] listLocationField;
        
        private ObjectOsintTagShort[] listTagField;
        
        private string profileActiveField;
        
        private string profileBirthAddressField;
        
        private string profileBirthCityField;
        
        private string profileBirthCountryField;
        
        private string profileBirthDateField;
        
        private string profileBirthGenderField;
        
        private string profileBirthPostalCodeField;
        
        private string profileDateExtractedField;
        
        private string profileDescriptionField;
        
        private string profileEmailField;
        
        private string profileEthnicityField;
        
        private string profileHeightField;
        
        private string profileIdField;
        
        private string profileNameField;
        
        private string profileNationalityField;
        
        private byte[] profileObjectMediaField;
        
        private byte[] profileObjectThumbnailField;

        private string profileObjectTypeField;
        
        private string profileObjectUrlField;
        
        private string profilePhoneNumberField;
        
        private string profilePostalCodeField;
        
        private string profileResidenceAddressField;
        
        private string profileResidenceCityField;
        
        private string profileResidenceCountryField;
        
        private string profileResidenceLatLonField;
        
        private string profileSourceField;
        
        private byte[] profileSourceLogoField;
        
        private string profileSourceTypeViewTypeField;
        
        private string profileTypeField;
        
        private string profileUrlField;
        
        private string profileUsernameField;
        
        private string relationActiveField;
        
        private string relationDateEndField;
        
        private string relationDateStartField;
        
        private string relationDescriptionField;
        
        private string relationNameField;
        
        private string relationObjectTypeField;
        
        private string relationObjectUrlField;
        
        private string relationProfileIdField;
        
        private string relationProfileUrlField;
        
        private string relationProfileUsernameField;
        
        private string relationSubtypeField;
        
        private string relationTypeField;
        
        private string totalImagesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BFR {
            get {
                return this.bFRField;
            }
            set {
                this.bFRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BLocation {
            get {
                return this.bLocationField;
            }
            set {
                this.bLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathFR {
            get {
                return this.iconPathFRField;
            }
            set {
                this.iconPathFRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathLocation {
            get {
                return this.iconPathLocationField;
            }
            set {
                this.iconPathLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintLocationShort[] ListLocation {
            get {
                return this.listLocationField;
            }
            set {
                this.listLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintTagShort[] ListTag {
            get {
                return this.listTagField;
            }
            set {
                this.listTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileActive {
            get {
                return this.profileActiveField;
            }
            set {
                this.profileActiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthAddress {
            get {
                return this.profileBirthAddressField;
            }
            set {
                this.profileBirthAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthCity {
            get {
                return this.profileBirthCityField;
            }
            set {
                this.profileBirthCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthCountry {
            get {
                return this.profileBirthCountryField;
            }
            set {
                this.profileBirthCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthDate {
            get {
                return this.profileBirthDateField;
            }
            set {
                this.profileBirthDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthGender {
            get {
                return this.profileBirthGenderField;
            }
            set {
                this.profileBirthGenderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileBirthPostalCode {
            get {
                return this.profileBirthPostalCodeField;
            }
            set {
                this.profileBirthPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileDateExtracted {
            get {
                return this.profileDateExtractedField;
            }
            set {
                this.profileDateExtractedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileDescription {
            get {
                return this.profileDescriptionField;
            }
            set {
                this.profileDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileEmail {
            get {
                return this.profileEmailField;
            }
            set {
                this.profileEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileEthnicity {
            get {
                return this.profileEthnicityField;
            }
            set {
                this.profileEthnicityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileHeight {
            get {
                return this.profileHeightField;
            }
            set {
                this.profileHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileNationality {
            get {
                return this.profileNationalityField;
            }
            set {
                this.profileNationalityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ProfileObjectMedia {
            get {
                return this.profileObjectMediaField;
            }
            set {
                this.profileObjectMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ProfileObjectThumbnail {
            get {
                return this.profileObjectThumbnailField;
            }
            set {
                this.profileObjectThumbnailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileObjectType {
            get {
                return this.profileObjectTypeField;
            }
            set {
                this.profileObjectTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileObjectUrl {
            get {
                return this.profileObjectUrlField;
            }
            set {
                this.profileObjectUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfilePhoneNumber {
            get {
                return this.profilePhoneNumberField;
            }
            set {
                this.profilePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfilePostalCode {
            get {
                return this.profilePostalCodeField;
            }
            set {
                this.profilePostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileResidenceAddress {
            get {
                return this.profileResidenceAddressField;
            }
            set {
                this.profileResidenceAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileResidenceCity {
            get {
                return this.profileResidenceCityField;
            }
            set {
                this.profileResidenceCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileResidenceCountry {
            get {
                return this.profileResidenceCountryField;
            }
            set {
                this.profileResidenceCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileResidenceLatLon {
            get {
                return this.profileResidenceLatLonField;
            }
            set {
                this.profileResidenceLatLonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileSource {
            get {
                return this.profileSourceField;
            }
            set {
                this.profileSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ProfileSourceLogo {
            get {
                return this.profileSourceLogoField;
            }
            set {
                this.profileSourceLogoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileSourceTypeViewType {
            get {
                return this.profileSourceTypeViewTypeField;
            }
            set {
                this.profileSourceTypeViewTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileType {
            get {
                return this.profileTypeField;
            }
            set {
                this.profileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileUrl {
            get {
                return this.profileUrlField;
            }
            set {
                this.profileUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProfileUsername {
            get {
                return this.profileUsernameField;
            }
            set {
                this.profileUsernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationActive {
            get {
                return this.relationActiveField;
            }
            set {
                this.relationActiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationDateEnd {
            get {
                return this.relationDateEndField;
            }
            set {
                this.relationDateEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationDateStart {
            get {
                return this.relationDateStartField;
            }
            set {
                this.relationDateStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationDescription {
            get {
                return this.relationDescriptionField;
            }
            set {
                this.relationDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationName {
            get {
                return this.relationNameField;
            }
            set {
                this.relationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationObjectType {
            get {
                return this.relationObjectTypeField;
            }
            set {
                this.relationObjectTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationObjectUrl {
            get {
                return this.relationObjectUrlField;
            }
            set {
                this.relationObjectUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationProfileId {
            get {
                return this.relationProfileIdField;
            }
            set {
                this.relationProfileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationProfileUrl {
            get {
                return this.relationProfileUrlField;
            }
            set {
                this.relationProfileUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationProfileUsername {
            get {
                return this.relationProfileUsernameField;
            }
            set {
                this.relationProfileUsernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationSubtype {
            get {
                return this.relationSubtypeField;
            }
            set {
                this.relationSubtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RelationType {
            get {
                return this.relationTypeField;
            }
            set {
                this.relationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalImages {
            get {
                return this.totalImagesField;
            }
            set {
                this.totalImagesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintTagShort {
        
        private string nameField;
        
        private string tagTypeField;
        
        private string totalField;
        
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
        public string TagType {
            get {
                return this.tagTypeField;
            }
            set {
                this.tagTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintProfile {
        
        private string bIAreaField;
        
        private string errorField;
        
        private ObjectOsintProfileItem[] listField;
        
        private string sqlField;
        
        private string totalGalleryField;
        
        private string totalTableField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BIArea {
            get {
                return this.bIAreaField;
            }
            set {
                this.bIAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintProfileItem[] List {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sql {
            get {
                return this.sqlField;
            }
            set {
                this.sqlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalGallery {
            get {
                return this.totalGalleryField;
            }
            set {
                this.totalGalleryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalTable {
            get {
                return this.totalTableField;
            }
            set {
                this.totalTableField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintPostItem {
        
        private string bFRField;
        
        private string bICaptionField;
        
        private string bITotalField;
        
        private string bLocationField;
        
        private string bTagField;
        
        private string iconPathFRField;
        
        private string iconPathLocationField;
        
        private string iconPathSentimentField;
        
        private string iconPathTagField;
        
        private string keyField;
        
        private ObjectOsintLocationShort[] listLocationField;
        
        private ObjectOsintTagShort[] listTagField;
        
        private string paramCategoryField;
        
        private string paramLocationField;
        
        private string paramSentimentField;
        
        private string paramSubcategoryField;
        
        private string postAuthorField;
        
        private string postAuthorAddressField;
        
        private string postAuthorEmailField;
        
        private string postAuthorPhoneField;
        
        private string postCategoryField;
        
        private string postCodeField;
        
        private string postDateField;
        
        private string postDateExtractedField;
        
        private string postHeaderField;
        
        private byte[] postObjectMediaField;
        
        private byte[] postObjectThumbnailField;

        private string postPriceField;
        
        private string postSourceField;
        
        private byte[] postSourceLogoField;
        
        private string postSourceTypeViewTypeField;
        
        private string postTextField;
        
        private string postTypeField;
        
        private string postUrlField;
        
        private string totalCommentsField;
        
        private string totalImageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BFR {
            get {
                return this.bFRField;
            }
            set {
                this.bFRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BICaption {
            get {
                return this.bICaptionField;
            }
            set {
                this.bICaptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BITotal {
            get {
                return this.bITotalField;
            }
            set {
                this.bITotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BLocation {
            get {
                return this.bLocationField;
            }
            set {
                this.bLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BTag {
            get {
                return this.bTagField;
            }
            set {
                this.bTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathFR {
            get {
                return this.iconPathFRField;
            }
            set {
                this.iconPathFRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathLocation {
            get {
                return this.iconPathLocationField;
            }
            set {
                this.iconPathLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathSentiment {
            get {
                return this.iconPathSentimentField;
            }
            set {
                this.iconPathSentimentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconPathTag {
            get {
                return this.iconPathTagField;
            }
            set {
                this.iconPathTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintLocationShort[] ListLocation {
            get {
                return this.listLocationField;
            }
            set {
                this.listLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintTagShort[] ListTag {
            get {
                return this.listTagField;
            }
            set {
                this.listTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParamCategory {
            get {
                return this.paramCategoryField;
            }
            set {
                this.paramCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParamLocation {
            get {
                return this.paramLocationField;
            }
            set {
                this.paramLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParamSentiment {
            get {
                return this.paramSentimentField;
            }
            set {
                this.paramSentimentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParamSubcategory {
            get {
                return this.paramSubcategoryField;
            }
            set {
                this.paramSubcategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostAuthor {
            get {
                return this.postAuthorField;
            }
            set {
                this.postAuthorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostAuthorAddress {
            get {
                return this.postAuthorAddressField;
            }
            set {
                this.postAuthorAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostAuthorEmail {
            get {
                return this.postAuthorEmailField;
            }
            set {
                this.postAuthorEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostAuthorPhone {
            get {
                return this.postAuthorPhoneField;
            }
            set {
                this.postAuthorPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostCategory {
            get {
                return this.postCategoryField;
            }
            set {
                this.postCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostCode {
            get {
                return this.postCodeField;
            }
            set {
                this.postCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostDate {
            get {
                return this.postDateField;
            }
            set {
                this.postDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostDateExtracted {
            get {
                return this.postDateExtractedField;
            }
            set {
                this.postDateExtractedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostHeader {
            get {
                return this.postHeaderField;
            }
            set {
                this.postHeaderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] PostObjectMedia {
            get {
                return this.postObjectMediaField;
            }
            set {
                this.postObjectMediaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] PostObjectThumbnail {
            get {
                return this.postObjectThumbnailField;
            }
            set {
                this.postObjectThumbnailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostPrice {
            get {
                return this.postPriceField;
            }
            set {
                this.postPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostSource {
            get {
                return this.postSourceField;
            }
            set {
                this.postSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] PostSourceLogo {
            get {
                return this.postSourceLogoField;
            }
            set {
                this.postSourceLogoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostSourceTypeViewType {
            get {
                return this.postSourceTypeViewTypeField;
            }
            set {
                this.postSourceTypeViewTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostText {
            get {
                return this.postTextField;
            }
            set {
                this.postTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostType {
            get {
                return this.postTypeField;
            }
            set {
                this.postTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostUrl {
            get {
                return this.postUrlField;
            }
            set {
                this.postUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalComments {
            get {
                return this.totalCommentsField;
            }
            set {
                this.totalCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalImage {
            get {
                return this.totalImageField;
            }
            set {
                this.totalImageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintPost {
        
        private string bIAreaField;
        
        private string errorField;
        
        private ObjectOsintPostItem[] listField;
        
        private string sqlField;
        
        private string totalGalleryField;
        
        private string totalTableField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BIArea {
            get {
                return this.bIAreaField;
            }
            set {
                this.bIAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintPostItem[] List {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sql {
            get {
                return this.sqlField;
            }
            set {
                this.sqlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalGallery {
            get {
                return this.totalGalleryField;
            }
            set {
                this.totalGalleryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalTable {
            get {
                return this.totalTableField;
            }
            set {
                this.totalTableField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintFilterItem {
        
        private string typeField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintFilter {
        
        private string limitField;
        
        private ObjectOsintFilterItem[] listField;
        
        private string orderByField;
        
        private string orderByDirectionField;
        
        private string pageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectOsintFilterItem[] List {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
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
        public string OrderByDirection {
            get {
                return this.orderByDirectionField;
            }
            set {
                this.orderByDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintTraining {
        
        private string categoryLabelField;
        
        private string codeField;
        
        private string dateCreatedField;
        
        private string dateModifiedField;
        
        private string guidLanguageField;
        
        private string guidLetterField;
        
        private string guidSentimentField;
        
        private string guidSubCategoryField;
        
        private string guidTagField;
        
        private string languageLabelField;
        
        private string letterLabelField;
        
        private string sentimentLabelField;
        
        private string subCategoryLabelField;
        
        private string tagLabelField;
        
        private string userCreatedField;
        
        private string userModifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CategoryLabel {
            get {
                return this.categoryLabelField;
            }
            set {
                this.categoryLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        public string DateModified {
            get {
                return this.dateModifiedField;
            }
            set {
                this.dateModifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidLanguage {
            get {
                return this.guidLanguageField;
            }
            set {
                this.guidLanguageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidLetter {
            get {
                return this.guidLetterField;
            }
            set {
                this.guidLetterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidSentiment {
            get {
                return this.guidSentimentField;
            }
            set {
                this.guidSentimentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidSubCategory {
            get {
                return this.guidSubCategoryField;
            }
            set {
                this.guidSubCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTag {
            get {
                return this.guidTagField;
            }
            set {
                this.guidTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LanguageLabel {
            get {
                return this.languageLabelField;
            }
            set {
                this.languageLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LetterLabel {
            get {
                return this.letterLabelField;
            }
            set {
                this.letterLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SentimentLabel {
            get {
                return this.sentimentLabelField;
            }
            set {
                this.sentimentLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SubCategoryLabel {
            get {
                return this.subCategoryLabelField;
            }
            set {
                this.subCategoryLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TagLabel {
            get {
                return this.tagLabelField;
            }
            set {
                this.tagLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreated {
            get {
                return this.userCreatedField;
            }
            set {
                this.userCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserModified {
            get {
                return this.userModifiedField;
            }
            set {
                this.userModifiedField = value;
            }
        }
    }
}
