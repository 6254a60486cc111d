/*
 * Relays system tray icon changes and double clicks. Callers raise them through OnSystemTrayIcon
 * and OnsystemTrayDblClick, and subscribers to the shared instance from GetInstance receive them.
 */
using System.Windows.Forms;
using jaltaRen.Common;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public  class SystemTrayNotification
    {

        #region Class Declaration

        private static SystemTrayNotification m_instance = null;

        public delegate void SystemTrayChangeEventHandler(object sender, SystemTrayEventArgs e);

        public event SystemTrayChangeEventHandler SystemTrayIconChange;

        public event SystemTrayChangeEventHandler SystemTrayIconDblClick;

        /// <summary>
        /// Public, so an instance built directly has its own event lists, separate from the one
        /// GetInstance returns.
        /// </summary>
        public SystemTrayNotification()
        {
        }

        public void OnSystemTrayIcon(object sender, SystemTrayEventArgs e)
        {
            // The event is raised only when a handler is attached, so no null delegate is invoked.
            if (SystemTrayIconChange != null)
                SystemTrayIconChange(sender, e);
        }

        public void OnsystemTrayDblClick(object sender, SystemTrayEventArgs e)
        {
            if (SystemTrayIconDblClick != null)
                SystemTrayIconDblClick(sender, e);
        }




        #endregion Class Declaration

        #region Provider Class

        /// <summary>
        /// The providder class is a Singleton that returns the instance of the Provider for all tasks
        /// </summary>
        public static SystemTrayNotification GetInstance()
        {
            // Created on the first call and reused on every later one.
            if (m_instance == null)
            {
                m_instance = new SystemTrayNotification();
            }
            return m_instance;

        }
        #endregion Provider Class

    }
}
