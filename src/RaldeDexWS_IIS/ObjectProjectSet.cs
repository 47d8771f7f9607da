/*
 * Carries a project record: id, name, description, status, an open flag, sort settings, a creation
 * date with a display label, and the creator's id and username. The eleven string members are
 * nillable XML elements and carry no logic.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectProjectSet {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated { get; set; }
        
        /// <summary>
        /// DateCreated and DateCreatedLabel are separate strings, and nothing keeps the label in
        /// step with the date.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreatedLabel { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidProjectSet { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsOpen { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name { get; set; }
        
        /// <summary>
        /// OrderBy and OrderDirection are free text; which column names and direction words are
        /// accepted is left to the code that uses them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderBy { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderDirection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Status { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedUsername { get; set; }
    }
}
