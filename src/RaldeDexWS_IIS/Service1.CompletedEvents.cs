/*
 * Declares the completion events of a SOAP client proxy and one web operation,
 * TargetManagementProfile_SelectSimple, which takes a single string and can be called in a
 * blocking or a non-blocking way. The blocking method hands its argument to Invoke, waits for the
 * reply and casts the first decoded value to an ObjectList array. The non-blocking overloads
 * create a completion callback once, store it on the instance, and pass it to InvokeAsync, which
 * returns at once and later calls that callback with the outcome and the caller's userState. Both
 * paths look up the operation by the string name, so the SOAP attributes on the blocking method
 * shape the request and response for both. The events sit on the same partial class, so handlers
 * belong to one proxy instance and stay attached across calls.
 */
namespace RaldeDex.RaldeDexWS_IIS {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <remarks/>
    public partial class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each event follows the event-based asynchronous pattern, where an operation's Async
        /// method is paired with a Completed event of its own delegate type. That delegate type
        /// fixes the handler signature and the event-arguments type for that operation. Each event
        /// field is null until a handler is added. A handler added twice runs twice, so code that
        /// subscribes before every call on a reused proxy will see its handler fire once more on
        /// each later call. Attach handlers before starting the call they are meant to observe.
        /// </summary>
        public event ProjectManagementItem_SelectDataManagementCompletedEventHandler ProjectManagementItem_SelectDataManagementCompleted;

        /// <remarks/>
        public event ProjectManagementItem_InsertCompletedEventHandler ProjectManagementItem_InsertCompleted;

        /// <remarks/>
        public event ProjectManagementItem_DeleteDataManagementCompletedEventHandler ProjectManagementItem_DeleteDataManagementCompleted;

        /// <remarks/>
        public event ProjectManagementItem_DeleteTargetManagementCompletedEventHandler ProjectManagementItem_DeleteTargetManagementCompleted;

        /// <remarks/>
        public event ProjectManagementActivity_SelectCompletedEventHandler ProjectManagementActivity_SelectCompleted;

        /// <remarks/>
        public event ProjectManagementActivity_InsertCompletedEventHandler ProjectManagementActivity_InsertCompleted;

        /// <remarks/>
        public event ProjectManagementActivity_UpdateCompletedEventHandler ProjectManagementActivity_UpdateCompleted;

        /// <remarks/>
        public event ProjectManagementActivity_DeleteCompletedEventHandler ProjectManagementActivity_DeleteCompleted;

        /// <remarks/>
        public event SurveillanceIntelligence_SelectCompletedEventHandler SurveillanceIntelligence_SelectCompleted;

        /// <remarks/>
        public event SurveillanceIntelligence_GetImageCompletedEventHandler SurveillanceIntelligence_GetImageCompleted;

        /// <remarks/>
        public event SurveillanceIntelligence_InsertCompletedEventHandler SurveillanceIntelligence_InsertCompleted;

        /// <remarks/>
        public event SurveillanceIntelligence_DeleteCompletedEventHandler SurveillanceIntelligence_DeleteCompleted;

        /// <remarks/>
        public event SurveillanceIntelligence_EmptyCompletedEventHandler SurveillanceIntelligence_EmptyCompleted;

        /// <remarks/>
        public event Simple_CreateTargetCompletedEventHandler Simple_CreateTargetCompleted;

        /// <remarks/>
        public event Simple_DeleteTargetCompletedEventHandler Simple_DeleteTargetCompleted;

        /// <remarks/>
        public event Simple_UpdateTargetCompletedEventHandler Simple_UpdateTargetCompleted;

        /// <remarks/>
        public event Simple_SelectTargetsCompletedEventHandler Simple_SelectTargetsCompleted;

        /// <remarks/>
        public event Simple_RecognitionCompletedEventHandler Simple_RecognitionCompleted;

        /// <remarks/>
        public event Simple_TargetEnrollCompletedEventHandler Simple_TargetEnrollCompleted;

        /// <remarks/>
        public event Simple_GetTargetEnrollmentsCompletedEventHandler Simple_GetTargetEnrollmentsCompleted;
        
        /// <remarks/>
        public event Osint_ParamTagRuleDeleteCompletedEventHandler Osint_ParamTagRuleDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamLanguageSelectCompletedEventHandler Osint_ParamLanguageSelectCompleted;

        /// <remarks/>
        public event Osint_ParamLanguageInsertCompletedEventHandler Osint_ParamLanguageInsertCompleted;

        /// <remarks/>
        public event Osint_ParamLanguageUpdateCompletedEventHandler Osint_ParamLanguageUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamLanguageDeleteCompletedEventHandler Osint_ParamLanguageDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamLetterSelectCompletedEventHandler Osint_ParamLetterSelectCompleted;

