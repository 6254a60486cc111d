namespace YourSiteExplorer.Pages
{
    partial class PromptPage
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptPage));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControlPrompt = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageText = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pnlAddTextOptions = new System.Windows.Forms.Panel();
            this.mnuAddText = new System.Windows.Forms.MenuStrip();
            this.tsmAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmText = new System.Windows.Forms.ToolStripMenuItem();
            this.dualGridMembershipControlText = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageSystemPrompt = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipControlSystemPrompt = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageCustomPrompt = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddNewWaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExistingAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.dualGridMembershipControlCustomPrompt = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageQueueStats = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipControlQueuestats = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageVariablePrompt = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipControlVariablePrompt = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabPageCallflowPrompts = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tvdPromptInCallflows = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPrompt)).BeginInit();
            this.tabControlPrompt.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageText.SuspendLayout();
            this.pnlAddTextOptions.SuspendLayout();
            this.mnuAddText.SuspendLayout();
            this.tabPageSystemPrompt.SuspendLayout();
            this.tabPageCustomPrompt.SuspendLayout();
            this.pnlAddOptions.SuspendLayout();
            this.mnuAdd.SuspendLayout();
            this.tabPageQueueStats.SuspendLayout();
            this.tabPageVariablePrompt.SuspendLayout();
            this.tabPageCallflowPrompts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvdPromptInCallflows)).BeginInit();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tabControlPrompt);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmbCategory
            // 
            resources.ApplyResources(this.cmbCategory, "cmbCategory");
            this.cmbCategory.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Name = "cmbCategory";
            // 
            // lblCategory
            // 
            resources.ApplyResources(this.lblCategory, "lblCategory");
            this.lblCategory.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCategory.Name = "lblCategory";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDescription.Name = "txtDescription";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtName.Name = "txtName";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // tabControlPrompt
            // 
            resources.ApplyResources(this.tabControlPrompt, "tabControlPrompt");
            this.tabControlPrompt.Controls.Add(this.tabPageGeneral);
            this.tabControlPrompt.Controls.Add(this.tabPageText);
            this.tabControlPrompt.Controls.Add(this.tabPageSystemPrompt);
            this.tabControlPrompt.Controls.Add(this.tabPageCustomPrompt);
            this.tabControlPrompt.Controls.Add(this.tabPageQueueStats);
            this.tabControlPrompt.Controls.Add(this.tabPageVariablePrompt);
            this.tabControlPrompt.Controls.Add(this.tabPageCallflowPrompts);
            this.tabControlPrompt.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControlPrompt.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlPrompt.Name = "tabControlPrompt";
            this.tabControlPrompt.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlPrompt.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanel1);
            this.tabPageGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ShowCloseButton = true;
            this.tabPageGeneral.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblLanguage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCategory, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbLanguage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbCategory, 1, 4);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tabPageText
            // 
            this.tabPageText.Controls.Add(this.pnlAddTextOptions);
            this.tabPageText.Controls.Add(this.dualGridMembershipControlText);
            this.tabPageText.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageText, "tabPageText");
            this.tabPageText.Image = null;
            this.tabPageText.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageText.Name = "tabPageText";
            this.tabPageText.ShowCloseButton = true;
            this.tabPageText.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageText.ThemesEnabled = false;
            // 
            // pnlAddTextOptions
            // 
            this.pnlAddTextOptions.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlAddTextOptions.Controls.Add(this.mnuAddText);
            this.pnlAddTextOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pnlAddTextOptions, "pnlAddTextOptions");
            this.pnlAddTextOptions.Name = "pnlAddTextOptions";
            // 
            // mnuAddText
            // 
            this.mnuAddText.AllowMerge = false;
            resources.ApplyResources(this.mnuAddText, "mnuAddText");
            this.mnuAddText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddFile,
            this.tsmText});
            this.mnuAddText.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAddText.Name = "mnuAddText";
            // 
            // tsmAddFile
            // 
            this.tsmAddFile.Checked = true;
            this.tsmAddFile.CheckOnClick = true;
            this.tsmAddFile.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsmAddFile, "tsmAddFile");
            this.tsmAddFile.Name = "tsmAddFile";
            this.tsmAddFile.Click += new System.EventHandler(this.tsmAddFile_Click);
            // 
            // tsmText
            // 
            this.tsmText.Checked = true;
            this.tsmText.CheckOnClick = true;
            this.tsmText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmText.Name = "tsmText";
            resources.ApplyResources(this.tsmText, "tsmText");
            this.tsmText.Click += new System.EventHandler(this.tsmText_Click);
            // 
            // dualGridMembershipControlText
            // 
            this.dualGridMembershipControlText.AddAllButtonEnable = false;
            this.dualGridMembershipControlText.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlText.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlText.CurrentPageSize = 50;
            this.dualGridMembershipControlText.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlText, "dualGridMembershipControlText");
            this.dualGridMembershipControlText.DownButtonEnable = false;
            this.dualGridMembershipControlText.EnableAddButton = false;
            this.dualGridMembershipControlText.EnableRemoveButton = false;
            this.dualGridMembershipControlText.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlText.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlText.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlText.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlText.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlText.GridMembers.Dock")));
            this.dualGridMembershipControlText.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlText.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlText.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlText.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlText.GridMembers.Font")));
            this.dualGridMembershipControlText.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlText.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlText.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlText.GridMembers.ImeMode")));
            this.dualGridMembershipControlText.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlText.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlText.GridMembers.Location")));
            this.dualGridMembershipControlText.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlText.GridMembers.Margin")));
            this.dualGridMembershipControlText.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlText.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlText.GridMembers.RightToLeft")));
            this.dualGridMembershipControlText.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlText.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlText.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlText.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlText.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlText.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlText.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlText.GridMembers.Size")));
            this.dualGridMembershipControlText.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlText.GridMembers.TabIndex")));
            this.dualGridMembershipControlText.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlText.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlText.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlText.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlText.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.Dock")));
            this.dualGridMembershipControlText.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlText.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlText.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlText.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.Font")));
            this.dualGridMembershipControlText.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlText.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlText.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlText.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlText.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.Location")));
            this.dualGridMembershipControlText.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.Margin")));
            this.dualGridMembershipControlText.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlText.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlText.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlText.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlText.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.Size")));
            this.dualGridMembershipControlText.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlText.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlText.LeftGridHeaderText = "All system wave files";
            this.dualGridMembershipControlText.Name = "dualGridMembershipControlText";
            this.dualGridMembershipControlText.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlText.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlText.ShowRemoveButton = false;
            this.dualGridMembershipControlText.UpButtonEnable = false;
            this.dualGridMembershipControlText.UpDownButtonVisible = true;
            // 
            // tabPageSystemPrompt
            // 
            this.tabPageSystemPrompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabPageSystemPrompt.Controls.Add(this.dualGridMembershipControlSystemPrompt);
            this.tabPageSystemPrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageSystemPrompt, "tabPageSystemPrompt");
            this.tabPageSystemPrompt.Image = null;
            this.tabPageSystemPrompt.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageSystemPrompt.Name = "tabPageSystemPrompt";
            this.tabPageSystemPrompt.ShowCloseButton = true;
            this.tabPageSystemPrompt.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageSystemPrompt.ThemesEnabled = false;
            // 
            // dualGridMembershipControlSystemPrompt
            // 
            this.dualGridMembershipControlSystemPrompt.AddAllButtonEnable = false;
            this.dualGridMembershipControlSystemPrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlSystemPrompt.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSystemPrompt.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlSystemPrompt.CurrentPageSize = 50;
            this.dualGridMembershipControlSystemPrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlSystemPrompt, "dualGridMembershipControlSystemPrompt");
            this.dualGridMembershipControlSystemPrompt.DownButtonEnable = false;
            this.dualGridMembershipControlSystemPrompt.EnableAddButton = false;
            this.dualGridMembershipControlSystemPrompt.EnableRemoveButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlSystemPrompt.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.Dock")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlSystemPrompt.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlSystemPrompt.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.Font")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlSystemPrompt.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlSystemPrompt.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.ImeMode")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.Location")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.Margin")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlSystemPrompt.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.RightToLeft")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.Size")));
            this.dualGridMembershipControlSystemPrompt.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridMembers.TabIndex")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.Dock")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.Font")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.Location")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.Margin")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.Size")));
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlSystemPrompt.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlSystemPrompt.LeftGridHeaderText = "All system wave files";
            this.dualGridMembershipControlSystemPrompt.Name = "dualGridMembershipControlSystemPrompt";
            this.dualGridMembershipControlSystemPrompt.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlSystemPrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlSystemPrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlSystemPrompt.UpButtonEnable = false;
            this.dualGridMembershipControlSystemPrompt.UpDownButtonVisible = true;
            // 
            // tabPageCustomPrompt
            // 
            this.tabPageCustomPrompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabPageCustomPrompt.Controls.Add(this.pnlAddOptions);
            this.tabPageCustomPrompt.Controls.Add(this.dualGridMembershipControlCustomPrompt);
            this.tabPageCustomPrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageCustomPrompt, "tabPageCustomPrompt");
            this.tabPageCustomPrompt.Image = null;
            this.tabPageCustomPrompt.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageCustomPrompt.Name = "tabPageCustomPrompt";
            this.tabPageCustomPrompt.ShowCloseButton = true;
            this.tabPageCustomPrompt.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageCustomPrompt.ThemesEnabled = false;
            // 
            // pnlAddOptions
            // 
            this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
            this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddOptions.Controls.Add(this.mnuAdd);
            this.pnlAddOptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlAddOptions.Name = "pnlAddOptions";
            // 
            // mnuAdd
            // 
            this.mnuAdd.AllowMerge = false;
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddNewWaveFile,
            this.tsExistingAudio});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            // 
            // tsAddNewWaveFile
            // 
            this.tsAddNewWaveFile.Checked = true;
            this.tsAddNewWaveFile.CheckOnClick = true;
            this.tsAddNewWaveFile.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddNewWaveFile, "tsAddNewWaveFile");
            this.tsAddNewWaveFile.Name = "tsAddNewWaveFile";
            this.tsAddNewWaveFile.Click += new System.EventHandler(this.tsAddExistingAudioFile_Click);
            // 
            // tsExistingAudio
            // 
            this.tsExistingAudio.Checked = true;
            this.tsExistingAudio.CheckOnClick = true;
            this.tsExistingAudio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsExistingAudio.Name = "tsExistingAudio";
            resources.ApplyResources(this.tsExistingAudio, "tsExistingAudio");
            this.tsExistingAudio.Click += new System.EventHandler(this.tsRecordNewAudioFile_Click);
            // 
            // dualGridMembershipControlCustomPrompt
            // 
            this.dualGridMembershipControlCustomPrompt.AddAllButtonEnable = false;
            this.dualGridMembershipControlCustomPrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlCustomPrompt.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlCustomPrompt.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlCustomPrompt.CurrentPageSize = 50;
            this.dualGridMembershipControlCustomPrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlCustomPrompt, "dualGridMembershipControlCustomPrompt");
            this.dualGridMembershipControlCustomPrompt.DownButtonEnable = false;
            this.dualGridMembershipControlCustomPrompt.EnableAddButton = false;
            this.dualGridMembershipControlCustomPrompt.EnableRemoveButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlCustomPrompt.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.Dock")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlCustomPrompt.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlCustomPrompt.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.Font")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlCustomPrompt.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlCustomPrompt.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.ImeMode")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.Location")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.Margin")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlCustomPrompt.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.RightToLeft")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.Size")));
            this.dualGridMembershipControlCustomPrompt.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridMembers.TabIndex")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.Dock")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.Font")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.Location")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.Margin")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.Size")));
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlCustomPrompt.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlCustomPrompt.LeftGridHeaderText = "All custom wave files";
            this.dualGridMembershipControlCustomPrompt.Name = "dualGridMembershipControlCustomPrompt";
            this.dualGridMembershipControlCustomPrompt.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlCustomPrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlCustomPrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlCustomPrompt.UpButtonEnable = false;
            this.dualGridMembershipControlCustomPrompt.UpDownButtonVisible = true;
            // 
            // tabPageQueueStats
            // 
            this.tabPageQueueStats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabPageQueueStats.Controls.Add(this.dualGridMembershipControlQueuestats);
            this.tabPageQueueStats.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageQueueStats, "tabPageQueueStats");
            this.tabPageQueueStats.Image = null;
            this.tabPageQueueStats.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageQueueStats.Name = "tabPageQueueStats";
            this.tabPageQueueStats.ShowCloseButton = true;
            this.tabPageQueueStats.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageQueueStats.ThemesEnabled = false;
            // 
            // dualGridMembershipControlQueuestats
            // 
            this.dualGridMembershipControlQueuestats.AddAllButtonEnable = false;
            this.dualGridMembershipControlQueuestats.AddAllButtonVisible = false;
            this.dualGridMembershipControlQueuestats.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlQueuestats.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlQueuestats.CurrentPageSize = 50;
            this.dualGridMembershipControlQueuestats.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlQueuestats, "dualGridMembershipControlQueuestats");
            this.dualGridMembershipControlQueuestats.DownButtonEnable = false;
            this.dualGridMembershipControlQueuestats.EnableAddButton = false;
            this.dualGridMembershipControlQueuestats.EnableRemoveButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlQueuestats.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlQueuestats.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlQueuestats.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.Dock")));
            this.dualGridMembershipControlQueuestats.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlQueuestats.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlQueuestats.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlQueuestats.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.Font")));
            this.dualGridMembershipControlQueuestats.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlQueuestats.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlQueuestats.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.ImeMode")));
            this.dualGridMembershipControlQueuestats.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlQueuestats.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.Location")));
            this.dualGridMembershipControlQueuestats.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.Margin")));
            this.dualGridMembershipControlQueuestats.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlQueuestats.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.RightToLeft")));
            this.dualGridMembershipControlQueuestats.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlQueuestats.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlQueuestats.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.Size")));
            this.dualGridMembershipControlQueuestats.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlQueuestats.GridMembers.TabIndex")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.Dock")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.Font")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlQueuestats.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlQueuestats.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.Location")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.Margin")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlQueuestats.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.Size")));
            this.dualGridMembershipControlQueuestats.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlQueuestats.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlQueuestats.LeftGridHeaderText = "All queue stats";
            this.dualGridMembershipControlQueuestats.Name = "dualGridMembershipControlQueuestats";
            this.dualGridMembershipControlQueuestats.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlQueuestats.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlQueuestats.ShowRemoveButton = false;
            this.dualGridMembershipControlQueuestats.UpButtonEnable = false;
            this.dualGridMembershipControlQueuestats.UpDownButtonVisible = true;
            // 
            // tabPageVariablePrompt
            // 
            this.tabPageVariablePrompt.Controls.Add(this.dualGridMembershipControlVariablePrompt);
            this.tabPageVariablePrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageVariablePrompt, "tabPageVariablePrompt");
            this.tabPageVariablePrompt.Image = null;
            this.tabPageVariablePrompt.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageVariablePrompt.Name = "tabPageVariablePrompt";
            this.tabPageVariablePrompt.ShowCloseButton = true;
            this.tabPageVariablePrompt.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageVariablePrompt.ThemesEnabled = false;
            // 
            // dualGridMembershipControlVariablePrompt
            // 
            this.dualGridMembershipControlVariablePrompt.AddAllButtonEnable = false;
            this.dualGridMembershipControlVariablePrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlVariablePrompt.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlVariablePrompt.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlVariablePrompt.CurrentPageSize = 50;
            this.dualGridMembershipControlVariablePrompt.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlVariablePrompt, "dualGridMembershipControlVariablePrompt");
            this.dualGridMembershipControlVariablePrompt.DownButtonEnable = false;
            this.dualGridMembershipControlVariablePrompt.EnableAddButton = false;
            this.dualGridMembershipControlVariablePrompt.EnableRemoveButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlVariablePrompt.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.Dock")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlVariablePrompt.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlVariablePrompt.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.Font")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlVariablePrompt.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlVariablePrompt.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.ImeMode")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.Location")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.Margin")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlVariablePrompt.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.RightToLeft")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.Size")));
            this.dualGridMembershipControlVariablePrompt.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridMembers.TabIndex")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.Dock")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.Font")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.Location")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.Margin")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.Size")));
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlVariablePrompt.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlVariablePrompt.LeftGridHeaderText = "All variables";
            this.dualGridMembershipControlVariablePrompt.Name = "dualGridMembershipControlVariablePrompt";
            this.dualGridMembershipControlVariablePrompt.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlVariablePrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlVariablePrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlVariablePrompt.UpButtonEnable = false;
            this.dualGridMembershipControlVariablePrompt.UpDownButtonVisible = true;
            // 
            // tabPageCallflowPrompts
            // 
            this.tabPageCallflowPrompts.Controls.Add(this.tvdPromptInCallflows);
            this.tabPageCallflowPrompts.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageCallflowPrompts, "tabPageCallflowPrompts");
            this.tabPageCallflowPrompts.Image = null;
            this.tabPageCallflowPrompts.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageCallflowPrompts.Name = "tabPageCallflowPrompts";
            this.tabPageCallflowPrompts.ShowCloseButton = true;
            this.tabPageCallflowPrompts.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageCallflowPrompts.ThemesEnabled = false;
            // 
            // tvdPromptInCallflows
            // 
            this.tvdPromptInCallflows.CanSelectDisabledNode = false;
            this.tvdPromptInCallflows.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tvdPromptInCallflows, "tvdPromptInCallflows");
            this.tvdPromptInCallflows.EnableIntelliMouse = true;
            this.tvdPromptInCallflows.ForeColor = System.Drawing.Color.SteelBlue;
            this.tvdPromptInCallflows.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvdPromptInCallflows.HelpTextControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvdPromptInCallflows.HelpTextControl.Font = ((System.Drawing.Font)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.Font")));
            this.tvdPromptInCallflows.HelpTextControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.ImeMode")));
            this.tvdPromptInCallflows.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.Location")));
            this.tvdPromptInCallflows.HelpTextControl.Name = "helpText";
            this.tvdPromptInCallflows.HelpTextControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.RightToLeft")));
            this.tvdPromptInCallflows.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.Size")));
            this.tvdPromptInCallflows.HelpTextControl.TabIndex = ((int)(resources.GetObject("tvdPromptInCallflows.HelpTextControl.TabIndex")));
            this.tvdPromptInCallflows.HelpTextControl.Text = resources.GetString("tvdPromptInCallflows.HelpTextControl.Text");
            this.tvdPromptInCallflows.HideSelection = false;
            this.tvdPromptInCallflows.InactiveSelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.GradientActiveCaption);
            this.tvdPromptInCallflows.InactiveSelectedNodeForeColor = System.Drawing.SystemColors.HighlightText;
            this.tvdPromptInCallflows.LeftImageList = this.imageList1;
            this.tvdPromptInCallflows.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.tvdPromptInCallflows.Name = "tvdPromptInCallflows";
            this.tvdPromptInCallflows.OwnerDrawNodes = true;
            this.tvdPromptInCallflows.OwnerDrawNodesBackground = true;
            this.tvdPromptInCallflows.SelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.GradientActiveCaption);
            this.tvdPromptInCallflows.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelectAll;
            this.tvdPromptInCallflows.ShowFocusRect = true;
            this.tvdPromptInCallflows.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Default;
            this.tvdPromptInCallflows.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tvdPromptInCallflows.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvdPromptInCallflows.ToolTipControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvdPromptInCallflows.ToolTipControl.Font = ((System.Drawing.Font)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.Font")));
            this.tvdPromptInCallflows.ToolTipControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.ImeMode")));
            this.tvdPromptInCallflows.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.Location")));
            this.tvdPromptInCallflows.ToolTipControl.Name = "toolTip";
            this.tvdPromptInCallflows.ToolTipControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.RightToLeft")));
            this.tvdPromptInCallflows.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.Size")));
            this.tvdPromptInCallflows.ToolTipControl.TabIndex = ((int)(resources.GetObject("tvdPromptInCallflows.ToolTipControl.TabIndex")));
            this.tvdPromptInCallflows.ToolTipControl.Text = resources.GetString("tvdPromptInCallflows.ToolTipControl.Text");
            // 
            // PromptPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PromptPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPrompt)).EndInit();
            this.tabControlPrompt.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPageText.ResumeLayout(false);
            this.pnlAddTextOptions.ResumeLayout(false);
            this.mnuAddText.ResumeLayout(false);
            this.mnuAddText.PerformLayout();
            this.tabPageSystemPrompt.ResumeLayout(false);
            this.tabPageCustomPrompt.ResumeLayout(false);
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.tabPageQueueStats.ResumeLayout(false);
            this.tabPageVariablePrompt.ResumeLayout(false);
            this.tabPageCallflowPrompts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvdPromptInCallflows)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
