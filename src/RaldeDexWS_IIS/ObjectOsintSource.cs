/*
 * Holds a source record: code, name, description, country and source-type references held as
 * string ids, an optional logo image and audit stamps. The text members are nillable string
 * elements, and the logo is a byte array that the serializer encodes itself.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectOsintSource {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateModified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidCountry { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidSourceType { get; set; }
        
        /// <summary>
        /// Logo goes over the wire as base64 text, where every 3 bytes become 4 characters, so a
        /// 3,000-byte image is sent as 4,000 characters; a null array is written as an xsi:nil
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Logo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreated { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserModified { get; set; }
    }
}
