/*
 * Exposes the enterprise configuration operations as a SOAP web service by forwarding each call
 * unchanged to an inner IEnterpriseConfigService obtained from the client service factory. Each
 * web method only maps its message types to XML elements and delegates, adding no validation,
 * caching or error translation, so an exception from the inner service reaches the caller as a
 * SOAP fault. The class also implements the interface itself, so it can be used wherever that
 * interface is expected. The service and binding use the configuration namespace, while every
 * request and response element lives in the messages namespace.
 */
using Microsoft.Web.Services3;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Web.Services;
using System.Web.Services.Protocols;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

///Summary
/// WebService for Configuration
///Summary
namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
	/// <summary>
	/// The Policy attribute applies the WSE 3 policy named pfSecurity from the policy
	/// configuration, so messages pass through that policy's filters before reaching these methods
	/// and on the way back. The binding name and namespace decide how the operations appear in the
	/// generated WSDL.
	/// </summary>
	[WebService(Namespace="http://www.jaltaren.com/es/2005/07/configuration/"),
	WebServiceBinding(Name="EnterpriseConfigService", Namespace="http://www.jaltaren.com/es/2005/07/configuration/"),
	Policy("pfSecurity")]
	public class EnterpriseConfigWebService : WebService, IEnterpriseConfigService
	{
		/// <summary>
		/// Inner implementation that every web method below delegates to. It is set once in the
		/// constructor and never replaced. ASP.NET creates a new instance of a web service class
		/// for each request, so one of these is obtained per call.
		/// </summary>
		private readonly IEnterpriseConfigService m_svc;

		public EnterpriseConfigWebService()
		{
			// The factory decides which concrete service backs this endpoint. If it throws, the
			// request fails before any web method body runs.
			m_svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
		}

		#region IEnterpriseConfigService Members

		/// <summary>
		/// With the bare parameter style, the BackupRequest element is itself the child of the SOAP
		/// body rather than being wrapped in an element named after the method. The XmlElement
		/// names and namespace on the parameter and the return value therefore define the wire
		/// format, and the same pattern holds for every method below.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public BackupResponse Backup([XmlElement("BackupRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] BackupRequest request)
		{
			return m_svc.Backup(request);
		}

		/// <summary>
		/// The method returns no body, so a client learns nothing about the backup's outcome from
		/// this call. Only an exception thrown by the inner service would reach it, as a fault.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		public void BeginBackup([XmlElement("BackupRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] BackupRequest aRequest)
		{
			m_svc.BeginBackup(aRequest);
		}

		/// <summary>
		/// The method takes its own MccBackupRequest element but answers with the same
		/// BackupResponse element as Backup, so clients can parse both replies the same way.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public BackupResponse MccBackup([XmlElement("MccBackupRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] MccBackupRequest request)
		{
			return m_svc.MccBackup(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetBackupFileListResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetBackupFileListResponse GetBackupFileList([XmlElement("GetBackupFileListRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetBackupFileListRequest request)
		{
			// The request and response pass through untouched, so whatever file list the inner
			// service builds is exactly what the client receives.
			return m_svc.GetBackupFileList(request);
		}

		/// <summary>
		/// Restore and BeginRestore accept the same RestoreRequest element. Only this one returns a
		/// RestoreResponse.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("RestoreResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public RestoreResponse Restore([XmlElement("RestoreRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] RestoreRequest aRequest)
		{
			return m_svc.Restore(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		public void BeginRestore([XmlElement("RestoreRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] RestoreRequest aRequest)
		{
			// Like BeginBackup, this returns no body. The client gets an empty reply once the
			// inner call returns, or a fault if it throws.
			m_svc.BeginRestore(aRequest);
		}

		/// <summary>
		/// The Get and Update pairs that follow each take and return their own element, named after
		/// the method with Request or Response appended. They cover your-site, enterprise, agent,
		/// employee, extension, queue, IQ, wallboard and sync-stamp data. Renaming any of these
		/// elements changes the WSDL and breaks clients built against it.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetYourSiteDataResponse GetYourSiteData([XmlElement("GetYourSiteDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetYourSiteDataRequest aRequest)
		{
			return m_svc.GetYourSiteData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateYourSiteDataResponse UpdateYourSiteData([XmlElement("UpdateYourSiteDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateYourSiteDataRequest aRequest)
		{
			// The update request goes straight to the inner service. This class keeps none of the
			// data it receives, so a later GetYourSiteData reflects only what the inner service
			// stored.
			return m_svc.UpdateYourSiteData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetEnterpriseDataResponse GetEnterpriseData([XmlElement("GetEnterpriseDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetEnterpriseDataRequest aRequest)
		{
			return m_svc.GetEnterpriseData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateEnterpriseDataResponse UpdateEnterpriseData([XmlElement("UpdateEnterpriseDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateEnterpriseDataRequest aRequest)
		{
			return m_svc.UpdateEnterpriseData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetAgentDataResponse GetAgentData([XmlElement("GetAgentDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetAgentDataRequest aRequest)
		{
			return m_svc.GetAgentData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateAgentDataResponse UpdateAgentData([XmlElement("UpdateAgentDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateAgentDataRequest aRequest)
		{
			// The update methods in this class share one pattern: the response object comes back
			// exactly as the inner service produced it, with nothing added or checked here.
			return m_svc.UpdateAgentData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetEmployeeDataResponse GetEmployeeData([XmlElement("GetEmployeeDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetEmployeeDataRequest aRequest)
		{
			return m_svc.GetEmployeeData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateEmployeeDataResponse UpdateEmployeeData([XmlElement("UpdateEmployeeDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateEmployeeDataRequest aRequest)
		{
			return m_svc.UpdateEmployeeData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetExtensionDataResponse GetExtensionData([XmlElement("GetExtensionDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetExtensionDataRequest aRequest)
		{
			return m_svc.GetExtensionData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateExtensionDataResponse UpdateExtensionData([XmlElement("UpdateExtensionDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateExtensionDataRequest aRequest)
		{
			return m_svc.UpdateExtensionData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetQueueDataResponse GetQueueData([XmlElement("GetQueueDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetQueueDataRequest aRequest)
		{
			return m_svc.GetQueueData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateQueueDataResponse UpdateQueueData([XmlElement("UpdateQueueDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateQueueDataRequest aRequest)
		{
			return m_svc.UpdateQueueData(aRequest);
		}

		/// <summary>
		/// Email contacts and schedule data have only a Get operation on this endpoint. There is no
		/// matching update method in this class.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetEmailContactsDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetEmailContactsDataResponse GetEmailContactsData([XmlElement("GetEmailContactsDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetEmailContactsDataRequest aRequest)
		{
			return m_svc.GetEmailContactsData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetScheduleDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetScheduleDataResponse GetScheduleData([XmlElement("GetScheduleDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetScheduleDataRequest request)
		{
			// Unlike most methods here, the parameter is named request. With bare style, the wire
			// name comes from the XmlElement attribute, so parameter names do not affect clients.
			return m_svc.GetScheduleData(request);
		}
	
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateServerAddressResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateServerAddressResponse UpdateServerAddress([XmlElement("UpdateServerAddressRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateServerAddressRequest aRequest)
		{
			// The new server address is handed to the inner service as is. This endpoint does no
			// checking of the address itself.
			return m_svc.UpdateServerAddress(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("ProcessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public ProcessQuickConfigurationResponse ProcessQuickConfiguration([XmlElement("ProcessQuickConfigurationRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] ProcessQuickConfigurationRequest aRequest)
		{
			// Quick configuration appears as two operations, PreProcessQuickConfiguration and this
			// processing step. This class enforces no order between them, so any required sequence
			// is left to the client or the inner service.
			return m_svc.ProcessQuickConfiguration(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("PreprocessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public PreprocessQuickConfigurationResponse PreProcessQuickConfiguration([XmlElement("PreprocessQuickConfigurationRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] PreprocessQuickConfigurationRequest aRequest)
		{
			// The C# method is spelled PreProcess, but its wire elements use Preprocess. Clients
			// bind to the element names, so renaming the method alone leaves the contract
			// unchanged.
			return m_svc.PreProcessQuickConfiguration(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpgradeResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpgradeResponse Upgrade([XmlElement("UpgradeRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpgradeRequest request)
		{
			// Upgrade follows the same pass-through pattern, with a request parameter named
			// request rather than aRequest.
			return m_svc.Upgrade(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		public void ClearCache([XmlElement("ClearCacheRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] ClearCacheRequest aRequest)
		{
			// This is another operation with no response body. The reply is sent only after the
			// inner ClearCache call finishes.
			m_svc.ClearCache(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetIQDataResponse GetIQData([XmlElement("GetIQDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetIQDataRequest aRequest)
		{
			return m_svc.GetIQData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateIQDataResponse UpdateIQData([XmlElement("UpdateIQDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateIQDataRequest aRequest)
		{
			return m_svc.UpdateIQData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetWallboardDataResponse GetWallboardData([XmlElement("GetWallboardDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetWallboardDataRequest aRequest)
		{
			return m_svc.GetWallboardData(aRequest);
		}
			
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public UpdateWallboardDataResponse UpdateWallboardData([XmlElement("UpdateWallboardDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateWallboardDataRequest aRequest)
		{
			return m_svc.UpdateWallboardData(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("GetSyncStampResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public GetSyncStampResponse GetSyncStamp([XmlElement("GetSyncStampRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetSyncStampRequest aRequest)
		{
			// GetSyncStamp and SetSyncStamp pass the stamp messages through unchanged. This class
			// holds no copy of the stamp between calls.
			return m_svc.GetSyncStamp(aRequest);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("SetSyncStampResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public SetSyncStampResponse SetSyncStamp([XmlElement("SetSyncStampRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] SetSyncStampRequest aRequest)
		{
			return m_svc.SetSyncStamp(aRequest);
		}

		/// <summary>
		/// The response element is named SyncYourSite, not SyncYourSiteResponse as the other
		/// methods use, so clients must expect that exact name. Changing it alters the contract.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("SyncYourSite", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public SyncYourSiteResponse SyncYourSite([XmlElement("SyncYourSiteRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] SyncYourSiteRequest aRequest)
		{
			return m_svc.SyncYourSite(aRequest);
		}

		/// <summary>
		/// The parameter is spelled arequest. As with the other methods, only the XmlElement name
		/// on it matters on the wire.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: XmlElement("DeleteTrackingCleanupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public DeleteTrackingCleanupResponse DeleteTrackingCleanup([XmlElement("DeleteTrackingCleanupRequest", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] DeleteTrackingCleanupRequest arequest) {
			return m_svc.DeleteTrackingCleanup(arequest);
		}
		#endregion
	}

}
