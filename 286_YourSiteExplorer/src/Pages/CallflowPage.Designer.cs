namespace YourSiteExplorer.Pages
{
    using jaltaRen.CustomControls;

    public partial class CallflowPage
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallflowPage));
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageDesigner = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.DesignSurfaceHost = new System.Windows.Forms.Integration.ElementHost();
            this.tabPageHGMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridHuntGroupMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPagePortMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridPortMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageQueueMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridQueueMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageMediaServerMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMediaServerMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.tabPageDesigner.SuspendLayout();
            this.tabPageHGMembership.SuspendLayout();
            this.tabPagePortMembership.SuspendLayout();
            this.tabPageQueueMembership.SuspendLayout();
            this.tabPageMediaServerMembership.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.FixItVisible = true;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tabControlAdv1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv1, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // tabControlAdv1
            // 
            resources.ApplyResources(this.tabControlAdv1, "tabControlAdv1");
            this.tabControlAdv1.Controls.Add(this.tabPageDesigner);
            this.tabControlAdv1.Controls.Add(this.tabPageHGMembership);
            this.tabControlAdv1.Controls.Add(this.tabPagePortMembership);
            this.tabControlAdv1.Controls.Add(this.tabPageQueueMembership);
            this.tabControlAdv1.Controls.Add(this.tabPageMediaServerMembership);
            this.tabControlAdv1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabPageDesigner
            // 
            this.tabPageDesigner.Controls.Add(this.DesignSurfaceHost);
            this.tabPageDesigner.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageDesigner, "tabPageDesigner");
            this.tabPageDesigner.Image = null;
            this.tabPageDesigner.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageDesigner.Name = "tabPageDesigner";
            this.tabPageDesigner.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageDesigner.ShowCloseButton = true;
            this.tabPageDesigner.ThemesEnabled = false;
            // 
            // DesignSurfaceHost
            // 
            this.DesignSurfaceHost.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.DesignSurfaceHost, "DesignSurfaceHost");
            this.DesignSurfaceHost.Name = "DesignSurfaceHost";
            this.DesignSurfaceHost.Child = null;
            // 
            // tabPageHGMembership
            // 
            this.tabPageHGMembership.Controls.Add(this.dualGridHuntGroupMembershipControl);
            this.tabPageHGMembership.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageHGMembership, "tabPageHGMembership");
            this.tabPageHGMembership.Image = null;
            this.tabPageHGMembership.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageHGMembership.Name = "tabPageHGMembership";
            this.tabPageHGMembership.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageHGMembership.ShowCloseButton = true;
            this.tabPageHGMembership.ThemesEnabled = false;
            // 
            // dualGridHuntGroupMembershipControl
            // 
            this.dualGridHuntGroupMembershipControl.AddAllButtonEnable = false;
            this.dualGridHuntGroupMembershipControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridHuntGroupMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridHuntGroupMembershipControl.CurrentPageSize = 50;
            this.dualGridHuntGroupMembershipControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridHuntGroupMembershipControl, "dualGridHuntGroupMembershipControl");
            this.dualGridHuntGroupMembershipControl.DownButtonEnable = false;
            this.dualGridHuntGroupMembershipControl.EnableAddButton = false;
            this.dualGridHuntGroupMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridHuntGroupMembershipControl.GridMembers
            // 
            this.dualGridHuntGroupMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridHuntGroupMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridHuntGroupMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridHuntGroupMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.Dock")));
            this.dualGridHuntGroupMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridHuntGroupMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridHuntGroupMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridHuntGroupMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.Font")));
            this.dualGridHuntGroupMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridHuntGroupMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridHuntGroupMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.ImeMode")));
            this.dualGridHuntGroupMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.Location")));
            this.dualGridHuntGroupMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.Margin")));
            this.dualGridHuntGroupMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridHuntGroupMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.RightToLeft")));
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.Size")));
            this.dualGridHuntGroupMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridHuntGroupMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridHuntGroupMembershipControl.GridNonMembers
            // 
            this.dualGridHuntGroupMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.Dock")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.Font")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridHuntGroupMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.Location")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.Margin")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridHuntGroupMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.RightToLeft")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.Size")));
            this.dualGridHuntGroupMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridHuntGroupMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridHuntGroupMembershipControl.Name = "dualGridHuntGroupMembershipControl";
            this.dualGridHuntGroupMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridHuntGroupMembershipControl.UpButtonEnable = false;
            // 
            // tabPagePortMembership
            // 
            this.tabPagePortMembership.Controls.Add(this.dualGridPortMembershipControl);
            this.tabPagePortMembership.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPagePortMembership, "tabPagePortMembership");
            this.tabPagePortMembership.Image = null;
            this.tabPagePortMembership.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPagePortMembership.Name = "tabPagePortMembership";
            this.tabPagePortMembership.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPagePortMembership.ShowCloseButton = true;
            this.tabPagePortMembership.ThemesEnabled = false;
            // 
            // dualGridPortMembershipControl
            // 
            this.dualGridPortMembershipControl.AddAllButtonEnable = false;
            this.dualGridPortMembershipControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridPortMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridPortMembershipControl.CurrentPageSize = 50;
            this.dualGridPortMembershipControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridPortMembershipControl, "dualGridPortMembershipControl");
            this.dualGridPortMembershipControl.DownButtonEnable = false;
            this.dualGridPortMembershipControl.EnableAddButton = false;
            this.dualGridPortMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridPortMembershipControl.GridMembers
            // 
            this.dualGridPortMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridPortMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridPortMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridPortMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridPortMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridPortMembershipControl.GridMembers.Dock")));
            this.dualGridPortMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridPortMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridPortMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridPortMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridPortMembershipControl.GridMembers.Font")));
            this.dualGridPortMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridPortMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridPortMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridPortMembershipControl.GridMembers.ImeMode")));
            this.dualGridPortMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridPortMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridPortMembershipControl.GridMembers.Location")));
            this.dualGridPortMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridPortMembershipControl.GridMembers.Margin")));
            this.dualGridPortMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridPortMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridPortMembershipControl.GridMembers.RightToLeft")));
            this.dualGridPortMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridPortMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridPortMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridPortMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridPortMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridPortMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridPortMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridPortMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridPortMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridPortMembershipControl.GridMembers.Size")));
            this.dualGridPortMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridPortMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridPortMembershipControl.GridNonMembers
            // 
            this.dualGridPortMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridPortMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridPortMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridPortMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridPortMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.Dock")));
            this.dualGridPortMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridPortMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridPortMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridPortMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.Font")));
            this.dualGridPortMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridPortMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridPortMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridPortMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridPortMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.Location")));
            this.dualGridPortMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.Margin")));
            this.dualGridPortMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridPortMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.RightToLeft")));
            this.dualGridPortMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridPortMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridPortMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.Size")));
            this.dualGridPortMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridPortMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridPortMembershipControl.Name = "dualGridPortMembershipControl";
            this.dualGridPortMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridPortMembershipControl.UpButtonEnable = false;
            // 
            // tabPageQueueMembership
            // 
            this.tabPageQueueMembership.Controls.Add(this.dualGridQueueMembershipControl);
            this.tabPageQueueMembership.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageQueueMembership.Image = null;
            this.tabPageQueueMembership.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageQueueMembership, "tabPageQueueMembership");
            this.tabPageQueueMembership.Name = "tabPageQueueMembership";
            this.tabPageQueueMembership.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageQueueMembership.ShowCloseButton = true;
            this.tabPageQueueMembership.ThemesEnabled = false;
            // 
            // dualGridQueueMembershipControl
            // 
            this.dualGridQueueMembershipControl.AddAllButtonEnable = false;
            this.dualGridQueueMembershipControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridQueueMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridQueueMembershipControl.CurrentPageSize = 50;
            this.dualGridQueueMembershipControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridQueueMembershipControl, "dualGridQueueMembershipControl");
            this.dualGridQueueMembershipControl.DownButtonEnable = false;
            this.dualGridQueueMembershipControl.EnableAddButton = false;
            this.dualGridQueueMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridQueueMembershipControl.GridMembers
            // 
            this.dualGridQueueMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridQueueMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridQueueMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridQueueMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridQueueMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.Dock")));
            this.dualGridQueueMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridQueueMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridQueueMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridQueueMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridQueueMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridQueueMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.ImeMode")));
            this.dualGridQueueMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridQueueMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.Location")));
            this.dualGridQueueMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.Margin")));
            this.dualGridQueueMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridQueueMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.RightToLeft")));
            this.dualGridQueueMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridQueueMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridQueueMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.Size")));
            this.dualGridQueueMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridQueueMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridQueueMembershipControl.GridNonMembers
            // 
            this.dualGridQueueMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridQueueMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridQueueMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridQueueMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridQueueMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridQueueMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridQueueMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridQueueMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridQueueMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridQueueMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridQueueMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridQueueMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.Location")));
            this.dualGridQueueMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.Margin")));
            this.dualGridQueueMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridQueueMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.RightToLeft")));
            this.dualGridQueueMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridQueueMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.Size")));
            this.dualGridQueueMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridQueueMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridQueueMembershipControl.Name = "dualGridQueueMembershipControl";
            this.dualGridQueueMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridQueueMembershipControl.UpButtonEnable = false;
            // 
            // tabPageMediaServerMembership
            // 
            this.tabPageMediaServerMembership.Controls.Add(this.dualGridMediaServerMembershipControl);
            this.tabPageMediaServerMembership.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageMediaServerMembership, "tabPageMediaServerMembership");
            this.tabPageMediaServerMembership.Image = null;
            this.tabPageMediaServerMembership.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMediaServerMembership.Name = "tabPageMediaServerMembership";
            this.tabPageMediaServerMembership.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMediaServerMembership.ShowCloseButton = true;
            this.tabPageMediaServerMembership.ThemesEnabled = false;
            // 
            // dualGridMediaServerMembershipControl
            // 
            this.dualGridMediaServerMembershipControl.AddAllButtonEnable = false;
            this.dualGridMediaServerMembershipControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMediaServerMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMediaServerMembershipControl.CurrentPageSize = 50;
            this.dualGridMediaServerMembershipControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMediaServerMembershipControl, "dualGridMediaServerMembershipControl");
            this.dualGridMediaServerMembershipControl.DownButtonEnable = false;
            this.dualGridMediaServerMembershipControl.EnableAddButton = false;
            this.dualGridMediaServerMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridMediaServerMembershipControl.GridMembers
            // 
            this.dualGridMediaServerMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMediaServerMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMediaServerMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMediaServerMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMediaServerMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.Dock")));
            this.dualGridMediaServerMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMediaServerMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMediaServerMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMediaServerMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.Font")));
            this.dualGridMediaServerMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMediaServerMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMediaServerMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.ImeMode")));
            this.dualGridMediaServerMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMediaServerMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.Location")));
            this.dualGridMediaServerMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.Margin")));
            this.dualGridMediaServerMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMediaServerMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.RightToLeft")));
            this.dualGridMediaServerMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMediaServerMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.Size")));
            this.dualGridMediaServerMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMediaServerMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridMediaServerMembershipControl.GridNonMembers
            // 
            this.dualGridMediaServerMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMediaServerMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.Dock")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMediaServerMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMediaServerMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.Font")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMediaServerMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMediaServerMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.Location")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.Margin")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMediaServerMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.RightToLeft")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.Size")));
            this.dualGridMediaServerMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMediaServerMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMediaServerMembershipControl.Name = "dualGridMediaServerMembershipControl";
            this.dualGridMediaServerMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridMediaServerMembershipControl.UpButtonEnable = false;
            // 
            // CallflowPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CallflowPage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.tabPageDesigner.ResumeLayout(false);
            this.tabPageHGMembership.ResumeLayout(false);
            this.tabPagePortMembership.ResumeLayout(false);
            this.tabPageQueueMembership.ResumeLayout(false);
            this.tabPageMediaServerMembership.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
