/*
 * Checks that each configured website can be reached, and reports the ones that can't as warnings
 * rather than hard errors. Process does nothing in uninstall mode. Otherwise it asks the injected
 * web utility about every parameter keyed "website", logs each result and adds one line to the
 * error buffer for each failure. Exceptions are logged and added to the same buffer. The finally
 * block then always builds warning-severity error detail from whatever the buffer holds.
 */
using System;
using System.Linq;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Web;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
    public class CheckForWebConnectionTask : BaseActionTask
    {
        /// <summary>
        /// Set once by a constructor; it performs the reachability test for each website.
        /// </summary>
        private readonly IWebUtility mWebUtility;

        public CheckForWebConnectionTask(IWebUtility webUtility)
        {
            mWebUtility = webUtility;
        }

        /// <summary>
        /// Chains to the injecting constructor with a concrete WebUtility.
        /// </summary>
        public CheckForWebConnectionTask() : this(new WebUtility())
        {
        }
        
        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "This task will not be performed during uninstall.");
                    // The finally block still runs on this return, so uninstall runs also end with
                    // warning-level error detail built from the just-cleared buffer.
                    return;
                }

                if (Parameters != null)
                {
                    // Only keys exactly equal to "website" are probed, because the comparison is
                    // case-sensitive. Duplicate entries are each checked. An empty, non-null
                    // parameter list probes nothing and logs no warning.
                    foreach (var website in Parameters.Where(param => param.Key == "website").Select(param => param.Value))
                    {
                        if (mWebUtility.CheckIfWebsiteAccessible(website))
                        {
                            Logger.Log(Level.Info, "Connection to {0} is valid.", website);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "Couldn't connect to {0}.  Network issue likely detected.", website);
                            // The loop keeps going after a failure, so with three unreachable
                            // sites the buffer ends with three lines.
                            mErrors.AppendLine($"Couldn't Connect to {website}.");
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Warn,"Friendly warning, no websites specified to test connection.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to check for web connection: {0}", ex);
                mErrors.AppendLine("Exception caught while attempting to check for web connection. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // This runs on every path, including the uninstall return and caught exceptions,
                // and it always passes Warning as the severity.
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
        }
    }
}