        /// <remarks/>
        public event Osint_ParamLetterInsertCompletedEventHandler Osint_ParamLetterInsertCompleted;

        /// <remarks/>
        public event Osint_ParamLetterUpdateCompletedEventHandler Osint_ParamLetterUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamLetterDeleteCompletedEventHandler Osint_ParamLetterDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamSentimentSelectCompletedEventHandler Osint_ParamSentimentSelectCompleted;

        /// <remarks/>
        public event Osint_ParamSentimentInsertCompletedEventHandler Osint_ParamSentimentInsertCompleted;

        /// <remarks/>
        public event Osint_ParamSentimentUpdateCompletedEventHandler Osint_ParamSentimentUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamSentimentDeleteCompletedEventHandler Osint_ParamSentimentDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTargetSelectCompletedEventHandler Osint_ParamTargetSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTargetInsertCompletedEventHandler Osint_ParamTargetInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTargetUpdateCompletedEventHandler Osint_ParamTargetUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamTargetDeleteCompletedEventHandler Osint_ParamTargetDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingSampleSelectCompletedEventHandler Osint_ParamTrainingSampleSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingSampleInsertCompletedEventHandler Osint_ParamTrainingSampleInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingSampleDeleteCompletedEventHandler Osint_ParamTrainingSampleDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingSelectCompletedEventHandler Osint_ParamTrainingSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingInsertCompletedEventHandler Osint_ParamTrainingInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingUpdateCompletedEventHandler Osint_ParamTrainingUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamTrainingDeleteCompletedEventHandler Osint_ParamTrainingDeleteCompleted;

        /// <remarks/>
        public event Osint_PostSelectForTableCompletedEventHandler Osint_PostSelectForTableCompleted;

        /// <remarks/>
        public event Osint_PostSelectForMapCompletedEventHandler Osint_PostSelectForMapCompleted;

        /// <remarks/>
        public event Osint_PostSelectForDetailsCompletedEventHandler Osint_PostSelectForDetailsCompleted;

        /// <remarks/>
        public event Osint_PostSelectCommentsCompletedEventHandler Osint_PostSelectCommentsCompleted;

        /// <remarks/>
        public event Osint_PostSelectGalleryCompletedEventHandler Osint_PostSelectGalleryCompleted;

        /// <remarks/>
        public event Osint_PostSelectForGalleryCompletedEventHandler Osint_PostSelectForGalleryCompleted;

        /// <remarks/>
        public event Osint_PostSelectForBICompletedEventHandler Osint_PostSelectForBICompleted;

        /// <remarks/>
        public event Osint_PostUpdateFRCompletedEventHandler Osint_PostUpdateFRCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectForTableCompletedEventHandler Osint_ProfileSelectForTableCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectForGalleryCompletedEventHandler Osint_ProfileSelectForGalleryCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectForDetailsCompletedEventHandler Osint_ProfileSelectForDetailsCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectGalleryCompletedEventHandler Osint_ProfileSelectGalleryCompleted;

        /// <remarks/>
        public event Osint_ProfileUpdateFRCompletedEventHandler Osint_ProfileUpdateFRCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectPhoneCompletedEventHandler Osint_ProfileSelectPhoneCompleted;

        /// <remarks/>
        public event Osint_ProfileSelectForMapCompletedEventHandler Osint_ProfileSelectForMapCompleted;

        /// <remarks/>
        public event DataManagementItem_GetRowsCompletedEventHandler DataManagementItem_GetRowsCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectCompletedEventHandler DataManagementItem_SelectCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectForRevalidationCompletedEventHandler DataManagementItem_SelectForRevalidationCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectForResetCompletedEventHandler DataManagementItem_SelectForResetCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectCountCompletedEventHandler DataManagementItem_SelectCountCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectForAutoEnrollmentCompletedEventHandler DataManagementItem_SelectForAutoEnrollmentCompleted;

        /// <remarks/>
        public event DataManagementItem_SelectDetailsCompletedEventHandler DataManagementItem_SelectDetailsCompleted;

        /// <remarks/>
        public event DataManagementItem_InsertCompletedEventHandler DataManagementItem_InsertCompleted;

        /// <remarks/>
        public event DataManagementItem_UpdateCompletedEventHandler DataManagementItem_UpdateCompleted;

        /// <remarks/>
        public event DataManagementItem_UpdateIsProcessedCompletedEventHandler DataManagementItem_UpdateIsProcessedCompleted;

        /// <remarks/>
        public event DataManagementItem_DeleteCompletedEventHandler DataManagementItem_DeleteCompleted;

        /// <remarks/>
        public event Web_UploadImageCompletedEventHandler Web_UploadImageCompleted;

