using System;

namespace jaltaRen.WinForms.Controls
{
    /// <summary>
    /// What SystemTrayNotifyIcon raises through OnStatusChanged: which change of the tray icon
    /// (shown, hidden, animation started or stopped, icon changed, disposing) is under way.
    /// </summary>
    public class SystemTrayNotificationEventArgs : EventArgs
    {
        public SystemTrayNotificationEventArgs(SystemTrayNotificationEventType eventType)
        {
            EventType = eventType;
        }

        public SystemTrayNotificationEventType EventType { get; }
    }
}
