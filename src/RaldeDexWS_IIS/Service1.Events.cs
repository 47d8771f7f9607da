/*
 * Declares the handler delegates raised when asynchronous calls of Service1 finish, and the typed
 * event-argument classes that hand a finished call's return value to its handler. Every args class
 * keeps the raw results array given to its internal constructor and forwards the error, cancel
 * flag and user state to AsyncCompletedEventArgs. Its Result property runs
 * RaiseExceptionIfNecessary first, so reading it after a failed or cancelled call throws. Only
 * then does it cast element 0 to the operation's return type, so whatever builds the args must
 * place the return value at index 0.
 */
using System;
using System.ComponentModel;

namespace RaldeDex.RaldeDexWS_IIS
{
    // One handler type per Completed event of Service1. The operations whose background call
    // exists hand their result on in a typed XxxCompletedEventArgs; the others carry only the
    // error, cancel flag and user state.
    public delegate void TargetManagementProfile_SelectSimpleCompletedEventHandler(object sender, TargetManagementProfile_SelectSimpleCompletedEventArgs e);
    /// <summary>
    /// A method declared as (object, AsyncCompletedEventArgs) fits this handler. Through parameter
    /// contravariance in method group conversion it also fits the typed SelectSimple handler above,
    /// so one shared error-logging method can be attached to both kinds of event.
    /// </summary>
    public delegate void TargetManagementProfile_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_EmptyCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Delegate types with identical signatures are still distinct types: an instance of this
    /// handler cannot be assigned to another handler type directly, but it can be wrapped, as in
    /// new TargetManagementProfile_SelectCompletedEventHandler(handler).
    /// </summary>
    public delegate void TargetManagementProfile_SelectByFileSecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfileDetails_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfileDetails_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfileDetails_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfileDetails_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// With plain args no getter calls RaiseExceptionIfNecessary, so a handler that never looks at
    /// e.Error carries on silently after a failed call; check e.Error and e.Cancelled first.
    /// </summary>
    public delegate void TargetManagementProfileAlert_GetRowsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfileAlert_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Overlapping calls of the same operation all end in the same handler, and e.UserState, the
    /// state object given to the args constructor, is the only way these plain handlers can tell
    /// them apart.
    /// </summary>
    public delegate void ProjectManagement_GetRowCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_OpenProjectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagement_GetOpenProjectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Events built on these delegates are multicast: handlers run in subscription order, and if
    /// one throws, the handlers after it in the list are not called.
    /// </summary>
    public delegate void ProjectManagementItem_GetRowsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementItem_SelectTargetManagementCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementItem_SelectDataManagementCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementItem_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementItem_DeleteDataManagementCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementItem_DeleteTargetManagementCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Removing a handler with -= needs an equal delegate, meaning the same method on the same
    /// target, so a lambda subscribed inline cannot be removed that way.
    /// </summary>
    public delegate void ProjectManagementActivity_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementActivity_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementActivity_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ProjectManagementActivity_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Error, Cancelled and UserState are read-only, so one handler cannot change what the next
    /// handler in the list sees through them.
    /// </summary>
    public delegate void SurveillanceIntelligence_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SurveillanceIntelligence_GetImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SurveillanceIntelligence_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SurveillanceIntelligence_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SurveillanceIntelligence_EmptyCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Renaming a delegate here, or changing its parameter list, breaks every handler method, field
    /// and event declared with that type, because C# checks handler signatures at compile time.
    /// </summary>
    public delegate void Simple_CreateTargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Simple_DeleteTargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Simple_UpdateTargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Simple_SelectTargetsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A handler may be static or an instance method, and an instance handler keeps its object
    /// reachable for as long as it stays subscribed.
    /// </summary>
    public delegate void Simple_RecognitionCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Simple_TargetEnrollCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Simple_GetTargetEnrollmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// This handler is declared apart from the other Osint_ParamTagRule handlers near the end; type
    /// declaration order has no effect in C#, so the grouping only aids reading.
    /// </summary>
    public delegate void Osint_ParamTagRuleDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLanguageSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLanguageInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLanguageUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLanguageDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLetterSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLetterInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLetterUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLetterDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSentimentSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSentimentInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSentimentUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSentimentDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTargetSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTargetInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTargetUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTargetDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// An event declared with one of these types can be raised only inside its declaring class;
    /// outside code can only add or remove handlers.
    /// </summary>
    public delegate void Osint_ParamTrainingSampleSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingSampleInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingSampleDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTrainingDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A handler runs synchronously on whatever thread invokes the delegate, and these delegates do
    /// not marshal to a UI thread by themselves.
    /// </summary>
    public delegate void Osint_PostSelectForTableCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectForMapCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectForDetailsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectCommentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectGalleryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectForGalleryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_PostSelectForBICompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// These are ordinary delegates, so a handler can be tested directly with a hand-made argument,
    /// for example new AsyncCompletedEventArgs(null, false, null) to simulate a successful call.
    /// </summary>
    public delegate void Osint_PostUpdateFRCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectForTableCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectForGalleryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectForDetailsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectGalleryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileUpdateFRCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectPhoneCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ProfileSelectForMapCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A delegate variable with no subscribers is null, so invoking it directly throws
    /// NullReferenceException, while ?.Invoke skips the call instead.
    /// </summary>
    public delegate void DataManagementItem_GetRowsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_SelectForRevalidationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_SelectForResetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_SelectCountCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// To simulate a cancelled call, new AsyncCompletedEventArgs(null, true, state) gives Cancelled
    /// true, Error null and UserState equal to state.
    /// </summary>
    public delegate void DataManagementItem_SelectForAutoEnrollmentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_SelectDetailsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_UpdateIsProcessedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Web_UploadImage sits among the DataManagementItem handlers; as with every type here, only
    /// its name and signature matter, not its position.
    /// </summary>
    public delegate void Web_UploadImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_UpdateThumbnailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_UpdateMediaCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemConfig_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemConfig_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemConfig_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemTemplate_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemTemplate_SelectByParentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemTemplate_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemTemplate_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItemTemplate_UpdateProcessedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Throwing from a handler does not undo the finished call's effects; it only stops the later
    /// handlers and propagates to the code that invoked the delegate.
    /// </summary>
    public delegate void UserTemp_CreateMediaTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserTemp_InsertMediaTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserTemp_DropMediaTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserTemp_CreateTargetTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserTemp_InsertTargetTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserTemp_DropTargetTempCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_SelectUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserGroup_InsertUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A lambda subscribed as a handler keeps its captured variables alive for as long as the event
    /// source holds the delegate, which can keep large objects reachable.
    /// </summary>
    public delegate void Shared_SelectDataByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertDataByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_SelectTargetByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertTargetByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_SelectProjectByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertProjectByGroupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The Shared Select and Insert handlers differ only in name, and a method with the right
    /// signature converts to any of them, so subscribing it to the wrong event compiles without
    /// complaint.
    /// </summary>
    public delegate void Shared_SelectDataByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertDataByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_SelectTargetByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertTargetByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_SelectProjectByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Shared_InsertProjectByUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserType_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserType_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserType_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserType_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UserType_RegisterCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// User_SignIn and User_UpdatePassword handlers can judge success only from e.Error being null
    /// and e.Cancelled being false.
    /// </summary>
    public delegate void User_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_SignInCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_UpdatePasswordCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void User_UpdateSimpleCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// TargetManagement_SelectSimple takes plain args, while TargetManagementProfile_SelectSimple
    /// at the top takes typed ones, so similar names do not imply the same argument type.
    /// </summary>
    public delegate void TargetManagement_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_SelectSimpleCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_EmptyCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagement_UpdateSetupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementAlert_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementAlert_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// TargetManagementItem_GetRows and _Select take plain args, while the item handlers from
    /// SelectDetails onward take typed ones; a typed handler cannot serve these two, though a plain
    /// one can serve the typed ones.
    /// </summary>
    public delegate void TargetManagementItem_GetRowsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementItem_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// From here to TargetManagementProfile_GetRows every handler gets its own args class declared
    /// below. Its e.Result is valid only when e.Error is null and e.Cancelled is false, and reading
    /// it otherwise throws.
    /// </summary>
    public delegate void TargetManagementItem_SelectDetailsCompletedEventHandler(object sender, TargetManagementItem_SelectDetailsCompletedEventArgs e);
    public delegate void TargetManagementItem_InsertCompletedEventHandler(object sender, TargetManagementItem_InsertCompletedEventArgs e);
    public delegate void TargetManagementItem_InsertRowCompletedEventHandler(object sender, TargetManagementItem_InsertRowCompletedEventArgs e);
    public delegate void TargetManagementItem_UpdateCompletedEventHandler(object sender, TargetManagementItem_UpdateCompletedEventArgs e);
    public delegate void TargetManagementItem_UpdateProfileGuidCompletedEventHandler(object sender, TargetManagementItem_UpdateProfileGuidCompletedEventArgs e);
    public delegate void TargetManagementItem_UpdateIsProcessedCompletedEventHandler(object sender, TargetManagementItem_UpdateIsProcessedCompletedEventArgs e);
    public delegate void TargetManagementItem_DeleteCompletedEventHandler(object sender, TargetManagementItem_DeleteCompletedEventArgs e);
    /// <summary>
    /// The template handlers receive arrays through e.Result, and every handler of one event reads
    /// the same array instance.
    /// </summary>
    public delegate void TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventHandler(object sender, TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_GetRowsCompletedEventHandler(object sender, TargetManagementItemTemplate_GetRowsCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_SelectCompletedEventHandler(object sender, TargetManagementItemTemplate_SelectCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_SelectByParentCompletedEventHandler(object sender, TargetManagementItemTemplate_SelectByParentCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventHandler(object sender, TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventHandler(object sender, TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_InsertCompletedEventHandler(object sender, TargetManagementItemTemplate_InsertCompletedEventArgs e);
    public delegate void TargetManagementItemTemplate_DeleteCompletedEventHandler(object sender, TargetManagementItemTemplate_DeleteCompletedEventArgs e);
    public delegate void TargetManagementProfile_GetRowsCompletedEventHandler(object sender, TargetManagementProfile_GetRowsCompletedEventArgs e);
    /// <summary>
    /// From here on every handler takes plain AsyncCompletedEventArgs again, including the
    /// remaining TargetManagementProfile ones.
    /// </summary>
    public delegate void TargetManagementProfile_SelectForCommitCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_SelectByTargetSetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TargetManagementProfile_SelectDetailsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// InitCompletedEventHandler and SevidCompletedEventHandler carry no group prefix, yet they
    /// live in the same namespace as the rest, so their names must still be unique there.
    /// </summary>
    public delegate void InitCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SevidCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_RemoveReferenceEnrollmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_LoadMediaSetStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_LoadTargetSetStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A cancelled call gives e.Cancelled true, and e.Error can still be null at the same time, so
    /// a handler must test both flags.
    /// </summary>
    public delegate void DMS_AddEnrollmentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DetectTamperedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_UserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_EnrollmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_TargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_LoginCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_TargetSetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_AnalyzeVideoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_EnhanceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_RecognizeCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_DetectFacesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_FileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_ProjectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DMS_NavigationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Job_InsertAutoEnroll is plain, whereas TargetManagementItemTemplate_GetRowsForAutoEnroll is
    /// typed, so handlers for the two need different second parameters unless they take the base
    /// class.
    /// </summary>
    public delegate void Job_InsertAutoEnrollCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FR_ProcessImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FR_CheckTopSimilarityCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FR_GetProfilesBySecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_CheckImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_CheckTopImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Web_CheckTopImageByBiometrics and the unprefixed CheckTopImageByBiometrics handler below are
    /// separate types: a matching method converts to either, but an instance of one must be wrapped
    /// to become the other.
    /// </summary>
    public delegate void Web_CheckTopImageByBiometricsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_CreateProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_CheckVideoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_DeleteTargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_EmptyTargetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_AddProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_ProcessImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetEnrollmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetReferenceEnrollmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_CompareCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetProfilesBySecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetDataItemBySecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetBiometricsBySecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetTemplateBySecondaryIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetProfilesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_GetTargetsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_UpdateProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_TargetManagement_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Web_AddEnrollmentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_RequestLogSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void CheckTopImageByBiometricsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A handler shared by several operations can be one method, which tells the events apart by
    /// e.UserState or by attaching a different lambda per event.
    /// </summary>
    public delegate void Mobile_TestCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Mobile_LoginCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Mobile_CheckImageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Mobile_CheckImageWithKeyCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Mobile_CheckVideoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Video_PrepareCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Video_QueryFrameCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_UpdateEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_UpdateSmsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_SelectEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_SelectSmsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_InsertLicenseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SystemConfiguration_SelectLicenseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_LoadMediaSetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_LoadTargetSetCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_SendEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_TestEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The Send and Test handlers for email and SMS share one signature, so a single method can be
    /// attached to all four.
    /// </summary>
    public delegate void Server_SendSmsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_TestSmsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_PrepareConfigEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_PrepareConfigSmsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Server_CheckServerConfigurationsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The DataManagement handlers mirror the TargetManagement set (Select, SelectSimple, Insert,
    /// Update, UpdateSetup, Delete, Empty), but they are separate delegate types, so handlers can
    /// be shared only as method groups, not as delegate instances.
    /// </summary>
    public delegate void DataManagement_SelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_SelectSimpleCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_InsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_UpdateSetupCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_DeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagement_EmptyCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_UpdateFaceDetectedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_ThumbnailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DataManagementItem_MediaCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_GetAccountPasswordCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_GetAccountPasswordAnalyseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The Osint_Param handlers come in Select, Insert, Update and Delete sets per record kind,
    /// some with extra selects such as SelectByLocation or SelectByCategory, and each handler is
    /// its own type.
    /// </summary>
    public delegate void Osint_ParamLocationSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationRuleSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationRuleSelectByLocationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationRuleInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationRuleUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamLocationRuleDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCountrySelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCountryInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCountryUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCountryDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamDataTypeSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamDataTypeInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamDataTypeUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamDataTypeDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCategorySelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCategoryInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCategoryUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamCategoryDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagTypeSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagTypeInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagTypeUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagTypeDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceTypeSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceTypeInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceTypeUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceTypeDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceSelectForProfileCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSourceDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSubCategorySelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSubCategorySelectByCategoryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSubCategoryInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSubCategoryUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamSubCategoryDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagSelectByNameCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagDeleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagRuleSelectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagRuleSelectByTagCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void Osint_ParamTagRuleInsertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// A new operation needs a delegate here and, if it returns a value, an args class below whose
    /// Result casts element 0 to that return type.
    /// </summary>
    public delegate void Osint_ParamTagRuleUpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    public partial class TargetManagementItem_InsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the array as handed in, not a copy. readonly only stops the field from being
        /// reassigned, so changing element 0 elsewhere changes what Result returns, and only
        /// element 0 is ever read.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal, so only code in this assembly can build these args; exception, cancelled and
        /// userState go to the base class and come back as Error, Cancelled and UserState.
        /// </summary>
        internal TargetManagementItem_InsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Read-only and not cached, so each read repeats the check and the cast.
        /// </summary>
        public string Result
        {
            get
            {
                // Throws TargetInvocationException wrapping Error if the call failed, or else
                // InvalidOperationException if it was cancelled, so test e.Error and e.Cancelled
                // before reading Result.
                RaiseExceptionIfNecessary();
                // Example: results { "abc" } gives "abc" and { null } gives null; a non-string
                // element throws InvalidCastException, an empty array IndexOutOfRangeException and
                // a null array NullReferenceException.
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_InsertRowCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        /// <summary>
        /// Same shape as the Insert args above but a distinct type, so an instance of one cannot be
        /// passed where the other is expected.
        /// </summary>
        internal TargetManagementItem_InsertRowCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                // Error is tested before Cancelled, so a call that both failed and was cancelled
                // throws the wrapped error, not InvalidOperationException.
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_UpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        /// <summary>
        /// If results is null while exception is set, Result still throws the wrapped error rather
        /// than NullReferenceException, because the check runs before the indexing.
        /// </summary>
        internal TargetManagementItem_UpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                // Any elements after index 0 are ignored.
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_UpdateProfileGuidCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItem_UpdateProfileGuidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Returns element 0 as it is: an empty string stays empty and is not turned into null or
        /// an error here.
        /// </summary>
        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_UpdateIsProcessedCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItem_UpdateIsProcessedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// With several handlers subscribed, every read of Result on the shared args yields the
        /// same string.
        /// </summary>
        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_DeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        /// <summary>
        /// The base class stores userState unchanged, and UserState stays readable even when Result
        /// would throw.
        /// </summary>
        internal TargetManagementItem_DeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// When Error is null and Cancelled is false the check passes, and only the index and the
        /// cast can still fail.
        /// </summary>
        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItem_SelectDetailsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItem_SelectDetailsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Returns an ObjectFrame rather than a string, and a null element 0 gives a null frame, so
        /// handlers should test for null before using it.
        /// </summary>
        public ObjectFrame Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                // A string, or any other object that is neither an ObjectFrame nor derived from
                // it, throws InvalidCastException here.
                return (ObjectFrame)results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Array result: the cast succeeds only if element 0's runtime type is
        /// ObjectTargetTemplate[] or an array of a derived class, so an object[] holding templates
        /// throws InvalidCastException.
        /// </summary>
        public ObjectTargetTemplate[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                // A zero-length array is returned unchanged, and null comes back only when element
                // 0 itself is null.
                return (ObjectTargetTemplate[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_GetRowsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_GetRowsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Returns the very array stored in results, so sorting or editing it in one handler is
        /// seen by every later handler that reads Result.
        /// </summary>
        public ObjectTargetTemplate[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ObjectTargetTemplate[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_SelectCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_SelectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Returns ObjectFrame[], unlike the ObjectTargetTemplate[] of the neighbouring template
        /// args, so code that assigns e.Result to an ObjectTargetTemplate[] will not compile
        /// against this class.
        /// </summary>
        public ObjectFrame[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ObjectFrame[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_SelectByParentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_SelectByParentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Same element type as the GetRows and AutoEnroll args, yet the three classes share
        /// nothing but their common base.
        /// </summary>
        public ObjectTargetTemplate[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ObjectTargetTemplate[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// The element type is ObjectTemplate, a different declared type from the
        /// ObjectTargetTemplate used by the GetRows args.
        /// </summary>
        public ObjectTemplate[] Result
        {
            get
            {
                // Even when a cancelled call produced a results array, Result cannot read it,
                // because the InvalidOperationException comes first.
                RaiseExceptionIfNecessary();
                return (ObjectTemplate[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ObjectTemplate[] Result
        {
            get
            {
                // UserState, Error and Cancelled never throw and only this getter does, so a
                // handler may log its state object before deciding whether to read Result.
                RaiseExceptionIfNecessary();
                return (ObjectTemplate[])results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_InsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_InsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                // The string in element 0 is returned exactly as stored, with no trimming or
                // parsing.
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementItemTemplate_DeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementItemTemplate_DeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Only one value is exposed even though the array could hold more, because element 0 is
        /// all this class reads.
        /// </summary>
        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    public partial class TargetManagementProfile_SelectSimpleCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        /// <summary>
        /// Pairs with the handler declared first in the file; SelectSimple and GetRows are the only
        /// TargetManagementProfile_ handlers with typed args.
        /// </summary>
        internal TargetManagementProfile_SelectSimpleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// The element type is ObjectList[], and the same array-cast rules apply: an array of
        /// another type at index 0 throws InvalidCastException.
        /// </summary>
        public ObjectList[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ObjectList[])results[0];
            }
        }
    }

    public partial class TargetManagementProfile_GetRowsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal TargetManagementProfile_GetRowsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Cast to ObjectTargetProfile[], whose properties in ObjectTargetProfile.cs are all
        /// strings.
        /// </summary>
        public ObjectTargetProfile[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                // As with every Result here, a null at index 0 is returned as null, so a handler
                // should check before iterating.
                return (ObjectTargetProfile[])results[0];
            }
        }
    }
}
