/*
 * Entry point that sets the process-wide allowed TLS versions and then hands one Service1 instance
 * to the Windows service control manager.
 */
namespace MitaiProxyService
{
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.ServiceProcess;

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            // Set before the service starts so any later outbound connection can negotiate
            // anything from TLS 1.0 to TLS 1.3.
            ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11
                    | SecurityProtocolType.Tls12
                    | SecurityProtocolType.Tls13;

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new Service1()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
