/*
 * Reads two gateway settings from the application's settings store and falls back to a default
 * when a read throws, logging the error instead: an empty or partial event list, or true for
 * ending the workflow on hang-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Freeswitch
{
    public static class ElderixCallControlGatewayConfig
    {
        public static List<string> NixEventList
        {
            get
            {
                // Created before the try so the catch can still return it, holding either nothing
                // or the entries trimmed before the failure.
                List<string> eventList = new List<string>();
                try
                {
                    List<string> evnt_Names = Elderix.PlatformGateway.Properties.Settings.Default.NIX_EVENT_LIST.Cast<string>().ToList();
                    if (evnt_Names.Count > 0)
                    {
                        foreach (string eventName in evnt_Names)
                        {
                            eventList.Add(eventName.Trim());
                        }
                    }
                    return eventList;
                }
                catch (Exception exp)
                {
                    Logger.Log(exp);
                    return eventList;
                }
            }
        }

        public static bool TerminateWorkflowOnUserHangUp
        {
            get
            {
                // Defaults to true, and this default is what is returned when reading the setting
                // throws.
                bool value = true;
                try
                {
                    value = Elderix.PlatformGateway.Properties.Settings.Default.TerminateWorkflowOnUserHangUp;
                    return value;
                }
                catch (Exception exp)
                {
                    Logger.Log(exp);
                    return value;
                }
            }
        }

    }
}
