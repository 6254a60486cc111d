using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;

namespace ClientSupportPackage
{
    /// <summary>
    /// Wrapper around the common install registry so that we only have to read it once
    /// </summary>
    internal class CISCommonRegistry
    {
        private static CISCommonRegistry instance = null;
        private static readonly object padlock = new object();

        private string m_AEDLogsFolder = string.Empty;
        private string m_InstallationFolder = string.Empty;
        private string m_EnterpriseIPAddress = string.Empty;

        /// <summary>
        /// Constructor loads from the registry all the locations for the logs
        /// </summary>
        CISCommonRegistry()
        {
            // Both readers run once here, so the values are fixed for the life of the process;
            // registry changes made after the first GetInstance call are not seen.
            SetAEDLogsFolder();
            SetFromCommon();
        }

        /// <summary>
        /// Return the instance of the Wrapper class. Typical Singleton pattern
        /// </summary>
        /// <returns></returns>
        public static CISCommonRegistry GetInstance()
        {
            // The lock keeps two threads from each building an instance and reading the registry
            // twice.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new CISCommonRegistry();
                }
                return instance;
            }
        }

        /// <summary>
        /// Return the log file directory for the AED
        /// </summary>
        public string AEDLogsFolder
        {
            get { return m_AEDLogsFolder; }
        }

        /// <summary>
        /// Return the installation folder
        /// </summary>
        public string InstallationFolder
        {
            get { return m_InstallationFolder; }
        }

        /// <summary>
        /// Enterprise IP address read from the registry
        /// </summary>
        public string EnterpriseIPAddress
        {
            get { return m_EnterpriseIPAddress; }
        }


        //**************************************************************
        // Procedure:  SetAEDLogsFolder                         
        // Purpose:	Get the path to the AED logs and set it. The location
        //          is stored in the HKCU hive so is specific for the user
        //          who is logged in. Eventually this is expected to be in 
        //          the HKLM hive but today it is not.
        // Arguments:
        // Returns:
        // Notes: 
        //************************************************************
        private void SetAEDLogsFolder()
        {
            // The key is opened under HKCU, so the folder is read for the logged-in user only;
            // when the key or value is absent the folder stays empty or becomes null.
            RegistryKey loggingKey = Registry.CurrentUser.OpenSubKey(Properties.Settings.Default.CyberAEDRegistryKey);
            if (loggingKey != null)
            {
                // The cast throws if the value exists but is not a string; a missing value yields
                // null, which is not replaced by an empty string the way the install values are.
                object logDir = loggingKey.GetValue("Log File Directory");
                loggingKey.Close();
                m_AEDLogsFolder = (string)logDir;
            }
        }


        //**************************************************************
        // Procedure:  SetFromCommon                         
        // Purpose:	Store the most recent installation folder so that
        //          we can find other files we might need. Also
        //          read the enterpriseIP address
        // Arguments:
        // Returns:
        // Notes: 
        //************************************************************
        private void SetFromCommon()
        {
            // Only check in the LocalMachine registry hive because going forward we won't
            // install the software in the Current User registry hive

            // Make sure we get the right one for 32-bit/64-bit
            RegistryKey commonKey =
                RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Properties.Settings.Default.jaltaRenCommonRegKey);

            // If we found the key, the installation folder is stored in it 
            // Also get the IP address of the server
            if (commonKey != null)
            {
                // A missing value gives null here, which the checks below turn into an empty
                // string so callers can call Equals or concatenate without a null test.
                m_InstallationFolder = (string)commonKey.GetValue("InstallDir");
                m_EnterpriseIPAddress = (string)commonKey.GetValue("EnterpriseIPAddress");
                commonKey.Close();
            }

            // make sure we ALWAYS have something that is not NULL
            if (m_InstallationFolder == null)
            {
                m_InstallationFolder = string.Empty;
            }
            if (m_EnterpriseIPAddress == null)
            {
                m_EnterpriseIPAddress = string.Empty;
            }
        }
    }
}
