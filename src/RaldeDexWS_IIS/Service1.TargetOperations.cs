/*
 * Client-side SOAP proxy operations for target items, target templates and target profiles. Each
 * operation forwards one argument, a data object or an _sql string, to a remote operation of the
 * same name. Most operations come as a trio: a blocking method that passes the argument array to
 * Invoke and casts the first reply part to the declared type, plus two Async overloads that start
 * InvokeAsync with a lazily cached SendOrPostCallback. When an async call finishes, that callback
 * unpacks InvokeCompletedEventArgs and raises the matching typed Completed event. The callback
 * fields and events are declared elsewhere in the partial class and are shared by every call made
 * on one instance.
 */
using System.Threading;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace RaldeDex.RaldeDexWS_IIS
{
    public partial class Service1
    {
        /// <summary>
        /// Namespace of the wrapper request and response elements for every operation here. It must
        /// equal the namespace the service writes, or the serializer will not match the wrapped
        /// elements and the results will not deserialize.
        /// </summary>
        private const string ServiceNamespace = "http://tempuri.org/";
        /// <summary>
        /// Namespace given to the items of each returned array through XmlArrayItem. Entries are
        /// read from data-contract-qualified elements while the array wrapper itself stays in
        /// ServiceNamespace, so the two constants cannot be merged.
        /// </summary>
        private const string ContractNamespace = "http://schemas.datacontract.org/2004/07/RaldeDexWS";

        #region TargetManagementItem
        /// <summary>
        /// Starts SelectDetails without blocking; the _sql string is sent as-is and the result
        /// arrives only through the SelectDetails Completed event. userState comes back unchanged
        /// in the completed args, so it is how a handler tells overlapping calls apart.
        /// </summary>
        public void TargetManagementItem_SelectDetailsAsync(string _sql, object userState)
        {
            // The delegate is built on the first async call on this instance and then reused, so
            // one field serves every later SelectDetails request.
            if (TargetManagementItem_SelectDetailsOperationCompleted == null)
            {
                TargetManagementItem_SelectDetailsOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_SelectDetailsOperationCompleted);
            }
            // InvokeAsync finds the proxy method and its SOAP attributes by this name string, so
            // the string must match a method name exactly. The array order must match that
            // method's parameters.
            InvokeAsync("TargetManagementItem_SelectDetails", new object[] { _sql }, TargetManagementItem_SelectDetailsOperationCompleted, userState);
        }

        /// <summary>
        /// Target of the cached delegate. InvokeAsync hands it the InvokeCompletedEventArgs boxed
        /// as object, posted through the synchronization context captured when the call began, so
        /// UI handlers run on the starting thread.
        /// </summary>
        private void OnTargetManagementItem_SelectDetailsOperationCompleted(object arg)
        {
            // With no subscriber, the reply, including any error or cancellation, is dropped
            // without a trace.
            if (TargetManagementItem_SelectDetailsCompleted != null)
            {
                // The cast is unguarded: arg is the completion object InvokeAsync produces for
                // this callback.
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                // Results, Error, Cancelled and the caller's userState pass through unchanged into
                // the typed args, which expose the reply to handlers.
                TargetManagementItem_SelectDetailsCompleted(this, new TargetManagementItem_SelectDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Blocking call that sends one ObjectFrame and returns the server's string reply. The
        /// attribute fixes the SOAP action and wraps the argument in a request element in
        /// ServiceNamespace. Literal use means plain schema serialization without SOAP encoding
        /// attributes.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_Insert([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            // Invoke blocks until the response arrives. It throws on a SOAP fault or a transport
            // failure instead of returning a value.
            object[] results = Invoke("TargetManagementItem_Insert", new object[] { _item });
            // The reply carries one return part, so index 0 holds it. Because the return is marked
            // nullable, an xsi:nil reply yields null here, and callers should check for it.
            return (string)results[0];
        }

        /// <summary>
        /// Passes a null userState. That is adequate for a single outstanding call, but handlers of
        /// overlapping calls then cannot tell which reply is which.
        /// </summary>
        public void TargetManagementItem_InsertAsync(ObjectFrame _item)
        {
            TargetManagementItem_InsertAsync(_item, null);
        }

        /// <summary>
        /// Non-blocking form of Insert. The ObjectFrame is serialized when the request is sent, not
        /// at this call, so changing it before the send may change what goes out.
        /// </summary>
        public void TargetManagementItem_InsertAsync(ObjectFrame _item, object userState)
        {
            if (TargetManagementItem_InsertOperationCompleted == null)
            {
                // Cached per instance: a second Insert started before the first finishes reuses
                // this delegate, and each reply raises the event separately.
                TargetManagementItem_InsertOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_InsertOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_Insert", new object[] { _item }, TargetManagementItem_InsertOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the Insert Completed event with the server's string wrapped in typed args; errors
        /// travel in the args rather than being thrown.
        /// </summary>
        private void OnTargetManagementItem_InsertOperationCompleted(object arg)
        {
            if (TargetManagementItem_InsertCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_InsertCompleted(this, new TargetManagementItem_InsertCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same wire shape as Insert, but the request element carries an ObjectTargetItem. The
        /// serializer derives the element schema from this declared parameter type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_InsertRow", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_InsertRow([XmlElement(IsNullable = true)] ObjectTargetItem _item)
        {
            // The sole argument becomes the wrapped _item element. A null goes out as xsi:nil
            // because of IsNullable.
            object[] results = Invoke("TargetManagementItem_InsertRow", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Null-userState shortcut for InsertRow.
        /// </summary>
        public void TargetManagementItem_InsertRowAsync(ObjectTargetItem _item)
        {
            TargetManagementItem_InsertRowAsync(_item, null);
        }

        /// <summary>
        /// Starts InsertRow in the background. Completion surfaces only through the InsertRow
        /// Completed event.
        /// </summary>
        public void TargetManagementItem_InsertRowAsync(ObjectTargetItem _item, object userState)
        {
            if (TargetManagementItem_InsertRowOperationCompleted == null)
            {
                TargetManagementItem_InsertRowOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_InsertRowOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_InsertRow", new object[] { _item }, TargetManagementItem_InsertRowOperationCompleted, userState);
        }

        /// <summary>
        /// Builds the InsertRow typed args from the raw completion object, with no extra processing
        /// of the string reply.
        /// </summary>
        private void OnTargetManagementItem_InsertRowOperationCompleted(object arg)
        {
            if (TargetManagementItem_InsertRowCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_InsertRowCompleted(this, new TargetManagementItem_InsertRowCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Blocking Update. It sends the whole ObjectFrame, and the reply is a single nullable
        /// string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_Update([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            // Shares the Invoke path with Insert. Only the operation name and the SOAP action in
            // the attribute differ, so both must be edited together when renaming.
            object[] results = Invoke("TargetManagementItem_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Overload that supplies a null userState for Update.
        /// </summary>
        public void TargetManagementItem_UpdateAsync(ObjectFrame _item)
        {
            TargetManagementItem_UpdateAsync(_item, null);
        }

        /// <summary>
        /// Non-blocking Update that reuses the per-instance Update callback field.
        /// </summary>
        public void TargetManagementItem_UpdateAsync(ObjectFrame _item, object userState)
        {
            if (TargetManagementItem_UpdateOperationCompleted == null)
            {
                TargetManagementItem_UpdateOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_UpdateOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_Update", new object[] { _item }, TargetManagementItem_UpdateOperationCompleted, userState);
        }

        /// <summary>
        /// Relays the Update completion to subscribers, or drops it if there are none.
        /// </summary>
        private void OnTargetManagementItem_UpdateOperationCompleted(object arg)
        {
            if (TargetManagementItem_UpdateCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_UpdateCompleted(this, new TargetManagementItem_UpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Sends an ObjectFrame to the profile-GUID update operation and returns its string reply.
        /// A nil reply becomes null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_UpdateProfileGuid", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_UpdateProfileGuid([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("TargetManagementItem_UpdateProfileGuid", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Null-userState convenience form of UpdateProfileGuid.
        /// </summary>
        public void TargetManagementItem_UpdateProfileGuidAsync(ObjectFrame _item)
        {
            TargetManagementItem_UpdateProfileGuidAsync(_item, null);
        }

        /// <summary>
        /// Starts UpdateProfileGuid asynchronously. The delegate is created on first use and kept
        /// for later calls.
        /// </summary>
        public void TargetManagementItem_UpdateProfileGuidAsync(ObjectFrame _item, object userState)
        {
            if (TargetManagementItem_UpdateProfileGuidOperationCompleted == null)
            {
                TargetManagementItem_UpdateProfileGuidOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_UpdateProfileGuidOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_UpdateProfileGuid", new object[] { _item }, TargetManagementItem_UpdateProfileGuidOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the UpdateProfileGuid Completed event with the reply, error and cancellation
        /// state.
        /// </summary>
        private void OnTargetManagementItem_UpdateProfileGuidOperationCompleted(object arg)
        {
            if (TargetManagementItem_UpdateProfileGuidCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_UpdateProfileGuidCompleted(this, new TargetManagementItem_UpdateProfileGuidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Unlike the other Item updates, this takes an ObjectTargetProfile. The request element
        /// schema therefore follows that type, not ObjectFrame.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_UpdateIsProcessed", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_UpdateIsProcessed([XmlElement(IsNullable = true)] ObjectTargetProfile _item)
        {
            // Blocking round trip. A fault surfaces as an exception from Invoke.
            object[] results = Invoke("TargetManagementItem_UpdateIsProcessed", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void TargetManagementItem_UpdateIsProcessedAsync(ObjectTargetProfile _item)
        {
            TargetManagementItem_UpdateIsProcessedAsync(_item, null);
        }

        /// <summary>
        /// Async UpdateIsProcessed. The shared callback field is filled once and then reused.
        /// </summary>
        public void TargetManagementItem_UpdateIsProcessedAsync(ObjectTargetProfile _item, object userState)
        {
            if (TargetManagementItem_UpdateIsProcessedOperationCompleted == null)
            {
                TargetManagementItem_UpdateIsProcessedOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_UpdateIsProcessedOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_UpdateIsProcessed", new object[] { _item }, TargetManagementItem_UpdateIsProcessedOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion into the UpdateIsProcessed typed args when a handler is attached.
        /// </summary>
        private void OnTargetManagementItem_UpdateIsProcessedOperationCompleted(object arg)
        {
            if (TargetManagementItem_UpdateIsProcessedCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_UpdateIsProcessedCompleted(this, new TargetManagementItem_UpdateIsProcessedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Blocking Delete that identifies the row through an ObjectFrame and returns the server's
        /// string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItem_Delete([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            // The whole ObjectFrame is serialized, not just a key, so the request size follows the
            // object's size.
            object[] results = Invoke("TargetManagementItem_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Delete with no userState.
        /// </summary>
        public void TargetManagementItem_DeleteAsync(ObjectFrame _item)
        {
            TargetManagementItem_DeleteAsync(_item, null);
        }

        /// <summary>
        /// Starts Delete in the background; the outcome arrives on the Delete Completed event.
        /// </summary>
        public void TargetManagementItem_DeleteAsync(ObjectFrame _item, object userState)
        {
            if (TargetManagementItem_DeleteOperationCompleted == null)
            {
                TargetManagementItem_DeleteOperationCompleted = new SendOrPostCallback(OnTargetManagementItem_DeleteOperationCompleted);
            }
            InvokeAsync("TargetManagementItem_Delete", new object[] { _item }, TargetManagementItem_DeleteOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the raw completion into Delete typed args; without a subscriber, a failed
        /// delete goes unnoticed.
        /// </summary>
        private void OnTargetManagementItem_DeleteOperationCompleted(object arg)
        {
            if (TargetManagementItem_DeleteCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItem_DeleteCompleted(this, new TargetManagementItem_DeleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion 

        #region TargetManagementItemTemplate
        /// <summary>
        /// Returns ObjectTargetTemplate rows for the _sql string. XmlArray with IsNullable lets a
        /// nil reply come back as null, distinct from a zero-length array for an empty element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_GetRowsForAutoEnroll", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetTemplate[] TargetManagementItemTemplate_GetRowsForAutoEnroll([XmlElement(IsNullable = true)] string _sql)
        {
            // The _sql string is sent verbatim as the wrapped _sql element; nothing here builds or
            // checks it, and a null string is sent as xsi:nil.
            object[] results = Invoke("TargetManagementItemTemplate_GetRowsForAutoEnroll", new object[] { _sql });
            // The cast relies on the serializer having produced ObjectTargetTemplate[] from items
            // in ContractNamespace. Items in another namespace are not read.
            return (ObjectTargetTemplate[])results[0];
        }

        /// <summary>
        /// Null-userState overload for GetRowsForAutoEnroll.
        /// </summary>
        public void TargetManagementItemTemplate_GetRowsForAutoEnrollAsync(string _sql)
        {
            TargetManagementItemTemplate_GetRowsForAutoEnrollAsync(_sql, null);
        }

        /// <summary>
        /// Non-blocking form. The array arrives inside the typed Completed args rather than as a
        /// return value.
        /// </summary>
        public void TargetManagementItemTemplate_GetRowsForAutoEnrollAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted == null)
            {
                TargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_GetRowsForAutoEnroll", new object[] { _sql }, TargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted, userState);
        }

        /// <summary>
        /// Passes the array reply, error and cancellation on to GetRowsForAutoEnroll subscribers.
        /// </summary>
        private void OnTargetManagementItemTemplate_GetRowsForAutoEnrollOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_GetRowsForAutoEnrollCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_GetRowsForAutoEnrollCompleted(this, new TargetManagementItemTemplate_GetRowsForAutoEnrollCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same contract as GetRowsForAutoEnroll, returning ObjectTargetTemplate[], but under a
        /// different operation name and SOAP action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_GetRows", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetTemplate[] TargetManagementItemTemplate_GetRows([XmlElement(IsNullable = true)] string _sql)
        {
            // The single _sql argument fills the request wrapper.
            object[] results = Invoke("TargetManagementItemTemplate_GetRows", new object[] { _sql });
            // Index 0 is the array, which may be null for a nil reply.
            return (ObjectTargetTemplate[])results[0];
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void TargetManagementItemTemplate_GetRowsAsync(string _sql)
        {
            TargetManagementItemTemplate_GetRowsAsync(_sql, null);
        }

        /// <summary>
        /// Starts GetRows asynchronously using its own cached callback, separate from the other
        /// template queries.
        /// </summary>
        public void TargetManagementItemTemplate_GetRowsAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_GetRowsOperationCompleted == null)
            {
                TargetManagementItemTemplate_GetRowsOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_GetRowsOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_GetRows", new object[] { _sql }, TargetManagementItemTemplate_GetRowsOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the GetRows Completed event.
        /// </summary>
        private void OnTargetManagementItemTemplate_GetRowsOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_GetRowsCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_GetRowsCompleted(this, new TargetManagementItemTemplate_GetRowsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Template query that returns ObjectFrame items rather than ObjectTargetTemplate.
        /// ContractNamespace still qualifies each item.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] TargetManagementItemTemplate_Select([XmlElement(IsNullable = true)] string _sql)
        {
            // Blocking call; on a fault it throws before any cast happens.
            object[] results = Invoke("TargetManagementItemTemplate_Select", new object[] { _sql });
            // A type mismatch between the reply items and ObjectFrame would fail during
            // deserialization in Invoke rather than at this cast.
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// Null-userState shortcut for Select.
        /// </summary>
        public void TargetManagementItemTemplate_SelectAsync(string _sql)
        {
            TargetManagementItemTemplate_SelectAsync(_sql, null);
        }

        /// <summary>
        /// Background Select; results reach handlers through the Select Completed event.
        /// </summary>
        public void TargetManagementItemTemplate_SelectAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_SelectOperationCompleted == null)
            {
                TargetManagementItemTemplate_SelectOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_SelectOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_Select", new object[] { _sql }, TargetManagementItemTemplate_SelectOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the Select completion for subscribers.
        /// </summary>
        private void OnTargetManagementItemTemplate_SelectOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_SelectCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_SelectCompleted(this, new TargetManagementItemTemplate_SelectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Parent-scoped template query that returns ObjectTargetTemplate[]. The parent filter
        /// travels inside the _sql string, not as a separate parameter.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_SelectByParent", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetTemplate[] TargetManagementItemTemplate_SelectByParent([XmlElement(IsNullable = true)] string _sql)
        {
            // Invoke serializes _sql under the SelectByParent wrapper in ServiceNamespace.
            object[] results = Invoke("TargetManagementItemTemplate_SelectByParent", new object[] { _sql });
            return (ObjectTargetTemplate[])results[0];
        }

        /// <summary>
        /// Overload passing null userState.
        /// </summary>
        public void TargetManagementItemTemplate_SelectByParentAsync(string _sql)
        {
            TargetManagementItemTemplate_SelectByParentAsync(_sql, null);
        }

        /// <summary>
        /// Async SelectByParent; its delegate field is filled on first use.
        /// </summary>
        public void TargetManagementItemTemplate_SelectByParentAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_SelectByParentOperationCompleted == null)
            {
                TargetManagementItemTemplate_SelectByParentOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_SelectByParentOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_SelectByParent", new object[] { _sql }, TargetManagementItemTemplate_SelectByParentOperationCompleted, userState);
        }

        /// <summary>
        /// Delivers the SelectByParent reply to handlers when any are attached.
        /// </summary>
        private void OnTargetManagementItemTemplate_SelectByParentOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_SelectByParentCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_SelectByParentCompleted(this, new TargetManagementItemTemplate_SelectByParentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Returns ObjectTemplate[], a different item type from the other template queries. Its
        /// items still come from ContractNamespace.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_SelectTargetProfileTemplates", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTemplate[] TargetManagementItemTemplate_SelectTargetProfileTemplates([XmlElement(IsNullable = true)] string _sql)
        {
            // One _sql argument; the reply's first part is the array.
            object[] results = Invoke("TargetManagementItemTemplate_SelectTargetProfileTemplates", new object[] { _sql });
            return (ObjectTemplate[])results[0];
        }

        /// <summary>
        /// Null-userState form of SelectTargetProfileTemplates.
        /// </summary>
        public void TargetManagementItemTemplate_SelectTargetProfileTemplatesAsync(string _sql)
        {
            TargetManagementItemTemplate_SelectTargetProfileTemplatesAsync(_sql, null);
        }

        /// <summary>
        /// Starts SelectTargetProfileTemplates asynchronously with its own cached callback.
        /// </summary>
        public void TargetManagementItemTemplate_SelectTargetProfileTemplatesAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted == null)
            {
                TargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_SelectTargetProfileTemplates", new object[] { _sql }, TargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the matching Completed event with typed args built from the raw completion.
        /// </summary>
        private void OnTargetManagementItemTemplate_SelectTargetProfileTemplatesOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_SelectTargetProfileTemplatesCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_SelectTargetProfileTemplatesCompleted(this, new TargetManagementItemTemplate_SelectTargetProfileTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Counterpart of SelectTargetProfileTemplates for target sets. It also returns
        /// ObjectTemplate[], with a separate action and name.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_SelectTargetSetTemplates", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTemplate[] TargetManagementItemTemplate_SelectTargetSetTemplates([XmlElement(IsNullable = true)] string _sql)
        {
            // Blocking request keyed by the TargetSet operation name, which must stay identical to
            // this method's name.
            object[] results = Invoke("TargetManagementItemTemplate_SelectTargetSetTemplates", new object[] { _sql });
            return (ObjectTemplate[])results[0];
        }

        /// <summary>
        /// Forwards to the two-argument overload with null userState.
        /// </summary>
        public void TargetManagementItemTemplate_SelectTargetSetTemplatesAsync(string _sql)
        {
            TargetManagementItemTemplate_SelectTargetSetTemplatesAsync(_sql, null);
        }

        /// <summary>
        /// Non-blocking SelectTargetSetTemplates.
        /// </summary>
        public void TargetManagementItemTemplate_SelectTargetSetTemplatesAsync(string _sql, object userState)
        {
            if (TargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted == null)
            {
                TargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_SelectTargetSetTemplates", new object[] { _sql }, TargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted, userState);
        }

        /// <summary>
        /// Relays the SelectTargetSetTemplates outcome.
        /// </summary>
        private void OnTargetManagementItemTemplate_SelectTargetSetTemplatesOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_SelectTargetSetTemplatesCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_SelectTargetSetTemplatesCompleted(this, new TargetManagementItemTemplate_SelectTargetSetTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Sends an ObjectTargetTemplate for insertion and returns the server's nullable string
        /// reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItemTemplate_Insert([XmlElement(IsNullable = true)] ObjectTargetTemplate _item)
        {
            // A fault from the server surfaces here as an exception.
            object[] results = Invoke("TargetManagementItemTemplate_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Null-userState convenience overload.
        /// </summary>
        public void TargetManagementItemTemplate_InsertAsync(ObjectTargetTemplate _item)
        {
            TargetManagementItemTemplate_InsertAsync(_item, null);
        }

        /// <summary>
        /// Async template insert. The outcome, including errors, reaches handlers through the
        /// Completed event.
        /// </summary>
        public void TargetManagementItemTemplate_InsertAsync(ObjectTargetTemplate _item, object userState)
        {
            if (TargetManagementItemTemplate_InsertOperationCompleted == null)
            {
                TargetManagementItemTemplate_InsertOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_InsertOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_Insert", new object[] { _item }, TargetManagementItemTemplate_InsertOperationCompleted, userState);
        }

        /// <summary>
        /// Builds the template Insert typed args.
        /// </summary>
        private void OnTargetManagementItemTemplate_InsertOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_InsertCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_InsertCompleted(this, new TargetManagementItemTemplate_InsertCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Template delete takes an ObjectFrame, not an ObjectTargetTemplate, so the request
        /// element schema follows ObjectFrame.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItemTemplate_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementItemTemplate_Delete([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            // Single-argument wrapped request under the template Delete operation name.
            object[] results = Invoke("TargetManagementItemTemplate_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void TargetManagementItemTemplate_DeleteAsync(ObjectFrame _item)
        {
            TargetManagementItemTemplate_DeleteAsync(_item, null);
        }

        /// <summary>
        /// Starts the template delete asynchronously with its own cached callback.
        /// </summary>
        public void TargetManagementItemTemplate_DeleteAsync(ObjectFrame _item, object userState)
        {
            if (TargetManagementItemTemplate_DeleteOperationCompleted == null)
            {
                TargetManagementItemTemplate_DeleteOperationCompleted = new SendOrPostCallback(OnTargetManagementItemTemplate_DeleteOperationCompleted);
            }
            InvokeAsync("TargetManagementItemTemplate_Delete", new object[] { _item }, TargetManagementItemTemplate_DeleteOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the template Delete Completed event from the raw completion.
        /// </summary>
        private void OnTargetManagementItemTemplate_DeleteOperationCompleted(object arg)
        {
            if (TargetManagementItemTemplate_DeleteCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                TargetManagementItemTemplate_DeleteCompleted(this, new TargetManagementItemTemplate_DeleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion 

        #region TargetManagementProfile
        /// <summary>
        /// Profile query that returns ObjectTargetProfile[] for the _sql string, with items read
        /// from ContractNamespace.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_GetRows", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetProfile[] TargetManagementProfile_GetRows([XmlElement(IsNullable = true)] string _sql)
        {
            // Blocking call through the same Invoke path as the item and template operations.
            object[] results = Invoke("TargetManagementProfile_GetRows", new object[] { _sql });
            // The reply may be null for a nil array or zero-length when the array element is
            // empty.
            return (ObjectTargetProfile[])results[0];
        }

        /// <summary>
        /// Null-userState overload for the profile query.
        /// </summary>
        public void TargetManagementProfile_GetRowsAsync(string _sql)
        {
            TargetManagementProfile_GetRowsAsync(_sql, null);
        }

        /// <summary>
        /// Starts the profile query in the background. The delegate built here routes the reply to
        /// OnTargetManagementProfile_GetRowsOperationCompleted.
        /// </summary>
        public void TargetManagementProfile_GetRowsAsync(string _sql, object userState)
        {
            if (TargetManagementProfile_GetRowsOperationCompleted == null)
            {
                TargetManagementProfile_GetRowsOperationCompleted = new SendOrPostCallback(OnTargetManagementProfile_GetRowsOperationCompleted);
            }
            // The cached delegate handles the completion of this profile query.
            InvokeAsync("TargetManagementProfile_GetRows", new object[] { _sql }, TargetManagementProfile_GetRowsOperationCompleted, userState);
        }
        #endregion 
    }
}
