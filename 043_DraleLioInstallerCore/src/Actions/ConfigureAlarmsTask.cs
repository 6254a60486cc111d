/*
 * Registers the SNMP alarm agent in the registry and creates the message queue for the alarm data
 * receiver service, recording any failure as an error detail. It writes the agent's DLL path under
 * the 32-bit registry view, then adds an SNMP extension agent entry pointing at that key, and
 * finally creates the queue. In uninstall mode it returns without changing anything.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.MessageQueueing;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class ConfigureAlarmsTask : BaseActionTask
    {
        private const string SnmpHivePath = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\SnmpAlarmAgent";

        private const string SnmpExtensionHivePath =
            "SYSTEM\\CurrentControlSet\\Control\\SNMP\\Parameters\\ExtensionAgents";

        public override void Process()
        {
            ClearErrorDetail();

            if (GlobalData.ConfigurationData.UninstallMode)
            {
                return;
            }

            try
            {
                // CreateSubKey32Bit targets the 32-bit registry view, matching the x86 agent DLL
                // whose path is stored below.
                using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey32Bit(SnmpHivePath))
                {
                    regKey.SetValue("PathName", Path.Combine(Common.InstallDir, @"Services\MaintenanceAlarmDispatcher\Snmp\x86\jaltaRen.SnmpAlarmAgent.dll"));
                }

                using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(SnmpExtensionHivePath))
                {
                    // The extension list is written through the native view, so on 64-bit systems
                    // the stored path must include Wow6432Node to reach the key written through
                    // the 32-bit view above.
                    string value = String.Format(@"SOFTWARE\{0}jaltaRen Software Inc\ZENVAFEN\SnmpAlarmAgent", Utilities.Utility.IsX64() ? @"Wow6432Node\" : String.Empty);
                    regKey.SetValue("jaltaRen.SnmpAlarmAgent", value);
                }

                MessageQueueUtilities.CreateQueue(
                    ConnectionUtil.GetServiceName<IAlarmDataReceiver>(),
                    null,
                    null,
                    true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught when attempting to Configure Elderix Alarms: {0}", ex.ToString());
                mErrors.AppendLine("Error occurred while attempting to configure alarms. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }

        }
    }
}
