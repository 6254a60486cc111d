using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting
{
    /// <summary>
    /// Client \Server proxy for the data service.
    /// </summary>
    public class DataService:ServiceProxyBase<IDataService>, IDataService
    {

        /// <summary>
        /// Computed once for all proxies; it names the server side DataService type that ServerType
        /// reports.
        /// </summary>
        private static readonly string serviceName
            = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Reporting.Data.DataService>(false);

        #region Constructors

        /// <summary>
        /// Constructor using defaults for the current process
        /// </summary>
        public DataService():this(ProxyHelper.GetCurrentTransport())
        {
        }

        /// <summary>
        /// Constructor that allows you to specify the transport being used
        /// </summary>
        /// <param name="transport"></param>
        public DataService(ProxyTransport transport): base(transport)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the server type of this proxy.
        /// </summary>
        protected override string ServerType
        {
            // The base proxy reads this to know which server type it is talking to.
            get { return serviceName; }
        }

        #endregion

        #region Work methods

        /// <summary>
        /// Gets a client server instance of the StartSummarize service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StartSummarizeResponse StartSummarize(StartSummarizeRequest request)
        {
            // All members except CompressDataFiles pass straight through to the channel, with no
            // retry; errors reach the caller.
            return InnerChannel.StartSummarize(request);
        }

        /// <summary>
        /// Gets a client server instance of the StartACDInspectorSearch service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StartACDInspectorSearchResponse StartACDInspectorSearch(StartACDInspectorSearchRequest request)
        {
            return InnerChannel.StartACDInspectorSearch(request);
        }

        /// <summary>
        /// Gets a client server instance of the StartSMDRInspectorSearch service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(StartSMDRInspectorSearchRequest request)
        {
            return InnerChannel.StartSMDRInspectorSearch(request);
        }

        /// <summary>
        /// Gets a client server instance of the GetRawDataFiles service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetRawDataFilesResponse GetRawDataFiles(GetRawDataFilesRequest request)
        {
            return InnerChannel.GetRawDataFiles(request);
        }

        /// <summary>
        /// Gets a client server instance of the CheckSummarizeStatus service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CheckSummarizeStatusResponse CheckSummarizeStatus(CheckSummarizeStatusRequest request)
        {
            return InnerChannel.CheckSummarizeStatus(request);
        }

        /// <summary>
        /// Gets a client server instance of the CheckACDInspectorSearchStatus service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(CheckACDInspectorSearchStatusRequest request)
        {
            return InnerChannel.CheckACDInspectorSearchStatus(request);
        }

        /// <summary>
        /// Gets a client server instance of the CheckSMDRInspectorSearchStatus service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(CheckSMDRInspectorSearchStatusRequest request)
        {
            return InnerChannel.CheckSMDRInspectorSearchStatus(request);
        }

        /// <summary>
        /// Gets a client server instance of the CancelSummarize service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CancelSummarizeResponse CancelSummarize(CancelSummarizeRequest request)
        {
            return InnerChannel.CancelSummarize(request);
        }

        /// <summary>
        /// Gets a client server instance of the CancelACDInspectorSearch service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CancelACDInspectorSearchResponse CancelACDInspectorSearch(CancelACDInspectorSearchRequest request)
        {
            return InnerChannel.CancelACDInspectorSearch(request);
        }

        /// <summary>
        /// Gets a client server instance of the CancelSMDRInspectorSearch service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(CancelSMDRInspectorSearchRequest request)
        {
            return InnerChannel.CancelSMDRInspectorSearch(request);
        }

        /// <summary>
        /// Gets a client server instance of the AcquireSummarizeWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(AcquireSummarizeWorkItemRequest request)
        {
            return InnerChannel.AcquireSummarizeWorkItem(request);
        }

        /// <summary>
        /// Gets a client server instance of the UpdateSummarizeWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(UpdateSummarizeWorkItemRequest request)
        {
            return InnerChannel.UpdateSummarizeWorkItem(request);
        }

        /// <summary>
        /// Gets a client server instance of the AcquireACDInspectorSearchWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(AcquireACDInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.AcquireACDInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Gets a client server instance of the UpdateACDInspectorSearchWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(UpdateACDInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.UpdateACDInspectorSearchWorkItem(request);
        }
        /// <summary>
        /// Gets a client server instance of the AcquireSMDRInspectorSearchWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(AcquireSMDRInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.AcquireSMDRInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Gets a client server instance of the UpdateSMDRInspectorSearchWorkItem service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(UpdateSMDRInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.UpdateSMDRInspectorSearchWorkItem(request);
        }

        /// <summary>
        /// Gets a client server instance of the GetMediasForInspectors service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAvailableSummarizeMediasResponse GetMediasForInspectors(GetAvailableSummarizeMediasRequest request)
        {
            // Takes and returns the same message types as GetAvailableSummarizeMedias but calls a
            // different channel operation.
            return InnerChannel.GetMediasForInspectors(request);
        }

        /// <summary>
        /// Gets a client server instance of the GetAvailableSummarizeMedias service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(GetAvailableSummarizeMediasRequest request)
        {
            return InnerChannel.GetAvailableSummarizeMedias(request);
        }

        /// <summary>
        /// Gets a client server instance of the CompressDataFiles service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CompressDataFilesResponse CompressDataFiles(CompressDataFilesRequest request)
        {
            // The only call wrapped in CallInnerChannelWithRetry; the request is captured by the
            // lambda, so each retry sends the same request object.
            return CallInnerChannelWithRetry(
                () => InnerChannel.CompressDataFiles(request));
        }

        /// <summary>
        /// Gets a client server instance of the FileConversion service.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ProcessFileConversionResponse ProcessFileConversion(ProcessFileConversionRequest request)
        {
            return InnerChannel.ProcessFileConversion(request);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Configures the proxy. Must set the inner channel
        /// </summary>
        protected override void ConfigureProxy()
        {
            // The base setup runs first; for Webservice the channel it created is then replaced.
            base.ConfigureProxy();

            // Set the inner channel based on the current transport.
            if (this.Transport==ProxyTransport.Webservice)
            {
                // Webservice uses its own web proxy class, configured by ProxyHelper before being
                // assigned as the inner channel.
                DataServiceWebProxy innerChannel = new DataServiceWebProxy();
                ProxyHelper.ConfigureProxy(innerChannel);
                m_innerChannel = innerChannel;
            }
        }

        
        #endregion
    }

}
