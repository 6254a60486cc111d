/*
 * Hands out the realtime, device-control and data-link clients from one place, choosing by
 * settings read once from the RTStreamSettings configuration section. The static constructor
 * copies benchmark mode, new-stream use and port from that section. If the section is absent, is
 * of another type, or loading throws, the field defaults stay and a failure is logged as a
 * warning. With the new stream on, each getter draws on the object NewRealtimeClient.GetInstance
 * returns.
 */
using System;

using jaltaRen.RTClient;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Practices.EnterpriseLibrary.Configuration;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// Factory class for determining through a central point 
	/// what client will be retrieved as the Realtime client component
    /// </summary>
    public class RealtimeFactory
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so these are the values kept
        /// when configuration cannot be read.
        /// </summary>
        private static bool s_benchmarkEnabled = false;
        private static bool s_useNewStream = true;
        private static int s_realtimePort = 5030;
        
        static RealtimeFactory()
        {
            try
            {
                object section = ConfigurationManager.GetConfiguration("RTStreamSettings");
                RTStreamConfiguration settings = section as RTStreamConfiguration;
                if (settings != null)
                {
                    s_benchmarkEnabled = settings.BenchmarkModeEnabled;
                    s_useNewStream = settings.ConnectUsingNewStream;
                    s_realtimePort = settings.RealtimePort;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "{0} - {1}", "RealtimeFactory::RealtimeFactory", "Unable to load RT configuration " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the new stream is off; unlike the other getters it ignores benchmark
        /// mode.
        /// </summary>
        public static IRealtimeClient GetRealtimeClient()
        {
            IRealtimeClient client = null;

            if (s_useNewStream)
            {
                client = NewRealtimeClient.GetInstance();
            }
            return client;
        }

        public static DeviceCtrlHandler GetDeviceControlClient()
        {
             DeviceCtrlHandler control = null;
             // Benchmark mode is checked first, so it throws even with the new stream on; a
             // handler comes back only with benchmark off and the new stream on.
             if (s_benchmarkEnabled)
             {
                 throw new NotImplementedException("No benchmark mode is currently available for device control");
             }
             else if (s_useNewStream)
             {
                 NewRealtimeClient client = NewRealtimeClient.GetInstance();
                 control = client.DeviceControlClient;
             }
             else
             {
                 throw new NotImplementedException("Old stream is no longer supported");
             }

            return control;
        }

        public static DataLinkHandler GetDataLinkClient()
        {
            DataLinkHandler control = null;
            if (s_benchmarkEnabled)
            {
                throw new NotImplementedException("No benchmark mode is currently available for network monitor");
            }
            else if (s_useNewStream)
            {
                NewRealtimeClient client = NewRealtimeClient.GetInstance();
                control = client.NetworkClient;
            }
            else
            {
                throw new NotImplementedException("Old stream is no longer supported");
            }

            return control;
        }
    }
}
