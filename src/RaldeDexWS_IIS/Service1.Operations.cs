/*
 * Turns each named service operation into a blocking SOAP call. Each public method packs its
 * arguments, in declaration order, into an object array and passes that array, together with its
 * own name, to Invoke. Invoke reads the calling method's SoapDocumentMethod and XML attributes to
 * build the wrapped, literal request and to deserialize the reply into an object array. Methods
 * with a result cast the first slot of that array to their declared type; the void methods discard
 * it. The attributes are the wire contract: nullable parameters are sent as nil elements rather
 * than omitted, and arrays carry their items in ContractNamespace. The private helpers at the end
 * test whether a URL names a local high port and relay finished asynchronous calls to typed
 * events.
 */
using System;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace RaldeDex.RaldeDexWS_IIS
{
    // The blocking operations the program calls, in the form of Service1.TargetOperations.cs:
    // each one posts the wrapped request to http://tempuri.org/IService1/<Name> and returns slot 0
    // of the reply.
    // SOAP faults come back as SoapException and transport failures as WebException.
    public partial class Service1
    {
        #region DataManagement
        /// <summary>
        /// Sends the ObjectUser as the only wrapped child and returns the ObjectDataSet array from
        /// the reply. The return is marked nullable, so a nil reply arrives as null rather than as
        /// an empty array, and callers must test for null before reading Length or iterating.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataSet[] DataManagement_Select([XmlElement(IsNullable = true)] ObjectUser _user)
        {
            // The string must equal this method's name exactly, because Invoke looks the method up
            // by that name to read its attributes. Renaming the method without changing this
            // literal breaks the call at run time, not at compile time.
            object[] results = Invoke("DataManagement_Select", new object[] { _user });
            // Slot 0 holds the deserialized return value. The cast succeeds for null or an
            // ObjectDataSet array and throws InvalidCastException for any other type.
            return (ObjectDataSet[])results[0];
        }

        /// <summary>
        /// Has the same request shape as DataManagement_Select, a single nullable ObjectUser, but
        /// is posted under its own action and wrapper names. Any difference in the returned sets is
        /// decided by the service, since this proxy handles both identically.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_SelectSimple", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataSet[] DataManagement_SelectSimple([XmlElement(IsNullable = true)] ObjectUser _user)
        {
            // Passing _user in a one-element array keeps it in the position of the single declared
            // parameter, which is how Invoke pairs values with element names.
            object[] results = Invoke("DataManagement_SelectSimple", new object[] { _user });
            return (ObjectDataSet[])results[0];
        }

        /// <summary>
        /// Wraps the ObjectDataSet in the insert wrapper element and returns the reply's string
        /// unchanged. A null _item is still sent, as a nil element, so the call reaches the service
        /// either way.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagement_Insert([XmlElement(IsNullable = true)] ObjectDataSet _item)
        {
            object[] results = Invoke("DataManagement_Insert", new object[] { _item });
            // A nil string element in the reply comes back as null here, so callers comparing the
            // result should allow for null as well as for any text the service returns.
            return (string)results[0];
        }

        /// <summary>
        /// Posts the data set under the update action and hands back the reply string as is. The
        /// proxy neither validates the item nor interprets the text, so any status the service
        /// reports has to be read from that string by the caller.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagement_Update([XmlElement(IsNullable = true)] ObjectDataSet _item)
        {
            object[] results = Invoke("DataManagement_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// The request carries the whole ObjectDataSet rather than just an identifier, so every
        /// public member the XmlSerializer can write is sent. The string result is returned without
        /// checks.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagement_Delete([XmlElement(IsNullable = true)] ObjectDataSet _item)
        {
            object[] results = Invoke("DataManagement_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Takes the same ObjectDataSet argument as DataManagement_Delete but posts it under its
        /// own action. A SOAP fault raised by the service surfaces here as a SoapException thrown
        /// from Invoke, not as a return value.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagement_Empty", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagement_Empty([XmlElement(IsNullable = true)] ObjectDataSet _item)
        {
            object[] results = Invoke("DataManagement_Empty", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region DataManagementItem
        /// <summary>
        /// Sends six wrapped children in order: the five strings, each as a nil element when null,
        /// then _page. The int has no nullable marker and is always written, as 0 when left at its
        /// default. Returns the frame array, or null when the reply's array is nil.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] DataManagementItem_Select([XmlElement(IsNullable = true)] string _listGuidDataSet, [XmlElement(IsNullable = true)] string _searchType, [XmlElement(IsNullable = true)] string _orderBy, [XmlElement(IsNullable = true)] string _orderDirection, [XmlElement(IsNullable = true)] string _limit, int _page)
        {
            // Invoke serializes these values by position against the signature. Swapping _orderBy
            // and _orderDirection here would send each value under the other's element name
            // without raising any error.
            object[] results = Invoke("DataManagementItem_Select", new object[] { _listGuidDataSet, _searchType, _orderBy, _orderDirection, _limit, _page });
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// The only operation in this set that returns an int. It carries no return attribute, so
        /// the reply's result element is read as a plain integer.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_SelectCount", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DataManagementItem_SelectCount([XmlElement(IsNullable = true)] string _listGuidDataSet, [XmlElement(IsNullable = true)] string _searchType)
        {
            object[] results = Invoke("DataManagementItem_SelectCount", new object[] { _listGuidDataSet, _searchType });
            // Unboxing results[0] to int throws if the slot is null or holds another type. This
            // call therefore yields a number or an exception, never a null count.
            return (int)results[0];
        }

        /// <summary>
        /// Sends an ObjectFrame and receives a single ObjectFrame that the serializer builds from
        /// the reply. It is a new instance, so nothing the service changes is written back into the
        /// _item the caller passed in.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_SelectDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectFrame DataManagementItem_SelectDetails([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_SelectDetails", new object[] { _item });
            return (ObjectFrame)results[0];
        }

        /// <summary>
        /// Four children go out in the order _listGuidDataSet, _listGuidDataItem, _limit, _page.
        /// _limit travels as text while _page is an int, so a limit of "50" and a page of 3 are
        /// sent as the element values 50 and 3.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_GetRows", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataItem[] DataManagementItem_GetRows([XmlElement(IsNullable = true)] string _listGuidDataSet, [XmlElement(IsNullable = true)] string _listGuidDataItem, [XmlElement(IsNullable = true)] string _limit, int _page)
        {
            // Null strings among the first three values are sent as nil elements. _page is boxed
            // here and cannot be null.
            object[] results = Invoke("DataManagementItem_GetRows", new object[] { _listGuidDataSet, _listGuidDataItem, _limit, _page });
            return (ObjectDataItem[])results[0];
        }

        /// <summary>
        /// Posts one ObjectFrame for insertion and returns the reply string. The whole frame is
        /// serialized into the request body, so a frame with large members makes an equally large
        /// message.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_Insert([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full ObjectFrame under the update action and returns the reply string. The
        /// proxy sends every serializable member it finds, regardless of which ones changed.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_Update([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Uses the same whole-frame argument as DataManagementItem_Update but a distinct action.
        /// Which frame members the service reads for this action is not decided here, so the caller
        /// must fill the frame as the service expects.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_UpdateThumbnail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_UpdateThumbnail([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_UpdateThumbnail", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Another whole-frame action with a string reply. The request shape is identical to the
        /// other DataManagementItem update calls; only the SOAPAction and the wrapper element name
        /// differ.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_UpdateMedia", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_UpdateMedia([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_UpdateMedia", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletion is requested by sending a whole ObjectFrame, not an identifier string. A null
        /// frame still produces a request, carrying a nil element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_Delete([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// The request holds two nullable strings, _guidDataSet then _limit. Returns the frame
        /// array or null; a reply holding an empty array element gives a zero-length array, not
        /// null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_SelectForAutoEnrollment", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] DataManagementItem_SelectForAutoEnrollment([XmlElement(IsNullable = true)] string _guidDataSet, [XmlElement(IsNullable = true)] string _limit)
        {
            // _limit is a string parameter, so a numeric limit must be formatted by the caller
            // before the call; no conversion or range check happens in the proxy.
            object[] results = Invoke("DataManagementItem_SelectForAutoEnrollment", new object[] { _guidDataSet, _limit });
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// Has the same two-string request as DataManagementItem_SelectForAutoEnrollment under a
        /// different action, and returns the frame array from slot 0 without filtering or sorting.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_SelectForReset", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] DataManagementItem_SelectForReset([XmlElement(IsNullable = true)] string _guidDataSet, [XmlElement(IsNullable = true)] string _limit)
        {
            object[] results = Invoke("DataManagementItem_SelectForReset", new object[] { _guidDataSet, _limit });
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// Three nullable strings go out in the order _guidDataSet, _searchType, _limit. The frame
        /// array comes back exactly as deserialized, in the order the service wrote its items.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_SelectForRevalidation", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] DataManagementItem_SelectForRevalidation([XmlElement(IsNullable = true)] string _guidDataSet, [XmlElement(IsNullable = true)] string _searchType, [XmlElement(IsNullable = true)] string _limit)
        {
            object[] results = Invoke("DataManagementItem_SelectForRevalidation", new object[] { _guidDataSet, _searchType, _limit });
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// Posts the frame under the face-detection update action and returns the reply string.
        /// Like the other update calls, it sends the full frame, not a single flag.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_UpdateFaceDetected", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_UpdateFaceDetected([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_UpdateFaceDetected", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-frame update with a string reply. Calling it twice with the same frame sends two
        /// identical requests; whether that is harmless is up to the service, as the proxy keeps no
        /// record of earlier calls.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItem_UpdateIsProcessed", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItem_UpdateIsProcessed([XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            object[] results = Invoke("DataManagementItem_UpdateIsProcessed", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region DataManagementItemConfig
        /// <summary>
        /// Sends an ObjectDataItem and returns one ObjectDataItemConfig. The argument and result
        /// are different types, so the returned config cannot be passed back to this method; it
        /// goes to DataManagementItemConfig_Insert instead.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemConfig_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectDataItemConfig DataManagementItemConfig_Select([XmlElement(IsNullable = true)] ObjectDataItem _item)
        {
            object[] results = Invoke("DataManagementItemConfig_Select", new object[] { _item });
            return (ObjectDataItemConfig)results[0];
        }

        /// <summary>
        /// Posts an ObjectDataItemConfig and returns the reply string unchanged; a nil reply
        /// element yields null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemConfig_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemConfig_Insert([XmlElement(IsNullable = true)] ObjectDataItemConfig _item)
        {
            object[] results = Invoke("DataManagementItemConfig_Insert", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region DataManagementItemTemplate
        /// <summary>
        /// The _sql text is sent verbatim as element content. The serializer escapes characters
        /// such as &lt; and &amp;, so the service receives the original text, and nothing in this
        /// proxy parses or restricts it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataTemplate[] DataManagementItemTemplate_Select([XmlElement(IsNullable = true)] string _sql)
        {
            // The template array is nullable on return, so a nil reply gives null; items not in
            // ContractNamespace are not read as ObjectDataTemplate entries.
            object[] results = Invoke("DataManagementItemTemplate_Select", new object[] { _sql });
            return (ObjectDataTemplate[])results[0];
        }

        /// <summary>
        /// Has the same single-string request as DataManagementItemTemplate_Select, sent under its
        /// own action; the returned array is passed through as deserialized.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_SelectByParent", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataTemplate[] DataManagementItemTemplate_SelectByParent([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("DataManagementItemTemplate_SelectByParent", new object[] { _sql });
            return (ObjectDataTemplate[])results[0];
        }

        /// <summary>
        /// Serializes one ObjectDataTemplate into the insert request and returns the string from
        /// the reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_Insert([XmlElement(IsNullable = true)] ObjectDataTemplate _item)
        {
            object[] results = Invoke("DataManagementItemTemplate_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// The template to delete is sent as a full object. The proxy does not check that it came
        /// from an earlier select.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_Delete([XmlElement(IsNullable = true)] ObjectDataTemplate _item)
        {
            object[] results = Invoke("DataManagementItemTemplate_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Unlike the other template writes, this one takes a raw string rather than an
        /// ObjectDataTemplate. The string is sent as element text and the reply string is returned.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/DataManagementItemTemplate_UpdateProcessed", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string DataManagementItemTemplate_UpdateProcessed([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("DataManagementItemTemplate_UpdateProcessed", new object[] { _sql });
            return (string)results[0];
        }
        #endregion

        #region FR
        /// <summary>
        /// Sends one ObjectFace and returns an array of ObjectFace. The count and order of the
        /// items are whatever the service wrote, since the proxy copies the deserialized array
        /// without sorting or trimming.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/FR_CheckTopSimilarity", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFace[] FR_CheckTopSimilarity([XmlElement(IsNullable = true)] ObjectFace _item)
        {
            // A null result here means the reply element was nil. An empty match list normally
            // arrives as a zero-length array instead, so code should handle both.
            object[] results = Invoke("FR_CheckTopSimilarity", new object[] { _item });
            return (ObjectFace[])results[0];
        }

        /// <summary>
        /// A single nullable string, _secondaryId, forms the request, and the reply's ObjectFace
        /// array is returned or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/FR_GetProfilesBySecondaryId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFace[] FR_GetProfilesBySecondaryId([XmlElement(IsNullable = true)] string _secondaryId)
        {
            object[] results = Invoke("FR_GetProfilesBySecondaryId", new object[] { _secondaryId });
            return (ObjectFace[])results[0];
        }

        /// <summary>
        /// The only operation whose first argument is an array. _listTargetSet is written as a
        /// nullable wrapped array with its items in ContractNamespace, followed by the ObjectFrame.
        /// A null list goes out as a nil element, while an empty list goes out as an element with
        /// no children.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/FR_ProcessImage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectDocument FR_ProcessImage([XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectTargetSet[] _listTargetSet, [XmlElement(IsNullable = true)] ObjectFrame _item)
        {
            // The array is placed in the object array as one value, not spread out, so Invoke sees
            // exactly two arguments matching the two parameters.
            object[] results = Invoke("FR_ProcessImage", new object[] { _listTargetSet, _item });
            return (ObjectDocument)results[0];
        }
        #endregion

        #region Job
        /// <summary>
        /// Three objects go out in the order profile, frame, template, each as a nil element when
        /// null. The reply string is returned as is.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Job_InsertAutoEnroll", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Job_InsertAutoEnroll([XmlElement(IsNullable = true)] ObjectTargetProfile _profile, [XmlElement(IsNullable = true)] ObjectFrame _frame, [XmlElement(IsNullable = true)] ObjectTargetTemplate _template)
        {
            // The order here must match the signature. Putting _frame before _profile would write
            // each object under the other's element name, which the service would not read as
            // intended.
            object[] results = Invoke("Job_InsertAutoEnroll", new object[] { _profile, _frame, _template });
            return (string)results[0];
        }
        #endregion

        #region Osint_Param
        /// <summary>
        /// Takes no arguments, so the request wrapper is an empty element. Returns the category
        /// array, or null if the reply's array is nil.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategorySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintCategory[] Osint_ParamCategorySelect()
        {
            // new object[0] matches the empty parameter list; Invoke still sends a request
            // containing the wrapper element.
            object[] results = Invoke("Osint_ParamCategorySelect", new object[0]);
            return (ObjectOsintCategory[])results[0];
        }

        /// <summary>
        /// Serializes one ObjectOsintCategory into the insert request and returns the reply's
        /// string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryInsert([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full category object under the update action. Any identifying member it
        /// carries is whatever the caller set, because the proxy adds nothing.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryUpdate([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletion sends the whole category object; the string reply is passed back unread.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCategoryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCategoryDelete([XmlElement(IsNullable = true)] ObjectOsintCategory _item)
        {
            object[] results = Invoke("Osint_ParamCategoryDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read that returns the country array, following the same nullable-array
        /// rules as the other select calls.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountrySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintCountry[] Osint_ParamCountrySelect()
        {
            object[] results = Invoke("Osint_ParamCountrySelect", new object[0]);
            return (ObjectOsintCountry[])results[0];
        }

        /// <summary>
        /// Posts one ObjectOsintCountry and returns the string reply, or null for a nil element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryInsert([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object country update with a string reply. A fault from the service throws
        /// before any return value exists.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryUpdate([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full ObjectOsintCountry for deletion and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamCountryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamCountryDelete([XmlElement(IsNullable = true)] ObjectOsintCountry _item)
        {
            object[] results = Invoke("Osint_ParamCountryDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the data-type list. The result array comes back in the order the
        /// service wrote it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintDataType[] Osint_ParamDataTypeSelect()
        {
            object[] results = Invoke("Osint_ParamDataTypeSelect", new object[0]);
            return (ObjectOsintDataType[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintDataType. The object is serialized in full, and the returned
        /// string is not checked.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeInsert([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Updates use the same single-object request as inserts; only the action and wrapper
        /// element name separate them.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the data-type object under the delete action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamDataTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamDataTypeDelete([XmlElement(IsNullable = true)] ObjectOsintDataType _item)
        {
            object[] results = Invoke("Osint_ParamDataTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the language list. A nil reply gives null, and an empty one
        /// gives a zero-length array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLanguageSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLanguage[] Osint_ParamLanguageSelect()
        {
            object[] results = Invoke("Osint_ParamLanguageSelect", new object[0]);
            return (ObjectOsintLanguage[])results[0];
        }

        /// <summary>
        /// Posts one ObjectOsintLanguage for insertion and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLanguageInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLanguageInsert([XmlElement(IsNullable = true)] ObjectOsintLanguage _item)
        {
            object[] results = Invoke("Osint_ParamLanguageInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the whole language object as the update request and returns the reply's text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLanguageUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLanguageUpdate([XmlElement(IsNullable = true)] ObjectOsintLanguage _item)
        {
            object[] results = Invoke("Osint_ParamLanguageUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Passes the language object under the delete action. Null is allowed and is sent as a nil
        /// element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLanguageDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLanguageDelete([XmlElement(IsNullable = true)] ObjectOsintLanguage _item)
        {
            object[] results = Invoke("Osint_ParamLanguageDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the letter list, returned as the deserialized ObjectOsintLetter
        /// array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLetterSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLetter[] Osint_ParamLetterSelect()
        {
            object[] results = Invoke("Osint_ParamLetterSelect", new object[0]);
            return (ObjectOsintLetter[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintLetter and returns the reply string unchanged.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLetterInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLetterInsert([XmlElement(IsNullable = true)] ObjectOsintLetter _item)
        {
            object[] results = Invoke("Osint_ParamLetterInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object update for a letter entry with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLetterUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLetterUpdate([XmlElement(IsNullable = true)] ObjectOsintLetter _item)
        {
            object[] results = Invoke("Osint_ParamLetterUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes by sending the full ObjectOsintLetter; the reply string is returned.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLetterDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLetterDelete([XmlElement(IsNullable = true)] ObjectOsintLetter _item)
        {
            object[] results = Invoke("Osint_ParamLetterDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the location list. Rules for a location are fetched separately,
        /// through Osint_ParamLocationRuleSelectByLocation.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLocation[] Osint_ParamLocationSelect()
        {
            object[] results = Invoke("Osint_ParamLocationSelect", new object[0]);
            return (ObjectOsintLocation[])results[0];
        }

        /// <summary>
        /// Posts one ObjectOsintLocation for insertion and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationInsert([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the whole location object under the update action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationUpdate([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the location object under the delete action. The proxy does not touch the
        /// location's rules; any effect on them is left to the service.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationDelete([XmlElement(IsNullable = true)] ObjectOsintLocation _item)
        {
            object[] results = Invoke("Osint_ParamLocationDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Unlike the parameterless selects, this read takes one nullable string, _guid, and
        /// returns the rule array for it, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleSelectByLocation", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintLocationRule[] Osint_ParamLocationRuleSelectByLocation([XmlElement(IsNullable = true)] string _guid)
        {
            object[] results = Invoke("Osint_ParamLocationRuleSelectByLocation", new object[] { _guid });
            return (ObjectOsintLocationRule[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintLocationRule and returns the reply's string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleInsert([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Updates a location rule by sending the whole rule object.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleUpdate([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the rule object under the delete action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamLocationRuleDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamLocationRuleDelete([XmlElement(IsNullable = true)] ObjectOsintLocationRule _item)
        {
            object[] results = Invoke("Osint_ParamLocationRuleDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the sentiment list, returned as an ObjectOsintSentiment array or
        /// null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSentimentSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSentiment[] Osint_ParamSentimentSelect()
        {
            object[] results = Invoke("Osint_ParamSentimentSelect", new object[0]);
            return (ObjectOsintSentiment[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintSentiment; the reply string is returned unread.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSentimentInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSentimentInsert([XmlElement(IsNullable = true)] ObjectOsintSentiment _item)
        {
            object[] results = Invoke("Osint_ParamSentimentInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object sentiment update with a string result.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSentimentUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSentimentUpdate([XmlElement(IsNullable = true)] ObjectOsintSentiment _item)
        {
            object[] results = Invoke("Osint_ParamSentimentUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the sentiment object for deletion and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSentimentDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSentimentDelete([XmlElement(IsNullable = true)] ObjectOsintSentiment _item)
        {
            object[] results = Invoke("Osint_ParamSentimentDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of all sources. Osint_ParamSourceSelectForProfile is the variant
        /// that takes a selector string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSource[] Osint_ParamSourceSelect()
        {
            object[] results = Invoke("Osint_ParamSourceSelect", new object[0]);
            return (ObjectOsintSource[])results[0];
        }

        /// <summary>
        /// The selector _isProfile is a string, not a bool, so the caller chooses its exact text,
        /// for example "1" or "true". Whichever form the service accepts must be sent, since no
        /// conversion happens here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceSelectForProfile", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSource[] Osint_ParamSourceSelectForProfile([XmlElement(IsNullable = true)] string _isProfile)
        {
            object[] results = Invoke("Osint_ParamSourceSelectForProfile", new object[] { _isProfile });
            return (ObjectOsintSource[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintSource and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceInsert([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full source object under the update action and returns the reply's text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceUpdate([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes a source by sending the whole object; a nil reply string comes back as null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceDelete([XmlElement(IsNullable = true)] ObjectOsintSource _item)
        {
            object[] results = Invoke("Osint_ParamSourceDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the source-type list, following the same nullable-array rules as
        /// the other selects.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSourceType[] Osint_ParamSourceTypeSelect()
        {
            object[] results = Invoke("Osint_ParamSourceTypeSelect", new object[0]);
            return (ObjectOsintSourceType[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintSourceType and returns the string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeInsert([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object update for a source type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the source type under the delete action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSourceTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSourceTypeDelete([XmlElement(IsNullable = true)] ObjectOsintSourceType _item)
        {
            object[] results = Invoke("Osint_ParamSourceTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of sub-categories. It returns the full list, and no parent category
        /// is passed to narrow it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategorySelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintSubCategory[] Osint_ParamSubCategorySelect()
        {
            object[] results = Invoke("Osint_ParamSubCategorySelect", new object[0]);
            return (ObjectOsintSubCategory[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintSubCategory and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryInsert([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full sub-category object as an update.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryUpdate([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes a sub-category by sending the whole object.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamSubCategoryDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamSubCategoryDelete([XmlElement(IsNullable = true)] ObjectOsintSubCategory _item)
        {
            object[] results = Invoke("Osint_ParamSubCategoryDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the tag list, returned as an ObjectOsintTag array or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTag[] Osint_ParamTagSelect()
        {
            object[] results = Invoke("Osint_ParamTagSelect", new object[0]);
            return (ObjectOsintTag[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintTag and returns the string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagInsert([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object tag update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagUpdate([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the tag under the delete action. The proxy does not touch the tag's rules.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagDelete([XmlElement(IsNullable = true)] ObjectOsintTag _item)
        {
            object[] results = Invoke("Osint_ParamTagDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Takes one nullable string, _guid, and returns the tag rules for it. It mirrors
        /// Osint_ParamLocationRuleSelectByLocation in shape.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleSelectByTag", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTagRule[] Osint_ParamTagRuleSelectByTag([XmlElement(IsNullable = true)] string _guid)
        {
            object[] results = Invoke("Osint_ParamTagRuleSelectByTag", new object[] { _guid });
            return (ObjectOsintTagRule[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintTagRule and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagRuleInsert([XmlElement(IsNullable = true)] ObjectOsintTagRule _item)
        {
            object[] results = Invoke("Osint_ParamTagRuleInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Updates a tag rule by sending the full rule object.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagRuleUpdate([XmlElement(IsNullable = true)] ObjectOsintTagRule _item)
        {
            object[] results = Invoke("Osint_ParamTagRuleUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the tag rule under the delete action and returns the reply's text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagRuleDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagRuleDelete([XmlElement(IsNullable = true)] ObjectOsintTagRule _item)
        {
            object[] results = Invoke("Osint_ParamTagRuleDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of tag types.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTagType[] Osint_ParamTagTypeSelect()
        {
            object[] results = Invoke("Osint_ParamTagTypeSelect", new object[0]);
            return (ObjectOsintTagType[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintTagType and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeInsert([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object update for a tag type with a string result.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeUpdate([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes a tag type by sending the whole object.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTagTypeDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTagTypeDelete([XmlElement(IsNullable = true)] ObjectOsintTagType _item)
        {
            object[] results = Invoke("Osint_ParamTagTypeDelete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of the target list. This group has select, insert and update calls
        /// but no delete call.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTarget[] Osint_ParamTargetSelect()
        {
            object[] results = Invoke("Osint_ParamTargetSelect", new object[0]);
            return (ObjectOsintTarget[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintTarget and returns the reply's string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTargetInsert([XmlElement(IsNullable = true)] ObjectOsintTarget _item)
        {
            object[] results = Invoke("Osint_ParamTargetInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full target object under the update action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTargetUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTargetUpdate([XmlElement(IsNullable = true)] ObjectOsintTarget _item)
        {
            object[] results = Invoke("Osint_ParamTargetUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read of training entries, returned as an ObjectOsintTraining array or
        /// null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTrainingSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintTraining[] Osint_ParamTrainingSelect()
        {
            object[] results = Invoke("Osint_ParamTrainingSelect", new object[0]);
            return (ObjectOsintTraining[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectOsintTraining and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTrainingInsert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTrainingInsert([XmlElement(IsNullable = true)] ObjectOsintTraining _item)
        {
            object[] results = Invoke("Osint_ParamTrainingInsert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object training update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTrainingUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTrainingUpdate([XmlElement(IsNullable = true)] ObjectOsintTraining _item)
        {
            object[] results = Invoke("Osint_ParamTrainingUpdate", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the training object under the delete action and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ParamTrainingDelete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Osint_ParamTrainingDelete([XmlElement(IsNullable = true)] ObjectOsintTraining _item)
        {
            object[] results = Invoke("Osint_ParamTrainingDelete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region Osint_Post
        /// <summary>
        /// Sends one ObjectOsintFilter and receives a single ObjectOsintPost, not an array.
        /// Whatever collection the result holds is nested inside that one object as the service
        /// filled it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForTable", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForTable([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            // A null filter is sent as a nil element; the proxy supplies no default filter of its
            // own.
            object[] results = Invoke("Osint_PostSelectForTable", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        /// <summary>
        /// Has the same filter-in, single-post-out shape as Osint_PostSelectForTable, posted under
        /// the map action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForMap", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForMap([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForMap", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        /// <summary>
        /// Another filter-driven read returning one ObjectOsintPost. Only the action name separates
        /// it from the table and map variants.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPost Osint_PostSelectForGallery([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForGallery", new object[] { _filter });
            return (ObjectOsintPost)results[0];
        }

        /// <summary>
        /// Unlike its table, map and gallery siblings, this one returns an ObjectOsintPost array,
        /// so its return carries the nullable-array and item-namespace attributes.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForBI", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPost[] Osint_PostSelectForBI([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_PostSelectForBI", new object[] { _filter });
            return (ObjectOsintPost[])results[0];
        }

        /// <summary>
        /// Sends one ObjectOsintPostItem and gets back a new ObjectOsintPostItem built from the
        /// reply; the argument object is left as it was.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectForDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintPostItem Osint_PostSelectForDetails([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectForDetails", new object[] { _item });
            return (ObjectOsintPostItem)results[0];
        }

        /// <summary>
        /// Sends a post item and returns an array of post items, or null for a nil reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectComments", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPostItem[] Osint_PostSelectComments([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectComments", new object[] { _item });
            return (ObjectOsintPostItem[])results[0];
        }

        /// <summary>
        /// Same shape as Osint_PostSelectComments under the gallery action; items come back in
        /// reply order.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostSelectGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintPostItem[] Osint_PostSelectGallery([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            object[] results = Invoke("Osint_PostSelectGallery", new object[] { _item });
            return (ObjectOsintPostItem[])results[0];
        }

        /// <summary>
        /// A void operation: there is no return attribute and nothing is read from the reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_PostUpdateFR", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Osint_PostUpdateFR([XmlElement(IsNullable = true)] ObjectOsintPostItem _item)
        {
            // The result array is discarded, but Invoke still blocks until the service answers,
            // and a fault still throws. Only the body of a successful reply is ignored.
            Invoke("Osint_PostUpdateFR", new object[] { _item });
        }
        #endregion

        #region Osint_Profile
        /// <summary>
        /// Sends an ObjectOsintFilter and receives one ObjectOsintProfile, mirroring
        /// Osint_PostSelectForTable for profiles.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForTable", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForTable([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForTable", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        /// <summary>
        /// A filter-driven read under the profile map action, returning a single ObjectOsintProfile
        /// or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForMap", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForMap([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForMap", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        /// <summary>
        /// A profile read under the gallery action, with the same single-object return as the table
        /// and map variants.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfile Osint_ProfileSelectForGallery([XmlElement(IsNullable = true)] ObjectOsintFilter _filter)
        {
            object[] results = Invoke("Osint_ProfileSelectForGallery", new object[] { _filter });
            return (ObjectOsintProfile)results[0];
        }

        /// <summary>
        /// Sends one ObjectOsintProfileItem and returns the detailed item the reply carries, as a
        /// new instance.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectForDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectOsintProfileItem Osint_ProfileSelectForDetails([XmlElement(IsNullable = true)] ObjectOsintProfileItem _item)
        {
            object[] results = Invoke("Osint_ProfileSelectForDetails", new object[] { _item });
            return (ObjectOsintProfileItem)results[0];
        }

        /// <summary>
        /// Sends a profile item and returns an array of profile items, or null when the reply's
        /// array is nil.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectGallery", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintProfileItem[] Osint_ProfileSelectGallery([XmlElement(IsNullable = true)] ObjectOsintProfileItem _item)
        {
            object[] results = Invoke("Osint_ProfileSelectGallery", new object[] { _item });
            return (ObjectOsintProfileItem[])results[0];
        }

        /// <summary>
        /// Same request and return shapes as Osint_ProfileSelectGallery, posted under the phone
        /// action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileSelectPhone", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectOsintProfileItem[] Osint_ProfileSelectPhone([XmlElement(IsNullable = true)] ObjectOsintProfileItem _item)
        {
            object[] results = Invoke("Osint_ProfileSelectPhone", new object[] { _item });
            return (ObjectOsintProfileItem[])results[0];
        }

        /// <summary>
        /// A void profile update: the call blocks until the reply arrives, then returns without
        /// reading it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_ProfileUpdateFR", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Osint_ProfileUpdateFR([XmlElement(IsNullable = true)] ObjectOsintProfileItem _item)
        {
            Invoke("Osint_ProfileUpdateFR", new object[] { _item });
        }
        #endregion

        #region Osint_RequestLog
        /// <summary>
        /// A parameterless read returning ObjectRequestLog entries. The whole array arrives in one
        /// reply; the proxy offers no paging.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Osint_RequestLogSelect", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectRequestLog[] Osint_RequestLogSelect()
        {
            object[] results = Invoke("Osint_RequestLogSelect", new object[0]);
            return (ObjectRequestLog[])results[0];
        }
        #endregion

        #region ProjectManagement
        /// <summary>
        /// Sends the ObjectUser and returns the project sets in the reply, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagement_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectProjectSet[] ProjectManagement_Select([XmlElement(IsNullable = true)] ObjectUser _user)
        {
            object[] results = Invoke("ProjectManagement_Select", new object[] { _user });
            return (ObjectProjectSet[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectProjectSet and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagement_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagement_Insert([XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagement_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object project update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagement_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagement_Update([XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagement_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full ObjectProjectSet under the delete action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagement_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagement_Delete([XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagement_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Two objects go out, user first and then project, matching the parameter order. The reply
        /// string is returned as is.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagement_OpenProject", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagement_OpenProject([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagement_OpenProject", new object[] { _user, _item });
            return (string)results[0];
        }
        #endregion

        #region ProjectManagementActivity
        /// <summary>
        /// Sends an ObjectProjectActivity and returns an ObjectProjectActivity array. The argument
        /// acts as the query, and the proxy passes it through untouched.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectProjectActivity[] ProjectManagementActivity_Select([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Select", new object[] { _item });
            return (ObjectProjectActivity[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectProjectActivity and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementActivity_Insert([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Updates an activity by sending the whole object.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementActivity_Update([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes an activity by sending the whole object and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementActivity_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementActivity_Delete([XmlElement(IsNullable = true)] ObjectProjectActivity _item)
        {
            object[] results = Invoke("ProjectManagementActivity_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region ProjectManagementItem
        /// <summary>
        /// Takes an ObjectProjectSet and returns ObjectDataSet items rather than project items; the
        /// result type differs from the argument type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementItem_SelectDataManagement", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectDataSet[] ProjectManagementItem_SelectDataManagement([XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagementItem_SelectDataManagement", new object[] { _item });
            return (ObjectDataSet[])results[0];
        }

        /// <summary>
        /// Same argument as ProjectManagementItem_SelectDataManagement, but it returns
        /// ObjectTargetSet items under its own action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementItem_SelectTargetManagement", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetSet[] ProjectManagementItem_SelectTargetManagement([XmlElement(IsNullable = true)] ObjectProjectSet _item)
        {
            object[] results = Invoke("ProjectManagementItem_SelectTargetManagement", new object[] { _item });
            return (ObjectTargetSet[])results[0];
        }

        /// <summary>
        /// Three nullable strings go out in the order project set, data set, target set. A null
        /// value is sent as a nil element, so a caller can leave one out without changing the
        /// message shape.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementItem_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementItem_Insert([XmlElement(IsNullable = true)] string _guidProjectSet, [XmlElement(IsNullable = true)] string _guidDataSet, [XmlElement(IsNullable = true)] string _guidTargetSet)
        {
            object[] results = Invoke("ProjectManagementItem_Insert", new object[] { _guidProjectSet, _guidDataSet, _guidTargetSet });
            return (string)results[0];
        }

        /// <summary>
        /// Two strings, _guidProjectSet then _guidDataSet, form the request, and the reply string
        /// is returned.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementItem_DeleteDataManagement", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementItem_DeleteDataManagement([XmlElement(IsNullable = true)] string _guidProjectSet, [XmlElement(IsNullable = true)] string _guidDataSet)
        {
            object[] results = Invoke("ProjectManagementItem_DeleteDataManagement", new object[] { _guidProjectSet, _guidDataSet });
            return (string)results[0];
        }

        /// <summary>
        /// Mirrors ProjectManagementItem_DeleteDataManagement with a target-set string in the
        /// second position.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/ProjectManagementItem_DeleteTargetManagement", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string ProjectManagementItem_DeleteTargetManagement([XmlElement(IsNullable = true)] string _guidProjectSet, [XmlElement(IsNullable = true)] string _guidTargetSet)
        {
            object[] results = Invoke("ProjectManagementItem_DeleteTargetManagement", new object[] { _guidProjectSet, _guidTargetSet });
            return (string)results[0];
        }
        #endregion

        #region Server
        /// <summary>
        /// A parameterless call returning one string. The proxy does not parse it, so any structure
        /// in the text is for the caller to read.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_CheckServerConfigurations", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_CheckServerConfigurations()
        {
            object[] results = Invoke("Server_CheckServerConfigurations", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless action with a string reply. Neither this method nor
        /// Server_LoadTargetSetStatus touches any field of this object, so any link between the two
        /// calls is kept by the service.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadTargetSet", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadTargetSet()
        {
            object[] results = Invoke("Server_LoadTargetSet", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// Returns the reply string for the status action. Repeated calls send identical empty
        /// requests.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadTargetSetStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadTargetSetStatus()
        {
            object[] results = Invoke("Server_LoadTargetSetStatus", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// Takes one string, _maxId, sent as text; a numeric value must be formatted by the caller.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadMediaSet", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadMediaSet([XmlElement(IsNullable = true)] string _maxId)
        {
            object[] results = Invoke("Server_LoadMediaSet", new object[] { _maxId });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless status read with a string reply, paired by name with
        /// Server_LoadMediaSet.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_LoadMediaSetStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_LoadMediaSetStatus()
        {
            object[] results = Invoke("Server_LoadMediaSetStatus", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// Sends an ObjectSystemConfiguration and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_PrepareConfigEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_PrepareConfigEmail([XmlElement(IsNullable = true)] ObjectSystemConfiguration _item)
        {
            object[] results = Invoke("Server_PrepareConfigEmail", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Same argument type as Server_PrepareConfigEmail, posted under the SMS action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_PrepareConfigSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_PrepareConfigSms([XmlElement(IsNullable = true)] ObjectSystemConfiguration _item)
        {
            object[] results = Invoke("Server_PrepareConfigSms", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the configuration first and the email second. Because both are passed together,
        /// the configuration sent here need not match anything held by the service.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_TestEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_TestEmail([XmlElement(IsNullable = true)] ObjectSystemConfiguration _config, [XmlElement(IsNullable = true)] ObjectEmail _email)
        {
            object[] results = Invoke("Server_TestEmail", new object[] { _config, _email });
            return (string)results[0];
        }

        /// <summary>
        /// Sends one ObjectEmail and returns the reply string. No configuration object is passed
        /// with it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_SendEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_SendEmail([XmlElement(IsNullable = true)] ObjectEmail _email)
        {
            object[] results = Invoke("Server_SendEmail", new object[] { _email });
            return (string)results[0];
        }

        /// <summary>
        /// Sends one ObjectSms and returns the reply string, or null for a nil element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Server_SendSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Server_SendSms([XmlElement(IsNullable = true)] ObjectSms _sms)
        {
            object[] results = Invoke("Server_SendSms", new object[] { _sms });
            return (string)results[0];
        }
        #endregion

        #region Shared
        /// <summary>
        /// Sends one ObjectShared and returns an ObjectShared array. Argument and result share a
        /// type, but the result is a separate, deserialized set of objects.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectDataByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectDataByUser([XmlElement(IsNullable = true)] ObjectShared _item)
        {
            object[] results = Invoke("Shared_SelectDataByUser", new object[] { _item });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// Sends an ObjectShared followed by a nullable ObjectShared array with its items in
        /// ContractNamespace. A null _list becomes a nil element, while an empty list becomes an
        /// element with no children, and the two may be handled differently by the service.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertDataByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertDataByUser([XmlElement(IsNullable = true)] ObjectShared _item, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            // The list is passed as one value in the second slot, not flattened, so the request
            // has exactly two children.
            object[] results = Invoke("Shared_InsertDataByUser", new object[] { _item, _list });
            return (string)results[0];
        }

        /// <summary>
        /// Same request and result shape as Shared_SelectDataByUser, posted under the target
        /// action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectTargetByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectTargetByUser([XmlElement(IsNullable = true)] ObjectShared _item)
        {
            object[] results = Invoke("Shared_SelectTargetByUser", new object[] { _item });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// Mirrors Shared_InsertDataByUser for targets: one ObjectShared, then a nullable array of
        /// them.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertTargetByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertTargetByUser([XmlElement(IsNullable = true)] ObjectShared _item, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertTargetByUser", new object[] { _item, _list });
            return (string)results[0];
        }

        /// <summary>
        /// Sends an ObjectShared and returns the project-sharing entries, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectProjectByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectProjectByUser([XmlElement(IsNullable = true)] ObjectShared _item)
        {
            object[] results = Invoke("Shared_SelectProjectByUser", new object[] { _item });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// An ObjectShared plus a nullable list, posted under the project insert action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertProjectByUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertProjectByUser([XmlElement(IsNullable = true)] ObjectShared _item, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertProjectByUser", new object[] { _item, _list });
            return (string)results[0];
        }

        /// <summary>
        /// The group-based selects take two arguments, user then group, where the user-based ones
        /// take only an ObjectShared.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectDataByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectDataByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectDataByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// Sends the group first and then a nullable ObjectShared array; unlike
        /// Shared_SelectDataByGroup, no user object goes with it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertDataByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertDataByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertDataByGroup", new object[] { _group, _list });
            return (string)results[0];
        }

        /// <summary>
        /// User then group in, ObjectShared array out, under the project action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectProjectByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectProjectByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectProjectByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// The group object and a nullable list, in that order, posted under the project insert
        /// action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertProjectByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertProjectByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertProjectByGroup", new object[] { _group, _list });
            return (string)results[0];
        }

        /// <summary>
        /// The same two-argument shape as the other group selects, posted under the target action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_SelectTargetByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectShared[] Shared_SelectTargetByGroup([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectUserGroup _group)
        {
            object[] results = Invoke("Shared_SelectTargetByGroup", new object[] { _user, _group });
            return (ObjectShared[])results[0];
        }

        /// <summary>
        /// The group and a nullable list of ObjectShared, in that order; the reply string is
        /// returned.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/Shared_InsertTargetByGroup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string Shared_InsertTargetByGroup([XmlElement(IsNullable = true)] ObjectUserGroup _group, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectShared[] _list)
        {
            object[] results = Invoke("Shared_InsertTargetByGroup", new object[] { _group, _list });
            return (string)results[0];
        }
        #endregion

        #region SurveillanceIntelligence
        /// <summary>
        /// The _sql text goes out verbatim as escaped element content, and the array of results
        /// comes back or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectSurveillanceIntelligence[] SurveillanceIntelligence_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("SurveillanceIntelligence_Select", new object[] { _sql });
            return (ObjectSurveillanceIntelligence[])results[0];
        }

        /// <summary>
        /// Sends one ObjectSurveillanceIntelligence and returns a new instance built from the
        /// reply, leaving the argument unchanged.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_GetImage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSurveillanceIntelligence SurveillanceIntelligence_GetImage([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            object[] results = Invoke("SurveillanceIntelligence_GetImage", new object[] { _item });
            return (ObjectSurveillanceIntelligence)results[0];
        }

        /// <summary>
        /// A void operation: the item is sent and the call returns once a reply arrives, with
        /// nothing read from it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Insert([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Insert", new object[] { _item });
        }

        /// <summary>
        /// A void delete; a failure is reported only through an exception from Invoke.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Delete([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Delete", new object[] { _item });
        }

        /// <summary>
        /// Another void call with the same single-item argument. A normal return tells the caller
        /// only that no fault came back.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SurveillanceIntelligence_Empty", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SurveillanceIntelligence_Empty([XmlElement(IsNullable = true)] ObjectSurveillanceIntelligence _item)
        {
            Invoke("SurveillanceIntelligence_Empty", new object[] { _item });
        }
        #endregion

        #region SystemConfiguration
        /// <summary>
        /// A parameterless read returning one ObjectSystemConfiguration, or null when the reply
        /// element is nil.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSystemConfiguration SystemConfiguration_SelectEmail()
        {
            object[] results = Invoke("SystemConfiguration_SelectEmail", new object[0]);
            return (ObjectSystemConfiguration)results[0];
        }

        /// <summary>
        /// Same shape as SystemConfiguration_SelectEmail, under the SMS action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectSms", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectSystemConfiguration SystemConfiguration_SelectSms()
        {
            object[] results = Invoke("SystemConfiguration_SelectSms", new object[0]);
            return (ObjectSystemConfiguration)results[0];
        }

        /// <summary>
        /// A parameterless read that returns the reply's string unchanged.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_SelectLicense", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SystemConfiguration_SelectLicense()
        {
            object[] results = Invoke("SystemConfiguration_SelectLicense", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// Sends the _license string as element text and returns the reply string. The text is
        /// escaped by the serializer, not altered.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_InsertLicense", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SystemConfiguration_InsertLicense([XmlElement(IsNullable = true)] string _license)
        {
            object[] results = Invoke("SystemConfiguration_InsertLicense", new object[] { _license });
            return (string)results[0];
        }

        /// <summary>
        /// Sends a whole ObjectSystemConfiguration under the email update action; no matching SMS
        /// update is defined in this set.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/SystemConfiguration_UpdateEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SystemConfiguration_UpdateEmail([XmlElement(IsNullable = true)] ObjectSystemConfiguration _item)
        {
            object[] results = Invoke("SystemConfiguration_UpdateEmail", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region TargetManagement
        /// <summary>
        /// Takes one string as the query and returns ObjectTargetSet items, or null for a nil
        /// reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetSet[] TargetManagement_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagement_Select", new object[] { _sql });
            return (ObjectTargetSet[])results[0];
        }

        /// <summary>
        /// Same one-string request as TargetManagement_Select, sent under its own action, with the
        /// same nullable-array return.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_SelectSimple", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetSet[] TargetManagement_SelectSimple([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagement_SelectSimple", new object[] { _sql });
            return (ObjectTargetSet[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectTargetSet and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagement_Insert([XmlElement(IsNullable = true)] ObjectTargetSet _item)
        {
            object[] results = Invoke("TargetManagement_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object target set update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagement_Update([XmlElement(IsNullable = true)] ObjectTargetSet _item)
        {
            object[] results = Invoke("TargetManagement_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full ObjectTargetSet under the delete action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagement_Delete([XmlElement(IsNullable = true)] ObjectTargetSet _item)
        {
            object[] results = Invoke("TargetManagement_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Same argument as TargetManagement_Update but a separate action. Which members the
        /// service reads for each action is not decided here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagement_UpdateSetup", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagement_UpdateSetup([XmlElement(IsNullable = true)] ObjectTargetSet _item)
        {
            object[] results = Invoke("TargetManagement_UpdateSetup", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region TargetManagementAlert
        /// <summary>
        /// Sends an ObjectTargetSet and returns one ObjectTargetSetAlert, not an array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementAlert_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectTargetSetAlert TargetManagementAlert_Select([XmlElement(IsNullable = true)] ObjectTargetSet _item)
        {
            object[] results = Invoke("TargetManagementAlert_Select", new object[] { _item });
            return (ObjectTargetSetAlert)results[0];
        }
        #endregion

        #region TargetManagementItem
        /// <summary>
        /// Takes one string and returns ObjectTargetItem rows, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_GetRows", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetItem[] TargetManagementItem_GetRows([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementItem_GetRows", new object[] { _sql });
            return (ObjectTargetItem[])results[0];
        }

        /// <summary>
        /// Takes one string and returns ObjectFrame items, the same item type the
        /// DataManagementItem selects return.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectFrame[] TargetManagementItem_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementItem_Select", new object[] { _sql });
            return (ObjectFrame[])results[0];
        }

        /// <summary>
        /// Takes one string and returns a single ObjectFrame; when the reply element is nil, the
        /// result is null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementItem_SelectDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectFrame TargetManagementItem_SelectDetails([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementItem_SelectDetails", new object[] { _sql });
            return (ObjectFrame)results[0];
        }
        #endregion

        #region TargetManagementProfile
        /// <summary>
        /// Takes one string and returns an ObjectList array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectList[] TargetManagementProfile_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementProfile_Select", new object[] { _sql });
            return (ObjectList[])results[0];
        }

        /// <summary>
        /// The single-item counterpart of TargetManagementProfile_Select, returning one ObjectList.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_SelectDetails", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectList TargetManagementProfile_SelectDetails([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementProfile_SelectDetails", new object[] { _sql });
            return (ObjectList)results[0];
        }

        /// <summary>
        /// Takes a string and returns a string; the proxy neither converts nor checks either one.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_SelectByFileSecondaryId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfile_SelectByFileSecondaryId([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementProfile_SelectByFileSecondaryId", new object[] { _sql });
            return (string)results[0];
        }

        /// <summary>
        /// Takes one string and returns ObjectTargetProfile items, the same type the profile write
        /// calls accept.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_SelectForCommit", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetProfile[] TargetManagementProfile_SelectForCommit([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementProfile_SelectForCommit", new object[] { _sql });
            return (ObjectTargetProfile[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectTargetProfile and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfile_Insert([XmlElement(IsNullable = true)] ObjectTargetProfile _item)
        {
            object[] results = Invoke("TargetManagementProfile_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object profile update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfile_Update([XmlElement(IsNullable = true)] ObjectTargetProfile _item)
        {
            object[] results = Invoke("TargetManagementProfile_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full ObjectTargetProfile under the delete action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfile_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfile_Delete([XmlElement(IsNullable = true)] ObjectTargetProfile _item)
        {
            object[] results = Invoke("TargetManagementProfile_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region TargetManagementProfileAlert
        /// <summary>
        /// Despite the plural action name, this returns a single ObjectTargetProfileAlert built
        /// from the reply, not an array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileAlert_GetRows", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectTargetProfileAlert TargetManagementProfileAlert_GetRows([XmlElement(IsNullable = true)] ObjectTargetProfile _item)
        {
            object[] results = Invoke("TargetManagementProfileAlert_GetRows", new object[] { _item });
            return (ObjectTargetProfileAlert)results[0];
        }

        /// <summary>
        /// Sends one ObjectTargetProfileAlert and returns the string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileAlert_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfileAlert_Insert([XmlElement(IsNullable = true)] ObjectTargetProfileAlert _item)
        {
            object[] results = Invoke("TargetManagementProfileAlert_Insert", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region TargetManagementProfileDetails
        /// <summary>
        /// Takes one string and returns ObjectTargetProfileDetail items, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileDetails_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectTargetProfileDetail[] TargetManagementProfileDetails_Select([XmlElement(IsNullable = true)] string _sql)
        {
            object[] results = Invoke("TargetManagementProfileDetails_Select", new object[] { _sql });
            return (ObjectTargetProfileDetail[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectTargetProfileDetail and returns the reply's text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileDetails_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfileDetails_Insert([XmlElement(IsNullable = true)] ObjectTargetProfileDetail _item)
        {
            object[] results = Invoke("TargetManagementProfileDetails_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object update for a profile detail.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileDetails_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfileDetails_Update([XmlElement(IsNullable = true)] ObjectTargetProfileDetail _item)
        {
            object[] results = Invoke("TargetManagementProfileDetails_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the detail object under the delete action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/TargetManagementProfileDetails_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string TargetManagementProfileDetails_Delete([XmlElement(IsNullable = true)] ObjectTargetProfileDetail _item)
        {
            object[] results = Invoke("TargetManagementProfileDetails_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region User
        /// <summary>
        /// Sends the whole ObjectUser under the update action and returns the reply string. Every
        /// serializable member the object holds goes into the request.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_Update([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Deletes by sending the full ObjectUser rather than an identifier.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_Delete([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A parameterless read returning every ObjectUser the reply holds, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUser[] User_Select()
        {
            object[] results = Invoke("User_Select", new object[0]);
            return (ObjectUser[])results[0];
        }

        /// <summary>
        /// The username and password travel in that order as element text in the request body. The
        /// result is one ObjectUser, or null when the reply element is nil, so a null result must
        /// be checked before use.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_SignIn", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public ObjectUser User_SignIn([XmlElement(IsNullable = true)] string _username, [XmlElement(IsNullable = true)] string _password)
        {
            object[] results = Invoke("User_SignIn", new object[] { _username, _password });
            // A failed sign-in may come back as null or as a SoapException, depending on how the
            // service answers; callers should handle both.
            return (ObjectUser)results[0];
        }

        /// <summary>
        /// Inserts one ObjectUser and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_Insert([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the whole ObjectUser under the password action; the proxy does not separate the
        /// password from the other members.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/User_UpdatePassword", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string User_UpdatePassword([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("User_UpdatePassword", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region UserGroup
        /// <summary>
        /// A parameterless read of user groups.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUserGroup[] UserGroup_Select()
        {
            object[] results = Invoke("UserGroup_Select", new object[0]);
            return (ObjectUserGroup[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectUserGroup and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Insert([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object group update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Update([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the full group object under the delete action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_Delete([XmlElement(IsNullable = true)] ObjectUserGroup _item)
        {
            object[] results = Invoke("UserGroup_Delete", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends an ObjectUser and returns ObjectUserGroupUser entries, or null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_SelectUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUserGroupUser[] UserGroup_SelectUser([XmlElement(IsNullable = true)] ObjectUser _item)
        {
            object[] results = Invoke("UserGroup_SelectUser", new object[] { _item });
            return (ObjectUserGroupUser[])results[0];
        }

        /// <summary>
        /// Sends the user, then a nullable array of ObjectUserGroupUser with its items in
        /// ContractNamespace. A null list becomes a nil element, and an empty one becomes an empty
        /// element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserGroup_InsertUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserGroup_InsertUser([XmlElement(IsNullable = true)] ObjectUser _user, [XmlArray(IsNullable = true)][XmlArrayItem(Namespace = ContractNamespace)] ObjectUserGroupUser[] _list)
        {
            object[] results = Invoke("UserGroup_InsertUser", new object[] { _user, _list });
            return (string)results[0];
        }
        #endregion

        #region UserTemp
        /// <summary>
        /// Sends an ObjectUser and returns the reply string. The proxy keeps no record of the call,
        /// so pairing it with UserTemp_DropTargetTemp is up to the caller.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserTemp_CreateTargetTemp", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserTemp_CreateTargetTemp([XmlElement(IsNullable = true)] ObjectUser _user)
        {
            object[] results = Invoke("UserTemp_CreateTargetTemp", new object[] { _user });
            return (string)results[0];
        }

        /// <summary>
        /// Same one-user request as UserTemp_CreateTargetTemp, under the drop action.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserTemp_DropTargetTemp", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserTemp_DropTargetTemp([XmlElement(IsNullable = true)] ObjectUser _user)
        {
            object[] results = Invoke("UserTemp_DropTargetTemp", new object[] { _user });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the user first and an ObjectTargetTemplate second, and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserTemp_InsertTargetTemp", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserTemp_InsertTargetTemp([XmlElement(IsNullable = true)] ObjectUser _user, [XmlElement(IsNullable = true)] ObjectTargetTemplate _item)
        {
            object[] results = Invoke("UserTemp_InsertTargetTemp", new object[] { _user, _item });
            return (string)results[0];
        }
        #endregion

        #region UserType
        /// <summary>
        /// A parameterless read of user types.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Select", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem(Namespace = ContractNamespace)]
        public ObjectUserType[] UserType_Select()
        {
            object[] results = Invoke("UserType_Select", new object[0]);
            return (ObjectUserType[])results[0];
        }

        /// <summary>
        /// Inserts one ObjectUserType and returns the reply string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Insert", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Insert([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Insert", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// A whole-object user-type update with a string reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Update", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Update([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Update", new object[] { _item });
            return (string)results[0];
        }

        /// <summary>
        /// Sends the user type under the delete action and returns the string from slot 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/IService1/UserType_Delete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string UserType_Delete([XmlElement(IsNullable = true)] ObjectUserType _item)
        {
            object[] results = Invoke("UserType_Delete", new object[] { _item });
            return (string)results[0];
        }
        #endregion

        #region Video
        /// <summary>
        /// Sends the user and then an ObjectFrame, and returns the reply string. Like every call
        /// here, it blocks the calling thread until the reply or a fault arrives.
        /// </summary>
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
            // Empty or null input returns false before the Uri constructor runs, so neither value
            // throws here.
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            // A non-empty but relative or malformed string makes the Uri constructor throw
            // UriFormatException; the method does not catch it.
            Uri wsUri = new Uri(url);
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Receives an InvokeCompletedEventArgs boxed as object, the form SoapHttpClientProtocol
        /// passes to an InvokeAsync completion callback, and raises the matching typed event.
        /// </summary>
        private void OnTargetManagementProfile_SelectSimpleOperationCompleted(object arg)
        {
            // With no subscribers the completion is dropped silently, and the cast below never
            // runs.
            if (TargetManagementProfile_SelectSimpleCompleted != null)
            {
                // The cast throws InvalidCastException if the callback is handed any other type.
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                // Results, Error, Cancelled and UserState are copied into the typed arguments
                // unchanged, so a handler must check Error and Cancelled before reading results.
                TargetManagementProfile_SelectSimpleCompleted(this, new TargetManagementProfile_SelectSimpleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Works like the handler above, but for TargetManagementProfile_GetRows: it unwraps the
        /// same InvokeCompletedEventArgs and raises its own event.
        /// </summary>
        private void OnTargetManagementProfile_GetRowsOperationCompleted(object arg)
        {
            if (TargetManagementProfile_GetRowsCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
                // The sender passed to subscribers is this proxy instance, and UserState is
                // whatever object the caller supplied when it started the call.
                TargetManagementProfile_GetRowsCompleted(this, new TargetManagementProfile_GetRowsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion
    }
}