        /// <remarks/>
        public event DataManagementItem_UpdateThumbnailCompletedEventHandler DataManagementItem_UpdateThumbnailCompleted;

        /// <remarks/>
        public event DataManagementItem_UpdateMediaCompletedEventHandler DataManagementItem_UpdateMediaCompleted;

        /// <remarks/>
        public event DataManagementItemConfig_SelectCompletedEventHandler DataManagementItemConfig_SelectCompleted;

        /// <remarks/>
        public event DataManagementItemConfig_DeleteCompletedEventHandler DataManagementItemConfig_DeleteCompleted;

        /// <remarks/>
        public event DataManagementItemConfig_InsertCompletedEventHandler DataManagementItemConfig_InsertCompleted;

        /// <remarks/>
        public event DataManagementItemTemplate_SelectCompletedEventHandler DataManagementItemTemplate_SelectCompleted;

        /// <remarks/>
        public event DataManagementItemTemplate_SelectByParentCompletedEventHandler DataManagementItemTemplate_SelectByParentCompleted;

        /// <remarks/>
        public event DataManagementItemTemplate_InsertCompletedEventHandler DataManagementItemTemplate_InsertCompleted;

        /// <remarks/>
        public event DataManagementItemTemplate_DeleteCompletedEventHandler DataManagementItemTemplate_DeleteCompleted;

        /// <remarks/>
        public event DataManagementItemTemplate_UpdateProcessedCompletedEventHandler DataManagementItemTemplate_UpdateProcessedCompleted;

        /// <remarks/>
        public event UserTemp_CreateMediaTempCompletedEventHandler UserTemp_CreateMediaTempCompleted;

        /// <remarks/>
        public event UserTemp_InsertMediaTempCompletedEventHandler UserTemp_InsertMediaTempCompleted;

        /// <remarks/>
        public event UserTemp_DropMediaTempCompletedEventHandler UserTemp_DropMediaTempCompleted;

        /// <remarks/>
        public event UserTemp_CreateTargetTempCompletedEventHandler UserTemp_CreateTargetTempCompleted;

        /// <remarks/>
        public event UserTemp_InsertTargetTempCompletedEventHandler UserTemp_InsertTargetTempCompleted;

        /// <remarks/>
        public event UserTemp_DropTargetTempCompletedEventHandler UserTemp_DropTargetTempCompleted;

        /// <remarks/>
        public event UserGroup_SelectCompletedEventHandler UserGroup_SelectCompleted;

        /// <remarks/>
        public event UserGroup_InsertCompletedEventHandler UserGroup_InsertCompleted;

        /// <remarks/>
        public event UserGroup_UpdateCompletedEventHandler UserGroup_UpdateCompleted;

        /// <remarks/>
        public event UserGroup_DeleteCompletedEventHandler UserGroup_DeleteCompleted;

        /// <remarks/>
        public event UserGroup_SelectUserCompletedEventHandler UserGroup_SelectUserCompleted;

        /// <remarks/>
        public event UserGroup_InsertUserCompletedEventHandler UserGroup_InsertUserCompleted;

        /// <remarks/>
        public event Shared_SelectDataByGroupCompletedEventHandler Shared_SelectDataByGroupCompleted;

        /// <remarks/>
        public event Shared_InsertDataByGroupCompletedEventHandler Shared_InsertDataByGroupCompleted;

        /// <remarks/>
        public event Shared_SelectTargetByGroupCompletedEventHandler Shared_SelectTargetByGroupCompleted;

        /// <remarks/>
        public event Shared_InsertTargetByGroupCompletedEventHandler Shared_InsertTargetByGroupCompleted;

        /// <remarks/>
        public event Shared_SelectProjectByGroupCompletedEventHandler Shared_SelectProjectByGroupCompleted;

        /// <remarks/>
        public event Shared_InsertProjectByGroupCompletedEventHandler Shared_InsertProjectByGroupCompleted;

        /// <remarks/>
        public event Shared_SelectDataByUserCompletedEventHandler Shared_SelectDataByUserCompleted;

        /// <remarks/>
        public event Shared_InsertDataByUserCompletedEventHandler Shared_InsertDataByUserCompleted;

        /// <remarks/>
        public event Shared_SelectTargetByUserCompletedEventHandler Shared_SelectTargetByUserCompleted;

        /// <remarks/>
        public event Shared_InsertTargetByUserCompletedEventHandler Shared_InsertTargetByUserCompleted;

        /// <remarks/>
        public event Shared_SelectProjectByUserCompletedEventHandler Shared_SelectProjectByUserCompleted;

        /// <remarks/>
        public event Shared_InsertProjectByUserCompletedEventHandler Shared_InsertProjectByUserCompleted;

        /// <remarks/>
        public event UserType_SelectCompletedEventHandler UserType_SelectCompleted;

