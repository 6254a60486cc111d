/*
 * Client-side proxy for the reporting data service: each interface method hands its request to the
 * InnerChannel supplied by ServiceProxyBase and returns that reply unchanged. The transport is
 * fixed when an instance is built, and the parameterless constructor takes the process-wide value
 * cached by ProxyHelper.GetCurrentTransport. The ConfigureProxy override swaps in a web service
 * proxy when that transport is Webservice. CompressDataFiles is the only call here that goes
 * through the base retry helper; every other method calls the channel once.
 */
namespace jaltaRen.EnterpriseServices.Client.Reporting.Data
{
	using jaltaRen.EnterpriseServices.Client.Reporting;

	public class DataService : ServiceProxyBase<jaltaRen.EnterpriseServices.Reporting.Data.IDataService>, jaltaRen.EnterpriseServices.Reporting.Data.IDataService
    {

        /// <summary>
        /// Returned through ServerType; it is a namespace-qualified type name followed by an
        /// assembly name, the form that Type.GetType accepts.
        /// </summary>
        private readonly string serviceName = "jaltaRen.EnterpriseServices.Reporting.Data.DataService, jaltaRen.EnterpriseServices";

        /// <summary>
        /// GetCurrentTransport reads the "ProxyTransport" app setting, falls back to the registry
        /// only when there are no app settings at all, and defaults to WCFTcp. It caches the result
        /// under a lock, so a later SetProxyTransport or ResetProxyTransport changes only instances
        /// created afterwards.
        /// </summary>
        public DataService()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }

        /// <summary>
        /// Use this overload to pick the transport per instance, for example the value from
        /// ProxyHelper.GetProxyTransportFromCurrentProxyMode, which gives WCFNamedPipe in Client
        /// mode and WCFTcp (or the configured transport) in Proxy mode.
        /// </summary>
        public DataService(ProxyTransport transport)
            : base(transport)
        {
        }

        /// <summary>
        /// The base class reads this override to learn which server type this proxy represents.
        /// </summary>
        protected override string ServerType { get { return serviceName; } }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse StartSummarize(jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest request)
        {
            // Plain forwarding with no retry, so any channel or service exception reaches the
            // caller directly; the methods below follow the same pattern.
            return InnerChannel.StartSummarize(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse StartACDInspectorSearch(jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest request)
        {
            return InnerChannel.StartACDInspectorSearch(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(jaltaRen.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest request)
        {
            return InnerChannel.StartSMDRInspectorSearch(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse GetRawDataFiles(jaltaRen.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest request)
        {
            return InnerChannel.GetRawDataFiles(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse CheckSummarizeStatus(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest request)
        {
            return InnerChannel.CheckSummarizeStatus(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest request)
        {
            return InnerChannel.CheckACDInspectorSearchStatus(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest request)
        {
            return InnerChannel.CheckSMDRInspectorSearchStatus(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse CancelSummarize(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest request)
        {
            return InnerChannel.CancelSummarize(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse CancelACDInspectorSearch(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest request)
        {
            return InnerChannel.CancelACDInspectorSearch(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest request)
        {
            return InnerChannel.CancelSMDRInspectorSearch(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest request)
        {
            return InnerChannel.AcquireSummarizeWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest request)
        {
            return InnerChannel.UpdateSummarizeWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.AcquireACDInspectorSearchWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.UpdateACDInspectorSearchWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.AcquireSMDRInspectorSearchWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(jaltaRen.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest request)
        {
            return InnerChannel.UpdateSMDRInspectorSearchWorkItem(request);
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(jaltaRen.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest request)
        {
            return InnerChannel.GetAvailableSummarizeMedias(request);
        }

        /// <summary>
        /// This function compresses data files (Call Detail or Agent State) in the request (based on what is in request)
        /// and returns the compressed data files.
        /// </summary>
        /// <param name="request">The request that contains what to compress. This is an array of data files
        /// and the start and end time that we are looking at.</param>
        /// <returns>Returns the CompressDataFileResponse object with the compressed promoted data files.</returns>
        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse CompressDataFiles(jaltaRen.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest request)
        {
            // The call is wrapped in a lambda so CallInnerChannelWithRetry can invoke it more than
            // once. The closure captures the same request object, so each attempt sends identical
            // input.
            return this.CallInnerChannelWithRetry<jaltaRen.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse>(() => {
                return InnerChannel.CompressDataFiles(request);
            });
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse ProcessFileConversion(jaltaRen.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionRequest request)
        {
            return InnerChannel.ProcessFileConversion(request);
        }

        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();
            // This check runs after base.ConfigureProxy, so for Webservice the web proxy replaces
            // whatever the base placed in m_innerChannel; other transports keep the base channel.
            if (Transport == ProxyTransport.Webservice)
            {
                var proxy = new jaltaRen.EnterpriseServices.Client.Reporting.Proxies.DataServiceWebProxy();
                ProxyHelper.ConfigureProxy(proxy);
                m_innerChannel = proxy;
            }

        }

    }
}
