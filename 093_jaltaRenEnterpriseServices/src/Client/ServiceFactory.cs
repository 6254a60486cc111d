using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Client.Configuration;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.EnterpriseServices.Client.Reporting;

namespace jaltaRen.EnterpriseServices.Client
{
    /// <summary>
    /// This class provides a container for all services found in the EnterpriseServices.Client assembly.
    /// </summary>
    public class ServiceFactory
    {
        /// <summary>
        /// Each property hands back the target factory's own shared instance, so repeated reads
        /// return the same object and nothing is created here beyond that instance.
        /// </summary>
        public static jaltaRen.EnterpriseServices.Client.CallRecording.CallRecordingServiceFactory CallRecording
        {
            get { return jaltaRen.EnterpriseServices.Client.CallRecording.CallRecordingServiceFactory.Instance; }
        }

        /// <summary>
        /// Gets a factory for all communications services.
        /// </summary>
        public static CommunicationsServiceFactory Communications
        {
            get { return CommunicationsServiceFactory.Instance; }
        }

        /// <summary>
        /// Gets a factory for all configuration services.
        /// </summary>
        public static ConfigurationServiceFactory Configuration
        {
            get { return ConfigurationServiceFactory.Instance; }
        }

        /// <summary>
        /// Gets a factory for all management services.
        /// </summary>
        public static ManagementServiceFactory Management
        {
            get { return ManagementServiceFactory.Instance; }
        }

        /// <summary>
        /// Gets a factory for all reporting services.
        /// </summary>
        public static ReportingServiceFactory Reporting
        {
            // The first read builds the reporting singleton under its lock.
            get { return ReportingServiceFactory.Instance; }
        }
    }
}