        /// <remarks/>
        public event UserType_InsertCompletedEventHandler UserType_InsertCompleted;

        /// <remarks/>
        public event UserType_UpdateCompletedEventHandler UserType_UpdateCompleted;

        /// <remarks/>
        public event UserType_DeleteCompletedEventHandler UserType_DeleteCompleted;

        /// <remarks/>
        public event UserType_RegisterCompletedEventHandler UserType_RegisterCompleted;

        /// <remarks/>
        public event User_SelectCompletedEventHandler User_SelectCompleted;

        /// <remarks/>
        public event User_InsertCompletedEventHandler User_InsertCompleted;

        /// <remarks/>
        public event User_UpdateCompletedEventHandler User_UpdateCompleted;

        /// <remarks/>
        public event User_DeleteCompletedEventHandler User_DeleteCompleted;

        /// <remarks/>
        public event User_SignInCompletedEventHandler User_SignInCompleted;

        /// <remarks/>
        public event User_UpdatePasswordCompletedEventHandler User_UpdatePasswordCompleted;

        /// <remarks/>
        public event User_UpdateSimpleCompletedEventHandler User_UpdateSimpleCompleted;

        /// <remarks/>
        public event TargetManagement_SelectCompletedEventHandler TargetManagement_SelectCompleted;

        /// <remarks/>
        public event TargetManagement_SelectSimpleCompletedEventHandler TargetManagement_SelectSimpleCompleted;

        /// <remarks/>
        public event TargetManagement_InsertCompletedEventHandler TargetManagement_InsertCompleted;

        /// <remarks/>
        public event TargetManagement_UpdateCompletedEventHandler TargetManagement_UpdateCompleted;

        /// <remarks/>
        public event TargetManagement_DeleteCompletedEventHandler TargetManagement_DeleteCompleted;

        /// <remarks/>
        public event TargetManagement_EmptyCompletedEventHandler TargetManagement_EmptyCompleted;

        /// <remarks/>
        public event TargetManagement_UpdateSetupCompletedEventHandler TargetManagement_UpdateSetupCompleted;

        /// <remarks/>
        public event TargetManagementAlert_InsertCompletedEventHandler TargetManagementAlert_InsertCompleted;

        /// <remarks/>
        public event TargetManagementAlert_SelectCompletedEventHandler TargetManagementAlert_SelectCompleted;

        /// <remarks/>
        public event TargetManagementItem_GetRowsCompletedEventHandler TargetManagementItem_GetRowsCompleted;

        /// <remarks/>
        public event TargetManagementItem_SelectCompletedEventHandler TargetManagementItem_SelectCompleted;

        /// <remarks/>
        public event TargetManagementItem_SelectDetailsCompletedEventHandler TargetManagementItem_SelectDetailsCompleted;

        /// <remarks/>
        public event TargetManagementItem_InsertCompletedEventHandler TargetManagementItem_InsertCompleted;

        /// <remarks/>
        public event TargetManagementItem_InsertRowCompletedEventHandler TargetManagementItem_InsertRowCompleted;

        /// <remarks/>
        public event TargetManagementItem_UpdateCompletedEventHandler TargetManagementItem_UpdateCompleted;

        /// <remarks/>
        public event TargetManagementItem_UpdateProfileGuidCompletedEventHandler TargetManagementItem_UpdateProfileGuidCompleted;

        /// <remarks/>
        public event TargetManagementItem_UpdateIsProcessedCompletedEventHandler TargetManagementItem_UpdateIsProcessedCompleted;

        /// <remarks/>
        public event TargetManagementItem_DeleteCompletedEventHandler TargetManagementItem_DeleteCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventHandler TargetManagementItemTemplate_GetRowsForAutoEnrollCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_GetRowsCompletedEventHandler TargetManagementItemTemplate_GetRowsCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_SelectCompletedEventHandler TargetManagementItemTemplate_SelectCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_SelectByParentCompletedEventHandler TargetManagementItemTemplate_SelectByParentCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventHandler TargetManagementItemTemplate_SelectTargetProfileTemplatesCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventHandler TargetManagementItemTemplate_SelectTargetSetTemplatesCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_InsertCompletedEventHandler TargetManagementItemTemplate_InsertCompleted;

        /// <remarks/>
        public event TargetManagementItemTemplate_DeleteCompletedEventHandler TargetManagementItemTemplate_DeleteCompleted;

        /// <remarks/>
        public event TargetManagementProfile_GetRowsCompletedEventHandler TargetManagementProfile_GetRowsCompleted;

        /// <remarks/>
        public event TargetManagementProfile_SelectForCommitCompletedEventHandler TargetManagementProfile_SelectForCommitCompleted;

        /// <remarks/>
        public event TargetManagementProfile_SelectByTargetSetCompletedEventHandler TargetManagementProfile_SelectByTargetSetCompleted;

