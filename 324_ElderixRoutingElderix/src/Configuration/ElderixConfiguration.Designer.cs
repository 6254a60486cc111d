using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiAudioLib;

namespace Elderix.Routing.Elderix.Configuration
{
    public static class ElderixConfiguration
    {
        public static string MiTAIProxyServerIP
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.MitaiProxyServerIP;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return "127.0.0.1";
                }
            }
        }

        public static int MitaiProxyServerPort
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.MitaiProxyServerPort;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 5026;
                }
            }
        }

        public static string ExtensionType
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.ExtensionType;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return "Inbound";
                }
            }
        }

        public static int MinimumThreadsPool
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.MinimumThreadsPool;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 240;
                }
            }
        }

        public static bool EnableFastShutdown
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.EnableFastShutdown;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return false;
                }
            }
        }


        public static int CallReceivedEventTimerDelay
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.CallReceivedEventTimerDelay;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 1000;
                }
            }
        }

        public static int PlaybackCompleteEventTimerDelay
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.PlaybackCompleteEventTimerDelay;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Disable the Elderix auditor. Default is false.
        /// </summary>
        public static bool DisableElderixAuditor
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.DisableElderixAuditor;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return false;
                }
            }
        }

        public static bool OutboundTerminateWorkflowOnIDLE
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.OutboundTerminateWorkflowOnIDLE;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return true;
                }
            }
        }

        public static int SpeechRecognitionTimeout
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Common.Properties.Settings.Default.SpeechRecognitionTimeout;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 15000;
                }
            }
        }

        public static int MrcpClientSipPort
        {
            get
            {
                try
                {
                    return global::Elderix.Routing.Elderix.Properties.Settings.Default.MrcpClientSipPort;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 5090;
                }
            }
        }

        public static List<string> OnPlayIgnoreMitaiEvents
        {
            get
            {               
                var res = new List<string>();
                try
                {
                    var csList = Properties.Settings.Default.OnPlayIgnoreMitaiEvents.Cast<string>().ToList();
                    if (csList.Count > 0)
                    {
                        foreach (var item in csList)
                        {
                            res.Add(item.Trim());
                        }
                    }
                    return res;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return res;
                }
            }
        }

        public static PF_MiAUDIO_LOGGING_LEVEL MiAUDIOLoggingLevel
        {
            get
            {
                var level = PF_MiAUDIO_LOGGING_LEVEL.VERBOSE;
                try
                {
                    switch (Properties.Settings.Default.MiAUDIOLoggingLevel)
                    {
                        case 0:
                            level = PF_MiAUDIO_LOGGING_LEVEL.LOW;
                            break;
                        case 1:
                            level = PF_MiAUDIO_LOGGING_LEVEL.MEDIUM;
                            break;
                        case 2:
                            level = PF_MiAUDIO_LOGGING_LEVEL.VERBOSE;
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
                return level;
            }
        }


        public static int MiTAIEventQueueThreadCount
        {
            get
            {
                try
                {
                    var value = Properties.Settings.Default.MitaiEventQueueThreadCount;
                    if (value < 1 || value > 10)
                    {
                        Logger.Log(Level.WARNING, "Invalid [{0}] setting for MitaiEventQueueThreadCount. Use [6] instead.", value);
                        value = 6;
                    }
                    return value;
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    return 6;
                }
            }
        }
    }
}
