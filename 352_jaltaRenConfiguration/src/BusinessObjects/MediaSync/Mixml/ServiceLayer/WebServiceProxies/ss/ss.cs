#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ss {
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Client of the switch's security service: a login opens a session (signed back through
    /// Authenticate over https), Tickle keeps it open, Logout ends it.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ss", Namespace="https://www.elderix.com/MiXML/ss")]
    public class ss : SoapHttpClientProtocol {
        
        public ss() {
            this.Url = "https://localhost:18000";
        }
        
        [SoapRpcMethod("", RequestNamespace="https://www.elderix.com/MiXML/ss", ResponseNamespace="https://www.elderix.com/MiXML/ss")]
        [return: SoapElement("return")]
        public CmdResponse Login(int commandId, string icpAddress, string username, string password, string mixmlVersion, string certificate) {
            return ((CmdResponse)(this.Invoke("Login", new object[] {
                        commandId,
                        icpAddress,
                        username,
                        password,
                        mixmlVersion,
                        certificate})[0]));
        }
        
        [SoapRpcMethod("", RequestNamespace="https://www.elderix.com/MiXML/ss", ResponseNamespace="https://www.elderix.com/MiXML/ss")]
        [return: SoapElement("return")]
        public CmdResponse Authenticate(int sessionId, int commandId, string authorizationData) {
            return ((CmdResponse)(this.Invoke("Authenticate", new object[] {
                        sessionId,
                        commandId,
                        authorizationData})[0]));
        }
        
        [SoapRpcMethod("", RequestNamespace="https://www.elderix.com/MiXML/ss", ResponseNamespace="https://www.elderix.com/MiXML/ss")]
        [return: SoapElement("return")]
        public CmdResponse Tickle(int sessionId, int commandId) {
            return ((CmdResponse)(this.Invoke("Tickle", new object[] {
                        sessionId,
                        commandId})[0]));
        }
        
        [SoapRpcMethod("", RequestNamespace="https://www.elderix.com/MiXML/ss", ResponseNamespace="https://www.elderix.com/MiXML/ss")]
        [return: SoapElement("return")]
        public CmdResponse Logout(int sessionId, int commandId) {
            return ((CmdResponse)(this.Invoke("Logout", new object[] {
                        sessionId,
                        commandId})[0]));
        }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ss")]
    public class CmdResponse {
        
        public int sessionId { get; set; }
        
        public int commandId { get; set; }
        
        public Result result { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string errorString { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string authorizationData { get; set; }
    }
    
    public class AuthenticateCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal AuthenticateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class LoginCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal LoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class LogoutCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal LogoutCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class TickleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal TickleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class VersionsCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal VersionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