        /// <remarks/>
        public event TargetManagementProfile_SelectCompletedEventHandler TargetManagementProfile_SelectCompleted;

        /// <remarks/>
        public event TargetManagementProfile_SelectDetailsCompletedEventHandler TargetManagementProfile_SelectDetailsCompleted;

        /// <remarks/>
        public event InitCompletedEventHandler InitCompleted;

        /// <remarks/>
        public event SevidCompletedEventHandler SevidCompleted;

        /// <remarks/>
        public event Web_RemoveReferenceEnrollmentsCompletedEventHandler Web_RemoveReferenceEnrollmentsCompleted;

        /// <remarks/>
        public event Server_LoadMediaSetStatusCompletedEventHandler Server_LoadMediaSetStatusCompleted;

        /// <remarks/>
        public event Server_LoadTargetSetStatusCompletedEventHandler Server_LoadTargetSetStatusCompleted;

        /// <remarks/>
        public event DMS_AddEnrollmentCompletedEventHandler DMS_AddEnrollmentCompleted;

        /// <remarks/>
        public event DetectTamperedCompletedEventHandler DetectTamperedCompleted;

        /// <remarks/>
        public event DMS_UserCompletedEventHandler DMS_UserCompleted;

        /// <remarks/>
        public event DMS_EnrollmentsCompletedEventHandler DMS_EnrollmentsCompleted;

        /// <remarks/>
        public event DMS_TargetCompletedEventHandler DMS_TargetCompleted;

        /// <remarks/>
        public event DMS_LoginCompletedEventHandler DMS_LoginCompleted;

        /// <remarks/>
        public event DMS_TargetSetCompletedEventHandler DMS_TargetSetCompleted;

        /// <remarks/>
        public event DMS_AnalyzeVideoCompletedEventHandler DMS_AnalyzeVideoCompleted;

        /// <remarks/>
        public event DMS_EnhanceCompletedEventHandler DMS_EnhanceCompleted;

        /// <remarks/>
        public event DMS_RecognizeCompletedEventHandler DMS_RecognizeCompleted;

        /// <remarks/>
        public event DMS_DetectFacesCompletedEventHandler DMS_DetectFacesCompleted;

        /// <remarks/>
        public event DMS_FileCompletedEventHandler DMS_FileCompleted;

        /// <remarks/>
        public event DMS_ProjectCompletedEventHandler DMS_ProjectCompleted;

        /// <remarks/>
        public event DMS_NavigationCompletedEventHandler DMS_NavigationCompleted;

        /// <remarks/>
        public event Job_InsertAutoEnrollCompletedEventHandler Job_InsertAutoEnrollCompleted;

        /// <remarks/>
        public event FR_ProcessImageCompletedEventHandler FR_ProcessImageCompleted;

        /// <remarks/>
        public event FR_CheckTopSimilarityCompletedEventHandler FR_CheckTopSimilarityCompleted;

        /// <remarks/>
        public event FR_GetProfilesBySecondaryIdCompletedEventHandler FR_GetProfilesBySecondaryIdCompleted;

        /// <remarks/>
        public event Web_CheckImageCompletedEventHandler Web_CheckImageCompleted;

        /// <remarks/>
        public event Web_CheckTopImageCompletedEventHandler Web_CheckTopImageCompleted;

        /// <remarks/>
        public event Web_CheckTopImageByBiometricsCompletedEventHandler Web_CheckTopImageByBiometricsCompleted;

        /// <remarks/>
        public event Web_CreateProfileCompletedEventHandler Web_CreateProfileCompleted;

        /// <remarks/>
        public event Web_CheckVideoCompletedEventHandler Web_CheckVideoCompleted;

        /// <remarks/>
        public event Web_DeleteTargetCompletedEventHandler Web_DeleteTargetCompleted;

        /// <remarks/>
        public event Web_EmptyTargetCompletedEventHandler Web_EmptyTargetCompleted;

        /// <remarks/>
        public event Web_AddProfileCompletedEventHandler Web_AddProfileCompleted;

        /// <remarks/>
        public event Web_ProcessImageCompletedEventHandler Web_ProcessImageCompleted;

        /// <remarks/>
        public event Web_GetEnrollmentsCompletedEventHandler Web_GetEnrollmentsCompleted;

        /// <remarks/>
        public event Web_GetReferenceEnrollmentsCompletedEventHandler Web_GetReferenceEnrollmentsCompleted;

        /// <remarks/>
        public event Web_CompareCompletedEventHandler Web_CompareCompleted;

        /// <remarks/>
        public event Web_GetProfilesBySecondaryIdCompletedEventHandler Web_GetProfilesBySecondaryIdCompleted;

