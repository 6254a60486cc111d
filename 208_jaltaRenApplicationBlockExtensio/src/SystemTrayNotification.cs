/*
 * Relays system tray icon changes and double clicks through a lazily created single instance:
 * callers fetch it with GetInstance, subscribe to either event, and raise it through the matching
 * On method. That method forwards the sender and SystemTrayEventArgs unchanged and does nothing
 * when no handler is attached. The event args carry an icon type, an optional second icon type,
 * tooltip text and two network-monitor flags that handlers read or set.
 */
using System;
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Summary description for SystemTrayNotification.
    /// </summary>
    public class SystemTrayNotification
    {
        public SystemTrayNotification()
        {
        }

        public delegate void SystemTrayChangeEventHandler(object sender, SystemTrayEventArgs e);
        public event SystemTrayChangeEventHandler SystemTrayIconChange;
        /// <summary>
        /// Handlers run synchronously, in subscription order, on the thread that calls this method.
        /// </summary>
        public void OnSystemTrayIcon(object sender, SystemTrayEventArgs e)
        {
            if (SystemTrayIconChange != null)
            {
                SystemTrayIconChange(sender, e);
            }
        }

        public event SystemTrayChangeEventHandler SystemTrayIconDblClick;
        public void OnsystemTrayDblClick(object sender, SystemTrayEventArgs e)
        {
            if (SystemTrayIconDblClick != null)
            {
                SystemTrayIconDblClick(sender, e);
            }
        }

        #region Singleton Methods
        private static SystemTrayNotification m_instance;
        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static SystemTrayNotification GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SystemTrayNotification();
            }

            return m_instance;
        }
        #endregion
    }

    public class SystemTrayEventArgs : System.EventArgs
    {
        private jaltaRen.Common.eSystemTrayIcon m_iconType;
        /// <summary>
        /// Keeps the enum's default value unless a constructor taking eIconTypeOrg, or the setter,
        /// supplies one.
        /// </summary>
        private jaltaRen.Common.eSystemTrayIcon m_iconTypeOrg;
        /// <summary>
        /// Starts empty rather than null, so constructors without a tooltip leave ToolTip as an
        /// empty string.
        /// </summary>
        private string m_toolTip = string.Empty;
        private ContextMenuStrip m_ContextMenu;
        /// <summary>
        /// Both network-monitor flags start false and change only through their properties, never
        /// through a constructor.
        /// </summary>
        private bool m_NetworkMonitorCritical;
        private bool m_NetworkMonitorWarning;

        public SystemTrayEventArgs(jaltaRen.Common.eSystemTrayIcon eIconType, string toolTip)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;
        }

        public SystemTrayEventArgs(jaltaRen.Common.eSystemTrayIcon eIconType, string toolTip, jaltaRen.Common.eSystemTrayIcon eIconTypeOrg)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;
            m_iconTypeOrg = eIconTypeOrg;
        }

        public SystemTrayEventArgs(jaltaRen.Common.eSystemTrayIcon eIconType, jaltaRen.Common.eSystemTrayIcon eIconTypeOrg)
        {
            m_iconType = eIconType;
            m_iconTypeOrg = eIconTypeOrg;
        }
        public SystemTrayEventArgs(jaltaRen.Common.eSystemTrayIcon eIconType)
        {
            m_iconType = eIconType;
        }

        public SystemTrayEventArgs(jaltaRen.Common.eSystemTrayIcon eIconType, string toolTip, ContextMenuStrip contextMnuStrip)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;
            m_ContextMenu = contextMnuStrip;
        }

        /// <summary>
        /// Leaves every field at its default value except ToolTip, which is an empty string.
        /// </summary>
        public SystemTrayEventArgs()
        {
        }

        public bool NetworkMonitor_Critical
        {
            get { return m_NetworkMonitorCritical; }
            set { m_NetworkMonitorCritical = value; }
        }

        public bool NetworkMonitor_Warning
        {
            get { return m_NetworkMonitorWarning; }
            set { m_NetworkMonitorWarning = value; }
        }

        public jaltaRen.Common.eSystemTrayIcon iconType
        {
            get { return m_iconType; }
            set { m_iconType = value; }
        }

        public jaltaRen.Common.eSystemTrayIcon iconTypeOrg
        {
            get { return m_iconTypeOrg; }
            set { m_iconTypeOrg = value; }
        }

        public string ToolTip
        {
            get { return m_toolTip; }
            set { m_toolTip = value; }
        }
    }
}
