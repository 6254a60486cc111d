// Build glue, written: the watchdog contract (219) has no host in the tree, and 272's MiTAI call
// control and 154's SIP broadcaster call 372's WatchDogClient. This host publishes 219's
// WDRemoteServer where the client dials it (tcp://localhost:57890/WDRemoteServer.rem) until it is
// stopped.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

namespace jaltaRen.WatchDog
{
    static class Program
    {
        static void Main(string[] args)
        {
            Logger.Detailed.AddLoggerMedium(new ConsoleLogger());
            Logger.Detailed.LoggingLevel = Level.Info;

            var properties = new Hashtable { { "port", WDConfig.WD_DEFAULT_PORT }, { "bindTo", "127.0.0.1" } };
            ChannelServices.RegisterChannel(new TcpChannel(properties, null, null), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(WDRemoteServer), "WDRemoteServer.rem", WellKnownObjectMode.Singleton);

            Logger.Log(Level.Info, "WatchDog listening on tcp://localhost:{0}/WDRemoteServer.rem", WDConfig.WD_DEFAULT_PORT);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