        /// <remarks/>
        public event Web_GetDataItemBySecondaryIdCompletedEventHandler Web_GetDataItemBySecondaryIdCompleted;

        /// <remarks/>
        public event Web_GetBiometricsBySecondaryIdCompletedEventHandler Web_GetBiometricsBySecondaryIdCompleted;

        /// <remarks/>
        public event Web_GetTemplateBySecondaryIdCompletedEventHandler Web_GetTemplateBySecondaryIdCompleted;

        /// <remarks/>
        public event Web_GetProfilesCompletedEventHandler Web_GetProfilesCompleted;

        /// <remarks/>
        public event Web_GetTargetsCompletedEventHandler Web_GetTargetsCompleted;

        /// <remarks/>
        public event Web_UpdateProfileCompletedEventHandler Web_UpdateProfileCompleted;

        /// <remarks/>
        public event Web_TargetManagement_SelectCompletedEventHandler Web_TargetManagement_SelectCompleted;

        /// <remarks/>
        public event Web_AddEnrollmentCompletedEventHandler Web_AddEnrollmentCompleted;

        /// <remarks/>
        public event Osint_RequestLogSelectCompletedEventHandler Osint_RequestLogSelectCompleted;

        /// <remarks/>
        public event CheckTopImageByBiometricsCompletedEventHandler CheckTopImageByBiometricsCompleted;

        /// <remarks/>
        public event Mobile_TestCompletedEventHandler Mobile_TestCompleted;

        /// <remarks/>
        public event Mobile_LoginCompletedEventHandler Mobile_LoginCompleted;

        /// <remarks/>
        public event Mobile_CheckImageCompletedEventHandler Mobile_CheckImageCompleted;

        /// <remarks/>
        public event Mobile_CheckImageWithKeyCompletedEventHandler Mobile_CheckImageWithKeyCompleted;

        /// <remarks/>
        public event Mobile_CheckVideoCompletedEventHandler Mobile_CheckVideoCompleted;

        /// <remarks/>
        public event Video_PrepareCompletedEventHandler Video_PrepareCompleted;

        /// <remarks/>
        public event Video_QueryFrameCompletedEventHandler Video_QueryFrameCompleted;

        /// <remarks/>
        public event SystemConfiguration_UpdateEmailCompletedEventHandler SystemConfiguration_UpdateEmailCompleted;

        /// <remarks/>
        public event SystemConfiguration_UpdateSmsCompletedEventHandler SystemConfiguration_UpdateSmsCompleted;

        /// <remarks/>
        public event SystemConfiguration_SelectEmailCompletedEventHandler SystemConfiguration_SelectEmailCompleted;

        /// <remarks/>
        public event SystemConfiguration_SelectSmsCompletedEventHandler SystemConfiguration_SelectSmsCompleted;

        /// <remarks/>
        public event SystemConfiguration_InsertLicenseCompletedEventHandler SystemConfiguration_InsertLicenseCompleted;

        /// <remarks/>
        public event SystemConfiguration_SelectLicenseCompletedEventHandler SystemConfiguration_SelectLicenseCompleted;

        /// <remarks/>
        public event Server_LoadMediaSetCompletedEventHandler Server_LoadMediaSetCompleted;

        /// <remarks/>
        public event Server_LoadTargetSetCompletedEventHandler Server_LoadTargetSetCompleted;

        /// <remarks/>
        public event Server_SendEmailCompletedEventHandler Server_SendEmailCompleted;

        /// <remarks/>
        public event Server_TestEmailCompletedEventHandler Server_TestEmailCompleted;

        /// <remarks/>
        public event Server_SendSmsCompletedEventHandler Server_SendSmsCompleted;

        /// <remarks/>
        public event Server_TestSmsCompletedEventHandler Server_TestSmsCompleted;

        /// <remarks/>
        public event Server_PrepareConfigEmailCompletedEventHandler Server_PrepareConfigEmailCompleted;

        /// <remarks/>
        public event Server_PrepareConfigSmsCompletedEventHandler Server_PrepareConfigSmsCompleted;

        /// <remarks/>
        public event Server_CheckServerConfigurationsCompletedEventHandler Server_CheckServerConfigurationsCompleted;

        /// <remarks/>
        public event DataManagement_SelectCompletedEventHandler DataManagement_SelectCompleted;

        /// <remarks/>
        public event DataManagement_SelectSimpleCompletedEventHandler DataManagement_SelectSimpleCompleted;

        /// <remarks/>
        public event DataManagement_InsertCompletedEventHandler DataManagement_InsertCompleted;

        /// <remarks/>
        public event DataManagement_UpdateCompletedEventHandler DataManagement_UpdateCompleted;

        /// <remarks/>
        public event DataManagement_UpdateSetupCompletedEventHandler DataManagement_UpdateSetupCompleted;

