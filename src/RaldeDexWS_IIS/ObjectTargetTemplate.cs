namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectTargetTemplate {
        
        private string dateCreatedField;
        
        private string dateCreatedLabelField;
        
        private string guidTargetItemField;
        
        private string guidTargetProfileField;
        
        private string guidTargetSetField;
        
        private string guidTargetTemplateField;
        
        private string idField;
        
        private byte[] imageField;
        
        private string nameField;
        
        private ObjectTargetProfileAlert objectTargetProfileAlertField;
        
        private string targetAgeField;
        
        private string targetDescriptionField;
        
        private string targetGenderField;
        
        private string targetNameField;
        
        private string targetPriorityLabelField;
        
        private string targetTypeLabelField;
        
        private byte[] templateField;
        
        private string userCreatedGuidField;
        
        private string userCreatedUsernameField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ObjectTargetProfileAlert ObjectTargetProfileAlert {
            get {
                return this.objectTargetProfileAlertField;
            }
            set {
                this.objectTargetProfileAlertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetAge {
            get {
                return this.targetAgeField;
            }
            set {
                this.targetAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetDescription {
            get {
                return this.targetDescriptionField;
            }
            set {
                this.targetDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetGender {
            get {
                return this.targetGenderField;
            }
            set {
                this.targetGenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetName {
            get {
                return this.targetNameField;
            }
            set {
                this.targetNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetPriorityLabel {
            get {
                return this.targetPriorityLabelField;
            }
            set {
                this.targetPriorityLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetTypeLabel {
            get {
                return this.targetTypeLabelField;
            }
            set {
                this.targetTypeLabelField = value;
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
    }
}
