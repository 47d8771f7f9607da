/*
 * Holds one row of a list the web service returns: identifiers, a name and surname, a type, and
 * counts. Every string field is written as a nil element when null. Total is an int, so it is
 * always present and reads as 0 when the element is missing.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    // The row TargetManagementProfile_SelectSimple returns. The program's own RaldeDex.ObjectList
    // is a separate class of the same name, like ObjectFrame and ObjectFace.
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectList {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSecondaryId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Surname { get; set; }
        
        public int Total { get; set; }
        
        /// <summary>
        /// TotalFaces and TotalFiles arrive as strings, unlike the int Total, so any arithmetic on
        /// them needs a parse first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalFaces { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalFiles { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type { get; set; }
    }
}
