/*
 * Exposes the maintenance operations as an ASMX SOAP web service, with a WSE 3 policy named
 * pfSecurity attached to the class. The constructor obtains a backing implementation from the
 * service factory. Each web method hands its request straight to that backing object and returns
 * its response unchanged. Messages use document style with bare parameters, so the request and
 * response elements sit directly in the SOAP body under the messages namespace.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    using Client;

    /// <summary>
    /// Summary description for MaintenanceSupportWebService
    /// </summary>
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
	[Microsoft.Web.Services3.Policy("pfSecurity")]
	[WebServiceBinding(Name="MaintenanceSupportService", Namespace="http://www.jaltaren.com/es/2005/07/management/")]   
    public class MaintenanceSupportWebService : WebService, Management.IMaintenanceSupportService
    {
        /// <summary>
        /// Backing implementation that does the real work. It is set once in the constructor and
        /// shared by every web method on this instance.
        /// </summary>
        private IMaintenanceSupportService m_svc;
        
        /// <summary>
        /// ASMX creates a new service instance for each request, so this constructor and the
        /// factory call run once per incoming call.
        /// </summary>
        public MaintenanceSupportWebService()
        {
            // Any exception thrown by the factory escapes the constructor, so the request fails
            // before any web method is reached.
            this.m_svc = ServiceFactory.Management.CreateMaintenanceSupportService();
        }

        #region IMaintenanceSupportService Members
		
		/// <summary>
		/// With bare parameter style, these XmlElement names and namespaces become the top-level
		/// body elements. Renaming one changes the wire contract that clients are built against.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElement("CreateSupportPackageResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public CreateSupportPackageResponse CreateSupportPackage([System.Xml.Serialization.XmlElement("CreateSupportPackageRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] CreateSupportPackageRequest request)
		{
			// Pure pass-through. Failures the backing service records in HasErrors and Error come
			// back as ordinary response data, while exceptions it throws surface to the client as
			// SOAP faults.
			return this.m_svc.CreateSupportPackage(request);
		}

        /// <summary>
        /// Same bare, document-style pattern as above, with its own request and response element
        /// names.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetServerInfoResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
		public GetServerInfoResponse GetServerInfo([System.Xml.Serialization.XmlElement("GetServerInfoRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetServerInfoRequest request)
		{
			// Returns whatever snapshot the backing service gathered, including partial data when
			// some probes failed.
			return this.m_svc.GetServerInfo(request);
		}

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetApplicationLogFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
		public GetApplicationLogFilesResponse GetApplicationLogFiles([System.Xml.Serialization.XmlElement("GetApplicationLogFilesRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetApplicationLogFilesRequest request)
		{
			// Delegates unchanged; the result depends entirely on the backing service.
			return this.m_svc.GetApplicationLogFiles(request);
		}

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("RunMaintenanceResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
		public RunMaintenanceResponse RunMaintenance([System.Xml.Serialization.XmlElement("RunMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RunMaintenanceRequest request)
		{
			// Delegates unchanged; the backing service reports a stopped maintenance service as an
			// error response.
			return this.m_svc.RunMaintenance(request);
		}

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("ScheduleMaintenanceResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
		public ScheduleMaintenanceResponse ScheduleMaintenance([System.Xml.Serialization.XmlElement("ScheduleMaintenanceRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ScheduleMaintenanceRequest request)
		{
			// Delegates unchanged to the backing service.
			return this.m_svc.ScheduleMaintenance(request);
		}

		#endregion

		#region IMaintenanceSupportService Members

		CreateSupportPackageResponse IMaintenanceSupportService.CreateSupportPackage(CreateSupportPackageRequest request)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		GetServerInfoResponse IMaintenanceSupportService.GetServerInfo(GetServerInfoRequest request)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		GetApplicationLogFilesResponse IMaintenanceSupportService.GetApplicationLogFiles(GetApplicationLogFilesRequest request)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		RunMaintenanceResponse IMaintenanceSupportService.RunMaintenance(RunMaintenanceRequest request)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		ScheduleMaintenanceResponse IMaintenanceSupportService.ScheduleMaintenance(ScheduleMaintenanceRequest request)
		{
			throw new System.Exception("The method or operation is not implemented.");
		} 

		#endregion
	}//end WS
}
