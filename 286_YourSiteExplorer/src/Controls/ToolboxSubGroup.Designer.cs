namespace YourSiteExplorer.Controls
{
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ToolboxSubGroup : GroupBarItem
    {
        private string m_groupName;
        private CustomFlowLayoutPanel m_flowLayoutPanel;
        private ToolboxItemViewStyle m_viewStyle;


        public ToolboxGroupItem SelectedItem
        {
            get { return m_checkset.CheckedButton as ToolboxGroupItem; }
            set { m_checkset.CheckedButton = value; }
        }

        public string GroupName { get => m_groupName; set => m_groupName = value; }
        public ToolboxItemViewStyle ViewStyle
        {
            get => m_viewStyle;
            set
            {
                m_viewStyle = value;
                foreach (Control item in m_flowLayoutPanel.Controls)
                {
                    var toolboxItem = item as ToolboxGroupItem;
                    if (toolboxItem != null)
                    {
                        toolboxItem.ViewStyle = m_viewStyle;
                        m_flowLayoutPanel.EqualizeLeftAndRightMargins = (m_viewStyle == ToolboxItemViewStyle.IconsAndNames);

                        m_flowLayoutPanel.Width += 1;
                        m_flowLayoutPanel.Width -= 1;
                    }
                }
            }
        }

        public ToolboxSubGroup ( string name ) : this(name, string.Empty)
        {
        }

        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet m_checkset = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet();

        public ToolboxSubGroup ( string name, string displayName )
            : base()
        {
            m_groupName = name;
            m_checkset.AllowUncheck = false;
            m_checkset.CheckedButtonChanged += m_checkset_CheckedButtonChanged;
            this.initializeGroup();
            if (!string.IsNullOrEmpty(displayName))
            {
                this.Text = displayName;
            }
        }

        public void AddGroupItem ( ToolboxGroupItem item )
        {

            m_checkset.CheckButtons.Add(item);
            m_flowLayoutPanel.AddControl(item);
        }

        public void RemoveGroupItem ( ToolboxGroupItem item )
        {
            m_checkset.CheckButtons.Remove(item);
            m_flowLayoutPanel.RemoveControl(item);
            item.Dispose();
        }

        public void RemoveAllGroupItems ()
        {
            for (int i = m_flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                var control = m_flowLayoutPanel.Controls[i];
                ToolboxGroupItem item = control as ToolboxGroupItem;
                if (item != null)
                {
                    this.RemoveGroupItem(item);
                }
            }
            m_checkset.CheckButtons.Clear();
            m_flowLayoutPanel.Controls.Clear();
        }
        public void RemoveGroupItem ( string itemName )
        {
            var foundControls = m_flowLayoutPanel.Controls[itemName];
            ToolboxGroupItem item = foundControls as ToolboxGroupItem;
            if (item != null)
            {
                this.RemoveGroupItem(item);
            }
        }
        public void SetToolTipsForItems ( ref SuperToolTip superToolTipControl )
        {
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                ToolboxGroupItem item = control as ToolboxGroupItem;
                if (item != null)
                {
                    ToolTipInfo toolTipForItem = new ToolTipInfo();
                    toolTipForItem.Header.Text = item.ItemName;
                    toolTipForItem.Body.Text = item.Description;
                    superToolTipControl.SetToolTip(control, toolTipForItem);
                }
            }
        }
        private void initializeGroup ()
        {
            this.Text = m_groupName;
            m_flowLayoutPanel = new CustomFlowLayoutPanel();
            m_flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            m_flowLayoutPanel.EqualizeLeftAndRightMargins = true;
            m_flowLayoutPanel.BackColor = System.Drawing.Color.White;
            m_flowLayoutPanel.AutoScroll = true;
            this.Client = (Control)m_flowLayoutPanel;
        }

        protected virtual void OnSelectedToolboxGroupItemChanged ( object sender, SelectedToolboxGroupItemChangedEventArgs e )
        {
            jaltaRen.Common.EventsHelper.Fire<SelectedToolboxGroupItemChangedEventArgs>(SelectedToolboxGroupItemChanged, sender, e);
        }

        public event EventHandler<SelectedToolboxGroupItemChangedEventArgs> SelectedToolboxGroupItemChanged;

        private void m_checkset_CheckedButtonChanged ( object sender, EventArgs e )
        {
            this.OnSelectedToolboxGroupItemChanged(this, new SelectedToolboxGroupItemChangedEventArgs(m_checkset.CheckedButton as ToolboxGroupItem));
        }

    }
}
