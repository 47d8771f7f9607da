namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectDataTemplate {
        
        private string ageField;
        
        private string dateCreatedField;
        
        private string dateCreatedLabelField;
        
        private string genderField;
        
        private string guidDataItemField;
        
        private string guidDataSetField;
        
        private string guidDataTemplateField;
        
        private byte[] imageField;
        
        private string nameField;
        
        private byte[] templateField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
        private string wField;
        
        private string xcField;
        
        private string ycField;
        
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
        public string DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreatedLabel {
            get {
                return this.dateCreatedLabelField;
            }
            set {
                this.dateCreatedLabelField = value;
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
        public string GuidDataTemplate {
            get {
                return this.guidDataTemplateField;
            }
            set {
                this.guidDataTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string w {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string xc {
            get {
                return this.xcField;
            }
            set {
                this.xcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string yc {
            get {
                return this.ycField;
            }
            set {
                this.ycField = value;
            }
        }
    }
}
