/*
 * Carries one data set record between the client and the web service, serialized as XML in the
 * service's datacontract namespace. Eleven of its thirteen properties are strings, including
 * PageSize and DateCreated, so numeric values arrive as text. Each string property marked
 * IsNullable is written as an xsi:nil element when null instead of being left out. IsChecked and
 * Total are value types, so they are always written and default to false and 0.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public partial class ObjectDataSet {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BackgroundColor { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DateCreated { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ForegroundColor { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataSet { get; set; }
        
        /// <summary>
        /// When the element is missing from an incoming message, this keeps its default of false.
        /// </summary>
        public bool IsChecked { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderBy { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderDirection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PageSize { get; set; }
        
        public int Total { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedGuid { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserCreatedUsername { get; set; }
    }
}
