/*
 * Offers one static entry point to the per-area service factories; each property hands back that
 * factory's shared Instance, so callers write ServiceFactory.Communications and so on.
 */
using System.ServiceModel;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client.CallRecording;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    public class ServiceFactory
    {
        /// <summary>
        /// Each getter reads Instance on every access and holds no state of its own.
        /// </summary>
        public static CommunicationsServiceFactory Communications { get { return CommunicationsServiceFactory.Instance; } }
        public static ConfigurationServiceFactory Configuration { get { return ConfigurationServiceFactory.Instance; } }
        public static ManagementServiceFactory Management { get { return ManagementServiceFactory.Instance; } }
        public static ReportingServiceFactory Reporting { get { return ReportingServiceFactory.Instance; } }
        public static MediaRecordingServiceFactory MediaRecording { get { return MediaRecordingServiceFactory.Instance; } }
    }
}