        /// <remarks/>
        public event DataManagement_DeleteCompletedEventHandler DataManagement_DeleteCompleted;

        /// <remarks/>
        public event DataManagement_EmptyCompletedEventHandler DataManagement_EmptyCompleted;

        /// <remarks/>
        public event DataManagementItem_UpdateFaceDetectedCompletedEventHandler DataManagementItem_UpdateFaceDetectedCompleted;

        /// <remarks/>
        public event DataManagementItem_ThumbnailCompletedEventHandler DataManagementItem_ThumbnailCompleted;

        /// <remarks/>
        public event DataManagementItem_MediaCompletedEventHandler DataManagementItem_MediaCompleted;

        /// <remarks/>
        public event Osint_GetAccountPasswordCompletedEventHandler Osint_GetAccountPasswordCompleted;
        /// <remarks/>
        public event Osint_GetAccountPasswordAnalyseCompletedEventHandler Osint_GetAccountPasswordAnalyseCompleted;

        /// <remarks/>
        public event Osint_ParamLocationSelectCompletedEventHandler Osint_ParamLocationSelectCompleted;

        /// <remarks/>
        public event Osint_ParamLocationInsertCompletedEventHandler Osint_ParamLocationInsertCompleted;

        /// <remarks/>
        public event Osint_ParamLocationUpdateCompletedEventHandler Osint_ParamLocationUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamLocationDeleteCompletedEventHandler Osint_ParamLocationDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamLocationRuleSelectCompletedEventHandler Osint_ParamLocationRuleSelectCompleted;

        /// <remarks/>
        public event Osint_ParamLocationRuleSelectByLocationCompletedEventHandler Osint_ParamLocationRuleSelectByLocationCompleted;

        /// <remarks/>
        public event Osint_ParamLocationRuleInsertCompletedEventHandler Osint_ParamLocationRuleInsertCompleted;

        /// <remarks/>
        public event Osint_ParamLocationRuleUpdateCompletedEventHandler Osint_ParamLocationRuleUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamLocationRuleDeleteCompletedEventHandler Osint_ParamLocationRuleDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamCountrySelectCompletedEventHandler Osint_ParamCountrySelectCompleted;

        /// <remarks/>
        public event Osint_ParamCountryInsertCompletedEventHandler Osint_ParamCountryInsertCompleted;

        /// <remarks/>
        public event Osint_ParamCountryUpdateCompletedEventHandler Osint_ParamCountryUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamCountryDeleteCompletedEventHandler Osint_ParamCountryDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamDataTypeSelectCompletedEventHandler Osint_ParamDataTypeSelectCompleted;

        /// <remarks/>
        public event Osint_ParamDataTypeInsertCompletedEventHandler Osint_ParamDataTypeInsertCompleted;

        /// <remarks/>
        public event Osint_ParamDataTypeUpdateCompletedEventHandler Osint_ParamDataTypeUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamDataTypeDeleteCompletedEventHandler Osint_ParamDataTypeDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamCategorySelectCompletedEventHandler Osint_ParamCategorySelectCompleted;

        /// <remarks/>
        public event Osint_ParamCategoryInsertCompletedEventHandler Osint_ParamCategoryInsertCompleted;

        /// <remarks/>
        public event Osint_ParamCategoryUpdateCompletedEventHandler Osint_ParamCategoryUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamCategoryDeleteCompletedEventHandler Osint_ParamCategoryDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTagTypeSelectCompletedEventHandler Osint_ParamTagTypeSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTagTypeInsertCompletedEventHandler Osint_ParamTagTypeInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTagTypeUpdateCompletedEventHandler Osint_ParamTagTypeUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamTagTypeDeleteCompletedEventHandler Osint_ParamTagTypeDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamSourceTypeSelectCompletedEventHandler Osint_ParamSourceTypeSelectCompleted;

        /// <remarks/>
        public event Osint_ParamSourceTypeInsertCompletedEventHandler Osint_ParamSourceTypeInsertCompleted;

        /// <remarks/>
        public event Osint_ParamSourceTypeUpdateCompletedEventHandler Osint_ParamSourceTypeUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamSourceTypeDeleteCompletedEventHandler Osint_ParamSourceTypeDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamSourceSelectCompletedEventHandler Osint_ParamSourceSelectCompleted;

        /// <remarks/>
        public event Osint_ParamSourceSelectForProfileCompletedEventHandler Osint_ParamSourceSelectForProfileCompleted;

        /// <remarks/>
        public event Osint_ParamSourceInsertCompletedEventHandler Osint_ParamSourceInsertCompleted;

        /// <remarks/>
        public event Osint_ParamSourceUpdateCompletedEventHandler Osint_ParamSourceUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamSourceDeleteCompletedEventHandler Osint_ParamSourceDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamSubCategorySelectCompletedEventHandler Osint_ParamSubCategorySelectCompleted;

