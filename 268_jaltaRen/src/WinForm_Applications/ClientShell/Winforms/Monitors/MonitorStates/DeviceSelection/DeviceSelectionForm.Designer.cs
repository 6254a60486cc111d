using System;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    partial class DeviceSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DeviceSelectionForm));
            this.mOkayButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mCardDesignComboBox = new System.Windows.Forms.ComboBox();
            this.mCardDesignsGroupBox = new System.Windows.Forms.GroupBox();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.bottomPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ShowPresenceByAgentGroupPresence = new System.Windows.Forms.CheckBox();
            this.mDeviceSelectionList =
                new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.mGroupSelectionList =
                new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.mCardDesignsGroupBox.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOkayButton
            // 
            resources.ApplyResources(this.mOkayButton, "mOkayButton");
            this.mOkayButton.Name = "mOkayButton";
            this.mOkayButton.UseVisualStyleBackColor = true;
            this.mOkayButton.Click += new System.EventHandler(this.mOkayButton_Click);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mCardDesignComboBox
            // 
            this.mCardDesignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCardDesignComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mCardDesignComboBox, "mCardDesignComboBox");
            this.mCardDesignComboBox.Name = "mCardDesignComboBox";
            // 
            // mCardDesignsGroupBox
            // 
            resources.ApplyResources(this.mCardDesignsGroupBox, "mCardDesignsGroupBox");
            this.mCardDesignsGroupBox.Controls.Add(this.mCardDesignComboBox);
            this.mCardDesignsGroupBox.Name = "mCardDesignsGroupBox";
            this.mCardDesignsGroupBox.TabStop = false;
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mDeviceSelectionList, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mGroupSelectionList, 0, 0);
            this.mTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Controls.Add(this.mCardDesignsGroupBox, 0, 0);
            this.bottomPanel.Controls.Add(this.mOkayButton, 2, 0);
            this.bottomPanel.Controls.Add(this.mCancelButton, 3, 0);
            this.bottomPanel.Controls.Add(this.ShowPresenceByAgentGroupPresence, 1, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.SizeChanged += new System.EventHandler(this.bottomPanel_SizeChanged);
            // 
            // ShowPresenceByAgentGroupPresence
            // 
            resources.ApplyResources(this.ShowPresenceByAgentGroupPresence, "ShowPresenceByAgentGroupPresence");
            this.ShowPresenceByAgentGroupPresence.Name = "ShowPresenceByAgentGroupPresence";
            this.ShowPresenceByAgentGroupPresence.UseVisualStyleBackColor = true;
            // 
            // mDeviceSelectionList
            // 
            resources.ApplyResources(this.mDeviceSelectionList, "mDeviceSelectionList");
            this.mDeviceSelectionList.HeaderText = "Devices";
            this.mDeviceSelectionList.HeaderVisible = false;
            this.mDeviceSelectionList.Name = "mDeviceSelectionList";
            this.mDeviceSelectionList.PageSize = 0;
            this.mDeviceSelectionList.ShowCheckBoxes = false;
            this.mDeviceSelectionList.ShowFilterByBarInPagingControl = true;
            this.mDeviceSelectionList.SortByColumnName = null;
            // 
            // mGroupSelectionList
            // 
            resources.ApplyResources(this.mGroupSelectionList, "mGroupSelectionList");
            this.mGroupSelectionList.HeaderText = "Groups";
            this.mGroupSelectionList.HeaderVisible = false;
            this.mGroupSelectionList.Name = "mGroupSelectionList";
            this.mGroupSelectionList.PageSize = 0;
            this.mGroupSelectionList.ShowCheckBoxes = false;
            this.mGroupSelectionList.ShowFilterByBarInPagingControl = true;
            this.mGroupSelectionList.SortByColumnName = null;
            // 
            // DeviceSelectionForm
            // 
            this.AcceptButton = this.mOkayButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mTableLayoutPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceSelectionForm_FormClosing);
            this.Shown += new System.EventHandler(this.DeviceSelectionForm_Shown);
            this.mCardDesignsGroupBox.ResumeLayout(false);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private jaltaRen.CustomControls.GroupingFilteredPagedList mGroupSelectionList;

        private jaltaRen.CustomControls.GroupingFilteredPagedList mDeviceSelectionList;

        private Button mOkayButton;

        private Button mCancelButton;

        private ComboBox mCardDesignComboBox;

        private GroupBox mCardDesignsGroupBox;

        private TableLayoutPanel mTableLayoutPanel;
        private TableLayoutPanel bottomPanel;
        private CheckBox ShowPresenceByAgentGroupPresence;
    }
}
