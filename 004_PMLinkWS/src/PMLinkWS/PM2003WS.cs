/*
 * A SOAP client proxy for one remote web service, built on SoapHttpClientProtocol. Each operation
 * packs its arguments into an object array in parameter order, hands it to Invoke with the
 * operation's name, and casts element 0 of the returned array to the declared result type. Most
 * operations also have a Begin/End pair that runs the same request asynchronously. An End call
 * must receive the IAsyncResult from its own Begin call. Every call goes to the Url set by the
 * constructor, so that address must be correct before any operation runs.
 */
namespace PMLinkWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members, and DesignerCategory("code")
    /// opens the class in code view instead of a designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PM2003WSSoap", Namespace="http://tempuri.org/")]
    public class PM2003WS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Uses a fixed endpoint, so this constructor suits only one server; use the site overload
        /// for any other.
        /// </summary>
        public PM2003WS() {
            this.Url = "http://sharepoint.example/_vti_bin/PM2003WS.asmx";
        }
        
        /// <summary>
        /// Appends the service path to the site exactly as given: a site S becomes S +
        /// "/_vti_bin/PM2003WS.asmx". If S ends in a slash, the result has a doubled slash. A null
        /// S yields just the path, and nothing checks the value.
        /// </summary>
        public PM2003WS(string sSite) {
            this.Url = sSite + "/_vti_bin/PM2003WS.asmx";
        }
        
        /// <summary>
        /// The action URI, the namespaces and the wrapped literal style must match the service
        /// description, or the server will not recognise the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckInDocument", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckInDocument(string inFile, string comment) {
            // Invoke looks up the SOAP metadata by the name passed here, so the string must equal
            // this method's name; renaming one without the other makes every call fail.
            object[] results = this.Invoke("CheckInDocument", new object[] {
                        inFile,
                        comment});
            // The cast yields null when the response carries a nil element, and throws
            // InvalidCastException if the element is not a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes the same operation name as the synchronous call, so the request reuses that
        /// method's SOAP attribute; callback runs once the response or a failure arrives.
        /// </summary>
        public System.IAsyncResult BeginCheckInDocument(string inFile, string comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckInDocument", new object[] {
                        inFile,
                        comment}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the request started by the matching Begin call finishes and
        /// rethrows any SOAP or transport error at this point.
        /// </summary>
        public string EndCheckInDocument(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckOutDocument", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckOutDocument(string outFile) {
            // The single argument becomes the only child element of the wrapped request.
            object[] results = this.Invoke("CheckOutDocument", new object[] {
                        outFile});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckOutDocument(string outFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckOutDocument", new object[] {
                        outFile}, callback, asyncState);
        }
        
        public string EndCheckOutDocument(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The XmlElement attribute sends fileContents as base64 text, which grows the payload by a
        /// third: a 3,000-byte file becomes 4,000 characters in the request body. The whole array
        /// is held in memory for the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadDocument", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadDocument(string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileContents, string targetFolder, int nMethod) {
            // The array order fileName, fileContents, targetFolder, nMethod must follow the
            // parameter order, because the serializer maps the elements by position.
            object[] results = this.Invoke("UploadDocument", new object[] {
                        fileName,
                        fileContents,
                        targetFolder,
                        nMethod});
            // Unboxing to bool throws NullReferenceException if the result element is missing, not
            // just false.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadDocument(string fileName, byte[] fileContents, string targetFolder, int nMethod, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadDocument", new object[] {
                        fileName,
                        fileContents,
                        targetFolder,
                        nMethod}, callback, asyncState);
        }
        
        public bool EndUploadDocument(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes no arguments, so an empty array is passed rather than null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserPermission", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserPermission() {
            object[] results = this.Invoke("GetUserPermission", new object[0]);
            // The integer comes straight from the service, and this client puts no range on it.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUserPermission(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserPermission", new object[0], callback, asyncState);
        }
        
        public int EndGetUserPermission(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Returns the service's answer about the named file in the target folder; a transport
        /// failure throws instead of returning false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HasFileExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HasFileExist(string sFileName, string sTargetFolder) {
            object[] results = this.Invoke("HasFileExist", new object[] {
                        sFileName,
                        sTargetFolder});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginHasFileExist(string sFileName, string sTargetFolder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HasFileExist", new object[] {
                        sFileName,
                        sTargetFolder}, callback, asyncState);
        }
        
        public bool EndHasFileExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends the three strings unchanged; any formatting of the account or the addresses is
        /// left to the caller and the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddQuickLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddQuickLink(string sAccount, string sFileUrl, string sSite) {
            object[] results = this.Invoke("AddQuickLink", new object[] {
                        sAccount,
                        sFileUrl,
                        sSite});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginAddQuickLink(string sAccount, string sFileUrl, string sSite, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddQuickLink", new object[] {
                        sAccount,
                        sFileUrl,
                        sSite}, callback, asyncState);
        }
        
        public bool EndAddQuickLink(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Has only a synchronous form, so callers that need it off the calling thread must run it
        /// themselves.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateMyFolder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CreateMyFolder(string sListName, string sFolderName) {
            object[] results = this.Invoke("CreateMyFolder", new object[] {
                        sListName,
                        sFolderName});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The misspelt operation name must stay as it is, because it is the name the service
        /// publishes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPermissonOfList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPermissonOfList(string sListName) {
            object[] results = this.Invoke("GetPermissonOfList", new object[] {
                        sListName});
            return ((bool)(results[0]));
        }
    }
}
