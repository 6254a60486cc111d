using System;

using System.Windows.Forms;

using jaltaRen.Lookup;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Parts of the application subscribe here to device, monitor, tray, chat and call item events.
    /// UI code fires them, passing the menu or item collection to fill.
    /// </summary>
    public interface IContextFunctionalityProvider
    {
        /// <summary>
        /// Different parts of the application can register for a device click event. 
        /// For now this is used when the user clicks on a device and the parts of the
        /// application that need to respond -  RT Monitor - will receive the event  
        /// notification 
        /// </summary>
        void RegisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons);

        /// <summary>
        /// Pass the same handler and buttons given to RegisterForDeviceClickEvent.
        /// </summary>
        void UnregisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons);

        void RegisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler);

        /// <summary>
        /// Pass the same handler given to RegisterForDeviceDoubleClickEvent.
        /// </summary>
        void UnregisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler);

        /// <summary>
        /// Different parts of the application can register to receive notification when 
        /// they can add their own menu items to the context menu before it is displayed
        /// </summary>
        void RegisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler);

        /// <summary>
        /// Pass the same handler given at registration, or it stays subscribed.
        /// </summary>
        void UnregisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler);

        void RegisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler);

        void UnregisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler);

        void RegisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler);

        void UnregisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler);

        void RegisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler);

        void UnregisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler);

        void RegisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler);

        void UnregisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler);

        /// <summary>
        /// Handlers never receive contextMenuStrip; DeviceClickEventHandler gets only sender, type,
        /// ID and buttons.
        /// </summary>
        void FireDeviceClickEvent(
            object sender,
            ContextMenuStrip contextMenuStrip,
            DeviceTypes deviceType,
            Guid deviceID,
            MouseButtons buttons);

        void FireDeviceDoubleClickEvent(
            object sender,
            DeviceTypes deviceType,
            Guid deviceID,
            String extension,
            MouseButtons buttons);

        /// <summary>
        /// Handlers never see the strip. They return ShowContextMenuEventReturnData, or null, and
        /// extension and deviceState are forwarded to them.
        /// </summary>
        void FireShowDeviceContextMenuEvent(
            object sender,
            ContextMenuStrip contextMenuStrip,
            DeviceTypes deviceType,
            Guid deviceID,
            string extension,
            sbyte deviceState);

        void FireShowMonitorContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip);

        void FireShowSystemTrayContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip,
            SystemTrayEventArgs e);

        void FireShowChatContactListContextMenuEvent(
            object sender,
            ContextMenuStrip contextMenuStrip,
            EventArgs e);

        /// <summary>
        /// enabledDelegate, itemClicked and e come from the caller.
        /// ShowCallItemContextMenuEventHandler receives only the sender.
        /// </summary>
        void FireShowCallItemContextMenu(
            object sender,
            ToolStripItemCollection itemCollection,
            Func<bool> enabledDelegate,
            EventHandler<CallItemEventArgs> itemClicked,
            CallItemEventArgs e);
    }
}
