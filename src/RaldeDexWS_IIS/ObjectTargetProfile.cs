/*
 * Holds one profile record: name, surname, gender, age, birth date and place, a description, type,
 * priority, a secondary file id, a processed flag, its own id and target-set id, and creation
 * stamps. Every member is a nillable string. XmlSerializer builds instances through the implicit
 * parameterless constructor, so one must stay available.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectTargetProfile {
        
        /// <summary>
        /// Age and BirthDate are stored separately; this type does not derive one from the other,
        /// so the two can disagree.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Age { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BirthCity { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BirthCountry { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BirthDate { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        /// <summary>
        /// FileSecondaryId is an opaque string id; nothing here checks its form or its uniqueness.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileSecondaryId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Gender { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetProfile { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidTargetSet { get; set; }
        
        /// <summary>
        /// IsProcessed is a text flag whose accepted forms are fixed outside this type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsProcessed { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Priority { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Surname { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedUsername { get; set; }
    }
}
