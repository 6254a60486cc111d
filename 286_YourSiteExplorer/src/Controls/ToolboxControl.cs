/*
 * Builds a two-level toolbox: a ToolboxGroup hosts a Syncfusion GroupBar whose items are
 * ToolboxSubGroup panels, each holding ToolboxGroupItem buttons. The group creates its bar on
 * construction with a default "All" sub-group, then callers add sub-groups and route items to them
 * by name or by reference. View style, clearing and tooltips are pushed down to the sub-groups on
 * the bar. Each sub-group added through AddSubGroup has its selection event subscribed, so an item
 * checked in one of them is re-raised as the group's SelectedToolboxSubGroupItemChanged, carrying
 * the item in SelectedToolboxGroupItemChangedEventArgs.
 */
namespace YourSiteExplorer.Controls
{
    using ComponentFactory.Krypton.Toolkit;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using jaltaRen.Common;
    using System.Drawing;
    using System.Resources;

    public class ToolboxGroup : GroupBarItem
    {
        private string m_groupName;
        private GroupBar m_groupBar;
        private ToolboxItemViewStyle m_viewStyle;

        /// <summary>
        /// Uses the bar's SelectedItem index to pick the current bar item; returns null when the
        /// bar has no items or the selected item is not a ToolboxSubGroup.
        /// </summary>
        public ToolboxSubGroup SelectedSubGroup
        {
            get
            {
                ToolboxSubGroup subGroup = null;
                if (m_groupBar != null && m_groupBar.GroupBarItems != null && m_groupBar.GroupBarItems.Count > 0)
                {
                    subGroup = m_groupBar.GroupBarItems[m_groupBar.SelectedItem] as ToolboxSubGroup;
                }
                return subGroup;
            }
        }


        public string GroupName { get => m_groupName; set => m_groupName = value; }
        public string GroupDisplayName { get => base.Text; set => base.Text = value; }

        public ToolboxItemViewStyle ViewStyle
        {
            get => m_viewStyle;
            // Stores the style and copies it into each ToolboxSubGroup on the bar, which in turn
            // restyles its own items; bar items of other types are skipped.
            set
            {
                m_viewStyle = value;
                foreach (GroupBarItem item in m_groupBar.GroupBarItems)
                {
                    var toolboxItem = item as ToolboxSubGroup;
                    if (toolboxItem != null)
                    {
                        toolboxItem.ViewStyle = m_viewStyle;
                    }
                }
            }
        }

        public ToolboxGroup ( string name ) : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Sets the header text directly from displayName, even when it is empty, then builds the
        /// bar; the one-argument constructor passes an empty display name.
        /// </summary>
        public ToolboxGroup ( string name, string displayName )
            : base()
        {
            m_groupName = name;
            this.Text = displayName;
            this.initializeGroup();
        }

        public ToolboxSubGroup AddSubGroup ( string name, string displayName )
        {
            ToolboxSubGroup item = new ToolboxSubGroup(name, displayName);
            this.hookToolboxSubGroupEvents(item);
            m_groupBar.GroupBarItems.Add(item);
            return item;
        }

        public ToolboxSubGroup AddSubGroup ( ToolboxSubGroup item )
        {
            this.hookToolboxSubGroupEvents(item);
            m_groupBar.GroupBarItems.Add(item);
            return item;
        }

        /// <summary>
        /// Matches GroupName ignoring case under the invariant culture; the loop does not stop
        /// early, so with duplicate names the last match is returned, and null when none match.
        /// </summary>
        private ToolboxSubGroup GetSubGroupByName ( string name )
        {
            ToolboxSubGroup foundTso = null;
            foreach (GroupBarItem item in m_groupBar.GroupBarItems)
            {
                var tso = item as ToolboxSubGroup;
                if (tso != null && tso.GroupName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    foundTso = tso;
                }
            }
            return foundTso;
        }

        /// <summary>
        /// If no sub-group has that name, the item is returned without being added anywhere.
        /// </summary>
        public ToolboxGroupItem AddGroupItem ( string subGroupName, ToolboxGroupItem item )
        {
            ToolboxSubGroup subGroup = this.GetSubGroupByName(subGroupName);
            return AddGroupItem(subGroup, item);
        }

