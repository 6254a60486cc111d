/*
 * Sets the retention and maximum size of Windows event logs by writing registry values under the
 * machine's Eventlog services key, or deletes custom log keys when the installer is uninstalling.
 * Process first calls Initialize, which reads the task Parameters into the list of custom log
 * names and an optional size. On install, the Application, Security and System logs and then each
 * named log get Retention 0 and MaxSize through the injected registry manager. On uninstall, only
 * the named logs' key trees are removed. Any exception becomes a retry message in mErrors, and
 * ConfigureErrorDetail runs in the finally block either way.
 */
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using DraleLio.Installer.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Web.Administration;
using jaltaRen.Framework.Common.DraleLioSetup;

namespace DraleLio.Installer.Core.Actions
{
    public class ConfigureWindowsEventLogging : BaseActionTask
    {
        /// <summary>
        /// Rebuilt from scratch by Initialize on every Process call, so names from an earlier run
        /// on the same instance are not carried over.
        /// </summary>
        private List<string> mEventViewersToCreate;
        private readonly IRegistryManager mRegistryManager;
        internal const string mPathToEventLog = @"SYSTEM\CurrentControlSet\Services\Eventlog\";
        internal const string mApplication = "Application\\";
        internal const string mSecurity = "Security\\";
        internal const string mSystem = "System\\";
        /// <summary>
        /// MaxSize value written to every configured log. Initialize replaces it only when an
        /// eventViewerSize parameter is present and never resets it, so a size from an earlier
        /// Process call on the same instance stays in effect.
        /// </summary>
        internal double mEventViewerNewSize = 1048576; // 1048576 bytes = 1MB
        internal const string mRetention = "Retention";
        internal const string mMaxSize = "MaxSize";

        public ConfigureWindowsEventLogging(IRegistryManager aRegistryManager)
        {
            mRegistryManager = aRegistryManager;
        }

        public ConfigureWindowsEventLogging()
            : this(new RegistryManager())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Initialize();

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    foreach (var eventViewer in mEventViewersToCreate)
                    {
                        NotifyTaskProgressStatus(string.Format("Removing {0} Event Log", eventViewer), true);
                        Logger.Log(Level.Info, "Removing {0} event log", eventViewer);
                        // The key is the base path plus the name exactly as given; for example, a
                        // name "AppLog" gives SYSTEM\CurrentControlSet\Services\Eventlog\AppLog.
                        // Application, Security and System are left as they are on uninstall.
                        mRegistryManager.DeleteSubKeyTree(RegistryHive.LocalMachine, mPathToEventLog + eventViewer, false);
                    }
                }
                else
                {
                    // Set Application Event Log to overwrite on demand
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mApplication, mRetention, 0, RegistryValueKind.DWord);
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mApplication, mMaxSize, mEventViewerNewSize, RegistryValueKind.DWord);
                    // Security
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mSecurity, mRetention, 0, RegistryValueKind.DWord);
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mSecurity, mMaxSize, mEventViewerNewSize, RegistryValueKind.DWord);
                    // System
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mSystem, mRetention, 0, RegistryValueKind.DWord);
                    mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + mSystem, mMaxSize, mEventViewerNewSize, RegistryValueKind.DWord);

                    // Set all other event logs if any
                    foreach (var eventViewer in mEventViewersToCreate)
                    {
                        Logger.Log(Level.Info, "Started configuring {0} event log", eventViewer);
                        mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + eventViewer, mRetention, 0, RegistryValueKind.DWord);
                        mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mPathToEventLog + eventViewer, mMaxSize, mEventViewerNewSize, RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to configure event viewers: {0}", ex);
                mErrors.AppendLine("An error was encountered while attempting to configure event viewer logging. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Info, "Finished configuring event loggers.");
            return;
        }

        private void Initialize()
        {
            mEventViewersToCreate = new List<string>();
            foreach (var parameter in Parameters)
            {
                // The key match ignores case, so "EventViewerName" also counts. Each match adds
                // one entry, so repeated keys configure several logs and a duplicate name is
                // written twice.
                if (string.Compare(parameter.Key, "eventViewername", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    mEventViewersToCreate.Add(parameter.Value);
                }
                if (string.Compare(parameter.Key, "eventViewerSize", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // When the key appears more than once the last value wins; for example,
                    // "2097152" becomes 2097152.0.
                    mEventViewerNewSize = Convert.ToDouble(parameter.Value);
                }
            }
        }
    }
}
