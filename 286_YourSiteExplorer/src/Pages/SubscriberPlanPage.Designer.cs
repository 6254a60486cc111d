namespace YourSiteExplorer.Pages
{
  partial class SubscriberPlanPage
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPlanPage));
      this.lblName = new System.Windows.Forms.Label();
      this.labelMinDurationToCost = new System.Windows.Forms.Label();
      this.labelPercentMarkup = new System.Windows.Forms.Label();
      this.labelFixedCostMarkup = new System.Windows.Forms.Label();
      this.labelCostCeiling = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.dateTimePickerAdvMinDurationToCost = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
      this.tabBillingOption = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.dualGridMembershipBillingPeriodOptions = new jaltaRen.CustomControls.DualGridMembershipControl();
      this.tabEmployee = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.dualGridMembershipEmployee = new jaltaRen.CustomControls.DualGridMembershipControl();
      this.tabSubcriber = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.dualGridMembershipSubscriber = new jaltaRen.CustomControls.DualGridMembershipControl();
      this.tabGeneral = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
      this.tabOutbound = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.subscriberPlanOutboundSplitLayoutPage = new YourSiteExplorer.Pages.SubscriberPlanOutboundSplitLayoutPage();
      this.tabInbound = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.subscriberPlanInboundSplitLayoutPage = new YourSiteExplorer.Pages.SubscriberPlanInboundSplitLayoutPage();
      this.tabInternal = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.InternalPropertyPage = new YourSiteExplorer.Pages.DigitPatternPropertiesPage();
      this.lblFixedCost = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.numericUpDownCustomCeiling = new YourSiteExplorer.Controls.NumericUpDownCurrencyControl();
      this.numericUpDownCustomFixedMarkUpCost = new YourSiteExplorer.Controls.NumericUpDownCurrencyControl();
      this.numericUpDownCustomFixedCost = new YourSiteExplorer.Controls.NumericUpDownCurrencyControl();
      this.numericUpDownCustomPercentMarkup = new YourSiteExplorer.Controls.NumericUpDownPercentControl();
      this.mHeaderLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
      this.panelContentContainer.SuspendLayout();
      this.panelBaseHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdvMinDurationToCost)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdvMinDurationToCost.Calendar)).BeginInit();
      this.tabBillingOption.SuspendLayout();
      this.tabEmployee.SuspendLayout();
      this.tabSubcriber.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabGeneral)).BeginInit();
      this.tabGeneral.SuspendLayout();
      this.tabOutbound.SuspendLayout();
      this.tabInbound.SuspendLayout();
      this.tabInternal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomCeiling.CurrencyTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomFixedCost.CurrencyTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomPercentMarkup.PercentTextBox)).BeginInit();
      this.mHeaderLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mUpdateInformationBarTimer
      // 
      this.mUpdateInformationBarTimer.Enabled = false;
      // 
      // kryptonHeader
      // 
      resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
      this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
      this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
      this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
      // 
      // informationBarControl
      // 
      this.informationBarControl.FixItVisible = true;
      resources.ApplyResources(this.informationBarControl, "informationBarControl");
      this.informationBarControl.TabStop = false;
      // 
      // panelContentContainer
      // 
      this.panelContentContainer.Controls.Add(this.mHeaderLayoutPanel);
      this.panelContentContainer.Controls.Add(this.tabGeneral);
      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
      // 
      // panelBaseHeader
      // 
      resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
      // 
      // lblName
      // 
      resources.ApplyResources(this.lblName, "lblName");
      this.lblName.Name = "lblName";
      // 
      // labelMinDurationToCost
      // 
      resources.ApplyResources(this.labelMinDurationToCost, "labelMinDurationToCost");
      this.labelMinDurationToCost.Name = "labelMinDurationToCost";
      // 
      // labelPercentMarkup
      // 
      resources.ApplyResources(this.labelPercentMarkup, "labelPercentMarkup");
      this.labelPercentMarkup.Name = "labelPercentMarkup";
      // 
      // labelFixedCostMarkup
      // 
      resources.ApplyResources(this.labelFixedCostMarkup, "labelFixedCostMarkup");
      this.labelFixedCostMarkup.Name = "labelFixedCostMarkup";
      // 
      // labelCostCeiling
      // 
      resources.ApplyResources(this.labelCostCeiling, "labelCostCeiling");
      this.labelCostCeiling.Name = "labelCostCeiling";
      // 
      // txtName
      // 
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Name = "txtName";
      this.txtName.Tag = "Name";
      // 
      // dateTimePickerAdvMinDurationToCost
      // 
      resources.ApplyResources(this.dateTimePickerAdvMinDurationToCost, "dateTimePickerAdvMinDurationToCost");
      this.dateTimePickerAdvMinDurationToCost.AutoForwarding = true;
      this.dateTimePickerAdvMinDurationToCost.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.dateTimePickerAdvMinDurationToCost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
      this.dateTimePickerAdvMinDurationToCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      // 
      // 
      // 
      this.dateTimePickerAdvMinDurationToCost.Calendar.AllowMultipleSelection = false;
      this.dateTimePickerAdvMinDurationToCost.Calendar.Culture = new System.Globalization.CultureInfo("");
      this.dateTimePickerAdvMinDurationToCost.Calendar.DaysFont = new System.Drawing.Font("Verdana", 8F);
      this.dateTimePickerAdvMinDurationToCost.Calendar.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
      this.dateTimePickerAdvMinDurationToCost.Calendar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.Dock")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.Font")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dateTimePickerAdvMinDurationToCost.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.None;
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeaderHeight = 20;
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeadForeColor = System.Drawing.SystemColors.ControlText;
      this.dateTimePickerAdvMinDurationToCost.Calendar.HeadGradient = true;
      this.dateTimePickerAdvMinDurationToCost.Calendar.Iso8601CalenderFormat = false;
      this.dateTimePickerAdvMinDurationToCost.Calendar.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.Location")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dateTimePickerAdvMinDurationToCost.Calendar.Name = "monthCalendar";
      this.dateTimePickerAdvMinDurationToCost.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
      this.dateTimePickerAdvMinDurationToCost.Calendar.SelectedDates = new System.DateTime[0];
      this.dateTimePickerAdvMinDurationToCost.Calendar.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.Size")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.SizeToFit = true;
      this.dateTimePickerAdvMinDurationToCost.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
      this.dateTimePickerAdvMinDurationToCost.Calendar.TabIndex = ((int)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.TabIndex")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.ThemedEnabledScrollButtons = false;
      this.dateTimePickerAdvMinDurationToCost.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
      this.dateTimePickerAdvMinDurationToCost.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
      // 
      // 
      // 
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2010;
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.BackColor = System.Drawing.SystemColors.Window;
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.ImeMode")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Location")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Size")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Text = resources.GetString("dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.Text");
      this.dateTimePickerAdvMinDurationToCost.Calendar.NoneButton.UseVisualStyle = true;
      // 
      // 
      // 
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2010;
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.BackColor = System.Drawing.SystemColors.Window;
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.ImeMode")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Location")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Size")));
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Text = resources.GetString("dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.Text");
      this.dateTimePickerAdvMinDurationToCost.Calendar.TodayButton.UseVisualStyle = true;
      this.dateTimePickerAdvMinDurationToCost.CalendarSize = new System.Drawing.Size(189, 176);
      this.dateTimePickerAdvMinDurationToCost.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
      this.dateTimePickerAdvMinDurationToCost.CalendarTitleForeColor = System.Drawing.SystemColors.ControlText;
      this.dateTimePickerAdvMinDurationToCost.CustomFormat = "mm:ss";
      this.dateTimePickerAdvMinDurationToCost.DropDownImage = null;
      this.dateTimePickerAdvMinDurationToCost.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerAdvMinDurationToCost.MinValue = new System.DateTime(((long)(0)));
      this.dateTimePickerAdvMinDurationToCost.Name = "dateTimePickerAdvMinDurationToCost";
      this.dateTimePickerAdvMinDurationToCost.NullString = "";
      this.dateTimePickerAdvMinDurationToCost.ShowCheckBox = false;
      this.dateTimePickerAdvMinDurationToCost.ShowDropButton = false;
      this.dateTimePickerAdvMinDurationToCost.ShowUpDown = true;
      this.dateTimePickerAdvMinDurationToCost.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
      this.dateTimePickerAdvMinDurationToCost.Tag = "MinDurationToCostTime";
      this.dateTimePickerAdvMinDurationToCost.Value = new System.DateTime(2007, 11, 19, 11, 11, 0, 0);
      this.dateTimePickerAdvMinDurationToCost.VSLikeUpDown = true;
      // 
      // tabBillingOption
      // 
      this.tabBillingOption.Controls.Add(this.dualGridMembershipBillingPeriodOptions);
      this.tabBillingOption.Image = null;
      this.tabBillingOption.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabBillingOption, "tabBillingOption");
      this.tabBillingOption.Name = "tabBillingOption";
      this.tabBillingOption.ShowCloseButton = true;
      this.tabBillingOption.ThemesEnabled = false;
      // 
      // dualGridMembershipBillingPeriodOptions
      // 
      this.dualGridMembershipBillingPeriodOptions.AddAllButtonEnable = false;
      this.dualGridMembershipBillingPeriodOptions.AddAllButtonVisible = false;
      this.dualGridMembershipBillingPeriodOptions.BackColor = System.Drawing.Color.Transparent;
      this.dualGridMembershipBillingPeriodOptions.CurrentPageSize = 50;
      resources.ApplyResources(this.dualGridMembershipBillingPeriodOptions, "dualGridMembershipBillingPeriodOptions");
      this.dualGridMembershipBillingPeriodOptions.DownButtonEnable = false;
      this.dualGridMembershipBillingPeriodOptions.EnableAddButton = false;
      this.dualGridMembershipBillingPeriodOptions.EnableRemoveButton = false;
      // 
      // 
      // 
      this.dualGridMembershipBillingPeriodOptions.GridMembers.AllowDrop = true;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridMembers.Dock")));
      this.dualGridMembershipBillingPeriodOptions.GridMembers.EnableAddButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.EnableGroupButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.EnableUngroupButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipBillingPeriodOptions.GridMembers.GroupByNothingText = "";
      this.dualGridMembershipBillingPeriodOptions.GridMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridMembers.Location")));
      this.dualGridMembershipBillingPeriodOptions.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridMembers.Margin")));
      this.dualGridMembershipBillingPeriodOptions.GridMembers.Name = "groupingFilteredListMembers";
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowAddButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowDeleteButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowExportButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowImportButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowQuickSetup = false;
      this.dualGridMembershipBillingPeriodOptions.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridMembers.Size")));
      this.dualGridMembershipBillingPeriodOptions.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridMembers.TabIndex")));
      // 
      // 
      // 
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.AllowDrop = true;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridNonMembers.Dock")));
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.EnableAddButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.EnableGroupButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.EnableUngroupButton = true;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.GroupByNothingText = "";
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridNonMembers.Location")));
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridNonMembers.Margin")));
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Name = "groupingFilteredListNonMembers";
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowAddButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowDeleteButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowExportButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowImportButton = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowQuickSetup = false;
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridNonMembers.Size")));
      this.dualGridMembershipBillingPeriodOptions.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipBillingPeriodOptions.GridNonMembers.TabIndex")));
      this.dualGridMembershipBillingPeriodOptions.Name = "dualGridMembershipBillingPeriodOptions";
      this.dualGridMembershipBillingPeriodOptions.RemoveAllButtonEnable = false;
      this.dualGridMembershipBillingPeriodOptions.RemoveAllButtonVisible = false;
      this.dualGridMembershipBillingPeriodOptions.UpButtonEnable = false;
      // 
      // tabEmployee
      // 
      this.tabEmployee.Controls.Add(this.dualGridMembershipEmployee);
      this.tabEmployee.Image = null;
      this.tabEmployee.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabEmployee, "tabEmployee");
      this.tabEmployee.Name = "tabEmployee";
      this.tabEmployee.ShowCloseButton = true;
      this.tabEmployee.ThemesEnabled = false;
      // 
      // dualGridMembershipEmployee
      // 
      this.dualGridMembershipEmployee.AddAllButtonEnable = false;
      this.dualGridMembershipEmployee.AddAllButtonVisible = false;
      this.dualGridMembershipEmployee.BackColor = System.Drawing.Color.Transparent;
      this.dualGridMembershipEmployee.CurrentPageSize = 50;
      resources.ApplyResources(this.dualGridMembershipEmployee, "dualGridMembershipEmployee");
      this.dualGridMembershipEmployee.DownButtonEnable = false;
      this.dualGridMembershipEmployee.EnableAddButton = false;
      this.dualGridMembershipEmployee.EnableRemoveButton = false;
      // 
      // 
      // 
      this.dualGridMembershipEmployee.GridMembers.AllowDrop = true;
      this.dualGridMembershipEmployee.GridMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipEmployee.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipEmployee.GridMembers.Dock")));
      this.dualGridMembershipEmployee.GridMembers.EnableAddButton = true;
      this.dualGridMembershipEmployee.GridMembers.EnableGroupButton = true;
      this.dualGridMembershipEmployee.GridMembers.EnableUngroupButton = true;
      this.dualGridMembershipEmployee.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipEmployee.GridMembers.GroupByNothingText = "";
      this.dualGridMembershipEmployee.GridMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipEmployee.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipEmployee.GridMembers.Location")));
      this.dualGridMembershipEmployee.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipEmployee.GridMembers.Margin")));
      this.dualGridMembershipEmployee.GridMembers.Name = "groupingFilteredListMembers";
      this.dualGridMembershipEmployee.GridMembers.ShowAddButton = false;
      this.dualGridMembershipEmployee.GridMembers.ShowDeleteButton = false;
      this.dualGridMembershipEmployee.GridMembers.ShowExportButton = false;
      this.dualGridMembershipEmployee.GridMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipEmployee.GridMembers.ShowImportButton = false;
      this.dualGridMembershipEmployee.GridMembers.ShowQuickSetup = false;
      this.dualGridMembershipEmployee.GridMembers.ShowSearchToolBar = false;
      this.dualGridMembershipEmployee.GridMembers.ShowToolStripTopContainer = false;
      this.dualGridMembershipEmployee.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipEmployee.GridMembers.Size")));
      this.dualGridMembershipEmployee.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipEmployee.GridMembers.TabIndex")));
      // 
      // 
      // 
      this.dualGridMembershipEmployee.GridNonMembers.AllowDrop = true;
      this.dualGridMembershipEmployee.GridNonMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipEmployee.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipEmployee.GridNonMembers.Dock")));
      this.dualGridMembershipEmployee.GridNonMembers.EnableAddButton = true;
      this.dualGridMembershipEmployee.GridNonMembers.EnableGroupButton = true;
      this.dualGridMembershipEmployee.GridNonMembers.EnableUngroupButton = true;
      this.dualGridMembershipEmployee.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipEmployee.GridNonMembers.GroupByNothingText = "";
      this.dualGridMembershipEmployee.GridNonMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipEmployee.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipEmployee.GridNonMembers.Location")));
      this.dualGridMembershipEmployee.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipEmployee.GridNonMembers.Margin")));
      this.dualGridMembershipEmployee.GridNonMembers.Name = "groupingFilteredListNonMembers";
      this.dualGridMembershipEmployee.GridNonMembers.ShowAddButton = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowDeleteButton = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowExportButton = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowImportButton = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowQuickSetup = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowSearchToolBar = false;
      this.dualGridMembershipEmployee.GridNonMembers.ShowToolStripTopContainer = false;
      this.dualGridMembershipEmployee.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipEmployee.GridNonMembers.Size")));
      this.dualGridMembershipEmployee.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipEmployee.GridNonMembers.TabIndex")));
      this.dualGridMembershipEmployee.Name = "dualGridMembershipEmployee";
      this.dualGridMembershipEmployee.RemoveAllButtonEnable = false;
      this.dualGridMembershipEmployee.RemoveAllButtonVisible = false;
      this.dualGridMembershipEmployee.UpButtonEnable = false;
      // 
      // tabSubcriber
      // 
      this.tabSubcriber.Controls.Add(this.dualGridMembershipSubscriber);
      this.tabSubcriber.Image = null;
      this.tabSubcriber.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabSubcriber, "tabSubcriber");
      this.tabSubcriber.Name = "tabSubcriber";
      this.tabSubcriber.ShowCloseButton = true;
      this.tabSubcriber.ThemesEnabled = false;
      // 
      // dualGridMembershipSubscriber
      // 
      this.dualGridMembershipSubscriber.AddAllButtonEnable = false;
      this.dualGridMembershipSubscriber.AddAllButtonVisible = false;
      this.dualGridMembershipSubscriber.BackColor = System.Drawing.Color.Transparent;
      this.dualGridMembershipSubscriber.CurrentPageSize = 50;
      resources.ApplyResources(this.dualGridMembershipSubscriber, "dualGridMembershipSubscriber");
      this.dualGridMembershipSubscriber.DownButtonEnable = false;
      this.dualGridMembershipSubscriber.EnableAddButton = false;
      this.dualGridMembershipSubscriber.EnableRemoveButton = false;
      // 
      // 
      // 
      this.dualGridMembershipSubscriber.GridMembers.AllowDrop = true;
      this.dualGridMembershipSubscriber.GridMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipSubscriber.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipSubscriber.GridMembers.Dock")));
      this.dualGridMembershipSubscriber.GridMembers.EnableAddButton = true;
      this.dualGridMembershipSubscriber.GridMembers.EnableGroupButton = true;
      this.dualGridMembershipSubscriber.GridMembers.EnableUngroupButton = true;
      this.dualGridMembershipSubscriber.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipSubscriber.GridMembers.GroupByNothingText = "";
      this.dualGridMembershipSubscriber.GridMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipSubscriber.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipSubscriber.GridMembers.Location")));
      this.dualGridMembershipSubscriber.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipSubscriber.GridMembers.Margin")));
      this.dualGridMembershipSubscriber.GridMembers.Name = "groupingFilteredListMembers";
      this.dualGridMembershipSubscriber.GridMembers.ShowAddButton = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowDeleteButton = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowExportButton = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowImportButton = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowQuickSetup = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowSearchToolBar = false;
      this.dualGridMembershipSubscriber.GridMembers.ShowToolStripTopContainer = false;
      this.dualGridMembershipSubscriber.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipSubscriber.GridMembers.Size")));
      this.dualGridMembershipSubscriber.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipSubscriber.GridMembers.TabIndex")));
      // 
      // 
      // 
      this.dualGridMembershipSubscriber.GridNonMembers.AllowDrop = true;
      this.dualGridMembershipSubscriber.GridNonMembers.AllwaysDisableDeleteButton = false;
      this.dualGridMembershipSubscriber.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipSubscriber.GridNonMembers.Dock")));
      this.dualGridMembershipSubscriber.GridNonMembers.EnableAddButton = true;
      this.dualGridMembershipSubscriber.GridNonMembers.EnableGroupButton = true;
      this.dualGridMembershipSubscriber.GridNonMembers.EnableUngroupButton = true;
      this.dualGridMembershipSubscriber.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
      this.dualGridMembershipSubscriber.GridNonMembers.GroupByNothingText = "";
      this.dualGridMembershipSubscriber.GridNonMembers.IsInSelectAllCheckboxToggle = false;
      this.dualGridMembershipSubscriber.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipSubscriber.GridNonMembers.Location")));
      this.dualGridMembershipSubscriber.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipSubscriber.GridNonMembers.Margin")));
      this.dualGridMembershipSubscriber.GridNonMembers.Name = "groupingFilteredListNonMembers";
      this.dualGridMembershipSubscriber.GridNonMembers.ShowAddButton = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowDeleteButton = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowExportButton = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowGroupByToolBar = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowImportButton = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowQuickSetup = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowSearchToolBar = false;
      this.dualGridMembershipSubscriber.GridNonMembers.ShowToolStripTopContainer = false;
      this.dualGridMembershipSubscriber.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipSubscriber.GridNonMembers.Size")));
      this.dualGridMembershipSubscriber.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipSubscriber.GridNonMembers.TabIndex")));
      this.dualGridMembershipSubscriber.Name = "dualGridMembershipSubscriber";
      this.dualGridMembershipSubscriber.RemoveAllButtonEnable = false;
      this.dualGridMembershipSubscriber.RemoveAllButtonVisible = false;
      this.dualGridMembershipSubscriber.TabStop = false;
      this.dualGridMembershipSubscriber.UpButtonEnable = false;
      // 
      // tabGeneral
      // 
      resources.ApplyResources(this.tabGeneral, "tabGeneral");
      this.tabGeneral.Controls.Add(this.tabSubcriber);
      this.tabGeneral.Controls.Add(this.tabEmployee);
      this.tabGeneral.Controls.Add(this.tabBillingOption);
      this.tabGeneral.Controls.Add(this.tabOutbound);
      this.tabGeneral.Controls.Add(this.tabInbound);
      this.tabGeneral.Controls.Add(this.tabInternal);
      this.tabGeneral.Name = "tabGeneral";
      this.tabGeneral.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
      this.tabGeneral.TabStop = false;
      this.tabGeneral.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
      // 
      // tabOutbound
      // 
      this.tabOutbound.Controls.Add(this.subscriberPlanOutboundSplitLayoutPage);
      this.tabOutbound.Image = null;
      this.tabOutbound.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabOutbound, "tabOutbound");
      this.tabOutbound.Name = "tabOutbound";
      this.tabOutbound.ShowCloseButton = true;
      this.tabOutbound.ThemesEnabled = false;
      // 
      // subscriberPlanOutboundSplitLayoutPage
      // 
      resources.ApplyResources(this.subscriberPlanOutboundSplitLayoutPage, "subscriberPlanOutboundSplitLayoutPage");
      this.subscriberPlanOutboundSplitLayoutPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.subscriberPlanOutboundSplitLayoutPage.BackColor = System.Drawing.Color.White;
      this.subscriberPlanOutboundSplitLayoutPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.subscriberPlanOutboundSplitLayoutPage.HeaderVisible = false;
      this.subscriberPlanOutboundSplitLayoutPage.Name = "subscriberPlanOutboundSplitLayoutPage";
      this.subscriberPlanOutboundSplitLayoutPage.PageIsDirty = false;
      // 
      // tabInbound
      // 
      this.tabInbound.Controls.Add(this.subscriberPlanInboundSplitLayoutPage);
      this.tabInbound.Image = null;
      this.tabInbound.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabInbound, "tabInbound");
      this.tabInbound.Name = "tabInbound";
      this.tabInbound.ShowCloseButton = true;
      this.tabInbound.ThemesEnabled = false;
      // 
      // subscriberPlanInboundSplitLayoutPage
      // 
      resources.ApplyResources(this.subscriberPlanInboundSplitLayoutPage, "subscriberPlanInboundSplitLayoutPage");
      this.subscriberPlanInboundSplitLayoutPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.subscriberPlanInboundSplitLayoutPage.BackColor = System.Drawing.Color.White;
      this.subscriberPlanInboundSplitLayoutPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.subscriberPlanInboundSplitLayoutPage.HeaderVisible = false;
      this.subscriberPlanInboundSplitLayoutPage.Name = "subscriberPlanInboundSplitLayoutPage";
      this.subscriberPlanInboundSplitLayoutPage.PageIsDirty = false;
      // 
      // tabInternal
      // 
      this.tabInternal.Controls.Add(this.InternalPropertyPage);
      this.tabInternal.Image = null;
      this.tabInternal.ImageSize = new System.Drawing.Size(16, 16);
      resources.ApplyResources(this.tabInternal, "tabInternal");
      this.tabInternal.Name = "tabInternal";
      this.tabInternal.ShowCloseButton = true;
      this.tabInternal.ThemesEnabled = false;
      // 
      // InternalPropertyPage
      // 
      resources.ApplyResources(this.InternalPropertyPage, "InternalPropertyPage");
      this.InternalPropertyPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.InternalPropertyPage.BackColor = System.Drawing.Color.White;
      this.InternalPropertyPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.InternalPropertyPage.DataSourceContainer = null;
      this.InternalPropertyPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
      this.InternalPropertyPage.GradientStartColor = System.Drawing.Color.White;
      this.InternalPropertyPage.HeaderVisible = false;
      this.InternalPropertyPage.Image = null;
      this.InternalPropertyPage.LabelDigitPatternVisibilty = false;
      this.InternalPropertyPage.Name = "InternalPropertyPage";
      // 
      // lblFixedCost
      // 
      resources.ApplyResources(this.lblFixedCost, "lblFixedCost");
      this.lblFixedCost.Name = "lblFixedCost";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // numericUpDownCustomCeiling
      // 
      resources.ApplyResources(this.numericUpDownCustomCeiling, "numericUpDownCustomCeiling");
      this.numericUpDownCustomCeiling.BackColor = System.Drawing.Color.Transparent;
      this.numericUpDownCustomCeiling.CurrencyTextBox.AllowNull = true;
      this.numericUpDownCustomCeiling.CurrencyTextBox.BackGroundColor = System.Drawing.SystemColors.Window;
      this.numericUpDownCustomCeiling.CurrencyTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.numericUpDownCustomCeiling.CurrencyTextBox.BorderColor = System.Drawing.Color.White;
      this.numericUpDownCustomCeiling.CurrencyTextBox.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                  | System.Windows.Forms.Border3DSide.Bottom)));
      this.numericUpDownCustomCeiling.CurrencyTextBox.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
      this.numericUpDownCustomCeiling.CurrencyTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownCustomCeiling.CurrencyTextBox.Location")));
      this.numericUpDownCustomCeiling.CurrencyTextBox.Metrocolor = System.Drawing.Color.Empty;
      this.numericUpDownCustomCeiling.CurrencyTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownCustomCeiling.CurrencyTextBox.Name = "currencyTextBox";
      this.numericUpDownCustomCeiling.CurrencyTextBox.NullString = "Unlimited";
      this.numericUpDownCustomCeiling.CurrencyTextBox.OverflowIndicatorToolTipText = null;
      this.numericUpDownCustomCeiling.CurrencyTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownCustomCeiling.CurrencyTextBox.Size")));
      this.numericUpDownCustomCeiling.CurrencyTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
      this.numericUpDownCustomCeiling.CurrencyTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
      this.numericUpDownCustomCeiling.CurrencyTextBox.TabIndex = ((int)(resources.GetObject("numericUpDownCustomCeiling.CurrencyTextBox.TabIndex")));
      this.numericUpDownCustomCeiling.CurrencyTextBox.Text = resources.GetString("numericUpDownCustomCeiling.CurrencyTextBox.Text");
      this.numericUpDownCustomCeiling.CurrencyTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownCustomCeiling.CurrencyTextBox.TextAlign")));
      this.numericUpDownCustomCeiling.Name = "numericUpDownCustomCeiling";
      this.numericUpDownCustomCeiling.Tag = "CostCeiling";
      this.numericUpDownCustomCeiling.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
      // 
      // numericUpDownCustomFixedMarkUpCost
      // 
      resources.ApplyResources(this.numericUpDownCustomFixedMarkUpCost, "numericUpDownCustomFixedMarkUpCost");
      this.numericUpDownCustomFixedMarkUpCost.BackColor = System.Drawing.Color.Transparent;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.AllowNull = true;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.BackGroundColor = System.Drawing.SystemColors.Window;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.BorderColor = System.Drawing.Color.White;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                  | System.Windows.Forms.Border3DSide.Bottom)));
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Location")));
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Metrocolor = System.Drawing.Color.Empty;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Name = "currencyTextBox";
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.NullString = "Unlimited";
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.OverflowIndicatorToolTipText = null;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Size")));
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.TabIndex = ((int)(resources.GetObject("numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.TabIndex")));
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Text = resources.GetString("numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.Text");
      this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.TextAlign")));
      this.numericUpDownCustomFixedMarkUpCost.Name = "numericUpDownCustomFixedMarkUpCost";
      this.numericUpDownCustomFixedMarkUpCost.Tag = "FixedCostMarkup";
      this.numericUpDownCustomFixedMarkUpCost.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
      // 
      // numericUpDownCustomFixedCost
      // 
      resources.ApplyResources(this.numericUpDownCustomFixedCost, "numericUpDownCustomFixedCost");
      this.numericUpDownCustomFixedCost.BackColor = System.Drawing.Color.Transparent;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.AllowNull = true;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.BackGroundColor = System.Drawing.SystemColors.Window;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.BorderColor = System.Drawing.Color.White;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                  | System.Windows.Forms.Border3DSide.Bottom)));
      this.numericUpDownCustomFixedCost.CurrencyTextBox.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownCustomFixedCost.CurrencyTextBox.Location")));
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Metrocolor = System.Drawing.Color.Empty;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Name = "currencyTextBox";
      this.numericUpDownCustomFixedCost.CurrencyTextBox.NullString = "Unlimited";
      this.numericUpDownCustomFixedCost.CurrencyTextBox.OverflowIndicatorToolTipText = null;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownCustomFixedCost.CurrencyTextBox.Size")));
      this.numericUpDownCustomFixedCost.CurrencyTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
      this.numericUpDownCustomFixedCost.CurrencyTextBox.TabIndex = ((int)(resources.GetObject("numericUpDownCustomFixedCost.CurrencyTextBox.TabIndex")));
      this.numericUpDownCustomFixedCost.CurrencyTextBox.Text = resources.GetString("numericUpDownCustomFixedCost.CurrencyTextBox.Text");
      this.numericUpDownCustomFixedCost.CurrencyTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownCustomFixedCost.CurrencyTextBox.TextAlign")));
      this.numericUpDownCustomFixedCost.Name = "numericUpDownCustomFixedCost";
      this.numericUpDownCustomFixedCost.Tag = "FixedCost";
      this.numericUpDownCustomFixedCost.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
      // 
      // numericUpDownCustomPercentMarkup
      // 
      resources.ApplyResources(this.numericUpDownCustomPercentMarkup, "numericUpDownCustomPercentMarkup");
      this.numericUpDownCustomPercentMarkup.BackColor = System.Drawing.Color.Transparent;
      this.numericUpDownCustomPercentMarkup.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
      this.numericUpDownCustomPercentMarkup.MaximumValue = 100D;
      this.numericUpDownCustomPercentMarkup.MinimumValue = 0D;
      this.numericUpDownCustomPercentMarkup.Name = "numericUpDownCustomPercentMarkup";
      this.numericUpDownCustomPercentMarkup.PercentTextBox.BackGroundColor = System.Drawing.SystemColors.Window;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                  | System.Windows.Forms.Border3DSide.Bottom)));
      this.numericUpDownCustomPercentMarkup.PercentTextBox.DoubleValue = 0D;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownCustomPercentMarkup.PercentTextBox.Location")));
      this.numericUpDownCustomPercentMarkup.PercentTextBox.MaxValue = 10D;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Metrocolor = System.Drawing.Color.Empty;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.MinValue = -10D;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Name = "percentTextBox";
      this.numericUpDownCustomPercentMarkup.PercentTextBox.NullString = "0.0000 %";
      this.numericUpDownCustomPercentMarkup.PercentTextBox.OverflowIndicatorToolTipText = null;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.PercentDecimalDigits = 4;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownCustomPercentMarkup.PercentTextBox.Size")));
      this.numericUpDownCustomPercentMarkup.PercentTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.TabIndex = ((int)(resources.GetObject("numericUpDownCustomPercentMarkup.PercentTextBox.TabIndex")));
      this.numericUpDownCustomPercentMarkup.PercentTextBox.Text = resources.GetString("numericUpDownCustomPercentMarkup.PercentTextBox.Text");
      this.numericUpDownCustomPercentMarkup.PercentTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownCustomPercentMarkup.PercentTextBox.TextAlign")));
      this.numericUpDownCustomPercentMarkup.PercentTextBox.ThemesEnabled = false;
      this.numericUpDownCustomPercentMarkup.PercentTextBox.WordWrap = ((bool)(resources.GetObject("numericUpDownCustomPercentMarkup.PercentTextBox.WordWrap")));
      this.numericUpDownCustomPercentMarkup.Tag = "SimplePercentMarkup";
      this.numericUpDownCustomPercentMarkup.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
      // 
      // mHeaderLayoutPanel
      // 
      resources.ApplyResources(this.mHeaderLayoutPanel, "mHeaderLayoutPanel");
      this.mHeaderLayoutPanel.Controls.Add(this.lblName, 0, 0);
      this.mHeaderLayoutPanel.Controls.Add(this.numericUpDownCustomCeiling, 3, 3);
      this.mHeaderLayoutPanel.Controls.Add(this.numericUpDownCustomPercentMarkup, 3, 2);
      this.mHeaderLayoutPanel.Controls.Add(this.txtName, 1, 0);
      this.mHeaderLayoutPanel.Controls.Add(this.numericUpDownCustomFixedCost, 3, 1);
      this.mHeaderLayoutPanel.Controls.Add(this.labelMinDurationToCost, 0, 1);
      this.mHeaderLayoutPanel.Controls.Add(this.numericUpDownCustomFixedMarkUpCost, 3, 0);
      this.mHeaderLayoutPanel.Controls.Add(this.dateTimePickerAdvMinDurationToCost, 1, 1);
      this.mHeaderLayoutPanel.Controls.Add(this.labelFixedCostMarkup, 2, 0);
      this.mHeaderLayoutPanel.Controls.Add(this.lblFixedCost, 2, 1);
      this.mHeaderLayoutPanel.Controls.Add(this.labelCostCeiling, 2, 3);
      this.mHeaderLayoutPanel.Controls.Add(this.labelPercentMarkup, 2, 2);
      this.mHeaderLayoutPanel.Name = "mHeaderLayoutPanel";
      // 
      // SubscriberPlanPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SubscriberPlanPage";
      ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
      this.panelContentContainer.ResumeLayout(false);
      this.panelBaseHeader.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdvMinDurationToCost.Calendar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdvMinDurationToCost)).EndInit();
      this.tabBillingOption.ResumeLayout(false);
      this.tabEmployee.ResumeLayout(false);
      this.tabSubcriber.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabGeneral)).EndInit();
      this.tabGeneral.ResumeLayout(false);
      this.tabOutbound.ResumeLayout(false);
      this.tabInbound.ResumeLayout(false);
      this.tabInternal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomCeiling.CurrencyTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomFixedMarkUpCost.CurrencyTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomFixedCost.CurrencyTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomPercentMarkup.PercentTextBox)).EndInit();
      this.mHeaderLayoutPanel.ResumeLayout(false);
      this.mHeaderLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
