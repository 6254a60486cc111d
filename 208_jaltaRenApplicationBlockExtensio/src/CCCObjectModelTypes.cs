using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// The part and sort index one click handler returns.
    /// </summary>
    public struct ClickEventReturnData
    {
        private ContextMenuStrip m_contextMenuPart;
        private int m_contextMenuIndex;

        public ContextMenuStrip ContextMenuPart
        {
            get { return m_contextMenuPart; }
            set { m_contextMenuPart = value; }
        }

        public int ContextMenuIndex
        {
            get { return m_contextMenuIndex; }
            set { m_contextMenuIndex = value; }
        }

        public ClickEventReturnData(ContextMenuStrip contextMenuPart, int contextMenuIndex)
        {
            m_contextMenuPart = contextMenuPart;
            m_contextMenuIndex = contextMenuIndex;
        }
    }

    /// <summary>
    /// A menu part plus its position. The MenuTypeOrder value is stored as an int so it can serve
    /// as a SortedList key, and lower values are placed first.
    /// </summary>
    public struct ShowContextMenuEventReturnData
    {
        private ContextMenuStrip m_contextMenuPart;
        private int m_contextMenuIndex;

        public ContextMenuStrip ContextMenuPart
        {
            get { return m_contextMenuPart; }
            set { m_contextMenuPart = value; }
        }

        public int ContextMenuIndex
        {
            get { return m_contextMenuIndex; }
            set { m_contextMenuIndex = value; }
        }

        public ShowContextMenuEventReturnData(ContextMenuStrip contextMenuPart, MenuTypeOrder contextMenuIndex)
        {
            m_contextMenuPart = contextMenuPart;
            m_contextMenuIndex = (int)contextMenuIndex;
        }
    }

    /// <summary>
    /// Menu entries for a call item as caption and handler pairs, in the order added. The index
    /// sets this group's position among the groups from other handlers.
    /// </summary>
    public class ShowCallItemContextReturnData
    {
        private List<KeyValuePair<string, EventHandler<CallItemEventArgs>>> m_menuList;

        private int m_contextMenuIndex;

        public ShowCallItemContextReturnData(MenuTypeOrder contextMenuIndex)
        {
            m_menuList = new List<KeyValuePair<string, EventHandler<CallItemEventArgs>>>();
            m_contextMenuIndex = (int)contextMenuIndex;
        }


        public int ContextMenuIndex
        {
            get { return m_contextMenuIndex; }
        }


        public List<KeyValuePair<string, EventHandler<CallItemEventArgs>>> MenuList
        {
            get { return m_menuList; }
        }


        public void AddMenuItem(string caption, EventHandler<CallItemEventArgs> handler)
        {
            // Duplicate captions are allowed, and each one becomes its own menu item.
            m_menuList.Add(new KeyValuePair<string, EventHandler<CallItemEventArgs>>(caption, handler));
        }
    }

    public class CallItemEventArgs : EventArgs
    {
        private int m_callID = 0;

        private string m_transferTo = string.Empty;

        /// <summary>
        /// The transfer destination starts empty and is never null.
        /// </summary>
        public CallItemEventArgs(int callID)
        {
            m_callID = callID;
            m_transferTo = string.Empty;
        }

        public int CallID
        {
            get { return m_callID; }
        }


        public string TransferDestination
        {
            get { return m_transferTo; }
            // A null value is stored as an empty string, so readers never need a null check.
            set
            {
                m_transferTo = value;
                if (m_transferTo == null)
                {
                    m_transferTo = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Immutable once built. The one-argument constructor marks the error as not an init error.
    /// </summary>
    public struct ClientFormErrorState
    {
        private string m_errorString;

        private bool m_isInitError;


        public string ErrorString
        {
            get { return m_errorString; }
        }


        public bool IsInitError
        {
            get { return m_isInitError; }
        }


        public ClientFormErrorState(string errorMessage)
        {
            m_errorString = errorMessage;
            m_isInitError = false;
        }


        public ClientFormErrorState(string errorMessage, bool isInitError)
        {
            m_errorString = errorMessage;
            m_isInitError = isInitError;
        }
    }

    /// <summary>
    /// Typed wrapper over CollectionBase. Remove, Contains and IndexOf compare the struct by value,
    /// so two states with equal message and flag match each other.
    /// </summary>
    public class ClientFormErrorStateCollection : System.Collections.CollectionBase
    {
        public ClientFormErrorState this[int index]
        {
            get { return (ClientFormErrorState)InnerList[index]; }
            set { InnerList[index] = value; }
        }


        public void Insert(int index, ClientFormErrorState value)
        {
            InnerList.Insert(index, value);
        }


        public void Remove(ClientFormErrorState value) 
        {
            InnerList.Remove(value);
        }


        public bool Contains(ClientFormErrorState value)
        {
            return InnerList.Contains(value);
        }


        public int IndexOf(ClientFormErrorState value) 
        {
            return InnerList.IndexOf(value);
        }


        public int Add(ClientFormErrorState value) 
        {
            return InnerList.Add(value);
        }
    }

    /// <summary>
    /// Keeps plug-in handlers for each menu kind and merges what they return into the shown menus.
    /// Handler exceptions are logged and never reach the caller.
    /// </summary>
    public class ContextFunctionalityProvider : IContextFunctionalityProvider
    {
        #region Local Variables

        private static ContextFunctionalityProvider m_instance;

        private Dictionary<DeviceClickEventHandler, MouseButtons> m_deviceClickDelegateList;

        private List<DoubleClickEventHandler> m_deviceDoubleClickDelegateList;

        private List<ShowDeviceContextMenuEventHandler> m_deviceContextMenuDelegateList;

        private List<ShowMonitorContextMenuEventHandler> m_monitorContextMenuDelegateList;

        private List<ShowSystemTrayContextMenuEventHandler> m_systemtrayMenuDelegateList;

        private List<ShowChatContactListContextMenuEventHandler> m_chatContactListMenuDelegateList;

        private List<ShowCallItemContextMenuEventHandler> m_callItemMenuDelegateList;

        #endregion

        #region Constructors and Destructors

        public ContextFunctionalityProvider()
        {
            m_deviceClickDelegateList = new Dictionary<DeviceClickEventHandler, MouseButtons>();
            m_deviceDoubleClickDelegateList = new List<DoubleClickEventHandler>();
            m_deviceContextMenuDelegateList = new List<ShowDeviceContextMenuEventHandler>();
            m_monitorContextMenuDelegateList = new List<ShowMonitorContextMenuEventHandler>();
            m_systemtrayMenuDelegateList = new List<ShowSystemTrayContextMenuEventHandler>();
            m_chatContactListMenuDelegateList = new List<ShowChatContactListContextMenuEventHandler>();
            m_callItemMenuDelegateList = new List<ShowCallItemContextMenuEventHandler>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Lazily creates one shared instance on first call. The constructor stays public, so other
        /// separate instances can still exist.
        /// </summary>
        public static ContextFunctionalityProvider GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ContextFunctionalityProvider();
            }

            return m_instance;
        }


        #region Device double click events

        public void RegisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler)
        {
            // Null and repeat registrations are ignored, so each handler is called at most once
            // per event.
            if (handler != null && !m_deviceDoubleClickDelegateList.Contains(handler))
            {
                m_deviceDoubleClickDelegateList.Add(handler);
            }
        }


        public void UnregisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler)
        {
            // Unregistering a handler that was never registered does nothing.
            if (m_deviceDoubleClickDelegateList.Contains(handler))
            {
                m_deviceDoubleClickDelegateList.Remove(handler);
            }
        }


        public void FireDeviceDoubleClickEvent(object sender, EDeviceTypes deviceType, Guid deviceID, string extension, MouseButtons buttons)
        {
            // Handlers run in registration order, so an earlier registrant gets the first chance
            // to claim the double-click.
            foreach (DoubleClickEventHandler handler in m_deviceDoubleClickDelegateList)
            {
                bool result = false;

                try
                {
                    result = handler(sender, deviceType, deviceID, extension, buttons);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireDeviceDoubleClickEvent", ex.Message, ex.StackTrace);
                }

                if (result)
                {
                    break;
                }
            }
        }


        #endregion

        #region Device click events

        public void RegisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons)
        {
            // Registering a handler again does not add a second entry. The new buttons are OR-ed
            // into its existing mask, so one handler can listen for several buttons.
            if (!m_deviceClickDelegateList.ContainsKey(handler))
            {
                m_deviceClickDelegateList.Add(handler, buttons);
            }
            else
            {
                MouseButtons newButtons = m_deviceClickDelegateList[handler];
                newButtons |= buttons;
                m_deviceClickDelegateList[handler] = newButtons;                    
            }
        }

        public void UnregisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons)
        {
            if (m_deviceClickDelegateList.ContainsKey(handler))
            {
                // Only the given buttons are cleared from the mask. The handler stays registered
                // until its mask reaches None; for example, Left|Right minus Right leaves Left.
                MouseButtons newButtons = m_deviceClickDelegateList[handler];
                newButtons &= ~buttons;

                if (newButtons == MouseButtons.None)
                {
                    m_deviceClickDelegateList.Remove(handler);
                }
                else
                {
                    m_deviceClickDelegateList[handler] = newButtons;
                }
            }
        }


        public void FireDeviceClickEvent(object sender, ContextMenuStrip contextMenuStrip, EDeviceTypes deviceType, Guid deviceID, MouseButtons buttons)
        {
            List<ClickEventReturnData?> contextPartList = new List<ClickEventReturnData?>();
            foreach (DeviceClickEventHandler handler in m_deviceClickDelegateList.Keys)
            {
                // A handler runs only when its registered mask shares at least one button with the
                // buttons of this click.
                if ((m_deviceClickDelegateList[handler] & buttons) > 0)
                {
                    ClickEventReturnData? result = null;
                    try
                    {
                        result = handler(sender, deviceType, deviceID, buttons);
                    }
                    catch (Exception ex)
                    {
                        jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionality::FireDeviceClickEvent", ex.Message, ex.StackTrace);
                    }

                    if (result != null)
                    {
                        contextPartList.Add(result);
                    }
                }
            }
        }


        #endregion

        #region Show device context menus

        public void RegisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler)
        {
            if (handler != null && !m_deviceContextMenuDelegateList.Contains(handler))
            {
                m_deviceContextMenuDelegateList.Add(handler);
            }
        }


        public void UnregisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler)
        {
            if (m_deviceContextMenuDelegateList.Contains(handler))
            {
                m_deviceContextMenuDelegateList.Remove(handler);
            }
        }

        /// <summary>
        /// The strip is cleared only after every handler has been asked. A handler can therefore
        /// still read the strip's old items while building its part.
        /// </summary>
        public void FireShowDeviceContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, EDeviceTypes deviceType, Guid deviceID, string extension, sbyte deviceState)
        {
            List<ShowContextMenuEventReturnData?> contextParts = new List<ShowContextMenuEventReturnData?>();
            foreach (ShowDeviceContextMenuEventHandler handler in m_deviceContextMenuDelegateList)
            {
                // Null means the handler either offered nothing or threw; both are skipped.
                ShowContextMenuEventReturnData? result = null;

                try
                {
                    result = handler(sender, deviceType, deviceID, extension, deviceState);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowDeviceContextMenuEvent - devices", ex.Message, ex.StackTrace);
                }

                if (result != null)
                {
                    contextParts.Add(result);
                }
            }

            {
                List<ShowContextMenuEventReturnData?> contextMonitorParts = new List<ShowContextMenuEventReturnData?>();
                foreach (ShowMonitorContextMenuEventHandler handler in m_monitorContextMenuDelegateList)
                {
                    ShowContextMenuEventReturnData? result = null;

                    try
                    {
                        result = handler(sender);
                    }
                    catch (Exception ex)
                    {
                        jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowDeviceContextMenuEvent - monitor", ex.Message, ex.StackTrace);
                    }

                    if (result != null)
                    {
                        contextMonitorParts.Add(result);
                    }
                }

                // The target strip is rebuilt from nothing on every show. Items from an earlier
                // show do not remain.
                contextMenuStrip.Items.Clear();

                // Parts are keyed by their ContextMenuIndex, and SortedList puts lower indexes
                // first. Two device parts with the same index make Add throw; a monitor part whose
                // index is already taken is skipped.
                SortedList<int, ContextMenuStrip> sortedMenus = new SortedList<int, ContextMenuStrip>();
                if (contextParts != null)
                {
                    foreach (ShowContextMenuEventReturnData? result in contextParts)
                    {
                        ShowContextMenuEventReturnData contextData = result.Value;
                        // Parts with a null strip are skipped here. Only strips that are present
                        // take part in the ordering.
                        if (contextData.ContextMenuPart != null)
                        {
                            sortedMenus.Add(contextData.ContextMenuIndex, contextData.ContextMenuPart);
                        }
                    }
                }
                foreach (ShowContextMenuEventReturnData? result in contextMonitorParts)
                {
                    ShowContextMenuEventReturnData contextData = result.Value;
                    if (contextData.ContextMenuPart != null && !sortedMenus.ContainsKey(contextData.ContextMenuIndex))
                    {
                        sortedMenus.Add(contextData.ContextMenuIndex, contextData.ContextMenuPart);
                    }
                }

                if (sortedMenus != null)
                {
                    foreach (ContextMenuStrip contextMenu in sortedMenus.Values)
                    {
                        if (contextMenu.Items != null
                            && contextMenu.Items.Count > 0)
                        {
                            // A separator goes in only between groups. No separator comes before
                            // the first group, and an empty part never adds one.
                            if (contextMenuStrip.Items.Count > 0)
                            {
                                contextMenuStrip.Items.Add("-");
                            }

                            // Adding a ToolStripItem to another strip removes it from its old
                            // owner. Count therefore drops each pass, which ends the loop and
                            // leaves the handler's strip empty.
                            while (contextMenu.Items.Count > 0)
                            {
                                contextMenuStrip.Items.Add(contextMenu.Items[0]);
                            }
                        }
                    }
                }
            }
        }


        #endregion

        #region Show monitor context menu event

        public void RegisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler)
        {
            if (handler != null && !m_monitorContextMenuDelegateList.Contains(handler))
            {
                m_monitorContextMenuDelegateList.Add(handler);
            }
        }


        public void UnregisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler)
        {
            if (m_monitorContextMenuDelegateList.Contains(handler))
            {
                m_monitorContextMenuDelegateList.Remove(handler);
            }
        }


        /// <summary>
        /// Rebuilds contextMenuStrip from the parts that the registered monitor handlers return.
        /// </summary>
        public void FireShowMonitorContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip)
        {
            List<ShowContextMenuEventReturnData?> contextParts = new List<ShowContextMenuEventReturnData?>();
            foreach (ShowMonitorContextMenuEventHandler handler in m_monitorContextMenuDelegateList)
            {
                ShowContextMenuEventReturnData? result = null;

                try
                {
                    result = handler(sender);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowMonitorContextMenuEvent", ex.Message, ex.StackTrace);
                }

                if (result != null)
                {
                    contextParts.Add(result);
                }
            }

            // Cleared after all handlers have run, so the previous items are dropped even if every
            // handler returns nothing.
            contextMenuStrip.Items.Clear();

            // The index in each part sets the order of its group. Duplicate indexes throw from
            // SortedList.Add and are not caught here; a null part is skipped.
            SortedList<int, ContextMenuStrip> sortedMenus = new SortedList<int, ContextMenuStrip>();
            foreach (ShowContextMenuEventReturnData? result in contextParts)
            {
                ShowContextMenuEventReturnData contextData = result.Value;
                if (contextData.ContextMenuPart != null)
                {
                    sortedMenus.Add(contextData.ContextMenuIndex, contextData.ContextMenuPart);
                }
            }
            
            // Groups are appended in ascending index order, with a "-" separator between groups.
            foreach (ContextMenuStrip contextMenu in sortedMenus.Values)
            {
                if (contextMenuStrip.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add("-");
                }

                // Each add moves the item out of the handler's strip, so Items[0] is always the
                // next item not yet moved.
                while (contextMenu.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add(contextMenu.Items[0]);
                }
            }
        }


        #endregion

        #region System tray context menus

        public void RegisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler)
        {
            if (handler != null && !m_systemtrayMenuDelegateList.Contains(handler))
            {
                m_systemtrayMenuDelegateList.Add(handler);
            }
        }


        public void UnregisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler)
        {
            if (m_systemtrayMenuDelegateList.Contains(handler))
            {
                m_systemtrayMenuDelegateList.Remove(handler);
            }
        }


        /// <summary>
        /// The same merge as the monitor menu, but fed from the system tray handlers with the
        /// caller's SystemTrayEventArgs.
        /// </summary>
        public void FireShowSystemTrayContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, SystemTrayEventArgs e)
        {
            List<ShowContextMenuEventReturnData?> contextParts = new List<ShowContextMenuEventReturnData?>();
            foreach (ShowSystemTrayContextMenuEventHandler handler in m_systemtrayMenuDelegateList)
            {
                ShowContextMenuEventReturnData? result = null;

                try
                {
                    result = handler(sender, e);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowSystemTrayContextMenuEvent", ex.Message, ex.StackTrace);
                }

                if (result != null)
                {
                    contextParts.Add(result);
                }
            }

            contextMenuStrip.Items.Clear();

            SortedList<int, ContextMenuStrip> sortedMenus = new SortedList<int, ContextMenuStrip>();
            foreach (ShowContextMenuEventReturnData? result in contextParts)
            {
                ShowContextMenuEventReturnData contextData = result.Value;
                sortedMenus.Add(contextData.ContextMenuIndex, contextData.ContextMenuPart);
            }

            // Groups are appended in ascending index order. A separator goes before every group
            // but the first.
            foreach (ContextMenuStrip contextMenu in sortedMenus.Values)
            {
                if (contextMenuStrip.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add("-");
                }

                while (contextMenu.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add(contextMenu.Items[0]);
                }
            }
        }


        #endregion

        #region Chat contact list context menus


        public void RegisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler)
        {
            if (handler != null && !m_chatContactListMenuDelegateList.Contains(handler))
            {
                m_chatContactListMenuDelegateList.Add(handler);
            }
        }


        public void UnregisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler)
        {
            if (m_chatContactListMenuDelegateList.Contains(handler))
            {
                m_chatContactListMenuDelegateList.Remove(handler);
            }
        }


        /// <summary>
        /// The same merge as the monitor menu, with the caller's EventArgs passed through to each
        /// handler.
        /// </summary>
        public void FireShowChatContactListContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, EventArgs e)
        {
            List<ShowContextMenuEventReturnData?> contextParts = new List<ShowContextMenuEventReturnData?>();
            foreach (ShowChatContactListContextMenuEventHandler handler in m_chatContactListMenuDelegateList)
            {
                ShowContextMenuEventReturnData? result = null;

                try
                {
                    result = handler(sender, e);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowChatContactListContextMenuEvent", ex.Message, ex.StackTrace);
                }

                if (result != null)
                {
                    contextParts.Add(result);
                }
            }

            contextMenuStrip.Items.Clear();

            SortedList<int, ContextMenuStrip> sortedMenus = new SortedList<int, ContextMenuStrip>();
            foreach (ShowContextMenuEventReturnData? result in contextParts)
            {
                ShowContextMenuEventReturnData contextData = result.Value;
                sortedMenus.Add(contextData.ContextMenuIndex, contextData.ContextMenuPart);
            }

            // Groups are appended in ascending index order. A separator goes before every group
            // but the first.
            foreach (ContextMenuStrip contextMenu in sortedMenus.Values)
            {
                if (contextMenuStrip.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add("-");
                }

                while (contextMenu.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add(contextMenu.Items[0]);
                }
            }
        }


        #endregion

        #region Call item drop down menus


        public void RegisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler)
        {
            if (handler != null && !m_callItemMenuDelegateList.Contains(handler))
            {
                m_callItemMenuDelegateList.Add(handler);
            }
        }


        public void UnregisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler)
        {
            if (m_callItemMenuDelegateList.Contains(handler))
            {
                m_callItemMenuDelegateList.Remove(handler);
            }
        }


        /// <summary>
        /// Appends call-item entries to an existing item collection, grouped per handler and
        /// ordered by each group's index.
        /// </summary>
        public void FireShowCallItemContextMenu(object sender, ToolStripItemCollection itemCollection, EventHandler<CallItemEventArgs> itemClicked, CallItemEventArgs e)
        {
            List<ShowCallItemContextReturnData> ctxMenuList = new List<ShowCallItemContextReturnData>();
            foreach (ShowCallItemContextMenuEventHandler handler in m_callItemMenuDelegateList)
            {
                ShowCallItemContextReturnData ctxRetValue = null;
                try
                {
                    ctxRetValue = handler(sender);
                }
                catch (Exception ex)
                {
                    jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("ContextFunctionalityProvider::FireShowCallItemContextMenu", ex.Message, ex.StackTrace);
                }

                if (ctxRetValue != null)
                {
                    ctxMenuList.Add(ctxRetValue);
                }
            }

            // When no handler returns data, the collection is left exactly as the caller passed
            // it. Unlike the strip menus, it is never cleared, and new groups are appended after
            // any existing items.
            if (ctxMenuList.Count > 0)
            {
                SortedList<int, ShowCallItemContextReturnData> sortedMenus = new SortedList<int,ShowCallItemContextReturnData>();
                foreach (ShowCallItemContextReturnData ctxRetValue in ctxMenuList)
                {
                    // ContextMenuIndex is the sort key, so two handlers returning the same index
                    // make Add throw.
                    sortedMenus.Add(ctxRetValue.ContextMenuIndex, ctxRetValue);
                }

                foreach (ShowCallItemContextReturnData ctxRetValue in sortedMenus.Values)
                {
                    // A separator is added whenever the collection already holds items. This
                    // includes items the caller put there before this call.
                    if (itemCollection.Count > 0)
                    {
                        itemCollection.Add("-");
                    }

                    foreach (KeyValuePair<string, EventHandler<CallItemEventArgs>> item in ctxRetValue.MenuList)
                    {
                        // Each item keeps its own caption and handler. Under C# 5 and later, each
                        // foreach pass captures a fresh item variable.
                        itemCollection.Add(item.Key, null,
                            delegate(object objSender, EventArgs args)
                            {
                                KeyValuePair<string, EventHandler<CallItemEventArgs>> tmpItem = item;
                                // The item's own handler runs first, then the caller's
                                // itemClicked. Both receive the sender and the CallItemEventArgs
                                // passed to this method, not the menu item that raised the click.
                                tmpItem.Value(sender, e);
                                itemClicked(sender, e);
                            }
                       );
                    }
                }
            }
        }


        #endregion


        #endregion
    }


    /// <summary>
    /// Carries a property name and its new value. The value is typed as object, so readers must
    /// cast it.
    /// </summary>
    public class SharedPropertyChangedEventArgs : EventArgs
    {
        private string m_strPropertyName;

        private object m_propertyValue;

        public SharedPropertyChangedEventArgs(string propertyName, object propertyValue)
        {
            m_strPropertyName = propertyName;
            m_propertyValue = propertyValue;
        }

        public string Name
        {
            get { return m_strPropertyName; }
        }

        public object Value
        {
            get { return m_propertyValue; }
        }
    }
}
