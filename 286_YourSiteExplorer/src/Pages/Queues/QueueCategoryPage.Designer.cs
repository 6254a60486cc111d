namespace YourSiteExplorer.Pages.Queues
{
	partial class QueueCategoryPage
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueCategoryPage));
			this.extendedContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.markDeviceInactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.markDeviceActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.disableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdd = new System.Windows.Forms.MenuStrip();
			this.tsAddVoiceQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddSIPQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddOCSQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddEmailQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddChatQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddSmsQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddRingGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.tsAddOpenMediaQueue = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlAddOptions = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.extendedContextMenuStrip.SuspendLayout();
			this.mnuAdd.SuspendLayout();
			this.pnlAddOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// mDataSourceChangedTimer
			// 
			this.mDataSourceChangedTimer.Enabled = false;
			// 
			// informationBarControl
			// 
			this.informationBarControl.FixItVisible = true;
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			this.panelContentContainer.Controls.Add(this.pnlAddOptions);
			this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
			this.panelContentContainer.Controls.SetChildIndex(this.pnlAddOptions, 0);
			this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
			// 
			// groupingFilteredList
			// 
			this.groupingFilteredList.IsSupportedQuickSetUp = false;
			this.groupingFilteredList.ShowEditButton = true;
			this.groupingFilteredList.ShowFilterDropDown = true;
			resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
			// 
			// extendedContextMenuStrip
			// 
			resources.ApplyResources(this.extendedContextMenuStrip, "extendedContextMenuStrip");
			this.extendedContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.markDeviceInactiveToolStripMenuItem,
			this.markDeviceActiveToolStripMenuItem,
			this.enableMitaiToolStripMenuItem,
			this.disableMitaiToolStripMenuItem});
			this.extendedContextMenuStrip.Name = "contextMenuStrip";
			this.extendedContextMenuStrip.Tag = "do not attach";
			// 
			// markDeviceInactiveToolStripMenuItem
			// 
			this.markDeviceInactiveToolStripMenuItem.Name = "markDeviceInactiveToolStripMenuItem";
			resources.ApplyResources(this.markDeviceInactiveToolStripMenuItem, "markDeviceInactiveToolStripMenuItem");
			this.markDeviceInactiveToolStripMenuItem.Click += new System.EventHandler(this.OnmarkDeviceInactiveToolStripMenuItemClick);
			// 
			// markDeviceActiveToolStripMenuItem
			// 
			this.markDeviceActiveToolStripMenuItem.Name = "markDeviceActiveToolStripMenuItem";
			resources.ApplyResources(this.markDeviceActiveToolStripMenuItem, "markDeviceActiveToolStripMenuItem");
			this.markDeviceActiveToolStripMenuItem.Click += new System.EventHandler(this.OnMarkDeviceActiveToolStripMenuItemClick);
			// 
			// enableMitaiToolStripMenuItem
			// 
			this.enableMitaiToolStripMenuItem.Name = "enableMitaiToolStripMenuItem";
			resources.ApplyResources(this.enableMitaiToolStripMenuItem, "enableMitaiToolStripMenuItem");
			this.enableMitaiToolStripMenuItem.Click += new System.EventHandler(this.OnEnableMitaiToolStripMenuItemClick);
			// 
			// disableMitaiToolStripMenuItem
			// 
			this.disableMitaiToolStripMenuItem.Name = "disableMitaiToolStripMenuItem";
			resources.ApplyResources(this.disableMitaiToolStripMenuItem, "disableMitaiToolStripMenuItem");
			this.disableMitaiToolStripMenuItem.Click += new System.EventHandler(this.OnDisableMitaiToolStripMenuItemClick);
			// 
			// mnuAdd
			// 
			resources.ApplyResources(this.mnuAdd, "mnuAdd");
			this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsAddVoiceQueue,
			this.tsAddSIPQueue,
			this.tsAddOCSQueue,
			this.tsAddEmailQueue,
			this.tsAddChatQueue,
			this.tsAddSmsQueue,
			this.tsAddRingGroup,
			this.tsAddOpenMediaQueue});
			this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.mnuAdd.Name = "mnuAdd";
			// 
			// tsAddVoiceQueue
			// 
			this.tsAddVoiceQueue.Name = "tsAddVoiceQueue";
			resources.ApplyResources(this.tsAddVoiceQueue, "tsAddVoiceQueue");
			this.tsAddVoiceQueue.Click += new System.EventHandler(this.OnAddVoiceQueueClick);
			// 
			// tsAddSIPQueue
			// 
			this.tsAddSIPQueue.Name = "tsAddSIPQueue";
			resources.ApplyResources(this.tsAddSIPQueue, "tsAddSIPQueue");
			this.tsAddSIPQueue.Click += new System.EventHandler(this.OnAddSipQueueClick);
			// 
			// tsAddEmailQueue
			// 
			this.tsAddEmailQueue.Name = "tsAddEmailQueue";
			resources.ApplyResources(this.tsAddEmailQueue, "tsAddEmailQueue");
			this.tsAddEmailQueue.Click += new System.EventHandler(this.OnAddEmailQueueClick);
			// 
			// tsAddChatQueue
			// 
			this.tsAddChatQueue.Name = "tsAddChatQueue";
			resources.ApplyResources(this.tsAddChatQueue, "tsAddChatQueue");
			this.tsAddChatQueue.Click += new System.EventHandler(this.OnAddChatQueueClick);
			// 
			// tsAddSmsQueue
			// 
			this.tsAddSmsQueue.Name = "tsAddSmsQueue";
			resources.ApplyResources(this.tsAddSmsQueue, "tsAddSmsQueue");
			this.tsAddSmsQueue.Click += new System.EventHandler(this.OnAddSmsQueueClick);
			// 
			// tsAddRingGroup
			// 
			this.tsAddRingGroup.Name = "tsAddRingGroup";
			resources.ApplyResources(this.tsAddRingGroup, "tsAddRingGroup");
			this.tsAddRingGroup.Click += new System.EventHandler(this.OnAddRingGroupClick);
			// 
			// tsAddOpenMediaQueue
			// 
			this.tsAddOpenMediaQueue.Name = "tsAddOpenMediaQueue";
			resources.ApplyResources(this.tsAddOpenMediaQueue, "tsAddOpenMediaQueue");
			this.tsAddOpenMediaQueue.Click += new System.EventHandler(this.OnAddOpenMediaQueueClick);
			// 
			// pnlAddOptions
			// 
			this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
			this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlAddOptions.Controls.Add(this.mnuAdd);
			this.pnlAddOptions.Name = "pnlAddOptions";
			// 
			// QueueCategoryPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.HeaderVisible = true;
			this.Name = "QueueCategoryPage";
			this.UsePagingControl = true;
			this.Controls.SetChildIndex(this.kryptonHeader, 0);
			this.Controls.SetChildIndex(this.panelContentContainer, 0);
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.extendedContextMenuStrip.ResumeLayout(false);
			this.mnuAdd.ResumeLayout(false);
			this.mnuAdd.PerformLayout();
			this.pnlAddOptions.ResumeLayout(false);
			this.pnlAddOptions.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ContextMenuStrip extendedContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem markDeviceInactiveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem markDeviceActiveToolStripMenuItem;
		private System.Windows.Forms.MenuStrip mnuAdd;
		private System.Windows.Forms.ToolStripMenuItem tsAddVoiceQueue;
		private System.Windows.Forms.ToolStripMenuItem tsAddSIPQueue;
		private System.Windows.Forms.ToolStripMenuItem tsAddOCSQueue;
		private System.Windows.Forms.ToolStripMenuItem tsAddEmailQueue;
		private System.Windows.Forms.ToolStripMenuItem tsAddChatQueue;
		private System.Windows.Forms.ToolStripMenuItem tsAddSmsQueue;
		private System.Windows.Forms.Panel pnlAddOptions;
		private System.Windows.Forms.ToolStripMenuItem enableMitaiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disableMitaiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsAddRingGroup;
		private System.Windows.Forms.ToolStripMenuItem tsAddOpenMediaQueue;
	}
}
