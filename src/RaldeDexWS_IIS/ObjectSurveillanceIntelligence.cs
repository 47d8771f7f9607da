/*
 * Carries one record that links a data item, data set, project set, target profile, target set and
 * target template by string ids. It also holds the project and target names, a similarity value,
 * recognized/unknown flags, file location text, an image and a template as raw bytes, and creation
 * stamps. The serializer base64-encodes the two byte arrays; every other member is a nillable
 * string.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectSurveillanceIntelligence {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreatedLabel { get; set; }
        
        /// <summary>
        /// FileLocationCoordinates holds coordinates as one string, and its internal format is not
        /// defined here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationCoordinates { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileLocationDescription { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataItem { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataSet { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidProjectSet { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetTemplate { get; set; }
        
        /// <summary>
        /// Image and Template grow by a third on the wire as base64, so 30,000 bytes become 40,000
        /// characters and large images make messages much bigger.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Image { get; set; }
        
        /// <summary>
        /// IsRecognized and IsUnknown are separate strings; this type does not stop both, or
        /// neither, from being set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsRecognized { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsUnknown { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProjectName { get; set; }
        
        /// <summary>
        /// Similarity is text, so a reader must parse it to rank or threshold records, and its
        /// numeric scale is not defined here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Similarity { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TargetName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Template { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedUsername { get; set; }
    }
}
