/*
 * Joins the reporting web proxy with the IEnterpriseReportingService contract so it can be used
 * wherever that interface is expected; it adds no members.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting
{
    using jaltaRen.Configuration.EnterpriseServices.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Types;

    public class EnterpriseReportingServiceWebProxyEx : EnterpriseReportingServiceWebProxy,
        jaltaRen.Configuration.EnterpriseServices.Reporting.IEnterpriseReportingService
    {
    }
}
