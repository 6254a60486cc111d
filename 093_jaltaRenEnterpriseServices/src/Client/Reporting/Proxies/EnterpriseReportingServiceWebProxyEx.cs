using jaltaRen.EnterpriseServices.Client.Reporting;

namespace jaltaRen.EnterpriseServices.Client.Reporting.Proxies
{
    /// <summary>
    /// Proxy class that derives from EnterpriseReportingServiceWebProxy.
    /// </summary>
    public class EnterpriseReportingServiceWebProxyEx : EnterpriseReportingServiceWebProxy, jaltaRen.EnterpriseServices.Reporting.IEnterpriseReportingService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseReportingServiceWebProxyEx"/> class.
        /// </summary>
        public EnterpriseReportingServiceWebProxyEx()
        {
        }
    }
}
