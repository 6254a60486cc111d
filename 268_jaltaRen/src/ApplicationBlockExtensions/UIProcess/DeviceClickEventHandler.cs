/*
 * Declares the callback shapes for device clicks and double clicks, and for the context menus of
 * devices, monitors, chat contacts, call items and the system tray.
 */
using System;

using System.Windows.Forms;

using jaltaRen.Lookup;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// The result type is marked nullable, so a handler can answer with no data.
    /// </summary>
    public delegate ClickEventReturnData? DeviceClickEventHandler(
        object sender,
        DeviceTypes deviceType,
        Guid deviceID,
        MouseButtons buttons);

    /// <summary>
    /// Returns a Boolean, unlike the single-click handler, and also receives the device's extension
    /// string.
    /// </summary>
    public delegate Boolean DoubleClickEventHandler(
        object sender,
        DeviceTypes deviceType,
        Guid deviceID,
        string extension,
        MouseButtons buttons);

    public delegate ShowCallItemContextReturnData ShowCallItemContextMenuEventHandler(object sender);

    public delegate ShowContextMenuEventReturnData? ShowChatContactListContextMenuEventHandler(
        object sender,
        EventArgs e);

    public delegate ShowContextMenuEventReturnData? ShowDeviceContextMenuEventHandler(
        object sender,
        DeviceTypes deviceType,
        Guid deviceID,
        string extension,
        sbyte deviceState);

    public delegate ShowContextMenuEventReturnData? ShowMonitorContextMenuEventHandler(object sender);

    /// <summary>
    /// Receives an array of device IDs that share one device type, for a menu over several selected
    /// devices.
    /// </summary>
    public delegate ShowContextMenuEventReturnData? ShowMultipleDeviceContextMenuEventHandler(
        object sender,
        DeviceTypes deviceType,
        Guid[] deviceIDs);

    public delegate ShowContextMenuEventReturnData? ShowSystemTrayContextMenuEventHandler(
        object sender,
        SystemTrayEventArgs e);
}
