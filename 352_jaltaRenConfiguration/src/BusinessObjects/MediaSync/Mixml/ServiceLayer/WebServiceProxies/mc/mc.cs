#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.mc {
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Client of the switch's command service; the server holds it beside the other proxies, on
    /// the same address and timeout.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="mc", Namespace="https://www.elderix.com/MiXML/mc")]
    public class mc : SoapHttpClientProtocol {
        
        public mc() {
            this.Url = "https://localhost:18000";
        }
    }
    
    [Serializable]
    [SoapType("CmdResponse", Namespace="https://www.elderix.com/MiXML/mc")]
    public class McCmdResponse {
        
        public McResult result { get; set; }
        
        public int statusCode { get; set; }
    }
    
    public class ExecuteAndWaitCompletedEventArgs : SoapCompletedEventArgs<McCmdResponse> {
        internal ExecuteAndWaitCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class ExecuteCompletedEventArgs : SoapCompletedEventArgs<McCmdResponse> {
        internal ExecuteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class FetchResultsCompletedEventArgs : SoapCompletedEventArgs<McCmdResponse> {
        internal FetchResultsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
