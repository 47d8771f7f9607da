using System;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace RaldeDex.RaldeDexWS_IIS
{
    // The blocking operations the program calls, in the form of Service1.asmx.cs: each one posts
    // the wrapped request to http://tempuri.org/IService1/<Name> and returns slot 0 of the reply.
    // SOAP faults come back as SoapException and transport failures as WebException.
    public partial class Service1
    {
        #region DataManagementItemTemplate
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataTemplate[] DataManagementItemTemplate_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("DataManagementItemTemplate_Select", new object[] { _sql });
            return (ObjectDataTemplate[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_SelectByParent", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataTemplate[] DataManagementItemTemplate_SelectByParent([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("DataManagementItemTemplate_SelectByParent", new object[] { _sql });
            return (ObjectDataTemplate[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_Insert([XmlElement(IsNullable = true)] ObjectDataTemplate _item)
        {
            object[] results = Invoke("DataManagementItemTemplate_Insert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_Delete([XmlElement(IsNullable = true)] ObjectDataTemplate _item)
        {
            object[] results = Invoke("DataManagementItemTemplate_Delete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_UpdateProcessed", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_UpdateProcessed([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("DataManagementItemTemplate_UpdateProcessed", new object[] { _sql });
            return (string)results[0];
        }
        #endregion

        #region FR
        [SoapDocumentMethod("http://tempuri.org/IService1/FR_CheckTopSimilarity", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFace[] FR_CheckTopSimilarity([XmlElement(IsNullable = true)] ObjectFace _item)
        {
            object[] results = Invoke("FR_CheckTopSimilarity", new object[] { _item });
            return (ObjectFace[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/FR_GetProfilesBySecondaryId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFace[] FR_GetProfilesBySecondaryId([XmlElement(IsNullable = true)] string _secondaryId)
        {
            object[] results = Invoke("FR_GetProfilesBySecondaryId", new object[] { _secondaryId });
            return (ObjectFace[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/FR_ProcessImage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectDocument FR_ProcessImage([XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectTargetSet[] _listTargetSet, [XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("FR_ProcessImage", new object[] { _listTargetSet, _item });
            return (ObjectDocument)results[0];
        }
        #endregion

        #region Osint_Param
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategorySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintCategory[] Osint_ParamCategorySelect()
        {
            object[] results = Invoke("Osint_ParamCategorySelect", new object[0]);
            return (ObjectOsintCategory[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryInsert([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryUpdate([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryDelete([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountrySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintCountry[] Osint_ParamCountrySelect()
        {
            object[] results = Invoke("Osint_ParamCountrySelect", new object[0]);
            return (ObjectOsintCountry[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryInsert([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryUpdate([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryDelete([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintDataType[] Osint_ParamDataTypeSelect()
        {
            object[] results = Invoke("Osint_ParamDataTypeSelect", new object[0]);
            return (ObjectOsintDataType[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeInsert([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeDelete([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLocation[] Osint_ParamLocationSelect()
        {
            object[] results = Invoke("Osint_ParamLocationSelect", new object[0]);
            return (ObjectOsintLocation[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationInsert([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationUpdate([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationDelete([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleSelectByLocation", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLocationRule[] Osint_ParamLocationRuleSelectByLocation([XmlElement(IsNullable = true)] string _guid)
        {
            object[] results = Invoke("Osint_ParamLocationRuleSelectByLocation", new object[] { _guid });
            return (ObjectOsintLocationRule[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleInsert([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleUpdate([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleDelete([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSentimentSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSentiment[] Osint_ParamSentimentSelect()
        {
            object[] results = Invoke("Osint_ParamSentimentSelect", new object[0]);
            return (ObjectOsintSentiment[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSource[] Osint_ParamSourceSelect()
        {
            object[] results = Invoke("Osint_ParamSourceSelect", new object[0]);
            return (ObjectOsintSource[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceSelectForProfile", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSource[] Osint_ParamSourceSelectForProfile([XmlElement(IsNullable = true)] string _isProfile)
        {
            object[] results = Invoke("Osint_ParamSourceSelectForProfile", new object[] { _isProfile });
            return (ObjectOsintSource[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceInsert([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceUpdate([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceDelete([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSourceType[] Osint_ParamSourceTypeSelect()
        {
            object[] results = Invoke("Osint_ParamSourceTypeSelect", new object[0]);
            return (ObjectOsintSourceType[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeInsert([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeDelete([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategorySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSubCategory[] Osint_ParamSubCategorySelect()
        {
            object[] results = Invoke("Osint_ParamSubCategorySelect", new object[0]);
            return (ObjectOsintSubCategory[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryInsert([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryUpdate([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryDelete([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTag[] Osint_ParamTagSelect()
        {
            object[] results = Invoke("Osint_ParamTagSelect", new object[0]);
            return (ObjectOsintTag[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagInsert([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagUpdate([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagDelete([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleSelectByTag", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTagRule[] Osint_ParamTagRuleSelectByTag([XmlElement(IsNullable = true)] string _guid)
        {
            object[] results = Invoke("Osint_ParamTagRuleSelectByTag", new object[] { _guid });
            return (ObjectOsintTagRule[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagRuleInsert([XmlElement(IsNullable = true)] ObjectOsintTagRule _item)
        {
            object[] results = Invoke("Osint_ParamTagRuleInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTagType[] Osint_ParamTagTypeSelect()
        {
            object[] results = Invoke("Osint_ParamTagTypeSelect", new object[0]);
            return (ObjectOsintTagType[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeInsert([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeDelete([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTarget[] Osint_ParamTargetSelect()
        {
            object[] results = Invoke("Osint_ParamTargetSelect", new object[0]);
            return (ObjectOsintTarget[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTargetInsert([XmlElement(IsNullable = true)] ObjectOsintTarget _item)
        {
            object[] results = Invoke("Osint_ParamTargetInsert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTargetUpdate([XmlElement(IsNullable = true)] ObjectOsintTarget _item)
        {
            object[] results = Invoke("Osint_ParamTargetUpdate", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region Osint_Post
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForTable", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForTable([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForTable", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForMap", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForMap([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForMap", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForGallery([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForGallery", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForBI", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPost[] Osint_PostSelectForBI([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForBI", new object[] { _filter });
            return (ObjectOsintPost[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPostItem Osint_PostSelectForDetails([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectForDetails", new object[] { _item });
            return (ObjectOsintPostItem)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectComments", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPostItem[] Osint_PostSelectComments([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectComments", new object[] { _item });
            return (ObjectOsintPostItem[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPostItem[] Osint_PostSelectGallery([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectGallery", new object[] { _item });
            return (ObjectOsintPostItem[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostUpdateFR", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Osint_PostUpdateFR([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            Invoke("Osint_PostUpdateFR", new object[] { _item });
        }
        #endregion

        #region Osint_Profile
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForTable", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForTable([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForTable", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForMap", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForMap([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForMap", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForGallery([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForGallery", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileUpdateFR", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Osint_ProfileUpdateFR([XmlElement(IsNullable = true)] ObjectOsintProfileItem _item)
        {
            Invoke("Osint_ProfileUpdateFR", new object[] { _item });
        }
        #endregion

        #region Osint_RequestLog
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_RequestLogSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectRequestLog[] Osint_RequestLogSelect()
        {
            object[] results = Invoke("Osint_RequestLogSelect", new object[0]);
            return (ObjectRequestLog[])results[0];
        }
        #endregion

        #region ProjectManagementActivity
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectProjectActivity[] ProjectManagementActivity_Select([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Select", new object[] { _item });
            return (ObjectProjectActivity[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementActivity_Insert([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Insert", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region Server
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_CheckServerConfigurations", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_CheckServerConfigurations()
        {
            object[] results = Invoke("Server_CheckServerConfigurations", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadTargetSet", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadTargetSet()
        {
            object[] results = Invoke("Server_LoadTargetSet", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadTargetSetStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadTargetSetStatus()
        {
            object[] results = Invoke("Server_LoadTargetSetStatus", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadMediaSet", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadMediaSet([XmlElement(IsNullable = true)] string _maxId)
        {
            object[] results = Invoke("Server_LoadMediaSet", new object[] { _maxId });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadMediaSetStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadMediaSetStatus()
        {
            object[] results = Invoke("Server_LoadMediaSetStatus", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_PrepareConfigEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_PrepareConfigEmail([XmlElement(IsNullable = true)] ObjectSystemConfiguration _item)
        {
            object[] results = Invoke("Server_PrepareConfigEmail", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_PrepareConfigSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_PrepareConfigSms([XmlElement(IsNullable = true)] ObjectSystemConfiguration _item)
        {
            object[] results = Invoke("Server_PrepareConfigSms", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_TestEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_TestEmail([XmlElement(IsNullable = true)] ObjectSystemConfiguration _config, [XmlElement(IsNullable = true)] ObjectEmail _email)
        {
            object[] results = Invoke("Server_TestEmail", new object[] { _config, _email });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_SendEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_SendEmail([XmlElement(IsNullable = true)] ObjectEmail _email)
        {
            object[] results = Invoke("Server_SendEmail", new object[] { _email });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Server_SendSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_SendSms([XmlElement(IsNullable = true)] ObjectSms _sms)
        {
            object[] results = Invoke("Server_SendSms", new object[] { _sms });
            return (string)results[0];
        }
        #endregion

        #region Shared
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectDataByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectDataByUser([XmlElement(IsNullable = true)] ObjectShared _item)
        {
            object[] results = Invoke("Shared_SelectDataByUser", new object[] { _item });
            return (ObjectShared[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertDataByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertDataByUser([XmlElement(IsNullable = true)] ObjectShared _item, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertDataByUser", new object[] { _item, _list });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectTargetByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectTargetByUser([XmlElement(IsNullable = true)] ObjectShared _item)
        {
            object[] results = Invoke("Shared_SelectTargetByUser", new object[] { _item });
            return (ObjectShared[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertTargetByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertTargetByUser([XmlElement(IsNullable = true)] ObjectShared _item, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertTargetByUser", new object[] { _item, _list });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectDataByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectDataByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectDataByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertDataByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertDataByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertDataByGroup", new object[] { _group, _list });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectProjectByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectProjectByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectProjectByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertProjectByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertProjectByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertProjectByGroup", new object[] { _group, _list });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectTargetByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectTargetByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectTargetByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertTargetByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertTargetByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertTargetByGroup", new object[] { _group, _list });
            return (string)results[0];
        }
        #endregion

        #region SurveillanceIntelligence
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectSurveillanceIntelligence[] SurveillanceIntelligence_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("SurveillanceIntelligence_Select", new object[] { _sql });
            return (ObjectSurveillanceIntelligence[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_GetImage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSurveillanceIntelligence SurveillanceIntelligence_GetImage([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            object[] results = Invoke("SurveillanceIntelligence_GetImage", new object[] { _item });
            return (ObjectSurveillanceIntelligence)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Insert([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Insert", new object[] { _item });
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Delete([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Delete", new object[] { _item });
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Empty", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Empty([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Empty", new object[] { _item });
        }
        #endregion

        #region SystemConfiguration
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSystemConfiguration SystemConfiguration_SelectEmail()
        {
            object[] results = Invoke("SystemConfiguration_SelectEmail", new object[0]);
            return (ObjectSystemConfiguration)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSystemConfiguration SystemConfiguration_SelectSms()
        {
            object[] results = Invoke("SystemConfiguration_SelectSms", new object[0]);
            return (ObjectSystemConfiguration)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectLicense", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SystemConfiguration_SelectLicense()
        {
            object[] results = Invoke("SystemConfiguration_SelectLicense", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_InsertLicense", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SystemConfiguration_InsertLicense([XmlElement(IsNullable = true)] string _license)
        {
            object[] results = Invoke("SystemConfiguration_InsertLicense", new object[] { _license });
            return (string)results[0];
        }
        #endregion

        #region User
        [SoapDocumentMethod("http://tempuri.org/IService1/User_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_Update([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_Update", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/User_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_Delete([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region UserGroup
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Insert([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Insert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Update([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Update", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Delete([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Delete", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_SelectUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUserGroupUser[] UserGroup_SelectUser([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("UserGroup_SelectUser", new object[] { _item });
            return (ObjectUserGroupUser[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_InsertUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_InsertUser([XmlElement(IsNullable = true)] ObjectUser _user, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectUserGroupUser[] _list)
        {
            object[] results = Invoke("UserGroup_InsertUser", new object[] { _user, _list });
            return (string)results[0];
        }
        #endregion

        #region UserType
        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUserType[] UserType_Select()
        {
            object[] results = Invoke("UserType_Select", new object[0]);
            return (ObjectUserType[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Insert([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Insert", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Update([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Update", new object[] { _item });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Delete([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region Video
        [SoapDocumentMethod("http://tempuri.org/IService1/Video_Prepare", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Video_Prepare([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("Video_Prepare", new object[] { _user, _item });
            return (string)results[0];
        }
        #endregion

        #region Helpers
        // A web service on this machine behind a port of 1024 or higher (a development server) is
        // called with the signed-in user's credentials; see the constructor and the Url setter.
        private bool IsLocalFileSystemWebService(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri wsUri = new Uri(url);
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
        }

        private void OnTargetManagementProfile_SelectSimpleOperationCompleted(object arg)
        {
            if (TargetManagementProfile_SelectSimpleCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementProfile_SelectSimpleCompleted(this, new TargetManagementProfile_SelectSimpleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        private void OnTargetManagementProfile_GetRowsOperationCompleted(object arg)
        {
            if (TargetManagementProfile_GetRowsCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementProfile_GetRowsCompleted(this, new TargetManagementProfile_GetRowsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion
    }
}
