/*
 * Static helpers that find a Lync or Communicator client through HKLM App Paths registry keys,
 * check that its executable file exists, look for a running client process and start the client.
 * IsLyncClientAvailable chains these checks: at least one client installed, not both versions at
 * once, and a matching process running. The install and path checks log their failures through
 * Logger.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls.Properties;

namespace jaltaRen.Interop.OfficeCommunicator
{
    public class LyncHelper
    {
        const string communicatorexe = "Communicator.exe";
        const string lyncexe = "Lync.exe";
        const string LyncRegKeyPath = "Path";
        const string LyncRegKeyAppPath2010 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Communicator.exe";
        const string LyncRegKeyAppPath2013 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
        const string LyncClientNotDetectedMsg = "A Lync client could not be found on your system.  Please install a Lync client before starting chat.";
        const string LyncClientTwoVersionsDetectedMsg = "Lync client 2010 and Lync client 2013 are both detected on your system.  Chat cannot function with both Lync clients installed.  Please uninstall one of the Lync clients";


        /// <summary>
        /// Returns false at the first failed check, so a missing install is logged as an error and
        /// the process check is skipped.
        /// </summary>
        public static bool IsLyncClientAvailable()

        {
                if (!IsALyncClientsInstalled())
                {
                    return false;
                }

                if (IsBothLyncClientsInstalled())
                {
                    return false;
                }

                if (!IsLyncRunning())
                {
                    return false;
                }
            
            return true;
        }

        public static bool IsLyncClientInstalled()
        {
            return GetLyncInstallFolder(LyncRegKeyAppPath2010, communicatorexe) != null;
        }

        public static bool IsLync2013ClientInstalled()
        {
            return GetLyncInstallFolder(LyncRegKeyAppPath2013, lyncexe) != null;
        }

        public static bool IsBothLyncClientsInstalled()
        {
            // Having both the Communicator and Lync keys counts as not available and is logged as
            // a warning.
            if (IsLyncClientInstalled() && IsLync2013ClientInstalled())
            {
                Logger.Log(Level.Warning, LyncClientTwoVersionsDetectedMsg);
                return true;
            }
            return false;
        }

        public static bool IsALyncClientsInstalled()

        {
            if ((GetLyncInstallFolder(LyncRegKeyAppPath2010, communicatorexe) != null) || (GetLyncInstallFolder(LyncRegKeyAppPath2013, lyncexe) != null))
            {
                return true;
            }
            
            Logger.Log(Level.Error, LyncClientNotDetectedMsg);
            return false;
        }

        public static string GetLyncPath()
        {
            // Prefers the Lync.exe key over Communicator.exe. ValidateThePath accepts null, so the
            // result is null when neither key yields a path or when the registered file does not
            // exist.
            string path = GetLyncInstallFolder(LyncRegKeyAppPath2013, lyncexe) ?? GetLyncInstallFolder(LyncRegKeyAppPath2010, communicatorexe);
            if (!ValidateThePath(path))
            {
                path = null;
            }
            return path;
                
            
        }

        public static string GetLyncInstallFolder(string keypath, string clientname)
        {
            string path = null;
            try
            {
                Microsoft.Win32.RegistryKey key;
                // Reads the key's Path value and appends the executable name with no separator
                // added, so the stored value must end in a folder separator to form a file path. A
                // missing key, a missing value or any registry exception yields null.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keypath, false);
                if (key != null)
                {
                    path = (string)key.GetValue(LyncRegKeyPath);
                    key.Close();
                    if (path != null)
                    {
                        path = path + clientname;
                    }
                }
            }
            catch (Exception)
            {
            }
            return path;
        }

        public static bool ValidateThePath(string path)
        {
            if ((path != null) && (!File.Exists(path)))
            {
                Logger.Log(Level.Error,
                     "Lync client cannot be found in the path it was installed in." +
                     "Please reinstall Lync.  The expected path is \n\n" + path, "Lync application cannot be found");

                return false;
            }
            return true;
        }

        public static bool IsLyncRunning()
        {
            return ((GetLyncProcess()) != null);
        }

        public static void LaunchLyncClient()
        {
            string lyncpath = GetLyncPath();
            if (lyncpath == null)
            {
                return;
            }
            Process.Start(lyncpath );
        }

        public static Process GetLyncProcess()
        {
            // Process names are matched without the .exe suffix; a running Lync is checked before
            // Communicator, and the first match found is returned.
            string processNameToSend = lyncexe.Replace(".exe", "");
            Process[] lyncProcesses = System.Diagnostics.Process.GetProcessesByName(processNameToSend);
            if (lyncProcesses.Length > 0)
            {
                return lyncProcesses[0];
            }
            
            processNameToSend = communicatorexe.Replace(".exe", "");
            lyncProcesses = System.Diagnostics.Process.GetProcessesByName(processNameToSend);
            if (lyncProcesses.Length > 0)
            {
                return lyncProcesses[0];
            }
            
            return null;
        }
    }
}
