/*
 * Enables TLS 1.0 through 1.3 for outgoing connections for the whole process. It then hands the
 * single service instance to ServiceBase.Run, which blocks until the service control manager stops
 * it.
 */
using System.Net;
using System.ServiceProcess;

namespace PBXSimulatorService
{
    internal static class Program
    {
        #region Main
        /// <summary> 
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new PBXSimulatorService()
			};
            ServiceBase.Run(ServicesToRun);
        }
        #endregion
    }
}
