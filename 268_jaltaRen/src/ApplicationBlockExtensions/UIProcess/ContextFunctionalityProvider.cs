using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Defines a class that securely stores context menu events and allows clients of this library to 
    /// register methods to be called when client side right-clicks occur.  Methods registered for these
    /// will be called when a right-click occurs on a device control and the context menu for that device 
    /// is shown.
    /// </summary>
    public class ContextFunctionalityProvider : IContextFunctionalityProvider
    {
        /// <summary>
        /// Created on first call to GetInstance and kept for the process. There is no lock, so two
        /// threads calling GetInstance at once can each build an instance.
        /// </summary>
        private static ContextFunctionalityProvider m_instance;
        /// <summary>
        /// Keyed by handler, so each handler appears once. The value is the OR of every button it
        /// was registered for, for example Left then Right gives Left | Right.
        /// </summary>
        private readonly Dictionary<DeviceClickEventHandler, MouseButtons> m_deviceClickDelegateList;
        private readonly List<DoubleClickEventHandler> m_deviceDoubleClickDelegateList;
        private readonly List<ShowDeviceContextMenuEventHandler> m_deviceContextMenuDelegateList;
        private readonly List<ShowMultipleDeviceContextMenuEventHandler> m_multipleDeviceContextMenuDelegateList;
        private readonly List<ShowMonitorContextMenuEventHandler> m_monitorContextMenuDelegateList;
        private readonly List<ShowSystemTrayContextMenuEventHandler> m_systemtrayMenuDelegateList;
        private readonly List<ShowChatContactListContextMenuEventHandler> m_chatContactListMenuDelegateList;
        private readonly List<ShowCallItemContextMenuEventHandler> m_callItemMenuDelegateList;

        /// <summary>
        /// Creates an instance of the ContextFunctionalityProvider class.  This is used internally
        /// by classes that wish to provide context functionality.
        /// </summary>
        public ContextFunctionalityProvider()
        {
            this.m_deviceClickDelegateList = new Dictionary<DeviceClickEventHandler, MouseButtons>();
            this.m_deviceDoubleClickDelegateList = new List<DoubleClickEventHandler>();
            this.m_deviceContextMenuDelegateList = new List<ShowDeviceContextMenuEventHandler>();
            this.m_multipleDeviceContextMenuDelegateList = new List<ShowMultipleDeviceContextMenuEventHandler>();
            this.m_monitorContextMenuDelegateList = new List<ShowMonitorContextMenuEventHandler>();
            this.m_systemtrayMenuDelegateList = new List<ShowSystemTrayContextMenuEventHandler>();
            this.m_chatContactListMenuDelegateList = new List<ShowChatContactListContextMenuEventHandler>();
            this.m_callItemMenuDelegateList = new List<ShowCallItemContextMenuEventHandler>();
        }

        /// <summary>
        /// Returns the singleton instance of this object.
        /// </summary>
        public static ContextFunctionalityProvider GetInstance()
        {
            // The public constructor still lets callers build separate instances, and each has its
            // own empty handler lists.
            return m_instance ?? (m_instance = new ContextFunctionalityProvider());
        }

        /// <summary>
        /// Registers a specified method to be called when the client has double clicked.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler)
        {
            // Null and repeat registrations are ignored, so each handler runs at most once per
            // fire.
            if (handler != null && !this.m_deviceDoubleClickDelegateList.Contains(handler))
                this.m_deviceDoubleClickDelegateList.Add(handler);
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has double clicked a device control.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler)
        {
            if (this.m_deviceDoubleClickDelegateList.Contains(handler))
                this.m_deviceDoubleClickDelegateList.Remove(handler);
        }

        /// <summary>
        /// Fires a double click event for a specific device control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="deviceType"></param>
        /// <param name="deviceID"></param>
        /// <param name="extension"></param>
        /// <param name="buttons"></param>
        public void FireDeviceDoubleClickEvent(object sender, DeviceTypes deviceType, Guid deviceID, string extension, MouseButtons buttons)
        {
            // Handlers run in the order they were registered. The first one that returns true
            // stops the rest, so registering earlier gives priority.
            foreach (DoubleClickEventHandler handler in this.m_deviceDoubleClickDelegateList)
            {
                var handled = false;

                // An exception from one handler is logged and counts as not handled, so the next
                // handler still runs.
                try
                {
                    handled = handler(sender, deviceType, deviceID, extension, buttons);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireDeviceDoubleClickEvent {0} {1}", ex.Message, ex.StackTrace);
                }

                if (handled)
                    break;
            }
        }

        /// <summary>
        /// Registers a specified method to be called when the client has clicked a device control.
        /// Allows the calling method to specify a specific mouse button for the client to be clicking.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="buttons"></param>
        public void RegisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons)
        {
            // A second registration of the same handler adds its buttons to the stored mask
            // instead of throwing on a duplicate key.
            if (!this.m_deviceClickDelegateList.ContainsKey(handler))
            {
                this.m_deviceClickDelegateList.Add(handler, buttons);
            }
            else
            {
                var buttt = this.m_deviceClickDelegateList[handler];
                // For example, a stored Left combined with a new Right gives Left | Right.
                buttt |= buttons;
                this.m_deviceClickDelegateList[handler] = buttt;
            }
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has clicked a device control.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="buttons"></param>
        public void UnregisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons)
        {
            if (this.m_deviceClickDelegateList.ContainsKey(handler))
            {
                var buttt = this.m_deviceClickDelegateList[handler];
                // Only the given buttons are cleared. For example, Left | Right minus Right leaves
                // Left and keeps the entry.
                buttt &= ~buttons;

                // The entry is dropped once no buttons remain, so an empty mask never stays in the
                // dictionary.
                if (buttt == MouseButtons.None)
                    this.m_deviceClickDelegateList.Remove(handler);
                else
                    this.m_deviceClickDelegateList[handler] = buttt;
            }
        }

        /// <summary>
        /// Fires a click event for a specific device control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="contextMenuStrip"></param>
        /// <param name="deviceType"></param>
        /// <param name="deviceID"></param>
        /// <param name="buttons"></param>
        public void FireDeviceClickEvent(object sender, ContextMenuStrip contextMenuStrip, DeviceTypes deviceType, Guid deviceID, MouseButtons buttons)
        {
            var retList = new List<ClickEventReturnData?>();

            foreach (var handler in this.m_deviceClickDelegateList.Keys)
            {
                // A handler runs only if its mask shares at least one bit with the buttons
                // pressed. A mask of Left does not match a Right click.
                if ((this.m_deviceClickDelegateList[handler] & buttons) > 0)
                {
                    ClickEventReturnData? singleDeviceContextMenu = null;

                    try
                    {
                        singleDeviceContextMenu = handler(sender, deviceType, deviceID, buttons);
                    }
                    catch(Exception ex)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionality::FireDeviceClickEvent {0} {1}", ex.Message, ex.StackTrace);
                    }

                    // The collected results are not merged into contextMenuStrip or returned. The
                    // menu passed in is left untouched.
                    if (singleDeviceContextMenu.HasValue)
                        retList.Add(singleDeviceContextMenu);
                }
            }
        }

        /// <summary>
        /// Registers a specified method to be called when the client has right-clicked a device control in order to
        /// show the context menu.  The method being registered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extension, ID, and state of the device control as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_deviceContextMenuDelegateList.Contains(handler))
                this.m_deviceContextMenuDelegateList.Add(handler);
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has right-clicked a device control in order to
        /// show the context menu.  The method being unregistered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extension, ID, and state of the device control as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler)
        {
            if (this.m_deviceContextMenuDelegateList.Contains(handler))
                this.m_deviceContextMenuDelegateList.Remove(handler);
        }

        /// <summary>
        /// Fires an event for the context menu, when custom client context functionality has been provided.
        /// Used for individual devices.  Populates the passed contextMenu with the custom data and objects to 
        /// be shown to the client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="contextMenuStrip"></param>
        /// <param name="deviceType"></param>
        /// <param name="deviceID"></param>
        /// <param name="extension"></param>
        /// <param name="deviceState"></param>
        public void FireShowDeviceContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, DeviceTypes deviceType, Guid deviceID, string extension, sbyte deviceState)
        {
            var retList = new List<ShowContextMenuEventReturnData?>();

            // Device handlers run first and monitor handlers after them. Both lists are merged
            // into one menu, ordered by index.
            foreach (var handler in this.m_deviceContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? singleDeviceContextMenu = null;

                try
                {
                   singleDeviceContextMenu = handler(sender, deviceType, deviceID, extension, deviceState);
                }
                catch(Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error displaying context menu:  {0}", ex);
                }

                // A handler that threw or returned null contributes nothing. It does not stop the
                // other handlers.
                if (singleDeviceContextMenu.HasValue)
                    retList.Add(singleDeviceContextMenu);
            }

            var monitorRetVal = new List<ShowContextMenuEventReturnData?>();

            foreach (var handler in this.m_monitorContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? monitorContextMenu = null;

                try
                {
                    monitorContextMenu = handler(sender);
                }
                catch(Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowDeviceContextMenuEvent - monitor {0} {1}", ex.Message, ex.StackTrace);
                }
                
                if (monitorContextMenu.HasValue)
                    monitorRetVal.Add(monitorContextMenu);
            }

            // Clear out location for data.
            contextMenuStrip.Items.Clear();

            var menus = new SortedList<int, ContextMenuStrip>();

            // The first device part at an index wins. Later device parts with the same index are
            // skipped, and null parts are ignored.
            foreach (var eventData in from eventData in retList
                                      let ev = eventData.Value
                                      where ev.ContextMenuPart != null && !menus.ContainsKey(ev.ContextMenuIndex)
                                      select eventData)
            {
                var ev = eventData.Value;
                menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
            }

            foreach (var eventData in monitorRetVal)
            {
                var ev = eventData.Value;
                if (ev.ContextMenuPart != null && !menus.ContainsKey(ev.ContextMenuIndex))
                    menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
            }

            // SortedList gives ascending index order, so a part at index 1 comes before a part at
            // index 5, whatever order the handlers ran in.
            foreach (var menu in menus.Values)
            {
                if (menu.Items != null && menu.Items.Count > 0)
                {
                    // A separator goes between non-empty parts, never before the first one.
                    if (contextMenuStrip.Items.Count > 0)
                        contextMenuStrip.Items.Add("-");

                    // Adding an item to another strip removes it from its current owner, so index
                    // 0 keeps moving on until the part is empty. The part strips are left emptied
                    // afterwards.
                    while (menu.Items.Count > 0)
                        contextMenuStrip.Items.Add(menu.Items[0]);
                }
            }
        }

        /// <summary>
        /// Registers a specified method to be called when the client has right-clicked multiple device controls in order to
        /// show the context menu.  The method being registered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extensions, IDs, and states of the device controls as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForShowMultipleDeviceContextMenuEvent(ShowMultipleDeviceContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_multipleDeviceContextMenuDelegateList.Contains(handler))
                this.m_multipleDeviceContextMenuDelegateList.Add(handler);
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has right-clicked multiple device controls in order to
        /// show the context menu.  The method being unregistered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extensions, IDs, and states of the device controls as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterForShowMultipleDeviceContextMenuEvent(ShowMultipleDeviceContextMenuEventHandler handler)
        {
            if (this.m_multipleDeviceContextMenuDelegateList.Contains(handler))
                this.m_multipleDeviceContextMenuDelegateList.Remove(handler);
        }

        /// <summary>
        /// Fires an event for the context menu, when custom client context functionality has been provided.
        /// Used for multiple devices.  Populates the passed contextMenu with the custom data and objects to 
        /// be shown to the client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="contextMenuStrip"></param>
        /// <param name="deviceType"></param>
        /// <param name="deviceIDs"></param>
        public void FireShowMultipleDeviceContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, DeviceTypes deviceType, Guid[] deviceIDs)
        {
            var retList = new List<ShowContextMenuEventReturnData?>();

            foreach (var handler in this.m_multipleDeviceContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? multipleDeviceContextMenu = null;

                try
                {
                    multipleDeviceContextMenu = handler(sender, deviceType, deviceIDs);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowDeviceContextMenuEvent - devices. Error: {0}", ex.ToString());
                }

                if (multipleDeviceContextMenu.HasValue)
                    retList.Add(multipleDeviceContextMenu);
            }

            foreach (var handler in this.m_monitorContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? monitorContextMenu = null;
                
                try
                {
                    monitorContextMenu = handler(sender);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowDeviceContextMenuEvent - monitor. Error: {0}", ex.ToString());
                }

                // Monitor results go into the same list as the device results, so they compete for
                // the same indexes.
                if (monitorContextMenu.HasValue)
                    retList.Add(monitorContextMenu);
            }

            // Clear out location for data.
            contextMenuStrip.Items.Clear();

            var menus = new SortedList<int, ContextMenuStrip>();
            // retList is always non-null here, so this check never skips the merge.
            if (retList != null)
            {
                foreach (var eventData in retList)
                {
                    var ev = eventData.Value;

                    if (ev.ContextMenuPart != null && !menus.ContainsKey(ev.ContextMenuIndex))
                        menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
                }
            }

            foreach (var menu in menus.Values)
            {
                if (menu.Items != null && menu.Items.Count > 0)
                {
                    if (contextMenuStrip.Items.Count > 0)
                        contextMenuStrip.Items.Add("-");

                    while (menu.Items.Count > 0)
                        contextMenuStrip.Items.Add(menu.Items[0]);
                }
            }
        }

        /// <summary>
        /// Registers a specified method to be called when the client has right-clicked a monitor device control in order to
        /// show the context menu.  The method being registered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extension, ID, and state of the device control as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_monitorContextMenuDelegateList.Contains(handler))
                this.m_monitorContextMenuDelegateList.Add(handler);
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has right-clicked a monitor device control in order to
        /// show the context menu.  The method being unregistered will be expected to return a ShowContextMenuEventReturnData
        /// object that provides data on the extension, ID, and state of the device control as well as the ContextMenu object
        /// that is to be displayed.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler)
        {
            if (this.m_monitorContextMenuDelegateList.Contains(handler))
                this.m_monitorContextMenuDelegateList.Remove(handler);
        }

        /// <summary>
        /// Fires an event for the context menu, when custom client context functionality has been provided.
        /// Used for monitors.  Populates the passed contextMenu with the custom data and objects to 
        /// be shown to the client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="contextMenuStrip"></param>
        public void FireShowMonitorContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip)
        {
            var retList = new List<ShowContextMenuEventReturnData?>();

            foreach (var handler in m_monitorContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? monitorContextMenu = null;

                try
                {
                    monitorContextMenu = handler(sender);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowMonitorContextMenuEvent {0} {1}", ex.Message, ex.StackTrace);
                }

                if (monitorContextMenu.HasValue)
                    retList.Add(monitorContextMenu);
            }

            // Clear out location for data.
            contextMenuStrip.Items.Clear();

            var menus = new SortedList<int, ContextMenuStrip>();

            foreach (var eventData in retList)
            {
                var ev = eventData.Value;
                // As in the device paths, a null ContextMenuPart is skipped. A duplicate index
                // throws.
                if (ev.ContextMenuPart != null)
                    menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
            }

            foreach (var menu in menus.Values)
            {
                // Empty parts still get a separator here, because there is no item-count check as
                // in the device paths.
                if (contextMenuStrip.Items.Count > 0)
                    contextMenuStrip.Items.Add("-");

                while (menu.Items.Count > 0)
                    contextMenuStrip.Items.Add(menu.Items[0]);
            }
        }

        /// <summary>
        /// Registers a specified method to be called when the client has right-clicked the system tray icon.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_systemtrayMenuDelegateList.Contains(handler))
                this.m_systemtrayMenuDelegateList.Add(handler);
        }

        /// <summary>
        /// Unregisters a specified method to be called when the client has right-clicked th system tray icon.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler)
        {
            if (this.m_systemtrayMenuDelegateList.Contains(handler))
                this.m_systemtrayMenuDelegateList.Remove(handler);
        }

        /// <summary>
        /// Fires an event for the context menu, when custom client context functionality has been provided.
        /// Used for system tray icon on the tray.  Populates the passed contextMenu with the custom data and objects to 
        /// be shown to the client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="contextMenuStrip"></param>
        /// <param name="e"></param>
        public void FireShowSystemTrayContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, SystemTrayEventArgs e)
        {
            var retList = new List<ShowContextMenuEventReturnData?>();

            foreach (var handler in this.m_systemtrayMenuDelegateList)
            {
                ShowContextMenuEventReturnData? multipleDeviceContextMenu = null;

                try
                {
                    multipleDeviceContextMenu = handler(sender, e);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowSystemTrayContextMenuEvent {0} {1}", ex.Message, ex.StackTrace);
                }

                if (multipleDeviceContextMenu.HasValue)
                    retList.Add(multipleDeviceContextMenu);
            }

            // Clear out location for data.
            contextMenuStrip.Items.Clear();

            var menus = new SortedList<int, ContextMenuStrip>();
            
            foreach (var eventData in retList)
            {
                var ev = eventData.Value;
                // Same merge as the monitor path: a repeated index or a null part is not filtered
                // out.
                menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
            }

            foreach (var menu in menus.Values)
            {
                if (contextMenuStrip.Items.Count > 0)
                    contextMenuStrip.Items.Add("-");

                while (menu.Items.Count > 0)
                    contextMenuStrip.Items.Add(menu.Items[0]);
            }
        }

        /// <summary>
        /// Same rules as the other menus: null and repeat handlers are ignored.
        /// </summary>
        public void RegisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_chatContactListMenuDelegateList.Contains(handler))
                this.m_chatContactListMenuDelegateList.Add(handler);
        }

        public void UnregisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler)
        {
            if (this.m_chatContactListMenuDelegateList.Contains(handler))
                this.m_chatContactListMenuDelegateList.Remove(handler);
        }

        public void FireShowChatContactListContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, EventArgs e)
        {
            // A repeated ContextMenuIndex among these results throws while building the sorted
            // list.
            var retList = new List<ShowContextMenuEventReturnData?>();

            foreach (var handler in this.m_chatContactListMenuDelegateList)
            {
                ShowContextMenuEventReturnData? multipleDeviceContextMenu = null;

                try
                {
                    multipleDeviceContextMenu = handler(sender, e);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowChatContactListContextMenuEvent {0} {1}", ex.Message, ex.StackTrace);
                }

                if (multipleDeviceContextMenu.HasValue)
                    retList.Add(multipleDeviceContextMenu);
            }

            // Clear out location for data.
            contextMenuStrip.Items.Clear();

            var menus = new SortedList<int, ContextMenuStrip>();
            
            foreach (var eventData in retList)
            {
                var ev = eventData.Value;
                menus.Add(ev.ContextMenuIndex, ev.ContextMenuPart);
            }

            foreach (var menu in menus.Values)
            {
                if (contextMenuStrip.Items.Count > 0)
                    contextMenuStrip.Items.Add("-");

                while (menu.Items.Count > 0)
                    contextMenuStrip.Items.Add(menu.Items[0]);
            }
        }

        public void RegisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler)
        {
            if (handler != null && !this.m_callItemMenuDelegateList.Contains(handler))
                this.m_callItemMenuDelegateList.Add(handler);
        }

        public void UnregisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler)
        {
            if (this.m_callItemMenuDelegateList.Contains(handler))
                this.m_callItemMenuDelegateList.Remove(handler);
        }

        /// <summary>
        /// Items are appended to itemCollection and never cleared, so whatever the caller already
        /// has stays at the top.
        /// </summary>
        public void FireShowCallItemContextMenu(object sender, ToolStripItemCollection itemCollection, Func<bool> enabledDelegate, EventHandler<CallItemEventArgs> itemClicked, CallItemEventArgs e)
        {
            // These results are reference types, so a null return, rather than HasValue, means
            // nothing was contributed.
            var retList = new List<ShowCallItemContextReturnData>();

            foreach (var handler in this.m_callItemMenuDelegateList)
            {
                ShowCallItemContextReturnData multipleDeviceContextMenu = null;

                try
                {
                    multipleDeviceContextMenu = handler(sender);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ContextFunctionalityProvider::FireShowCallItemContextMenu {0} {1}", ex.Message, ex.StackTrace);
                }

                if (multipleDeviceContextMenu != null)
                    retList.Add(multipleDeviceContextMenu);
            }

            if (retList.Count > 0)
            {
                var menus = new SortedList<int, ShowCallItemContextReturnData>();

                foreach (var returnData in retList)
                    menus.Add(returnData.ContextMenuIndex, returnData);

                foreach (var item in menus.Values)
                {
                    // A separator goes in only when the collection already has items, including
                    // items the caller added beforehand.
                    if (itemCollection.Count > 0)
                        itemCollection.Add("-");

                    foreach (var item1 in item.MenuList)
                    {
                        // Each entry's Key is the menu text and its Value is the action. item1 is
                        // declared inside the loop, so each lambda keeps its own entry.
                        var menuItem = new ToolStripMenuItem(item1.Key, null, (a, b) => 
                        {
                            // The entry's own action runs before the shared itemClicked callback.
                            // If the action throws, itemClicked is not called.
                            item1.Value(sender, e);
                            itemClicked(sender, e);
                        });

                        // enabledDelegate is checked once when the item is built, not on each
                        // click. A null delegate leaves the item enabled.
                        if (enabledDelegate != null)
                            menuItem.Enabled = enabledDelegate();

                        itemCollection.Add(menuItem);
                    }
                }
            }
        }
    }
}