        public ToolboxGroupItem AddGroupItem ( ToolboxSubGroup subGroup, ToolboxGroupItem item )
        {
            if (subGroup != null) { subGroup.AddGroupItem(item); }
            return item;
        }

        public void RemoveSubGroup ( ToolboxSubGroup item )
        {
            // The selection event handler is detached from the removed sub-group.
            m_groupBar.GroupBarItems.Remove(item);
            this.unhookToolboxSubGroupEvents(item);
        }

        public void RemoveSubGroup ( string itemName )
        {
        }

        /// <summary>
        /// Empties each sub-group of its items, which RemoveAllGroupItems disposes, while the
        /// sub-groups themselves stay on the bar.
        /// </summary>
        public void ClearItems ()
        {
            foreach (GroupBarItem item in m_groupBar.GroupBarItems)
            {
                var toolboxItem = item as ToolboxSubGroup;
                if (toolboxItem != null)
                {
                    toolboxItem.RemoveAllGroupItems();
                }
            }
        }

        public void SetToolTipsForItems ( ref SuperToolTip superToolTipControl )
        {
            foreach (GroupBarItem item in m_groupBar.GroupBarItems)
            {
                var tso = item as ToolboxSubGroup;
                tso.SetToolTipsForItems(ref superToolTipControl);
            }
        }
        /// <summary>
        /// The bar must exist before AddSubGroup runs, since AddSubGroup adds to it; the default
        /// "All" sub-group goes through AddSubGroup so its selection event is hooked like any
        /// other, and the bar then becomes this item's client control.
        /// </summary>
        private void initializeGroup ()
        {
            m_groupBar = new GroupBar();
            m_groupBar.AllowDrop = true;
            m_groupBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_groupBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            m_groupBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(77)))), ((int)(((byte)(140)))));
            m_groupBar.Location = new System.Drawing.Point(0, 28);
            m_groupBar.Name = "groupBar";
            m_groupBar.Size = new System.Drawing.Size(341, 293);
            m_groupBar.TabIndex = 0;
            m_groupBar.Text = "";
            m_groupBar.TextAlign = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            m_groupBar.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.VS2010;

            this.AddSubGroup("All", Properties.Resources.all);
            this.Client = m_groupBar;
        }

        public event EventHandler<SelectedToolboxGroupItemChangedEventArgs> SelectedToolboxSubGroupItemChanged;

        /// <summary>
        /// Subscribes the sub-group's checked-item change to the group's re-raise method;
        /// AddSubGroup calls this for every sub-group, including one built elsewhere and passed in.
        /// </summary>
        private void hookToolboxSubGroupEvents(ToolboxSubGroup subGroup)
        {
            subGroup.SelectedToolboxGroupItemChanged += OnSelectedToolboxSubGroupItemChanged;
        }

        private void unhookToolboxSubGroupEvents(ToolboxSubGroup subGroup)
        {
            subGroup.SelectedToolboxGroupItemChanged -= OnSelectedToolboxSubGroupItemChanged;
        }
        private void OnSelectedToolboxGroupItemChanged ( object sender,
                         SelectedToolboxGroupItemChangedEventArgs e )
        {
            this.OnSelectedToolboxSubGroupItemChanged(sender, e);
        }

        /// <summary>
        /// Re-raises the sub-group's event with the original sender, so handlers receive the
        /// sub-group, not this group, as sender.
        /// </summary>
        protected virtual void OnSelectedToolboxSubGroupItemChanged ( object sender, SelectedToolboxGroupItemChangedEventArgs e )
        {
            jaltaRen.Common.EventsHelper.Fire<SelectedToolboxGroupItemChangedEventArgs>(SelectedToolboxSubGroupItemChanged, sender, e);
        }
    }

    /// <summary>
    /// The item may be null when the sub-group's checked button is not a ToolboxGroupItem.
    /// </summary>
    public class SelectedToolboxGroupItemChangedEventArgs : System.EventArgs
    {
        private ToolboxGroupItem m_selectedItem;

        public ToolboxGroupItem SelectedItem { get => m_selectedItem; set => m_selectedItem = value; }

        public SelectedToolboxGroupItemChangedEventArgs ( ToolboxGroupItem selectedItem )
        {
            m_selectedItem = selectedItem;
        }
    }
}
