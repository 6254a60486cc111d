/*
 * Event data for system tray notifications, carrying the icon to show, a second eIconTypeOrg icon
 * value, a tooltip and two network flags. Each constructor sets only the values it takes, and the
 * rest keep their defaults.
 */
using jaltaRen.Common;
using System;
using System.Security.Permissions;
using System.Windows.Forms;
namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public class SystemTrayEventArgs : EventArgs
    {
    #region Private properties
        private eSystemTrayIcon m_iconType;
        private eSystemTrayIcon m_iconTypeOrg;
        private ContextMenuStrip m_ContextMenu;
        private bool m_NetworkMonitorCritical = false;
        private bool m_NetworkMonitorWarning = false;
    #endregion 

        /// <summary>
        /// Starts empty, so constructors without a tooltip give an empty string; passing null to a
        /// constructor that takes one still stores null.
        /// </summary>
        private string m_toolTip = string.Empty;

        public SystemTrayEventArgs(eSystemTrayIcon eIconType, string toolTip)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;

        }

        /// <summary>
        /// Constructors without eIconTypeOrg leave iconTypeOrg at the enum's default value.
        /// </summary>
        public SystemTrayEventArgs(eSystemTrayIcon eIconType, string toolTip, eSystemTrayIcon eIconTypeOrg)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;
            m_iconTypeOrg = eIconTypeOrg;

        }

        public SystemTrayEventArgs(eSystemTrayIcon eIconType, eSystemTrayIcon eIconTypeOrg)
        {
            m_iconType = eIconType;
            m_iconTypeOrg = eIconTypeOrg;

        }

        public SystemTrayEventArgs(eSystemTrayIcon eIconType)
        {
            m_iconType = eIconType;
        }

        public SystemTrayEventArgs(eSystemTrayIcon eIconType, string toolTip, System.Windows.Forms.ContextMenuStrip contextMnuStrip)
        {
            m_iconType = eIconType;
            m_toolTip = toolTip;
            m_ContextMenu = contextMnuStrip;
        }

        public SystemTrayEventArgs()
        {
        }
        /// <summary>
        /// The network flags are only set through these properties, and every constructor leaves
        /// them false.
        /// </summary>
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
        public eSystemTrayIcon iconType
        {
            get { return m_iconType; }
            set { m_iconType = value; }
        }
        public eSystemTrayIcon iconTypeOrg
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
