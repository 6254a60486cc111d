/*
 * Hosts MiAudioService either as a console app in interactive sessions or under the service
 * control manager otherwise.
 */
using MiAudioEmulationService;
using System;
using System.Configuration.Install;
using System.ServiceProcess;

namespace MiAudioEmulationService
{
    static class Program
    {
        static void Main()
        {
            // Enables TLS 1.0 through 1.3 for the whole process before the service starts, so any
            // connection it opens can negotiate one of them.
            System.Net.ServicePointManager.SecurityProtocol = 
                System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 |
                System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;

            MiAudioService service = new MiAudioService();

            if (Environment.UserInteractive)
            {
                Console.WriteLine("Starting MiAUDIO Emulation Service as a Console App");

                service.StartAsConsole();

                //Service now running
                Console.WriteLine("Service started. Press any key to exit");
                // Blocks until a line is entered, and the service keeps running until then.
                Console.ReadLine();
                service.StopAsConsole();
            }
            else
            {
                ServiceBase.Run(service);
            }
        }
    }
}
