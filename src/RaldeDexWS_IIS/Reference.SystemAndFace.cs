namespace RaldeDex.RaldeDexWS_IIS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectSystemConfiguration {
        
        private string activeEmailField;
        
        private string activeSmsField;
        
        private string configEmailField;
        
        private string configOsintField;
        
        private string configRpaField;
        
        private string configSmsField;
        
        private string configurationTypeField;
        
        private string emailFromSmtpField;
        
        private string emailPasswordGoogleField;
        
        private string emailPasswordSmtpField;
        
        private string emailPortSmtpField;
        
        private string emailServerIpSmtpField;
        
        private string emailSslSmtpField;
        
        private string emailUsernameGoogleField;
        
        private string emailUsernameSmtpField;
        
        private string licenseField;
        
        private string osintLeaksServerField;
        
        private string osintServerField;
        
        private string rpaStudioPathField;
        
        private string rpaTorPathField;
        
        private string rpaVpnPathField;
        
        private string serverNameField;
        
        private string serverURLField;
        
        private string smsSIDField;
        
        private string smsSenderPhoneField;
        
        private string smsTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActiveEmail {
            get {
                return this.activeEmailField;
            }
            set {
                this.activeEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActiveSms {
            get {
                return this.activeSmsField;
            }
            set {
                this.activeSmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigEmail {
            get {
                return this.configEmailField;
            }
            set {
                this.configEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigOsint {
            get {
                return this.configOsintField;
            }
            set {
                this.configOsintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigRpa {
            get {
                return this.configRpaField;
            }
            set {
                this.configRpaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigSms {
            get {
                return this.configSmsField;
            }
            set {
                this.configSmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigurationType {
            get {
                return this.configurationTypeField;
            }
            set {
                this.configurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailFromSmtp {
            get {
                return this.emailFromSmtpField;
            }
            set {
                this.emailFromSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailPasswordGoogle {
            get {
                return this.emailPasswordGoogleField;
            }
            set {
                this.emailPasswordGoogleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailPasswordSmtp {
            get {
                return this.emailPasswordSmtpField;
            }
            set {
                this.emailPasswordSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailPortSmtp {
            get {
                return this.emailPortSmtpField;
            }
            set {
                this.emailPortSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailServerIpSmtp {
            get {
                return this.emailServerIpSmtpField;
            }
            set {
                this.emailServerIpSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailSslSmtp {
            get {
                return this.emailSslSmtpField;
            }
            set {
                this.emailSslSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailUsernameGoogle {
            get {
                return this.emailUsernameGoogleField;
            }
            set {
                this.emailUsernameGoogleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailUsernameSmtp {
            get {
                return this.emailUsernameSmtpField;
            }
            set {
                this.emailUsernameSmtpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string License {
            get {
                return this.licenseField;
            }
            set {
                this.licenseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OsintLeaksServer {
            get {
                return this.osintLeaksServerField;
            }
            set {
                this.osintLeaksServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OsintServer {
            get {
                return this.osintServerField;
            }
            set {
                this.osintServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RpaStudioPath {
            get {
                return this.rpaStudioPathField;
            }
            set {
                this.rpaStudioPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RpaTorPath {
            get {
                return this.rpaTorPathField;
            }
            set {
                this.rpaTorPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RpaVpnPath {
            get {
                return this.rpaVpnPathField;
            }
            set {
                this.rpaVpnPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServerName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServerURL {
            get {
                return this.serverURLField;
            }
            set {
                this.serverURLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SmsSID {
            get {
                return this.smsSIDField;
            }
            set {
                this.smsSIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SmsSenderPhone {
            get {
                return this.smsSenderPhoneField;
            }
            set {
                this.smsSenderPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SmsToken {
            get {
                return this.smsTokenField;
            }
            set {
                this.smsTokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectRequestLog {
        
        private string errorMessageField;
        
        private string guidDataItemField;
        
        private string param1Field;
        
        private string param10Field;
        
        private string param11Field;
        
        private string param12Field;
        
        private string param13Field;
        
        private string param14Field;
        
        private string param15Field;
        
        private string param16Field;
        
        private string param17Field;
        
        private string param18Field;
        
        private string param19Field;
        
        private string param2Field;
        
        private string param20Field;
        
        private string param3Field;
        
        private string param4Field;
        
        private string param5Field;
        
        private string param6Field;
        
        private string param7Field;
        
        private string param8Field;
        
        private string param9Field;
        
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
        public string GuidDataItem {
            get {
                return this.guidDataItemField;
            }
            set {
                this.guidDataItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param1 {
            get {
                return this.param1Field;
            }
            set {
                this.param1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param10 {
            get {
                return this.param10Field;
            }
            set {
                this.param10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param11 {
            get {
                return this.param11Field;
            }
            set {
                this.param11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param12 {
            get {
                return this.param12Field;
            }
            set {
                this.param12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param13 {
            get {
                return this.param13Field;
            }
            set {
                this.param13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param14 {
            get {
                return this.param14Field;
            }
            set {
                this.param14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param15 {
            get {
                return this.param15Field;
            }
            set {
                this.param15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param16 {
            get {
                return this.param16Field;
            }
            set {
                this.param16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param17 {
            get {
                return this.param17Field;
            }
            set {
                this.param17Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param18 {
            get {
                return this.param18Field;
            }
            set {
                this.param18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param19 {
            get {
                return this.param19Field;
            }
            set {
                this.param19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param2 {
            get {
                return this.param2Field;
            }
            set {
                this.param2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param20 {
            get {
                return this.param20Field;
            }
            set {
                this.param20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param3 {
            get {
                return this.param3Field;
            }
            set {
                this.param3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param4 {
            get {
                return this.param4Field;
            }
            set {
                this.param4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param5 {
            get {
                return this.param5Field;
            }
            set {
                this.param5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param6 {
            get {
                return this.param6Field;
            }
            set {
                this.param6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param7 {
            get {
                return this.param7Field;
            }
            set {
                this.param7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param8 {
            get {
                return this.param8Field;
            }
            set {
                this.param8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Param9 {
            get {
                return this.param9Field;
            }
            set {
                this.param9Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectDocument {
        
        private ObjectFace[] dictionaryRecognizedFacesField;
        
        private ObjectFace[] dictionaryUnknownFacesField;
        
        private ObjectFrame objectFrameField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectFace[] DictionaryRecognizedFaces {
            get {
                return this.dictionaryRecognizedFacesField;
            }
            set {
                this.dictionaryRecognizedFacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ObjectFace[] DictionaryUnknownFaces {
            get {
                return this.dictionaryUnknownFacesField;
            }
            set {
                this.dictionaryUnknownFacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ObjectFrame objectFrame {
            get {
                return this.objectFrameField;
            }
            set {
                this.objectFrameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectFace {
        
        private double confidenceField;
        
        private bool confidenceFieldSpecified;
        
        private byte[] detectedTemplateField;
        
        private string errorMessageField;
        
        private string guidField;
        
        private string guidTargetProfileField;
        
        private string guidTargetTemplateField;
        
        private byte[] imageByteField;
        
        private string nameField;
        
        private string recognizedAgeField;
        
        private string recognizedCountryField;
        
        private string recognizedDescriptionField;
        
        private string recognizedGenderField;
        
        private string recognizedGuidTargetItemField;
        
        private string recognizedGuidTargetSetField;
        
        private string recognizedPriorityField;
        
        private string recognizedPriorityColorField;
        
        private string recognizedTypeField;
        
        public double Confidence {
            get {
                return this.confidenceField;
            }
            set {
                this.confidenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConfidenceSpecified {
            get {
                return this.confidenceFieldSpecified;
            }
            set {
                this.confidenceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] DetectedTemplate {
            get {
                return this.detectedTemplateField;
            }
            set {
                this.detectedTemplateField = value;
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
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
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
        public string GuidTargetTemplate {
            get {
                return this.guidTargetTemplateField;
            }
            set {
                this.guidTargetTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] ImageByte {
            get {
                return this.imageByteField;
            }
            set {
                this.imageByteField = value;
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
        public string RecognizedAge {
            get {
                return this.recognizedAgeField;
            }
            set {
                this.recognizedAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedCountry {
            get {
                return this.recognizedCountryField;
            }
            set {
                this.recognizedCountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedDescription {
            get {
                return this.recognizedDescriptionField;
            }
            set {
                this.recognizedDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedGender {
            get {
                return this.recognizedGenderField;
            }
            set {
                this.recognizedGenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedGuidTargetItem {
            get {
                return this.recognizedGuidTargetItemField;
            }
            set {
                this.recognizedGuidTargetItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedGuidTargetSet {
            get {
                return this.recognizedGuidTargetSetField;
            }
            set {
                this.recognizedGuidTargetSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedPriority {
            get {
                return this.recognizedPriorityField;
            }
            set {
                this.recognizedPriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedPriorityColor {
            get {
                return this.recognizedPriorityColorField;
            }
            set {
                this.recognizedPriorityColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedType {
            get {
                return this.recognizedTypeField;
            }
            set {
                this.recognizedTypeField = value;
            }
        }
    }
}
