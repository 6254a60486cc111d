/*
 * Exposes the reporting data operations as an ASMX SOAP service by forwarding every web method,
 * with its request untouched, to an IDataService built by ServiceFactory.Reporting. The class adds
 * no validation, logging or exception handling, so whatever the backing service returns or throws
 * reaches the caller as is. The operations come in start, check and cancel groups for summarizing
 * and for ACD and SMDR inspector searches, acquire and update pairs for their work items, and
 * single calls for raw data files, available medias, compression and file conversion.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.EnterpriseServices.Reporting.Data;
using jaltaRen.EnterpriseServices.Client;

namespace jaltaRen.EnterpriseServices.Reporting.Data
{
    /// <summary>
    /// The service and its binding share this namespace, while every request and response element
    /// uses the separate messages namespace below; changing either alters the WSDL and the XML that
    /// existing SOAP clients send and expect. The Policy attribute has WSE 3 apply the policy named
    /// pfSecurity to this service's messages.
    /// </summary>
    [WebService( Namespace = "http://www.jaltaren.com/es/2005/07/reporting/" )]
    [WebServiceBinding( Name = "DataService", 
        Namespace = "http://www.jaltaren.com/es/2005/07/reporting/" )]
    [Policy("pfSecurity")]
    public class DataWebService : WebService, IDataService
    {
        /// <summary>
        /// Backing implementation that every web method forwards to; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        private IDataService m_DataService;

        /// <summary>
        /// ASP.NET creates a new instance for each call to an ASMX service, so the factory is asked
        /// for a data service on every request rather than once for the application.
        /// </summary>
        public DataWebService()
        {
            m_DataService = ServiceFactory.Reporting.CreateDataService();
        }

        /// <summary>
        /// With the Bare parameter style the StartSummarizeRequest element is itself the SOAP body
        /// content instead of being wrapped in an element named after the method; every method
        /// below is declared the same way.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("StartSummarizeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public StartSummarizeResponse StartSummarize(
            [XmlElement("StartSummarizeRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            StartSummarizeRequest request)
        {
            return m_DataService.StartSummarize(request);
        }
        /// <summary>
        /// Starts an ACD inspector search by handing the request to the backing service; a null
        /// request is passed on unchanged, since nothing here checks it.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StartACDInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public StartACDInspectorSearchResponse StartACDInspectorSearch(
            [XmlElement("StartACDInspectorSearchRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            StartACDInspectorSearchRequest request)
        {
            return m_DataService.StartACDInspectorSearch(request);
        }
        /// <summary>
        /// SMDR counterpart of the ACD search start above, forwarded the same way under its own
        /// request and response element names.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StartSMDRInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(
            [XmlElement("StartSMDRInspectorSearchRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            StartSMDRInspectorSearchRequest request)
        {
            return m_DataService.StartSMDRInspectorSearch(request);
        }

        /// <summary>
        /// Forwards a request for raw data files; an exception from the backing service is not
        /// caught here, and ASP.NET returns it to the client as a SOAP fault.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRawDataFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetRawDataFilesResponse GetRawDataFiles(
            [XmlElement("GetRawDataFilesRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            GetRawDataFilesRequest request)
        {
            return m_DataService.GetRawDataFiles(request);
        }


        /// <summary>
        /// Status query for summarizing, passed straight through; this class holds no state besides
        /// the backing service, so any tracking of started jobs lives there.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CheckSummarizeStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CheckSummarizeStatusResponse CheckSummarizeStatus(
            [XmlElement("CheckSummarizeStatusRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CheckSummarizeStatusRequest request)
        {
            return m_DataService.CheckSummarizeStatus(request);
        }

        /// <summary>
        /// Status query for an ACD inspector search, returned exactly as the backing service
        /// produces it.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CheckACDInspectorSearchStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(
            [XmlElement("CheckACDInspectorSearchStatusRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CheckACDInspectorSearchStatusRequest request)
        {
            return m_DataService.CheckACDInspectorSearchStatus(request);
        }

        /// <summary>
        /// Status query for an SMDR inspector search, forwarded the same way as the ACD query
        /// above.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CheckSMDRInspectorSearchStatusResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(
            [XmlElement("CheckSMDRInspectorSearchStatusRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CheckSMDRInspectorSearchStatusRequest request)
        {
            return m_DataService.CheckSMDRInspectorSearchStatus(request);
        }

        /// <summary>
        /// Cancellation for summarizing, forwarded without checks; whether the job exists or has
        /// already finished is left to the backing service.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelSummarizeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CancelSummarizeResponse CancelSummarize(
            [XmlElement("CancelSummarizeRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CancelSummarizeRequest request)
        {
            return m_DataService.CancelSummarize(request);
        }

        /// <summary>
        /// Cancellation for an ACD inspector search, forwarded without checks.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelACDInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CancelACDInspectorSearchResponse CancelACDInspectorSearch(
            [XmlElement("CancelACDInspectorSearchRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CancelACDInspectorSearchRequest request)
        {
            return m_DataService.CancelACDInspectorSearch(request);
        }

        /// <summary>
        /// Cancellation for an SMDR inspector search, forwarded without checks.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelSMDRInspectorSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(
            [XmlElement("CancelSMDRInspectorSearchRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CancelSMDRInspectorSearchRequest request)
        {
            return m_DataService.CancelSMDRInspectorSearch(request);
        }

        /// <summary>
        /// Work item calls come in acquire and update pairs for each job kind; this layer forwards
        /// each call on its own and does not enforce that order.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AcquireSummarizeWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(
            [XmlElement("AcquireSummarizeWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            AcquireSummarizeWorkItemRequest request)
        {
            return m_DataService.AcquireSummarizeWorkItem(request);
        }

        /// <summary>
        /// Update paired with the summarize acquire above, forwarded without checking that an item
        /// was acquired first.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateSummarizeWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(
            [XmlElement("UpdateSummarizeWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            UpdateSummarizeWorkItemRequest request)
        {
            return m_DataService.UpdateSummarizeWorkItem(request);
        }

        /// <summary>
        /// Acquire call for ACD inspector search work items, forwarded unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AcquireACDInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(
            [XmlElement("AcquireACDInspectorSearchWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            AcquireACDInspectorSearchWorkItemRequest request)
        {
            return m_DataService.AcquireACDInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Update paired with the ACD acquire above, forwarded unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateACDInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(
            [XmlElement("UpdateACDInspectorSearchWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            UpdateACDInspectorSearchWorkItemRequest request)
        {
            return m_DataService.UpdateACDInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Acquire call for SMDR inspector search work items, forwarded unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AcquireSMDRInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(
            [XmlElement("AcquireSMDRInspectorSearchWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            AcquireSMDRInspectorSearchWorkItemRequest request)
        {
            return m_DataService.AcquireSMDRInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Update paired with the SMDR acquire above, forwarded unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateSMDRInspectorSearchWorkItemResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(
            [XmlElement("UpdateSMDRInspectorSearchWorkItemRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            UpdateSMDRInspectorSearchWorkItemRequest request)
        {
            return m_DataService.UpdateSMDRInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Forwards the query for available summarize medias and returns the backing service's
        /// answer as is.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAvailableSummarizeMediasResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(
            [XmlElement("GetAvailableSummarizeMediasRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            GetAvailableSummarizeMediasRequest request)
        {
            return m_DataService.GetAvailableSummarizeMedias(request);
        }

        /// <summary>
        /// Forwards a request to compress data files to the backing service.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CompressDataFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public CompressDataFilesResponse CompressDataFiles(
            [XmlElement("CompressDataFilesRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            CompressDataFilesRequest request)
        {
            return m_DataService.CompressDataFiles(request);
        }

        /// <summary>
        /// Forwards a file conversion request to the backing service; like every method here it
        /// adds no handling of its own.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ProcessFileConversionResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public ProcessFileConversionResponse ProcessFileConversion(
            [XmlElement("ProcessFileConversionRequest",
            Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
            ProcessFileConversionRequest request)
        {
            return m_DataService.ProcessFileConversion(request);
        }
    }
}
