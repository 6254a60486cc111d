using System;
using NetFwTypeLib;


namespace ClientSupportPackage
{
    /// <summary>
    /// Windows firewall manager singleton class
    /// </summary>
    internal class WindowsFirewallManager
    {
        private static WindowsFirewallManager instance = null;
        private static readonly object padlock = new object();
        private INetFwMgr m_fireWallManager;

        /// <summary>
        /// Creates a new instance of the class or gets the current running instance
        /// </summary>
        /// <returns></returns>
        public static WindowsFirewallManager GetInstance()
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new WindowsFirewallManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private constructor to create an instance of the class
        /// </summary>
        private WindowsFirewallManager()
        {
            // Create an instance of the firewall manager object
            // Code pulled from MSDN
            //http://msdn.microsoft.com/en-us/library/aa365716(VS.85).aspx
            Type objFwMgrType = Type.GetTypeFromProgID((@"HNetCfg.FwMgr"), false);
            // The as cast leaves the field null if the object does not implement INetFwMgr, which
            // IsFirewallEnabled reports as UNKNOWN.
            m_fireWallManager = Activator.CreateInstance(objFwMgrType) as INetFwMgr;

            // make sure it actually got created at run time
            if (m_fireWallManager == null)
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.ERROR, "Could not created firewall manager");
            }
        }

        /// <summary>
        /// Firewall state is either ON, OFF, or UNKNOWN
        /// </summary>
        public enum FIREWALL_STATE
        {
            ON,
            OFF,
            UNKNOWN
        };


        //**************************************************************
        // Procedure:   IsFirewallEnabled                        
        // Purpose:	Determined if the firewall is on or off
        // Arguments:
        // Returns:  ON if on, OFF if off, UNKNOWN if error
        // Notes: 
        //************************************************************
        public FIREWALL_STATE IsFirewallEnabled()  
        {
            try
            {
                // sanity check
                if (m_fireWallManager == null)
                {
                    return FIREWALL_STATE.UNKNOWN;
                }
                else
                {
                    // Only the current profile is checked, so other profiles may differ from what
                    // is reported.
                    if (m_fireWallManager.LocalPolicy.CurrentProfile.FirewallEnabled) return FIREWALL_STATE.ON;
                    return FIREWALL_STATE.OFF;
                }
            }
            catch (Exception exe)
            {
                // Any COM error while reading the policy is reported as UNKNOWN instead of being
                // thrown.
                Logger.GetInstance().LogExceptionToFile("Error trying obtain current profile for Windows Firewall", exe);
                return FIREWALL_STATE.UNKNOWN;
            }
        }
    }
}
