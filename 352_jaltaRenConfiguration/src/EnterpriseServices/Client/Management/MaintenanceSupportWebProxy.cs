using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="MaintenanceSupportService", Namespace="http://www.jaltaren.com/es/2005/07/management/")]
    public class MaintenanceSupportWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        /// <remarks/>
        public MaintenanceSupportWebProxy()
        {
            Url = "http://localhost/EnterpriseServicesWeb/Management/MaintenanceSupportService.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/CreateSupportPackage", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CreateSupportPackageResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual CreateSupportPackageResponse CreateSupportPackage([System.Xml.Serialization.XmlElementAttribute("CreateSupportPackageRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] CreateSupportPackageRequest request)
        {
            return ((CreateSupportPackageResponse)(this.Invoke("CreateSupportPackage", new object[] { request })[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetServerInfo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetServerInfoResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual GetServerInfoResponse GetServerInfo([System.Xml.Serialization.XmlElementAttribute("GetServerInfoRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetServerInfoRequest request)
        {
            return ((GetServerInfoResponse)(this.Invoke("GetServerInfo", new object[] { request })[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetApplicationLogFiles", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetApplicationLogFilesResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual GetApplicationLogFilesResponse GetApplicationLogFiles([System.Xml.Serialization.XmlElementAttribute("GetApplicationLogFilesRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetApplicationLogFilesRequest request)
        {
            return ((GetApplicationLogFilesResponse)(this.Invoke("GetApplicationLogFiles", new object[] { request })[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/RunMaintenance", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RunMaintenanceResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual RunMaintenanceResponse RunMaintenance([System.Xml.Serialization.XmlElementAttribute("RunMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RunMaintenanceRequest request)
        {
            return ((RunMaintenanceResponse)(this.Invoke("RunMaintenance", new object[] { request })[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/ScheduleMaintenance", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ScheduleMaintenanceResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual ScheduleMaintenanceResponse ScheduleMaintenance([System.Xml.Serialization.XmlElementAttribute("ScheduleMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ScheduleMaintenanceRequest request)
        {
            return ((ScheduleMaintenanceResponse)(this.Invoke("ScheduleMaintenance", new object[] { request })[0]));
        }
    }

    /// <summary>
    /// Joins the generated SOAP proxy to IMaintenanceSupportService so MaintenanceSupportService
    /// can use it as its inner channel.
    /// </summary>
    public class MaintenanceSupportWebProxyEx : MaintenanceSupportWebProxy, IMaintenanceSupportService
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
    public class CreateSupportPackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreateSupportPackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public CreateSupportPackageResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((CreateSupportPackageResponse)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
    public class GetServerInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetServerInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public GetServerInfoResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetServerInfoResponse)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
    public class GetApplicationLogFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetApplicationLogFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public GetApplicationLogFilesResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetApplicationLogFilesResponse)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
    public class RunMaintenanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal RunMaintenanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public RunMaintenanceResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((RunMaintenanceResponse)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
    public class ScheduleMaintenanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ScheduleMaintenanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public ScheduleMaintenanceResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((ScheduleMaintenanceResponse)(this.results[0]));
            }
        }
    }
}
