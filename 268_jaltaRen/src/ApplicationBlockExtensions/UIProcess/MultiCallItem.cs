using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    #region public structures

    /// <summary>
    /// This struct returns Event Handler calls upon a right mouse click
    /// </summary>
    public struct ClickEventReturnData
    {
        private ContextMenuStrip m_contextMenuPart;
        /// <summary>
        /// Holds a MenuTypeOrder value as an int, as set by the caller.
        /// </summary>
        private int m_contextMenuIndex; //always a contextMenu.  based on enum MenuTypeOrder

        /// <summary>
        /// Returns the menu item parent
        /// </summary>
        public ContextMenuStrip ContextMenuPart
        {
            get { return m_contextMenuPart; }
            set { m_contextMenuPart = value; }
        }

        /// <summary>
        /// Return 1 if we want to code to ask the MultiCallItem object whether we are in user mode.
        /// return 2 if we want the code to ask the MultiCallItem object whether we are in transfer mode
        /// Return 3 if we want the code to ask the MultiCallItem object if a call is selected
        /// </summary>
        public int ContextMenuIndex
        {
            get { return m_contextMenuIndex; }
            set { m_contextMenuIndex = value; }
        }

        /// <summary>
        /// Constructor for the club item event data.
        /// </summary>
        /// <param name="contextMenuPart">The contextMenu that contains the event</param>
        /// <param name="contextMenuIndex">The contextMenu enum index where the event handler should point in the MultiCallItem object</param>
        public ClickEventReturnData(ContextMenuStrip contextMenuPart, int contextMenuIndex)
        {
            m_contextMenuPart = contextMenuPart;
            m_contextMenuIndex = contextMenuIndex;
        }
    }

    /// <summary>
    /// This struct will be returned to the event handler caller for the ShowContextMenu event
    /// This struct class is designed to support callers who wish to configure the context menu
    /// prior to display, for example those wishing to insert their own menu items
    /// </summary>
    public struct ShowContextMenuEventReturnData
    {
        private ContextMenuStrip m_contextMenuPart;
        private int m_contextMenuIndex; //always a contextMenu.  based on enum MenuTypeOrder

        /// <summary>
        /// Permits retrieval of the ContextMenuStrip object that is about to be displayed
        /// </summary>
        public ContextMenuStrip ContextMenuPart
        {
            get { return m_contextMenuPart; }
            set { m_contextMenuPart = value; }
        }

        /// <summary>
        /// Permits retrieval of the ContxtMenuStrip index that you may need to position your additions
        /// </summary>
        public int ContextMenuIndex
        {
            get { return m_contextMenuIndex; }
            set { m_contextMenuIndex = value; }
        }

        /// <summary>
        /// Constructor for the ShowContextMenu event handler
        /// </summary>
        public ShowContextMenuEventReturnData(ContextMenuStrip contextMenuPart, MenuTypeOrder contextMenuIndex)
        {
            m_contextMenuPart = contextMenuPart;
            // The enum is stored as its int value so ContextMenuIndex matches
            // ClickEventReturnData.
            m_contextMenuIndex = (int)contextMenuIndex;

        }

    }

    /// <summary>
    /// Collects caption and handler pairs that callers add before a call item's context menu is
    /// shown; order of adding is kept.
    /// </summary>
    public class ShowCallItemContextReturnData
    {
        List<KeyValuePair<string, EventHandler<CallItemEventArgs>>> m_menuList;
        int m_contextMenuIndex;

        public ShowCallItemContextReturnData(MenuTypeOrder contextMenuIndex)
        {
            m_menuList = new List<KeyValuePair<String, EventHandler<CallItemEventArgs>>>();
            m_contextMenuIndex = (int)contextMenuIndex;
        }

        public int ContextMenuIndex { get { return m_contextMenuIndex; } }
        public List<KeyValuePair<String, EventHandler<CallItemEventArgs>>> MenuList { get { return m_menuList; } }

        public void AddMenuItem(string caption, EventHandler<CallItemEventArgs> handler)
        {
            // Duplicate captions are allowed; each call adds another entry.
            m_menuList.Add(new KeyValuePair<String, EventHandler<CallItemEventArgs>>(caption, handler));
        }
    }

    public class CallItemEventArgs : EventArgs
    {
        public CallItemEventArgs(Guid aFromQueueId, string aCallId)
        {
            this.FromQueue = aFromQueueId;
            this.CallId = aCallId;
            // Starts empty rather than null so readers of TransferDestination need no null check.
            mTransferTo = String.Empty;

        }
        public string CallId { get; private set; }
        public Guid FromQueue { get; private set; }
        public string MenuItemText { get; set; }

        private string mTransferTo;
        /// <summary>
        /// Holds the transfer destination for transfer menu clicks.
        /// </summary>
        public string TransferDestination
        {
            get
            {
                return mTransferTo;
            }
            set
            {
                // Null is stored as an empty string, so TransferDestination never returns null.
                mTransferTo = value == null ? String.Empty : value;
            }
        }
    }

    #endregion public structures
}
