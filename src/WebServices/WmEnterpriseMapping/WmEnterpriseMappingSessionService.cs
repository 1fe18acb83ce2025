/*
 * Acts as a SOAP client proxy for a remote mapping service. Each public operation packs its
 * arguments into an object array in declared order and passes it, with the operation name, to the
 * inherited SoapHttpClientProtocol machinery, which serializes an RPC-encoded request, posts it to
 * Url and deserializes the reply. The operations cover enterprise entities and fields, entity
 * relationships, instance schemas and data, module versions with their groups, entities and Udc
 * fields, and entity and field mappings. Each operation has a blocking form, a Begin form that
 * starts the same request and returns an IAsyncResult, and an End form that waits for that request
 * and unwraps its result. The class keeps no state of its own beyond what the base class holds,
 * such as Url, credentials and Timeout, so one configured instance can serve many calls. Server
 * faults and transport failures reach the caller as exceptions, either from the blocking call or
 * from the End call.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// The binding attribute names the SOAP binding and XML namespace this proxy speaks for. The
    /// SoapInclude attributes register WmApiAttribute, WmDataSourcePk and FieldTechnologyId with
    /// the SOAP serializer, so values of those types can be written and read where a more general
    /// slot is declared. DebuggerStepThrough makes the debugger step over these thin wrappers
    /// instead of into them, and the designer category keeps the class opened as code.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmEnterpriseMappingSoapBinding", Namespace="http://soap.ixvemex.com/service/mapping")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmApiAttribute))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmDataSourcePk))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldTechnologyId))]
    public class WmEnterpriseMappingSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The constructor only sets the default endpoint. Each request goes to whatever Url holds
        /// at call time, so a caller can assign Url, and any credentials or Timeout, after
        /// construction and before the first call to target another server.
        /// </summary>
        public WmEnterpriseMappingSessionService() {
            // This is the built-in default endpoint. Changing it here changes the target for each
            // instance that does not override Url afterwards.
            this.Url = "http://mapping-server.example:11330/axis/services/WmEnterpriseMapping";
        }
        
        /// <summary>
        /// The base class finds this RPC attribute by looking up the name string passed to Invoke,
        /// so that string and this method's name must stay identical. The request and response
        /// namespaces set the namespace of the wrapper elements, and the return attribute names the
        /// response element that the value is read from.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getFieldMappingReturn")]
        public WmFieldMapping[] getFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1) {
            // Invoke maps the array by position. Index 0 is sent as the in0 part and index 1 as
            // the in1 part, named after the C# parameters, so reordering or renaming the
            // parameters changes the wire message. The call blocks until the reply arrives or
            // Timeout elapses.
            object[] results = this.Invoke("getFieldMapping", new object[] {
                        in0,
                        in1});
            // Invoke places the deserialized return value at index 0. The cast passes a null reply
            // through as null rather than as an empty array, so a caller should check the result
            // before iterating over it.
            return ((WmFieldMapping[])(results[0]));
        }
        
        /// <summary>
        /// This starts the same getFieldMapping request without waiting for the reply. It reuses
        /// the synchronous method's attribute metadata because it passes the same operation name.
        /// The callback runs when the request finishes, and asyncState comes back on the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFieldMapping", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult that BegingetFieldMapping returned on this same
        /// instance. EndInvoke waits if the request is still running and rethrows any fault or
        /// transport error. After that, index 0 holds the value exactly as in the blocking form.
        /// </summary>
        public WmFieldMapping[] EndgetFieldMapping(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmFieldMapping[])(results[0]));
        }
        
        /// <summary>
        /// A single argument travels as part in0, and the array comes back inside the
        /// getDataSourcesByEntityReturn element.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourcesByEntityReturn")]
        public WmDataSourcePk[] getDataSourcesByEntity(WmApiEntity in0) {
            // A one-element array is still required for a single argument. Its length and order
            // must match the parameters of the attributed method, because the serializer pairs
            // slots with parts by position.
            object[] results = this.Invoke("getDataSourcesByEntity", new object[] {
                        in0});
            // The element type WmDataSourcePk is also registered with SoapInclude on the class.
            // The return value is read from index 0 in the same way as for the other array
            // results.
            return ((WmDataSourcePk[])(results[0]));
        }
        
        /// <summary>
        /// This returns as soon as the request has been started. Pair it with
        /// EndgetDataSourcesByEntity to obtain the array or the failure.
        /// </summary>
        public System.IAsyncResult BegingetDataSourcesByEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourcesByEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// This casts the same index 0 as the blocking form, so both paths yield the same result
        /// for the same reply.
        /// </summary>
        public WmDataSourcePk[] EndgetDataSourcesByEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourcePk[])(results[0]));
        }
        
        /// <summary>
        /// This is a void operation, so it has no return attribute. Success is shown only by the
        /// call returning without an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEnterpriseEntity(WmEnterpriseEntity in0) {
            // The results array from Invoke is discarded here. A fault still throws, so a caller
            // has to catch exceptions rather than test a return value.
            this.Invoke("createEnterpriseEntity", new object[] {
                        in0});
        }
        
        /// <summary>
        /// This passes the full WmEnterpriseEntity, as the synchronous form does. Most other entity
        /// operations in this class take the lighter WmApiEntity instead.
        /// </summary>
        public System.IAsyncResult BegincreateEnterpriseEntity(WmEnterpriseEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// Calling End is what brings a failure of the asynchronous create to the caller. If no End
        /// call is made, a fault stays stored in the IAsyncResult and is never thrown.
        /// </summary>
        public void EndcreateEnterpriseEntity(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void defineEnterpriseEntity(WmApiEntity in0) {
            // This is sent as the operation named defineEnterpriseEntity. undefineEnterpriseEntity
            // further down takes the same WmApiEntity argument.
            this.Invoke("defineEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegindefineEnterpriseEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            // The operation name here must match the one in the blocking form so that both paths
            // serialize with the same attribute.
            return this.BeginInvoke("defineEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// This returns nothing, but it must still be called to learn whether the define succeeded.
        /// </summary>
        public void EnddefineEnterpriseEntity(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void disableEnterpriseEntity(WmApiEntity in0) {
            // enableEnterpriseEntity below has the same signature. A name string that pointed at
            // the other operation would therefore still serialize without error and run the
            // opposite action.
            this.Invoke("disableEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegindisableEnterpriseEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            // This starts the disable request asynchronously. The entity is captured in the array
            // when the request is started.
            return this.BeginInvoke("disableEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// Any SOAP fault from the disable request is rethrown here, not from the Begin call.
        /// </summary>
        public void EnddisableEnterpriseEntity(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void enableEnterpriseEntity(WmApiEntity in0) {
            // This is the counterpart of disableEnterpriseEntity with the same argument shape,
            // sent under its own operation name.
            this.Invoke("enableEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginenableEnterpriseEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState are passed straight to BeginInvoke and are not inspected
            // here.
            return this.BeginInvoke("enableEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult from BeginenableEnterpriseEntity. A result from another instance's
        /// Begin call is not accepted by EndInvoke.
        /// </summary>
        public void EndenableEnterpriseEntity(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEnterpriseEntitiesReturn")]
        public WmEnterpriseEntity[] getEnterpriseEntities() {
            // Operations without parameters still pass a zero-length array rather than null,
            // because Invoke expects one slot for each parameter and there are none.
            object[] results = this.Invoke("getEnterpriseEntities", new object[0]);
            // An empty server result may arrive as an empty array or as null, depending on the
            // reply. Both pass the cast unchanged.
            return ((WmEnterpriseEntity[])(results[0]));
        }
        
        public System.IAsyncResult BegingetEnterpriseEntities(System.AsyncCallback callback, object asyncState) {
            // The asynchronous form also sends an empty argument array, and only the callback and
            // state are added.
            return this.BeginInvoke("getEnterpriseEntities", new object[0], callback, asyncState);
        }
        
        public WmEnterpriseEntity[] EndgetEnterpriseEntities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This unwraps index 0 exactly as the blocking getEnterpriseEntities does.
            return ((WmEnterpriseEntity[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEnterpriseEntityReturn")]
        public WmEnterpriseEntity getEnterpriseEntity(WmApiEntity in0) {
            // This looks up a single entity by its WmApiEntity handle. The reply holds one object,
            // not an array.
            object[] results = this.Invoke("getEnterpriseEntity", new object[] {
                        in0});
            // The value at index 0 is cast to a single WmEnterpriseEntity. If the reply carries
            // nil, the cast gives null.
            return ((WmEnterpriseEntity)(results[0]));
        }
        
        public System.IAsyncResult BegingetEnterpriseEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmEnterpriseEntity EndgetEnterpriseEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This returns the same single entity as the blocking lookup once the request has
            // finished.
            return ((WmEnterpriseEntity)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeEnterpriseEntity(WmApiEntity in0) {
            // This is another void call carrying one WmApiEntity. No confirmation value comes
            // back, only the absence of an exception.
            this.Invoke("removeEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginremoveEnterpriseEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            // This starts the remove asynchronously. The request is not cancelled by discarding
            // the returned IAsyncResult.
            return this.BeginInvoke("removeEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndremoveEnterpriseEntity(System.IAsyncResult asyncResult) {
            // Call this to observe whether the asynchronous remove failed.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("renameEnterpriseEntityReturn")]
        public WmEnterpriseEntity renameEnterpriseEntity(WmApiEntity in0, string in1) {
            // The entity goes as in0 and the new name as in1. For example, renaming an entity to a
            // name held in newName sends the array [entity, newName].
            object[] results = this.Invoke("renameEnterpriseEntity", new object[] {
                        in0,
                        in1});
            // Invoke does not write back into the in0 argument. The renamed entity exists on the
            // client only as this return value, so a caller should keep the returned object.
            return ((WmEnterpriseEntity)(results[0]));
        }
        
        public System.IAsyncResult BeginrenameEnterpriseEntity(WmApiEntity in0, string in1, System.AsyncCallback callback, object asyncState) {
            // The slot order in the asynchronous form must match the blocking form: the entity
            // comes first, then the name.
            return this.BeginInvoke("renameEnterpriseEntity", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmEnterpriseEntity EndrenameEnterpriseEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This yields the renamed entity from the asynchronous rename in the same way as the
            // blocking form.
            return ((WmEnterpriseEntity)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void undefineEnterpriseEntity(WmApiEntity in0) {
            // This uses the same argument shape as defineEnterpriseEntity and is sent under its
            // own operation name.
            this.Invoke("undefineEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginundefineEnterprisEntity(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            // The operation name string, not the Begin method's own name, decides which server
            // operation runs and which attribute metadata is used.
            return this.BeginInvoke("undefineEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndundefineEnterpriseEntity(System.IAsyncResult asyncResult) {
            // This completes the asynchronous undefine and surfaces any fault it raised.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void updateEnterpriseEntity(WmEnterpriseEntity in0) {
            // Like createEnterpriseEntity, this sends the full WmEnterpriseEntity rather than an
            // api handle. The call returns nothing.
            this.Invoke("updateEnterpriseEntity", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginupdateEnterpriseEntity(WmEnterpriseEntity in0, System.AsyncCallback callback, object asyncState) {
            // The entity object is serialized when the request is built.
            return this.BeginInvoke("updateEnterpriseEntity", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndupdateEnterpriseEntity(System.IAsyncResult asyncResult) {
            // This completes the asynchronous update. A fault from the server is rethrown here.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEnterpriseFields(WmEnterpriseField[] in0) {
            // This is the batch form: the whole array is one in0 part in a single request. The
            // client therefore sees one success or one fault for the entire array.
            this.Invoke("createEnterpriseFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegincreateEnterpriseFields(WmEnterpriseField[] in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndcreateEnterpriseFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEnterpriseField(WmEnterpriseField in0) {
            // This is the single-item form of createEnterpriseFields. It carries one
            // WmEnterpriseField per request.
            this.Invoke("createEnterpriseField", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegincreateEnterpriseField(WmEnterpriseField in0, System.AsyncCallback callback, object asyncState) {
            // This starts a single field create. For several fields, BegincreateEnterpriseFields
            // sends them in one request instead of one request per field.
            return this.BeginInvoke("createEnterpriseField", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndcreateEnterpriseField(System.IAsyncResult asyncResult) {
            // This completes the single-field create and surfaces any failure.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void disableEnterpriseFields(WmApiField[] in0) {
            // This takes WmApiField handles rather than full WmEnterpriseField objects. It is the
            // same pairing that the entity operations use with WmApiEntity.
            this.Invoke("disableEnterpriseFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegindisableEnterpriseFields(WmApiField[] in0, System.AsyncCallback callback, object asyncState) {
            // The whole handle array is carried in slot 0.
            return this.BeginInvoke("disableEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EnddisableEnterpriseFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void enableEnterpriseFields(WmApiField[] in0) {
            // This has the same signature as disableEnterpriseFields, so only the operation name
            // distinguishes the two on the wire.
            this.Invoke("enableEnterpriseFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginenableEnterpriseFields(WmApiField[] in0, System.AsyncCallback callback, object asyncState) {
            // This starts the batch enable asynchronously.
            return this.BeginInvoke("enableEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndenableEnterpriseFields(System.IAsyncResult asyncResult) {
            // This completes the batch enable. Any fault applies to the batch as a whole.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEnterpriseFieldsReturn")]
        public WmEnterpriseField[] getEnterpriseFields(WmApiEntity in0) {
            // The fields of one entity are requested with its WmApiEntity handle as the only
            // argument.
            object[] results = this.Invoke("getEnterpriseFields", new object[] {
                        in0});
            // The result element type, WmEnterpriseField, is also the type that
            // createEnterpriseFields and updateEnterpriseFields accept, so fetched fields can be
            // edited and sent back.
            return ((WmEnterpriseField[])(results[0]));
        }
        
        public System.IAsyncResult BegingetEnterpriseFields(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmEnterpriseField[] EndgetEnterpriseFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This unwraps the field array from the asynchronous request.
            return ((WmEnterpriseField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeEnterpriseFields(WmApiField[] in0) {
            // This removes by WmApiField handles in one request.
            this.Invoke("removeEnterpriseFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginremoveEnterpriseFields(WmApiField[] in0, System.AsyncCallback callback, object asyncState) {
            // This starts the batch remove asynchronously.
            return this.BeginInvoke("removeEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndremoveEnterpriseFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("renameEnterpriseFieldReturn")]
        public WmEnterpriseField renameEnterpriseField(WmApiField in0, string in1) {
            // The field handle is sent as in0 and the new name as in1.
            object[] results = this.Invoke("renameEnterpriseField", new object[] {
                        in0,
                        in1});
            // The renamed field comes back as a WmEnterpriseField, while the argument was only a
            // WmApiField handle. This return value is the only full object for the renamed field
            // that the client gets.
            return ((WmEnterpriseField)(results[0]));
        }
        
        public System.IAsyncResult BeginrenameEnterpriseField(WmApiField in0, string in1, System.AsyncCallback callback, object asyncState) {
            // The two slots follow the order of the blocking form, with the handle first and the
            // name second.
            return this.BeginInvoke("renameEnterpriseField", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmEnterpriseField EndrenameEnterpriseField(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This casts index 0 to a single WmEnterpriseField, as the blocking rename does.
            return ((WmEnterpriseField)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void updateEnterpriseFields(WmEnterpriseField[] in0) {
            // This is the batch update: full field objects are sent in a single in0 array part.
            this.Invoke("updateEnterpriseFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginupdateEnterpriseFields(WmEnterpriseField[] in0, System.AsyncCallback callback, object asyncState) {
            // This starts the batch update asynchronously.
            return this.BeginInvoke("updateEnterpriseFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndupdateEnterpriseFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("exportEnterpriseUdcFieldsReturn")]
        public EnterpriseUdcField[] exportEnterpriseUdcFields(WmApiEntity in0) {
            // The returned EnterpriseUdcField array is the same type that
            // importEnterpriseUdcFields accepts, so an exported array can be passed straight back
            // to import.
            object[] results = this.Invoke("exportEnterpriseUdcFields", new object[] {
                        in0});
            // The cast yields the exported array, or null when the reply is nil.
            return ((EnterpriseUdcField[])(results[0]));
        }
        
        public System.IAsyncResult BeginexportEnterpriseUdcFields(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportEnterpriseUdcFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public EnterpriseUdcField[] EndexportEnterpriseUdcFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnterpriseUdcField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void importEnterpriseUdcFields(EnterpriseUdcField[] in0) {
            // This sends the whole EnterpriseUdcField array as one part and returns nothing.
            this.Invoke("importEnterpriseUdcFields", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginimportEnterpriseUdcFields(EnterpriseUdcField[] in0, System.AsyncCallback callback, object asyncState) {
            // This starts the import asynchronously. The array is serialized from the object
            // passed in.
            return this.BeginInvoke("importEnterpriseUdcFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndimportEnterpriseUdcFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEntityRelationship(EntityRelationship in0) {
            // This is the single-relationship create. createEntityRelationships below sends an
            // array under a separate operation name.
            this.Invoke("createEntityRelationship", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegincreateEntityRelationship(EntityRelationship in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEntityRelationship", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndcreateEntityRelationship(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEntityRelationships(EntityRelationship[] in0) {
            // This is the batch create: one request carries the whole array.
            this.Invoke("createEntityRelationships", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BegincreateEntityRelationships(EntityRelationship[] in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEntityRelationships", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndcreateEntityRelationships(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEntityRelationshipsReturn")]
        public EntityRelationship[] getEntityRelationships() {
            // This takes no arguments, so it passes an empty array, and it returns the
            // relationships read from index 0.
            object[] results = this.Invoke("getEntityRelationships", new object[0]);
            return ((EntityRelationship[])(results[0]));
        }
        
        public System.IAsyncResult BegingetEntityRelationships(System.AsyncCallback callback, object asyncState) {
            // The asynchronous form sends the same empty argument list.
            return this.BeginInvoke("getEntityRelationships", new object[0], callback, asyncState);
        }
        
        public EntityRelationship[] EndgetEntityRelationships(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityRelationship[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPrimaryEntityRelationshipsReturn")]
        public EntityRelationship[] getPrimaryEntityRelationships(WmApiEntity in0) {
            // This is filtered by one entity handle. getSecondaryEntityRelationships takes the
            // same argument and differs only in the operation name sent.
            object[] results = this.Invoke("getPrimaryEntityRelationships", new object[] {
                        in0});
            // Relationships come back as EntityRelationship, the same type that the remove
            // operations take, so a fetched element can be passed to removeEntityRelationship.
            return ((EntityRelationship[])(results[0]));
        }
        
        public System.IAsyncResult BegingetPrimaryEntityRelationships(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPrimaryEntityRelationships", new object[] {
                        in0}, callback, asyncState);
        }
        
        public EntityRelationship[] EndgetPrimaryEntityRelationships(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityRelationship[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSecondaryEntityRelationshipsReturn")]
        public EntityRelationship[] getSecondaryEntityRelationships(WmApiEntity in0) {
            // This uses the same argument and result types as the primary query.
            object[] results = this.Invoke("getSecondaryEntityRelationships", new object[] {
                        in0});
            // This unwraps the secondary relationships from index 0.
            return ((EntityRelationship[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSecondaryEntityRelationships(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSecondaryEntityRelationships", new object[] {
                        in0}, callback, asyncState);
        }
        
        public EntityRelationship[] EndgetSecondaryEntityRelationships(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityRelationship[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeEntityRelationship(EntityRelationship in0) {
            // The relationship object itself is the key sent to the server. There is no separate
            // handle type for relationships.
            this.Invoke("removeEntityRelationship", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginremoveEntityRelationship(EntityRelationship in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeEntityRelationship", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndremoveEntityRelationship(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeEntityRelationships(EntityRelationship[] in0) {
            // This is the batch remove of relationships in one request.
            this.Invoke("removeEntityRelationships", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginremoveEntityRelationships(EntityRelationship[] in0, System.AsyncCallback callback, object asyncState) {
            // This starts the batch remove asynchronously.
            return this.BeginInvoke("removeEntityRelationships", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndremoveEntityRelationships(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstanceDataReturn")]
        public WmInstanceData getInstanceData(WmApiEntity in0) {
            // This fetches instance data directly by entity handle. getInstanceDataFromSchema
            // reaches the same result type from a schema instead.
            object[] results = this.Invoke("getInstanceData", new object[] {
                        in0});
            return ((WmInstanceData)(results[0]));
        }
        
        public System.IAsyncResult BegingetInstanceData(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInstanceData", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmInstanceData EndgetInstanceData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmInstanceData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstanceDataFromSchemaReturn")]
        public WmInstanceData getInstanceDataFromSchema(WmInstanceSchema in0) {
            // This takes a WmInstanceSchema, such as the one returned by getInstanceSchema, and
            // returns the matching WmInstanceData.
            object[] results = this.Invoke("getInstanceDataFromSchema", new object[] {
                        in0});
            return ((WmInstanceData)(results[0]));
        }
        
        public System.IAsyncResult BegingetInstanceDataFromSchema(WmInstanceSchema in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInstanceDataFromSchema", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmInstanceData EndgetInstanceDataFromSchema(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmInstanceData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstanceSchemaReturn")]
        public WmInstanceSchema getInstanceSchema(WmApiEntity in0) {
            // The schema returned here is the first argument that updateInstanceItem expects and
            // the input of getInstanceDataFromSchema.
            object[] results = this.Invoke("getInstanceSchema", new object[] {
                        in0});
            // A single schema object is cast from index 0.
            return ((WmInstanceSchema)(results[0]));
        }
        
        public System.IAsyncResult BegingetInstanceSchema(WmApiEntity in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInstanceSchema", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmInstanceSchema EndgetInstanceSchema(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmInstanceSchema)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void updateInstanceData(WmInstanceData in0) {
            // This sends a whole WmInstanceData object back and returns nothing.
            this.Invoke("updateInstanceData", new object[] {
                        in0});
        }
        
        public System.IAsyncResult BeginupdateInstanceData(WmInstanceData in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateInstanceData", new object[] {
                        in0}, callback, asyncState);
        }
        
        public void EndupdateInstanceData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void updateInstanceItem(WmInstanceSchema in0, WmInstanceItem in1) {
            // The schema goes first as in0 and the single item as in1. Swapping them would send
            // values under the wrong part names.
            this.Invoke("updateInstanceItem", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BeginupdateInstanceItem(WmInstanceSchema in0, WmInstanceItem in1, System.AsyncCallback callback, object asyncState) {
            // This keeps the same schema-then-item order in the asynchronous request.
            return this.BeginInvoke("updateInstanceItem", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndupdateInstanceItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionsReturn")]
        public WmModuleVersion[] getModuleVersions() {
            // The WmModuleVersion values returned here are the first argument to most
            // module-version operations below.
            object[] results = this.Invoke("getModuleVersions", new object[0]);
            return ((WmModuleVersion[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersions", new object[0], callback, asyncState);
        }
        
        public WmModuleVersion[] EndgetModuleVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersion[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionsFromDataSourceReturn")]
        public WmModuleVersion[] getModuleVersionsFromDataSource(string in0) {
            // This filters versions by a plain string argument sent as in0.
            object[] results = this.Invoke("getModuleVersionsFromDataSource", new object[] {
                        in0});
            return ((WmModuleVersion[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionsFromDataSource(string in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionsFromDataSource", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmModuleVersion[] EndgetModuleVersionsFromDataSource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersion[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1) {
            // The version identifies where the group is created. The WmModuleVersionGroup is sent
            // as in1.
            this.Invoke("createModuleVersionGroup", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BegincreateModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createModuleVersionGroup", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndcreateModuleVersionGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionGroupsReturn")]
        public WmModuleVersionGroup[] getModuleVersionGroups(WmModuleVersion in0) {
            // This lists the groups of one version. The elements are what the group and mapping
            // operations take as in1.
            object[] results = this.Invoke("getModuleVersionGroups", new object[] {
                        in0});
            return ((WmModuleVersionGroup[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionGroups(WmModuleVersion in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionGroups", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmModuleVersionGroup[] EndgetModuleVersionGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionGroup[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1) {
            // This uses the same version and group argument pair as createModuleVersionGroup,
            // under its own operation name.
            this.Invoke("removeModuleVersionGroup", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BeginremoveModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeModuleVersionGroup", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndremoveModuleVersionGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void renameModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1, string in2) {
            // This has three slots: version, group and new name. Unlike the entity and field
            // renames it returns nothing, so a caller must call getModuleVersionGroups again to
            // see the renamed group.
            this.Invoke("renameModuleVersionGroup", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        public System.IAsyncResult BeginrenameModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1, string in2, System.AsyncCallback callback, object asyncState) {
            // This uses the three-slot order of the blocking rename.
            return this.BeginInvoke("renameModuleVersionGroup", new object[] {
                        in0,
                        in1,
                        in2}, callback, asyncState);
        }
        
        public void EndrenameModuleVersionGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionEntitiesReturn")]
        public WmModuleVersionEntity[] getModuleVersionEntities(WmModuleVersion in0) {
            // The returned WmModuleVersionEntity elements are the in1 argument expected by
            // getModuleVersionFields and getRemoteUdcFields.
            object[] results = this.Invoke("getModuleVersionEntities", new object[] {
                        in0});
            return ((WmModuleVersionEntity[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionEntities(WmModuleVersion in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionEntities", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmModuleVersionEntity[] EndgetModuleVersionEntities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionEntity[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionEntityReturn")]
        public WmModuleVersionEntity getModuleVersionEntity(WmModuleVersion in0, WmApiEntity in1) {
            // This combines a version with an enterprise entity handle and returns one
            // WmModuleVersionEntity.
            object[] results = this.Invoke("getModuleVersionEntity", new object[] {
                        in0,
                        in1});
            return ((WmModuleVersionEntity)(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionEntity(WmModuleVersion in0, WmApiEntity in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionEntity", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmModuleVersionEntity EndgetModuleVersionEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionEntity)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionFieldsReturn")]
        public WmModuleVersionField[] getModuleVersionFields(WmModuleVersion in0, WmModuleVersionEntity in1) {
            // This takes the version plus one of its WmModuleVersionEntity values, and the fields
            // are read from index 0.
            object[] results = this.Invoke("getModuleVersionFields", new object[] {
                        in0,
                        in1});
            return ((WmModuleVersionField[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionFields(WmModuleVersion in0, WmModuleVersionEntity in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionFields", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmModuleVersionField[] EndgetModuleVersionFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getModuleVersionUdcFieldsReturn")]
        public WmModuleVersionUdcField[] getModuleVersionUdcFields(WmModuleVersion in0) {
            // The WmModuleVersionUdcField elements returned here feed getDependantUdcFields and
            // the nominate and remove-nominated operations.
            object[] results = this.Invoke("getModuleVersionUdcFields", new object[] {
                        in0});
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        public System.IAsyncResult BegingetModuleVersionUdcFields(WmModuleVersion in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getModuleVersionUdcFields", new object[] {
                        in0}, callback, asyncState);
        }
        
        public WmModuleVersionUdcField[] EndgetModuleVersionUdcFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRemoteUdcFieldsReturn")]
        public WmModuleVersionUdcField[] getRemoteUdcFields(WmModuleVersion in0, WmModuleVersionEntity in1) {
            // This has the same argument pair as getModuleVersionFields but a different operation
            // name and result type.
            object[] results = this.Invoke("getRemoteUdcFields", new object[] {
                        in0,
                        in1});
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        public System.IAsyncResult BegingetRemoteUdcFields(WmModuleVersion in0, WmModuleVersionEntity in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRemoteUdcFields", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmModuleVersionUdcField[] EndgetRemoteUdcFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDependantUdcFieldsReturn")]
        public WmModuleVersionUdcField[] getDependantUdcFields(WmModuleVersion in0, WmModuleVersionUdcField in1) {
            // The second argument is one Udc field of the version. The result is an array of the
            // same type.
            object[] results = this.Invoke("getDependantUdcFields", new object[] {
                        in0,
                        in1});
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        public System.IAsyncResult BegingetDependantUdcFields(WmModuleVersion in0, WmModuleVersionUdcField in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDependantUdcFields", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmModuleVersionUdcField[] EndgetDependantUdcFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmModuleVersionUdcField[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void nominateUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1) {
            // This is the single-field form; nominateUdcFields below sends an array in slot in1.
            this.Invoke("nominateUdcField", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BeginnominateUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("nominateUdcField", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndnominateUdcField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void nominateUdcFields(WmModuleVersion in0, WmModuleVersionUdcField[] in1) {
            // The version goes as in0 and the whole Udc field array as in1, in one request.
            this.Invoke("nominateUdcFields", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BeginnominateUdcFields(WmModuleVersion in0, WmModuleVersionUdcField[] in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("nominateUdcFields", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndnominateUdcFields(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeNominatedUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1) {
            // This takes the same version and Udc field pair as nominateUdcField and is sent under
            // its own operation name.
            this.Invoke("removeNominatedUdcField", new object[] {
                        in0,
                        in1});
        }
        
        public System.IAsyncResult BeginremoveNominatedUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeNominatedUdcField", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public void EndremoveNominatedUdcField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2) {
            // This is a three-slot call: version, group, then the WmEntityMapping to create.
            // Entity and field mappings are addressed by the same version and group pair.
            this.Invoke("createEntityMapping", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        public System.IAsyncResult BegincreateEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createEntityMapping", new object[] {
                        in0,
                        in1,
                        in2}, callback, asyncState);
        }
        
        public void EndcreateEntityMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void createFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2) {
            // This mirrors createEntityMapping for a field mapping, with the same first two
            // arguments.
            this.Invoke("createFieldMapping", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        public System.IAsyncResult BegincreateFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createFieldMapping", new object[] {
                        in0,
                        in1,
                        in2}, callback, asyncState);
        }
        
        public void EndcreateFieldMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEntityMappingReturn")]
        public WmEntityMapping[] getEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1) {
            // This lists the entity mappings for a version and group. getFieldMapping does the
            // same for field mappings.
            object[] results = this.Invoke("getEntityMapping", new object[] {
                        in0,
                        in1});
            return ((WmEntityMapping[])(results[0]));
        }
        
        public System.IAsyncResult BegingetEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEntityMapping", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public WmEntityMapping[] EndgetEntityMapping(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmEntityMapping[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2) {
            // This passes the mapping to remove as in2, after the version and group that locate
            // it.
            this.Invoke("removeEntityMapping", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        public System.IAsyncResult BeginremoveEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeEntityMapping", new object[] {
                        in0,
                        in1,
                        in2}, callback, asyncState);
        }
        
        public void EndremoveEntityMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        public void removeFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2) {
            // This is the field-mapping counterpart of removeEntityMapping with the same slot
            // order.
            this.Invoke("removeFieldMapping", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        public System.IAsyncResult BeginremoveFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeFieldMapping", new object[] {
                        in0,
                        in1,
                        in2}, callback, asyncState);
        }
        
        public void EndremoveFieldMapping(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateEntityMappingReturn")]
        public WmEntityMapping updateEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2, WmApiEntity in3) {
            // This has four slots. For example, [version, group, mapping, entity] goes out as in0
            // through in3, where the fourth is a WmApiEntity handle. The reply's index 0 holds the
            // updated mapping.
            object[] results = this.Invoke("updateEntityMapping", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
            // The updated WmEntityMapping returned here is a new object. The mapping passed as in2
            // is not changed by Invoke.
            return ((WmEntityMapping)(results[0]));
        }
        
        public System.IAsyncResult BeginupdateEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2, WmApiEntity in3, System.AsyncCallback callback, object asyncState) {
            // All four slots keep the blocking order, followed by the callback and state.
            return this.BeginInvoke("updateEntityMapping", new object[] {
                        in0,
                        in1,
                        in2,
                        in3}, callback, asyncState);
        }
        
        public WmEntityMapping EndupdateEntityMapping(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This unwraps the updated entity mapping from the asynchronous update.
            return ((WmEntityMapping)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/mapping", ResponseNamespace="http://soap.ixvemex.com/service/mapping")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateFieldMappingReturn")]
        public WmFieldMapping updateFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2, WmApiField in3) {
            // This is the same four-slot pattern as updateEntityMapping, except that the last slot
            // is a WmApiField handle and the reply is a WmFieldMapping.
            object[] results = this.Invoke("updateFieldMapping", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
            return ((WmFieldMapping)(results[0]));
        }
        
        public System.IAsyncResult BeginupdateFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2, WmApiField in3, System.AsyncCallback callback, object asyncState) {
            // The field handle goes in the fourth slot, in the same order as the blocking update.
            return this.BeginInvoke("updateFieldMapping", new object[] {
                        in0,
                        in1,
                        in2,
                        in3}, callback, asyncState);
        }
        
        public WmFieldMapping EndupdateFieldMapping(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This returns the updated field mapping, or rethrows the failure from EndInvoke
            // before the cast is reached.
            return ((WmFieldMapping)(results[0]));
        }
    }
}
