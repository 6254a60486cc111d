using System;
using System.Runtime.InteropServices;

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
    /// <summary>
    /// Presence of MSMQ is judged solely by whether its runtime library loads in this process.
    /// </summary>
    public class MSMQUtility : IMSMQUtility
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        // There is no API to check if MSMQ installed. MSMQ is a technology that is built into Windows 2000/XP/2003.
        // All machines should have it installed by default. There is no separate registry key or something like that.
        // We have no choice but to check by API calls (Mqrt.dll).
        public bool CheckIfMSMQInstalled()
        {
            // A nonzero handle only shows Mqrt.dll could be loaded; the library is never freed, so
            // the handle stays for the process lifetime.
            return LoadLibrary("Mqrt.dll").ToInt64() != 0; // Returns handle of library, null (zero) handle if not exists
        }
    }
}
