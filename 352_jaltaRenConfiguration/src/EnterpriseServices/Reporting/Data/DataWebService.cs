/*
 * Exposes the reporting data operations as an ASMX SOAP service by forwarding each call,
 * unchanged, to an IDataService implementation obtained from the client service factory. The
 * constructor creates that inner service and stores it in one field, and every web method reads
 * that field. No method inspects or alters a request or response; the class only adds SOAP and XML
 * shape. Because the class also implements IDataService, it offers the same contract as the inner
 * service it wraps. The operations cover summarizing and the ACD and SMDR inspector searches
 * (start, status check, cancel, acquire and update of work items), plus media lookup, raw data
 * files, compression and file conversion.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data
{
	#region DataWebService Class

	/// <summary>
	/// The binding and the service share one namespace, separate from the messages namespace used
	/// on every parameter and return value. The WSE 3.0 Policy attribute applies the policy named
	/// pfSecurity to this service's messages.
	/// </summary>
	[WebServiceBinding (Name = "DataService", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/"),
	WebService (Namespace = "http://www.jaltaren.com/es/2005/07/reporting/"),
	Microsoft.Web.Services3.Policy ("pfSecurity")]
	public class DataWebService : System.Web.Services.WebService, IDataService
	{
		/// <summary>
		/// The inner implementation that every web method delegates to. It is assigned only in the
		/// constructor, so if the factory returns null, each web method throws a
		/// NullReferenceException.
		/// </summary>
		private IDataService m_DataService;

		public DataWebService()
		{
            // ASP.NET creates a new ASMX service instance for each request, so this factory call
            // runs once per incoming call, not once per application.
            m_DataService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateDataService();
		}

		/// <summary>
		/// With Bare parameter style, the request element is the whole SOAP body instead of being
		/// wrapped in an element named after the method. The XmlElement names on the parameter and
		/// return value therefore fix the wire element names, and renaming them breaks existing
		/// clients. The same attribute pattern repeats on each method below.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("StartSummarizeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public StartSummarizeResponse StartSummarize([XmlElement("StartSummarizeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] StartSummarizeRequest request)
		{
			// There is no try/catch, so any exception from the inner service propagates, and
			// ASP.NET returns it to the caller as a SOAP fault.
			return m_DataService.StartSummarize(request);
		}

		/// <summary>
		/// Same pass-through shape as StartSummarize. Only the message types and their element
		/// names differ.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("StartACDInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public StartACDInspectorSearchResponse StartACDInspectorSearch([XmlElement("StartACDInspectorSearchRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] StartACDInspectorSearchRequest request)
		{
			return m_DataService.StartACDInspectorSearch(request);
		}

		/// <summary>
		/// Forwards the SMDR start request as received. The response object from the inner service
		/// is serialized under the StartSMDRInspectorSearchResponse element.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("StartSMDRInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public StartSMDRInspectorSearchResponse StartSMDRInspectorSearch([XmlElement("StartSMDRInspectorSearchRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] StartSMDRInspectorSearchRequest request)
		{
			return m_DataService.StartSMDRInspectorSearch(request);
		}

        /// <summary>
        /// The request and response element names match the message type names, as in every method
        /// here except GetMediasForInspectors.
        /// </summary>
        [WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRawDataFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetRawDataFilesResponse GetRawDataFiles([XmlElement("GetRawDataFilesRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetRawDataFilesRequest request)
        {
            return m_DataService.GetRawDataFiles(request);
        }

        /// <summary>
        /// Status checks reach the inner service directly with no caching in this layer, so each
        /// poll costs a full call.
        /// </summary>
        [WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CheckSummarizeStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CheckSummarizeStatusResponse CheckSummarizeStatus([XmlElement("CheckSummarizeStatusRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CheckSummarizeStatusRequest request)
		{
			return m_DataService.CheckSummarizeStatus(request);
		}

		/// <summary>
		/// Delegates the ACD status check. Whatever the inner service returns, including null, is
		/// serialized as the response.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CheckACDInspectorSearchStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus([XmlElement("CheckACDInspectorSearchStatusRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CheckACDInspectorSearchStatusRequest request)
		{
			return m_DataService.CheckACDInspectorSearchStatus(request);
		}

		/// <summary>
		/// Delegates the SMDR status check in the same way as the summarize and ACD checks above.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CheckSMDRInspectorSearchStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus([XmlElement("CheckSMDRInspectorSearchStatusRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CheckSMDRInspectorSearchStatusRequest request)
		{
			return m_DataService.CheckSMDRInspectorSearchStatus(request);
		}

		/// <summary>
		/// Cancellation is forwarded as is. Any handling of an already finished or unknown job
		/// happens in the inner service, not here.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CancelSummarizeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CancelSummarizeResponse CancelSummarize([XmlElement("CancelSummarizeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CancelSummarizeRequest request)
		{
			return m_DataService.CancelSummarize(request);
		}

		/// <summary>
		/// Passes the ACD cancel request straight through to the inner service.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CancelACDInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CancelACDInspectorSearchResponse CancelACDInspectorSearch([XmlElement("CancelACDInspectorSearchRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CancelACDInspectorSearchRequest request)
		{
			return m_DataService.CancelACDInspectorSearch(request);
		}

		/// <summary>
		/// Passes the SMDR cancel request straight through to the inner service.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CancelSMDRInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch([XmlElement("CancelSMDRInspectorSearchRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CancelSMDRInspectorSearchRequest request)
		{
			return m_DataService.CancelSMDRInspectorSearch(request);
		}

		/// <summary>
		/// Work item acquisition goes through the same web endpoint as the client-facing start,
		/// status and cancel calls. This layer does not separate the two kinds of caller.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("AcquireSummarizeWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem([XmlElement("AcquireSummarizeWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] AcquireSummarizeWorkItemRequest request)
		{
			return m_DataService.AcquireSummarizeWorkItem(request);
		}

		/// <summary>
		/// The update call is forwarded without checking that the caller acquired the work item
		/// first. Any such rule would have to live in the inner service.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateSummarizeWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem([XmlElement("UpdateSummarizeWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] UpdateSummarizeWorkItemRequest request)
		{
			return m_DataService.UpdateSummarizeWorkItem(request);
		}

		/// <summary>
		/// Acquire for ACD inspector search work items, with the same delegation as
		/// AcquireSummarizeWorkItem.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("AcquireACDInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem([XmlElement("AcquireACDInspectorSearchWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] AcquireACDInspectorSearchWorkItemRequest request)
		{
			return m_DataService.AcquireACDInspectorSearchWorkItem(request);
		}

		/// <summary>
		/// Update for ACD inspector search work items. The request is passed on unchanged.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateACDInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem([XmlElement("UpdateACDInspectorSearchWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] UpdateACDInspectorSearchWorkItemRequest request)
		{
			return m_DataService.UpdateACDInspectorSearchWorkItem(request);
		}

		/// <summary>
		/// Acquire for SMDR inspector search work items, delegated directly.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("AcquireSMDRInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem([XmlElement("AcquireSMDRInspectorSearchWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] AcquireSMDRInspectorSearchWorkItemRequest request)
		{
			return m_DataService.AcquireSMDRInspectorSearchWorkItem(request);
		}

		/// <summary>
		/// Update for SMDR inspector search work items, delegated directly.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateSMDRInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem([XmlElement("UpdateSMDRInspectorSearchWorkItemRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] UpdateSMDRInspectorSearchWorkItemRequest request)
		{
			return m_DataService.UpdateSMDRInspectorSearchWorkItem(request);
		}

		/// <summary>
		/// Returns whatever media list the inner service produces. An empty list passes through the
		/// same way as a full one.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("GetAvailableSummarizeMediasResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias([XmlElement("GetAvailableSummarizeMediasRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetAvailableSummarizeMediasRequest request)
		{
			return m_DataService.GetAvailableSummarizeMedias(request);
		}

		/// <summary>
		/// Uses the same request and response types and the same XmlElement names as
		/// GetAvailableSummarizeMedias. Only the inner method called differs, so changing these
		/// message types affects both operations.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("GetAvailableSummarizeMediasResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public GetAvailableSummarizeMediasResponse GetMediasForInspectors([XmlElement("GetAvailableSummarizeMediasRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetAvailableSummarizeMediasRequest request)
		{
			return m_DataService.GetMediasForInspectors(request);
		}

		/// <summary>
		/// Compression is requested through the inner service. This layer does not touch any files
		/// itself.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("CompressDataFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public CompressDataFilesResponse CompressDataFiles([XmlElement("CompressDataFilesRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] CompressDataFilesRequest request)
		{
			return m_DataService.CompressDataFiles(request);
		}

		/// <summary>
		/// File conversion is delegated synchronously, so the HTTP request stays open until the
		/// inner call returns.
		/// </summary>
		[WebMethod, System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("ProcessFileConversionResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
		public ProcessFileConversionResponse ProcessFileConversion([XmlElement("ProcessFileConversionRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] ProcessFileConversionRequest request)
		{
			// Forwarding the request as received keeps this class free of conversion logic. Any
			// change to conversion behavior belongs in the IDataService implementation.
			return m_DataService.ProcessFileConversion(request);
		}
	}

	#endregion
}
