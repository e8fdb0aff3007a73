/*
 * Client proxy for a site's SiteData web service, reached under the given site URL, with one call
 * that lists a folder's entries. _sFPUrl is the XML-serialized shape of each entry: a URL plus a
 * flag that tells folders from files.
 */
namespace PMLink2003.SiteWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP proxy of SharePoint's SiteData.asmx, with the call that SetFolder makes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SiteDataSoap", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class SiteData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public SiteData(string sSite) {
            this.Url = sSite + "/_vti_bin/SiteData.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/sharepoint/soap/EnumerateFolder", RequestNamespace="http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace="http://schemas.microsoft.com/sharepoint/soap/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public uint EnumerateFolder(string strFolderUrl, out _sFPUrl[] vUrls) {
            object[] results = this.Invoke("EnumerateFolder", new object[] {
                        strFolderUrl});
            // Invoke puts the return value at index 0 and any out parameters after it in
            // declaration order, so the entry array is at index 1 and the uint result at index 0.
            vUrls = ((_sFPUrl[])(results[1]));
            return ((uint)(results[0]));
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sFPUrl {
        
        public string Url;
        
        /// <summary>
        /// True for a subfolder, false for a file.
        /// </summary>
        public bool IsFolder;
    }
}