        /// <remarks/>
        public event Osint_ParamSubCategorySelectByCategoryCompletedEventHandler Osint_ParamSubCategorySelectByCategoryCompleted;

        /// <remarks/>
        public event Osint_ParamSubCategoryInsertCompletedEventHandler Osint_ParamSubCategoryInsertCompleted;

        /// <remarks/>
        public event Osint_ParamSubCategoryUpdateCompletedEventHandler Osint_ParamSubCategoryUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamSubCategoryDeleteCompletedEventHandler Osint_ParamSubCategoryDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTagSelectCompletedEventHandler Osint_ParamTagSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTagSelectByNameCompletedEventHandler Osint_ParamTagSelectByNameCompleted;

        /// <remarks/>
        public event Osint_ParamTagInsertCompletedEventHandler Osint_ParamTagInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTagUpdateCompletedEventHandler Osint_ParamTagUpdateCompleted;

        /// <remarks/>
        public event Osint_ParamTagDeleteCompletedEventHandler Osint_ParamTagDeleteCompleted;

        /// <remarks/>
        public event Osint_ParamTagRuleSelectCompletedEventHandler Osint_ParamTagRuleSelectCompleted;

        /// <remarks/>
        public event Osint_ParamTagRuleSelectByTagCompletedEventHandler Osint_ParamTagRuleSelectByTagCompleted;

        /// <remarks/>
        public event Osint_ParamTagRuleInsertCompletedEventHandler Osint_ParamTagRuleInsertCompleted;

        /// <remarks/>
        public event Osint_ParamTagRuleUpdateCompletedEventHandler Osint_ParamTagRuleUpdateCompleted;
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IService1/TargetManagementProfile_SelectSimple", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
        public ObjectList[] TargetManagementProfile_SelectSimple([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string _sql) {
            // Invoke finds the operation by this exact name and reads the attributes above it.
            // Those attributes set the SOAP action, literal use, and wrapped parameters, with the
            // request and response wrappers in the stated namespace. Invoke then serializes the
            // arguments in array order, sends the request over HTTP, and blocks until the reply is
            // read. Renaming the method without changing this string, or reordering the array
            // against the parameter list, breaks the call. A SOAP fault from the service surfaces
            // as a SoapException, and a transport failure as a WebException. Because _sql is
            // marked IsNullable, a null value is sent as a nil element rather than omitted.
            object[] results = this.Invoke("TargetManagementProfile_SelectSimple", new object[] {
                        _sql});
            // Invoke returns the decoded out values in an object array, and for this operation
            // index 0 holds the return value. The return is declared as a nullable XML array, so a
            // nil reply comes back as null rather than an empty array. Callers must check for null
            // before reading its length. The array items are read in the schema namespace given by
            // the XmlArrayItem attribute, and items in any other namespace would not map onto
            // ObjectList.
            return ((ObjectList[])(results[0]));
        }
        
        /// <remarks/>
        public void TargetManagementProfile_SelectSimpleAsync(string _sql) {
            // Shorthand overload that starts the same call with a null userState. The callback
            // therefore gets no caller-supplied token to tell this request apart from other
            // outstanding ones. Use the two-argument overload when several calls may be in flight
            // on one proxy and their results must be matched back to their requests.
            this.TargetManagementProfile_SelectSimpleAsync(_sql, null);
        }
        
        /// <remarks/>
        public void TargetManagementProfile_SelectSimpleAsync(string _sql, object userState) {
            // The callback delegate is created only when the field is still null, so the first
            // asynchronous call on this proxy builds it. Every later call, whatever its userState,
            // reuses the same delegate instance.
            if ((this.TargetManagementProfile_SelectSimpleOperationCompleted == null)) {
                // The callback wraps OnTargetManagementProfile_SelectSimpleOperationCompleted as a
                // SendOrPostCallback, the delegate type that InvokeAsync posts back when the
                // operation finishes. The completion therefore reaches that method with a single
                // object argument rather than through a typed signature.
                this.TargetManagementProfile_SelectSimpleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTargetManagementProfile_SelectSimpleOperationCompleted);
            }
            // InvokeAsync uses the same name lookup and attributes as the blocking path, starts
            // the HTTP request and returns without waiting. When the request finishes, it posts
            // the stored callback through the synchronization context captured at the start of the
            // call. For a call started on a UI thread, the callback therefore runs on that thread.
            // The posted argument carries the decoded results, any error, a cancelled flag and the
            // userState passed in here. A fault or transport error is reported through that
            // argument instead of being thrown from this method.
            this.InvokeAsync("TargetManagementProfile_SelectSimple", new object[] {
                        _sql}, this.TargetManagementProfile_SelectSimpleOperationCompleted, userState);
        }
    }
}
