/*
 * Publishes the maintenance and support operations as an ASMX SOAP endpoint under a WSE policy.
 * The constructor obtains an IMaintenanceSupportService from the management factory. Each public
 * web method forwards its request to that service and returns the reply unchanged. The class also
 * implements the same interface explicitly, and those explicit members throw instead of
 * forwarding.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Microsoft.Web.Services3;

using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Management.Messages;

namespace jaltaRen.EnterpriseServices.Management
{
    /// <summary>
    /// The binding and the service share the management namespace, while the message elements below
    /// use the messages namespace. Both are part of the contract that clients see.
    /// </summary>
    [WebServiceBinding(Name="MaintenanceSupportService",
        Namespace="http://www.jaltaren.com/es/2005/07/management/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [Policy("pfSecurity")]
    public class MaintenanceSupportWebService : System.Web.Services.WebService, IMaintenanceSupportService
    {
        /// <summary>
        /// Implementation that does the work. It is set once in the constructor and used by every
        /// web method.
        /// </summary>
        private IMaintenanceSupportService m_svc;

        #region Ctor
        public MaintenanceSupportWebService()
        {
            m_svc = ServiceFactory.Management.CreateMaintenanceSupportService();
        }
        #endregion

        #region IMaintenanceSupportService members

        /// <summary>
        /// Bare style puts the request element directly in the SOAP body, under the name and
        /// namespace given on the parameter and on the return value.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("CreateSupportPackageResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public CreateSupportPackageResponse CreateSupportPackage([XmlElement("CreateSupportPackageRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] CreateSupportPackageRequest request)
        {
            // Calls the public member on the factory-made service. Behaviour, including how errors
            // are reported, is whatever that service does.
            return m_svc.CreateSupportPackage(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("GetServerInfoResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetServerInfoResponse GetServerInfo([XmlElement("GetServerInfoRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetServerInfoRequest request)
        {
            return m_svc.GetServerInfo(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("GetApplicationLogFilesResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetApplicationLogFilesResponse GetApplicationLogFiles([XmlElement("GetApplicationLogFilesRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetApplicationLogFilesRequest request)
        {
            return m_svc.GetApplicationLogFiles(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("RunMaintenanceResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public RunMaintenanceResponse RunMaintenance([XmlElement("RunMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RunMaintenanceRequest request)
        {
            return m_svc.RunMaintenance(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("ScheduleMaintenanceResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public ScheduleMaintenanceResponse ScheduleMaintenance([XmlElement("ScheduleMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ScheduleMaintenanceRequest request)
        {
            return m_svc.ScheduleMaintenance(request);
        }


        /// <summary>
        /// These are explicit interface members. A caller holding this object as
        /// IMaintenanceSupportService reaches these, not the web methods, and gets an exception.
        /// SOAP requests bind to the public methods above.
        /// </summary>
        CreateSupportPackageResponse IMaintenanceSupportService.CreateSupportPackage(CreateSupportPackageRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        GetServerInfoResponse IMaintenanceSupportService.GetServerInfo(GetServerInfoRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        GetApplicationLogFilesResponse IMaintenanceSupportService.GetApplicationLogFiles(GetApplicationLogFilesRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        RunMaintenanceResponse IMaintenanceSupportService.RunMaintenance(RunMaintenanceRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ScheduleMaintenanceResponse IMaintenanceSupportService.ScheduleMaintenance(ScheduleMaintenanceRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
