/*
 * Static helpers for the MiTAI engine code. They resolve a name for the running process, build the
 * alarm classifier string for a MiTAI link, and locate a per-node certificate file under the
 * install directory. The classifier uses the process-name helper. Every method catches and logs
 * its own exceptions and returns a fallback value instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;
using jaltaRen.BAL.Settings;



namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public static class MiTAIEngineLibHelper
    {
        /// <summary>
        /// Tries three sources in turn, and each is guarded so a failure only logs and moves on:
        /// the OS process name, then the entry assembly name, then the app domain's friendly name
        /// when there is no entry assembly. It never returns null or empty, because the literal
        /// UNKNOWN is the last resort.
        /// </summary>
        public static string getCurrentProcessName()
        {
            string pname = string.Empty;
            try
            {
                pname = Process.GetCurrentProcess().ProcessName;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            if (string.IsNullOrEmpty(pname))
            {
                try
                {
                    Assembly assembly = Assembly.GetEntryAssembly();

                    // GetEntryAssembly can return null, for example when the process was started
                    // from unmanaged code, hence the fallback to FriendlyName.
                    pname = (assembly == null) ? AppDomain.CurrentDomain.FriendlyName : assembly.GetName().Name;
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }

            if (string.IsNullOrEmpty(pname))
            {
                pname = "UNKNOWN";
            }

            return pname;
        }
        public static string GetMiTAILinkAlarmClassifier(string pbxAddress)
        {
            // Process field used to workaround an issue with the alarm server, it uses the alarm classifier
            // as a deduplication key. This means that when using two stream selectors, the selectors would
            // connect to the MiTAI server using the same address so a second alarm would not be raised for
            // the second selector.
            string classifier = string.Empty;
            try
            {
                // The finally block runs even if this formatting throws, so the result always ends
                // with the PBX part. For example, process svc on machine host with PBX addr gives
                // "Process [svc] - Machine [host] - PBX [addr]", or only " - PBX [addr]" on
                // failure.
                classifier += string.Format("Process [{0}] - Machine [{1}]", getCurrentProcessName(), Environment.MachineName);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                classifier += string.Format(" - PBX [{0}]", pbxAddress);
            }

            return classifier;
        }

        /// <summary>
        /// Returns the full path of the first file in InstallDir + MiTAICert\Node_NN. It returns an
        /// empty string when either folder is missing, when the node folder has no files, or when
        /// anything throws.
        /// </summary>
        public static string BuildMiTaiCertPath(string settingName, int nodeID)
        {
            string result = string.Empty;
            try
            {
                // No separator is inserted between InstallDir and MiTAICert, so InstallDir must
                // already end in one for this to point inside the install folder.
                string basePath = BAL.Settings.Common.InstallDir + "MiTAICert";
                if (Directory.Exists(basePath))
                {
                    // Node IDs are zero-padded to at least two digits: 3 gives Node_03, 12 gives
                    // Node_12 and 123 gives Node_123.
                    basePath = basePath + @"\Node_" + nodeID.ToString("00");
                    Logger.Log(Level.Info, "MiTAICert NodeID: [{0}] - Checking for Certificate under: {1}",
                        nodeID, basePath);
                    if (Directory.Exists(basePath))
                    {
                        DirectoryInfo di = new DirectoryInfo(basePath);
                        FileInfo[] files = di.GetFiles();
                        if (files != null && files.Count() >= 1)
                        {
                            // "First" follows whatever order GetFiles returns, so a node folder
                            // should hold a single certificate file.
                            FileInfo file = di.GetFiles()[0];
                            Logger.Log(Level.Info, "MiTAICert NodeID: [{0}] - Using Certificate [{1}] under: {2}",
                                nodeID, file, file.FullName);
                            return file.FullName;
                        }
                        Logger.Log(Level.Warning, "MiTAICert NodeID: [{0}] - Could NOT Find ANY Certificate File under: {1}",
                            nodeID, basePath);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "MiTAICert NodeID: [{0}] - Could NOT Find Path: {1}",
                            nodeID, basePath);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, "MiTAICert NodeID: [{0}] - Could NOT Find Path: {1}",
                        nodeID, basePath);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }

    }
}
