#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.xa {
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Client of the switch's external-applications service; the server holds it beside the
    /// other proxies, on the same address and timeout.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="xa", Namespace="https://www.elderix.com/MiXML/xa")]
    public class xa : SoapHttpClientProtocol {
        
        public xa() {
            this.Url = "https://localhost:18000";
        }
    }
    
    [Serializable]
    [SoapType("CmdResponse", Namespace="https://www.elderix.com/MiXML/xa")]
    public class XaCmdResponse {
        
        public XaResult result { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string Reason { get; set; }
        
        public int CmdStatus { get; set; }
    }
    
    public class CommandCompletedEventArgs : SoapCompletedEventArgs<XaCmdResponse> {
        internal CommandCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
