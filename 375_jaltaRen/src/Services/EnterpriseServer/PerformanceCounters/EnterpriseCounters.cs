/*
 * Wraps one shared CounterHelper<Counters> behind static methods so the rest of the server can
 * publish performance counter values. Initialize runs the installation check, then Load creates
 * the helper once and Reset clears every counter. Until Load succeeds the helper field stays null,
 * and every setter and getter quietly does nothing in that state. Each public method catches and
 * logs its own exceptions, so a counter failure never reaches the caller.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer.PerformanceCounters
{
    public static class EnterpriseCounters
    {
        /// <summary>
        /// Stays null until Load creates the helper; every other method treats null as "counters
        /// disabled" and skips its work.
        /// </summary>
        private static CounterHelper<Counters> counters;

        /// <summary>
        /// This will check if the counter has already been installed, if not it will call the Install method to install the 
        /// performance counters.
        /// After this, the perf counters load and the initial counter values are defined.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                // check if the counter needs to be installed
                var name = Assembly.GetExecutingAssembly().FullName.Split(',')[0];

                var installedAlready = PerformanceHelper.CheckCounterInstallation(name, false);
                if (installedAlready)
                {
                    PerformanceHelper.Install();
                    Logger.Log(Level.Info, "The Enterprise Server performance counters have been installed");
                }
                else
                {
                    if (Logger.ShouldLog(Level.Debugging))
                    {
                        Logger.Log(Level.Debugging, "The Enterprise Server performance counters are already present");
                    }
                }

                // Load runs after either branch, but an exception from the check or from Install
                // skips it, which leaves the helper null.
                Load();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "Failed to install the Enterprise Server performance counters: {0}", ex.Message);
            }
        }

        /// <summary>
        /// This method loads the performance counters and sets the default values for the performance counter values
        /// </summary>
        private static void Load()
        {
            try
            {
                // This guard lets a repeated Initialize reuse the existing helper, so a second
                // call only resets the values.
                if (counters == null)
                {
                    counters = PerformanceHelper.CreateCounterHelper<Counters>();

                    if (Logger.ShouldLog(Level.Debugging))
                    {
                        Logger.Log(Level.Debugging, "Loaded the Enterprise Server performance counters");
                    }
                }

                // Reset runs on every Load, so counter values start from the helper's reset state
                // after each initialization.
                Reset();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to load the Enterprise Server performance counter values: {0}", ex);
            }
            finally
            {
                // The finally block runs whether or not creation threw, so the three severe
                // messages appear whenever the helper is still null after Load.
                if (counters == null)
                {
                    Logger.Log(Level.Severe, "Unable to load the Enterprise Server performance counters");
                    Logger.Log(Level.Severe, "There may be a general issue with Windows performance counters");
                    Logger.Log(Level.Severe, "Enterprise Server performance counters have been disabled");
                }
            }
        }

        public static void Reset()
        {
            try
            {
                if (counters != null)
                {
                    // Enum.GetValues returns every defined Counters member, so all of them are
                    // reset; an exception stops the loop, and the counters after it keep their
                    // values.
                    var counterNames = Enum.GetValues(typeof(Counters));
                    foreach (Counters counterName in counterNames)
                    {
                        counters.Reset(counterName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to reset ZENVAFEN Enterprise Server performance counter values: {0}", ex);
            }
        }

        /// <summary>
        /// Each named setter follows the same pattern: no action while disabled, and any exception
        /// is logged and swallowed.
        /// </summary>
        public static void SetExecutionCycle(long milliseconds)
        {
            try
            {
                if (counters != null)
                {
                    counters.RawValue(Counters.ExecutionCycle, milliseconds);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to set the \"Execution Cycle\" performance counter value: {0}", ex);
            }
        }
        public static void SetClientCount(long numberOfClients)
        {
            try
            {
                if (counters != null)
                {
                    counters.RawValue(Counters.ClientCount, numberOfClients);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to set the \"Client Count\" performance counter value: {0}", ex);
            }
        }

        /// <summary>
        /// The PBX time drift setter and getter both use the ACDTimeDrift counter.
        /// </summary>
        public static void SetPBXTimeDrift(long numberOfSeconds)
        {
            try
            {
                if (counters != null)
                {
                    counters.RawValue(Counters.ACDTimeDrift, numberOfSeconds);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to set the \"ACDTimeDrift\" performance counter value: {0}", ex);
            }
        }
        public static long GetPBXTimeDrift()
        {
            try
            {
                if (counters != null)
                {
                    // Reads the raw value of the ACDTimeDrift instance back from the helper.
                    PerformanceCounter c =  counters.GetInstance(Counters.ACDTimeDrift);
                    return c.RawValue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to get the \"ACDTimeDrift\" performance counter value: {0}", ex);
            }
            // Zero comes back both when counters are disabled and when the read fails, so callers
            // cannot tell those cases apart from a real drift of zero.
            return 0;
        }

        /// <summary>
        /// Sets any Counters member; the named setters above are fixed shortcuts to ExecutionCycle,
        /// ClientCount and ACDTimeDrift.
        /// </summary>
        public static void SetCounter(Counters counterType, long value)
        {
            try
            {
                if (counters != null)
                {
                    counters.RawValue(counterType, value);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to set the \"{0}\" performance counter value: {1}", counterType, ex);
            }
        }
    }
}
