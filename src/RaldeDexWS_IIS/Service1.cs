namespace RaldeDex.RaldeDexWS_IIS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IService1", Namespace="http://tempuri.org/")]
    public partial class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectSimpleOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_EmptyOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectByFileSecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileDetails_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileDetails_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileDetails_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileDetails_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileAlert_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfileAlert_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_GetRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_OpenProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagement_GetOpenProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_SelectTargetManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_SelectDataManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_DeleteDataManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementItem_DeleteTargetManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementActivity_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementActivity_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementActivity_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProjectManagementActivity_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SurveillanceIntelligence_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback SurveillanceIntelligence_GetImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SurveillanceIntelligence_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback SurveillanceIntelligence_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SurveillanceIntelligence_EmptyOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_CreateTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_DeleteTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_UpdateTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_SelectTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_RecognitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_TargetEnrollOperationCompleted;
        
        private System.Threading.SendOrPostCallback Simple_GetTargetEnrollmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagRuleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLanguageSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLanguageInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLanguageUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLanguageDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLetterSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLetterInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLetterUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLetterDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSentimentSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSentimentInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSentimentUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSentimentDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTargetSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTargetInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTargetUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTargetDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingSampleSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingSampleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingSampleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTrainingDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectForTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectForMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectForDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectCommentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectGalleryOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectForGalleryOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostSelectForBIOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_PostUpdateFROperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectForTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectForGalleryOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectForDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectGalleryOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileUpdateFROperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectPhoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ProfileSelectForMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectForRevalidationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectForResetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectForAutoEnrollmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_SelectDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_UpdateIsProcessedOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_UploadImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_UpdateThumbnailOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_UpdateMediaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemConfig_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemConfig_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemConfig_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemTemplate_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemTemplate_SelectByParentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemTemplate_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemTemplate_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItemTemplate_UpdateProcessedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_CreateMediaTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_InsertMediaTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_DropMediaTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_CreateTargetTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_InsertTargetTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserTemp_DropTargetTempOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_SelectUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserGroup_InsertUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectDataByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertDataByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectTargetByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertTargetByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectProjectByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertProjectByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectDataByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertDataByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectTargetByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertTargetByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_SelectProjectByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback Shared_InsertProjectByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserType_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserType_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserType_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserType_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserType_RegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_SignInOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_UpdatePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback User_UpdateSimpleOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_SelectSimpleOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_EmptyOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagement_UpdateSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementAlert_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementAlert_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_SelectDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_InsertRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_UpdateProfileGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_UpdateIsProcessedOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItem_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_SelectByParentOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementItemTemplate_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_GetRowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectForCommitOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectByTargetSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback TargetManagementProfile_SelectDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitOperationCompleted;
        
        private System.Threading.SendOrPostCallback SevidOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_RemoveReferenceEnrollmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_LoadMediaSetStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_LoadTargetSetStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_AddEnrollmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetectTamperedOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_UserOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_EnrollmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_TargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_TargetSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_AnalyzeVideoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_EnhanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_RecognizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_DetectFacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_FileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_ProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DMS_NavigationOperationCompleted;
        
        private System.Threading.SendOrPostCallback Job_InsertAutoEnrollOperationCompleted;
        
        private System.Threading.SendOrPostCallback FR_ProcessImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback FR_CheckTopSimilarityOperationCompleted;
        
        private System.Threading.SendOrPostCallback FR_GetProfilesBySecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CheckImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CheckTopImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CheckTopImageByBiometricsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CreateProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CheckVideoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_DeleteTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_EmptyTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_AddProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_ProcessImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetEnrollmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetReferenceEnrollmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_CompareOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetProfilesBySecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetDataItemBySecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetBiometricsBySecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetTemplateBySecondaryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_GetTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_UpdateProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_TargetManagement_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Web_AddEnrollmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_RequestLogSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckTopImageByBiometricsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Mobile_TestOperationCompleted;
        
        private System.Threading.SendOrPostCallback Mobile_LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback Mobile_CheckImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback Mobile_CheckImageWithKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback Mobile_CheckVideoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Video_PrepareOperationCompleted;
        
        private System.Threading.SendOrPostCallback Video_QueryFrameOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_UpdateEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_UpdateSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_SelectEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_SelectSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_InsertLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SystemConfiguration_SelectLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_LoadMediaSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_LoadTargetSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_SendEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_TestEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_SendSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_TestSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_PrepareConfigEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_PrepareConfigSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Server_CheckServerConfigurationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_SelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_SelectSimpleOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_InsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_UpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_UpdateSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_DeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagement_EmptyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_UpdateFaceDetectedOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_ThumbnailOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataManagementItem_MediaOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_GetAccountPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_GetAccountPasswordAnalyseOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationRuleSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationRuleSelectByLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationRuleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationRuleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamLocationRuleDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCountrySelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCountryInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCountryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCountryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamDataTypeSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamDataTypeInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamDataTypeUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamDataTypeDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCategorySelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCategoryInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCategoryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamCategoryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagTypeSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagTypeInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagTypeUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagTypeDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceTypeSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceTypeInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceTypeUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceTypeDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceSelectForProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSourceDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSubCategorySelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSubCategorySelectByCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSubCategoryInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSubCategoryUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamSubCategoryDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagSelectByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagRuleSelectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagRuleSelectByTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagRuleInsertOperationCompleted;
        
        private System.Threading.SendOrPostCallback Osint_ParamTagRuleUpdateOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Service1() {
            this.Url = global::RaldeDex.Properties.Settings.Default.RaldeDex_RaldeDexWS_IIS_Service1;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event TargetManagementProfile_SelectSimpleCompletedEventHandler TargetManagementProfile_SelectSimpleCompleted;
        
        public event TargetManagementProfile_InsertCompletedEventHandler TargetManagementProfile_InsertCompleted;
        
        public event TargetManagementProfile_UpdateCompletedEventHandler TargetManagementProfile_UpdateCompleted;
        
        public event TargetManagementProfile_DeleteCompletedEventHandler TargetManagementProfile_DeleteCompleted;
        
        public event TargetManagementProfile_EmptyCompletedEventHandler TargetManagementProfile_EmptyCompleted;
        
        public event TargetManagementProfile_SelectByFileSecondaryIdCompletedEventHandler TargetManagementProfile_SelectByFileSecondaryIdCompleted;
        
        public event TargetManagementProfileDetails_SelectCompletedEventHandler TargetManagementProfileDetails_SelectCompleted;
        
        public event TargetManagementProfileDetails_InsertCompletedEventHandler TargetManagementProfileDetails_InsertCompleted;
        
        public event TargetManagementProfileDetails_UpdateCompletedEventHandler TargetManagementProfileDetails_UpdateCompleted;
        
        public event TargetManagementProfileDetails_DeleteCompletedEventHandler TargetManagementProfileDetails_DeleteCompleted;
        
        public event TargetManagementProfileAlert_GetRowsCompletedEventHandler TargetManagementProfileAlert_GetRowsCompleted;
        
        public event TargetManagementProfileAlert_InsertCompletedEventHandler TargetManagementProfileAlert_InsertCompleted;
        
        public event ProjectManagement_GetRowCompletedEventHandler ProjectManagement_GetRowCompleted;
        
        public event ProjectManagement_SelectCompletedEventHandler ProjectManagement_SelectCompleted;
        
        public event ProjectManagement_InsertCompletedEventHandler ProjectManagement_InsertCompleted;
        
        public event ProjectManagement_UpdateCompletedEventHandler ProjectManagement_UpdateCompleted;
        
        public event ProjectManagement_DeleteCompletedEventHandler ProjectManagement_DeleteCompleted;
        
        public event ProjectManagement_OpenProjectCompletedEventHandler ProjectManagement_OpenProjectCompleted;
        
        public event ProjectManagement_GetOpenProjectCompletedEventHandler ProjectManagement_GetOpenProjectCompleted;
        
        public event ProjectManagementItem_GetRowsCompletedEventHandler ProjectManagementItem_GetRowsCompleted;
        
        public event ProjectManagementItem_SelectTargetManagementCompletedEventHandler ProjectManagementItem_SelectTargetManagementCompleted;
    }
}
