namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectTargetProfileAlert {
        
        private string alertApplicationField;
        
        private string alertEmailField;
        
        private string alertRetentionField;
        
        private string alertSmsField;
        
        private string emailRecipientsField;
        
        private string guidTargetProfileField;
        
        private string guidTargetSetField;
        
        private string smsRecipientsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertApplication {
            get {
                return this.alertApplicationField;
            }
            set {
                this.alertApplicationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertEmail {
            get {
                return this.alertEmailField;
            }
            set {
                this.alertEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertRetention {
            get {
                return this.alertRetentionField;
            }
            set {
                this.alertRetentionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AlertSms {
            get {
                return this.alertSmsField;
            }
            set {
                this.alertSmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EmailRecipients {
            get {
                return this.emailRecipientsField;
            }
            set {
                this.emailRecipientsField = value;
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
        public string SmsRecipients {
            get {
                return this.smsRecipientsField;
            }
            set {
                this.smsRecipientsField = value;
            }
        }
    }
}
