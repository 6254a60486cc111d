/*
 * Builds the queue page's tabs, data tables and event hooks.
 */
namespace YourSiteExplorer.Pages.Queues
{
    public partial class QueuePageBase
    {
        /// <summary>
        /// Layout stays suspended until every child control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueuePageBase));
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo1 = new Syncfusion.Windows.Forms.BannerTextInfo();
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo2 = new Syncfusion.Windows.Forms.BannerTextInfo();
            mSpectrumDataSet = new System.Data.DataSet();
            mSpectrumData = new System.Data.DataTable();
            mAnswerColumn = new System.Data.DataColumn();
            mAbandonColumn = new System.Data.DataColumn();
            mInterflowColumn = new System.Data.DataColumn();
            mHandleColumn = new System.Data.DataColumn();
            ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            mBusinessHoursDataSet = new System.Data.DataSet();
            mBusinessHoursTable = new System.Data.DataTable();
            mMondayColumn = new System.Data.DataColumn();
            mTuesdayColumn = new System.Data.DataColumn();
            mWednesdayColumn = new System.Data.DataColumn();
            mThursdayColumn = new System.Data.DataColumn();
            mFridayColumn = new System.Data.DataColumn();
            mSaturdayColumn = new System.Data.DataColumn();
            mSundayColumn = new System.Data.DataColumn();
            mManageBusinessHoursButton = new System.Windows.Forms.Button();
            mBusinessHoursComboBox = new System.Windows.Forms.ComboBox();
            dualGridMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            tabPageMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dualMembershipControlHolderPanel = new System.Windows.Forms.Panel();
            tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            mDialableTextBox = new System.Windows.Forms.TextBox();
            ucFailoverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            mDialableLabel = new System.Windows.Forms.Label();
            mRealTimeMonitoringDisabledCheckBox = new System.Windows.Forms.CheckBox();
            mReportingTextBox = new System.Windows.Forms.TextBox();
            labelName = new System.Windows.Forms.Label();
            mNameTextBox = new System.Windows.Forms.TextBox();
            labelReporting = new System.Windows.Forms.Label();
            labelMediaServer = new System.Windows.Forms.Label();
            lblFailoverMediaServer = new System.Windows.Forms.Label();
            mMembersLabel = new System.Windows.Forms.Label();
            mMembersFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            mGeneralTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mTopControlsContainerPanel = new System.Windows.Forms.Panel();
            mRoutingTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            tlpInqueueRouting = new System.Windows.Forms.TableLayoutPanel();
            InqueueWorkflowSelectionEntity = new YourSiteExplorer.Controls.EntityCollectionControl();
            DesignSurfaceHost = new System.Windows.Forms.Integration.ElementHost();
            lblInqueueRouting = new System.Windows.Forms.Label();
            mAgentWorkflowTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            tlpAgentWorkflow = new System.Windows.Forms.TableLayoutPanel();
            eccAgentWorkflow = new YourSiteExplorer.Controls.EntityCollectionControl();
            lblAgentWorkflow = new System.Windows.Forms.Label();
            ehAgentWorkflow = new System.Windows.Forms.Integration.ElementHost();
            mPerformanceTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mPerformaceLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            mPriorityLabel = new System.Windows.Forms.Label();
            ucBusinessSchedule = new YourSiteExplorer.Controls.EntityCollectionControl();
            lblBusinessSchedule = new System.Windows.Forms.Label();
            mOnlyGenStatsInBusinessHoursLabel = new System.Windows.Forms.Label();
            mShortHandleLabel = new System.Windows.Forms.Label();
            mRealTimeStatsAndReportsForHourSelectedCheckBox = new System.Windows.Forms.CheckBox();
            mShortAbandonTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            mIncludeWorkTimerInHandingTimeLabel = new System.Windows.Forms.Label();
            mServiceLevelTimeLabel = new System.Windows.Forms.Label();
            mServiceLevelLabel = new System.Windows.Forms.Label();
            mCancelWorkTimeLabel = new System.Windows.Forms.Label();
            mEnableWorkTimerCheckBox = new System.Windows.Forms.CheckBox();
            mEnableWorkTimerLabel = new System.Windows.Forms.Label();
            tmeWorkTimerValue = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            mForceClassificationCodeCheckBox = new System.Windows.Forms.CheckBox();
            mForceClassificationLabel = new System.Windows.Forms.Label();
            mCancelWorktimerCheckBox = new System.Windows.Forms.CheckBox();
            mIncludeWorkTimerInHandlingTimerCheckBox = new System.Windows.Forms.CheckBox();
            mServiceLevelPercentNumericUpDown = new YourSiteExplorer.Controls.NumericUpDownPercentControl();
            mServiceLevelTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            mShortHandleTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            mShortAbandonLabel = new System.Windows.Forms.Label();
            mPriorityUpDown = new System.Windows.Forms.NumericUpDown();
            lblReseizeTimer = new System.Windows.Forms.Label();
            chkReseizeTimer = new System.Windows.Forms.CheckBox();
            tmeReseizeTimerValue = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            mAgentAutoAnswerLabel = new System.Windows.Forms.Label();
            mAgentAutoAnswerCheckBox = new System.Windows.Forms.CheckBox();
            mQueueSpectrumTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            queueSpectrumCategoryPage = new QueueSpectrumCategoryPage();
            panelHeader = new System.Windows.Forms.Panel();
            mSpectrumDescriptionPanel = new System.Windows.Forms.TableLayoutPanel();
            labelExplainatoryText4 = new System.Windows.Forms.Label();
            lblExplainatoryText1 = new System.Windows.Forms.Label();
            labelExplainatoryText2 = new System.Windows.Forms.Label();
            labelExplainatoryText3 = new System.Windows.Forms.Label();
            bannerTextProvider1 = new Syncfusion.Windows.Forms.BannerTextProvider(components);
            mToolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(mSyncIncompleteTimer)).BeginInit();
            panelContentContainer.SuspendLayout();
            panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mSpectrumDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mSpectrumData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mBusinessHoursDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mBusinessHoursTable)).BeginInit();
            tabPageMembership.SuspendLayout();
            dualMembershipControlHolderPanel.SuspendLayout();
            tlpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabControlAdv)).BeginInit();
            tabControlAdv.SuspendLayout();
            mGeneralTab.SuspendLayout();
            mTopControlsContainerPanel.SuspendLayout();
            mRoutingTabPage.SuspendLayout();
            tlpInqueueRouting.SuspendLayout();
            mAgentWorkflowTab.SuspendLayout();
            tlpAgentWorkflow.SuspendLayout();
            mPerformanceTab.SuspendLayout();
            mPerformaceLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mServiceLevelPercentNumericUpDown.PercentTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mPriorityUpDown)).BeginInit();
            mQueueSpectrumTab.SuspendLayout();
            panelHeader.SuspendLayout();
            mSpectrumDescriptionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tabControlAdv);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // panelBaseHeader.Panel.Controls
            // 
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // mSpectrumDataSet
            // 
            this.mSpectrumDataSet.DataSetName = "SpectrumData";
            this.mSpectrumDataSet.Tables.AddRange(new System.Data.DataTable[] { this.mSpectrumData });
            // 
            // mSpectrumData
            // 
            this.mSpectrumData.Columns.AddRange(new System.Data.DataColumn[] { this.mAnswerColumn, this.mAbandonColumn, this.mInterflowColumn, this.mHandleColumn });
            this.mSpectrumData.TableName = "SpectrumData";
            // 
            // mAnswerColumn
            // 
            this.mAnswerColumn.AllowDBNull = false;
            this.mAnswerColumn.Caption = "Answer";
            this.mAnswerColumn.ColumnName = "AnswerColumn";
            this.mAnswerColumn.DataType = typeof(int);
            this.mAnswerColumn.DefaultValue = 0;
            // 
            // mAbandonColumn
            // 
            this.mAbandonColumn.AllowDBNull = false;
            this.mAbandonColumn.Caption = "Abandon";
            this.mAbandonColumn.ColumnName = "AbandonColumn";
            this.mAbandonColumn.DataType = typeof(int);
            this.mAbandonColumn.DefaultValue = 0;
            // 
            // mInterflowColumn
            // 
            this.mInterflowColumn.AllowDBNull = false;
            this.mInterflowColumn.Caption = "Interflow";
            this.mInterflowColumn.ColumnName = "InterflowColumn";
            this.mInterflowColumn.DataType = typeof(int);
            this.mInterflowColumn.DefaultValue = 0;
            // 
            // mHandleColumn
            // 
            this.mHandleColumn.AllowDBNull = false;
            this.mHandleColumn.Caption = "Handle";
            this.mHandleColumn.ColumnName = "HandleColumn";
            this.mHandleColumn.DataType = typeof(int);
            this.mHandleColumn.DefaultValue = 0;
            // 
            // ucMediaServer
            // 
            this.ucMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMediaServer.CustomHandlingOfClear = false;
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButton = false;
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButton = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // mBusinessHoursDataSet
            // 
            this.mBusinessHoursDataSet.DataSetName = "BusinessHours";
            this.mBusinessHoursDataSet.Tables.AddRange(new System.Data.DataTable[] { this.mBusinessHoursTable });
            // 
            // mBusinessHoursTable
            // 
            this.mBusinessHoursTable.Columns.AddRange(new System.Data.DataColumn[] { this.mMondayColumn, this.mTuesdayColumn, this.mWednesdayColumn, this.mThursdayColumn, this.mFridayColumn, this.mSaturdayColumn, this.mSundayColumn });
            this.mBusinessHoursTable.TableName = "BusinessHours";
            // 
            // mMondayColumn
            // 
            this.mMondayColumn.Caption = "Monday";
            this.mMondayColumn.ColumnName = "MondayColumn";
            this.mMondayColumn.DataType = typeof(System.DateTime);
            // 
            // mTuesdayColumn
            // 
            this.mTuesdayColumn.Caption = "Tuesday";
            this.mTuesdayColumn.ColumnName = "TuesdayColumn";
            this.mTuesdayColumn.DataType = typeof(System.DateTime);
            // 
            // mWednesdayColumn
            // 
            this.mWednesdayColumn.Caption = "Wednesday";
            this.mWednesdayColumn.ColumnName = "WednesdayColumn";
            this.mWednesdayColumn.DataType = typeof(System.DateTime);
            // 
            // mThursdayColumn
            // 
            this.mThursdayColumn.Caption = "Thursday";
            this.mThursdayColumn.ColumnName = "ThursdayColumn";
            this.mThursdayColumn.DataType = typeof(System.DateTime);
            // 
            // mFridayColumn
            // 
            this.mFridayColumn.Caption = "Friday";
            this.mFridayColumn.ColumnName = "FridayColumn";
            this.mFridayColumn.DataType = typeof(System.DateTime);
            // 
            // mSaturdayColumn
            // 
            this.mSaturdayColumn.Caption = "Saturday";
            this.mSaturdayColumn.ColumnName = "SaturdayColumn";
            this.mSaturdayColumn.DataType = typeof(System.DateTime);
            // 
            // mSundayColumn
            // 
            this.mSundayColumn.Caption = "Sunday";
            this.mSundayColumn.ColumnName = "SundayColumn";
            this.mSundayColumn.DataType = typeof(System.DateTime);
            // 
            // mManageBusinessHoursButton
            // 
            resources.ApplyResources(this.mManageBusinessHoursButton, "mManageBusinessHoursButton");
            this.mManageBusinessHoursButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mManageBusinessHoursButton.Name = "mManageBusinessHoursButton";
            this.mManageBusinessHoursButton.UseVisualStyleBackColor = true;
            // 
            // mBusinessHoursComboBox
            // 
            resources.ApplyResources(this.mBusinessHoursComboBox, "mBusinessHoursComboBox");
            this.mBusinessHoursComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mBusinessHoursComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mBusinessHoursComboBox.FormattingEnabled = true;
            this.mBusinessHoursComboBox.Name = "mBusinessHoursComboBox";
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonEnable = false;
            this.dualGridMembershipControl.AddAllButtonVisible = false;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControl.CurrentPageSize = 50;
            this.dualGridMembershipControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControl.DownButtonEnable = false;
            this.dualGridMembershipControl.EnableAddButton = false;
            this.dualGridMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridMembers.Font")));
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.ImeMode")));
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridMembers.RightToLeft")));
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Font")));
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.Name = "dualGridMembershipControl";
            this.dualGridMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridMembershipControl.RemoveAllButtonVisible = false;
            this.dualGridMembershipControl.UpButtonEnable = false;
            this.dualGridMembershipControl.UpDownButtonVisible = true;
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            this.tabPageMembership.Controls.Add(this.dualMembershipControlHolderPanel);
            this.tabPageMembership.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageMembership.Image = null;
            this.tabPageMembership.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMembership.Name = "tabPageMembership";
            this.tabPageMembership.ShowCloseButton = true;
            this.tabPageMembership.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMembership.TabVisible = false;
            this.tabPageMembership.ThemesEnabled = true;
            // 
            // dualMembershipControlHolderPanel
            // 
            resources.ApplyResources(this.dualMembershipControlHolderPanel, "dualMembershipControlHolderPanel");
            this.dualMembershipControlHolderPanel.Controls.Add(this.dualGridMembershipControl);
            this.dualMembershipControlHolderPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualMembershipControlHolderPanel.Name = "dualMembershipControlHolderPanel";
            // 
            // tlpCommon
            // 
            resources.ApplyResources(this.tlpCommon, "tlpCommon");
            this.tlpCommon.Controls.Add(this.mDialableTextBox, 1, 2);
            this.tlpCommon.Controls.Add(this.ucFailoverMediaServer, 1, 4);
            this.tlpCommon.Controls.Add(this.mDialableLabel, 0, 2);
            this.tlpCommon.Controls.Add(this.ucMediaServer, 1, 3);
            this.tlpCommon.Controls.Add(this.mRealTimeMonitoringDisabledCheckBox, 0, 6);
            this.tlpCommon.Controls.Add(this.mReportingTextBox, 1, 1);
            this.tlpCommon.Controls.Add(this.labelName, 0, 0);
            this.tlpCommon.Controls.Add(this.mNameTextBox, 1, 0);
            this.tlpCommon.Controls.Add(this.labelReporting, 0, 1);
            this.tlpCommon.Controls.Add(this.labelMediaServer, 0, 3);
            this.tlpCommon.Controls.Add(this.lblFailoverMediaServer, 0, 4);
            this.tlpCommon.Controls.Add(this.mMembersLabel, 0, 5);
            this.tlpCommon.Controls.Add(this.mMembersFlowLayoutPanel, 1, 5);
            this.tlpCommon.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpCommon.Name = "tlpCommon";
            // 
            // mDialableTextBox
            // 
            bannerTextInfo1.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.mDialableTextBox, bannerTextInfo1);
            this.mDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mDialableTextBox, "mDialableTextBox");
            this.mDialableTextBox.Name = "mDialableTextBox";
            this.mDialableTextBox.Tag = "Dialable";
            // 
            // ucFailoverMediaServer
            // 
            this.ucFailoverMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucFailoverMediaServer, "ucFailoverMediaServer");
            this.ucFailoverMediaServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucFailoverMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucFailoverMediaServer.CustomHandlingOfClear = false;
            this.ucFailoverMediaServer.Name = "ucFailoverMediaServer";
            this.ucFailoverMediaServer.ShowClearButton = false;
            this.ucFailoverMediaServer.ShowClearButtonOnDisabled = false;
            this.ucFailoverMediaServer.ShowLaunchButton = false;
            this.ucFailoverMediaServer.ShowLaunchButtonOnDisabled = false;
            // 
            // mDialableLabel
            // 
            resources.ApplyResources(this.mDialableLabel, "mDialableLabel");
            this.mDialableLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDialableLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDialableLabel.Name = "mDialableLabel";
            // 
            // mRealTimeMonitoringDisabledCheckBox
            // 
            resources.ApplyResources(this.mRealTimeMonitoringDisabledCheckBox, "mRealTimeMonitoringDisabledCheckBox");
            this.tlpCommon.SetColumnSpan(this.mRealTimeMonitoringDisabledCheckBox, 2);
            this.mRealTimeMonitoringDisabledCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRealTimeMonitoringDisabledCheckBox.Name = "mRealTimeMonitoringDisabledCheckBox";
            this.mRealTimeMonitoringDisabledCheckBox.UseVisualStyleBackColor = true;
            this.mRealTimeMonitoringDisabledCheckBox.CheckedChanged += new System.EventHandler(this.mRealTimeMonitoringDisabledCheckBox_CheckedChanged);
            // 
            // mReportingTextBox
            // 
            resources.ApplyResources(this.mReportingTextBox, "mReportingTextBox");
            bannerTextInfo2.Visible = true;
            this.bannerTextProvider1.SetBannerText(this.mReportingTextBox, bannerTextInfo2);
            this.mReportingTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mReportingTextBox.Name = "mReportingTextBox";
            this.mReportingTextBox.Tag = "Reporting";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelName.Name = "labelName";
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mNameTextBox.Name = "mNameTextBox";
            this.mNameTextBox.Tag = "Name";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelReporting.Name = "labelReporting";
            // 
            // labelMediaServer
            // 
            resources.ApplyResources(this.labelMediaServer, "labelMediaServer");
            this.labelMediaServer.BackColor = System.Drawing.Color.Transparent;
            this.labelMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelMediaServer.Name = "labelMediaServer";
            // 
            // lblFailoverMediaServer
            // 
            resources.ApplyResources(this.lblFailoverMediaServer, "lblFailoverMediaServer");
            this.lblFailoverMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFailoverMediaServer.Name = "lblFailoverMediaServer";
            // 
            // mMembersLabel
            // 
            resources.ApplyResources(this.mMembersLabel, "mMembersLabel");
            this.mMembersLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMembersLabel.Name = "mMembersLabel";
            // 
            // mMembersFlowLayoutPanel
            // 
            resources.ApplyResources(this.mMembersFlowLayoutPanel, "mMembersFlowLayoutPanel");
            this.mMembersFlowLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMembersFlowLayoutPanel.Name = "mMembersFlowLayoutPanel";
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.Controls.Add(this.mGeneralTab);
            this.tabControlAdv.Controls.Add(this.tabPageMembership);
            this.tabControlAdv.Controls.Add(this.mRoutingTabPage);
            this.tabControlAdv.Controls.Add(this.mAgentWorkflowTab);
            this.tabControlAdv.Controls.Add(this.mPerformanceTab);
            this.tabControlAdv.Controls.Add(this.mQueueSpectrumTab);
            this.tabControlAdv.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.HotTrack = true;
            this.tabControlAdv.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.RotateTextWhenVertical = true;
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabControlAdv.ThemesEnabled = true;
            // 
            // mGeneralTab
            // 
            resources.ApplyResources(this.mGeneralTab, "mGeneralTab");
            this.mGeneralTab.Controls.Add(this.mTopControlsContainerPanel);
            this.mGeneralTab.Cursor = System.Windows.Forms.Cursors.Default;
            this.mGeneralTab.Image = null;
            this.mGeneralTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mGeneralTab.Name = "mGeneralTab";
            this.mGeneralTab.ShowCloseButton = true;
            this.mGeneralTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mGeneralTab.ThemesEnabled = true;
            // 
            // mTopControlsContainerPanel
            // 
            resources.ApplyResources(this.mTopControlsContainerPanel, "mTopControlsContainerPanel");
            this.mTopControlsContainerPanel.Controls.Add(this.tlpCommon);
            this.mTopControlsContainerPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mTopControlsContainerPanel.Name = "mTopControlsContainerPanel";
            // 
            // mRoutingTabPage
            // 
            resources.ApplyResources(this.mRoutingTabPage, "mRoutingTabPage");
            this.mRoutingTabPage.Controls.Add(this.tlpInqueueRouting);
            this.mRoutingTabPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRoutingTabPage.Image = null;
            this.mRoutingTabPage.ImageSize = new System.Drawing.Size(16, 16);
            this.mRoutingTabPage.Name = "mRoutingTabPage";
            this.mRoutingTabPage.ShowCloseButton = true;
            this.mRoutingTabPage.TabBackColor = System.Drawing.Color.Transparent;
            this.mRoutingTabPage.ThemesEnabled = true;
            // 
            // tlpInqueueRouting
            // 
            resources.ApplyResources(this.tlpInqueueRouting, "tlpInqueueRouting");
            this.tlpInqueueRouting.Controls.Add(this.InqueueWorkflowSelectionEntity, 1, 0);
            this.tlpInqueueRouting.Controls.Add(this.DesignSurfaceHost, 0, 1);
            this.tlpInqueueRouting.Controls.Add(this.lblInqueueRouting, 0, 0);
            this.tlpInqueueRouting.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpInqueueRouting.Name = "tlpInqueueRouting";
            // 
            // InqueueWorkflowSelectionEntity
            // 
            resources.ApplyResources(this.InqueueWorkflowSelectionEntity, "InqueueWorkflowSelectionEntity");
            this.InqueueWorkflowSelectionEntity.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.InqueueWorkflowSelectionEntity.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.InqueueWorkflowSelectionEntity.Cursor = System.Windows.Forms.Cursors.Default;
            this.InqueueWorkflowSelectionEntity.CustomHandlingOfClear = false;
            this.InqueueWorkflowSelectionEntity.Name = "InqueueWorkflowSelectionEntity";
            this.InqueueWorkflowSelectionEntity.ShowClearButton = false;
            this.InqueueWorkflowSelectionEntity.ShowClearButtonOnDisabled = false;
            this.InqueueWorkflowSelectionEntity.ShowLaunchButton = false;
            this.InqueueWorkflowSelectionEntity.ShowLaunchButtonOnDisabled = false;
            // 
            // DesignSurfaceHost
            // 
            this.tlpInqueueRouting.SetColumnSpan(this.DesignSurfaceHost, 2);
            this.DesignSurfaceHost.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.DesignSurfaceHost, "DesignSurfaceHost");
            this.DesignSurfaceHost.Name = "DesignSurfaceHost";
            this.DesignSurfaceHost.Child = null;
            // 
            // lblInqueueRouting
            // 
            resources.ApplyResources(this.lblInqueueRouting, "lblInqueueRouting");
            this.lblInqueueRouting.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInqueueRouting.Name = "lblInqueueRouting";
            // 
            // mAgentWorkflowTab
            // 
            this.mAgentWorkflowTab.Controls.Add(this.tlpAgentWorkflow);
            this.mAgentWorkflowTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAgentWorkflowTab, "mAgentWorkflowTab");
            this.mAgentWorkflowTab.Image = null;
            this.mAgentWorkflowTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mAgentWorkflowTab.Name = "mAgentWorkflowTab";
            this.mAgentWorkflowTab.ShowCloseButton = true;
            this.mAgentWorkflowTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mAgentWorkflowTab.ThemesEnabled = true;
            // 
            // tlpAgentWorkflow
            // 
            resources.ApplyResources(this.tlpAgentWorkflow, "tlpAgentWorkflow");
            this.tlpAgentWorkflow.Controls.Add(this.eccAgentWorkflow, 1, 0);
            this.tlpAgentWorkflow.Controls.Add(this.lblAgentWorkflow, 0, 0);
            this.tlpAgentWorkflow.Controls.Add(this.ehAgentWorkflow, 0, 1);
            this.tlpAgentWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpAgentWorkflow.Name = "tlpAgentWorkflow";
            // 
            // eccAgentWorkflow
            // 
            resources.ApplyResources(this.eccAgentWorkflow, "eccAgentWorkflow");
            this.eccAgentWorkflow.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.eccAgentWorkflow.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccAgentWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccAgentWorkflow.CustomHandlingOfClear = false;
            this.eccAgentWorkflow.Name = "eccAgentWorkflow";
            this.eccAgentWorkflow.ShowClearButton = false;
            this.eccAgentWorkflow.ShowClearButtonOnDisabled = false;
            this.eccAgentWorkflow.ShowLaunchButton = false;
            this.eccAgentWorkflow.ShowLaunchButtonOnDisabled = false;
            // 
            // lblAgentWorkflow
            // 
            resources.ApplyResources(this.lblAgentWorkflow, "lblAgentWorkflow");
            this.lblAgentWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAgentWorkflow.Name = "lblAgentWorkflow";
            // 
            // ehAgentWorkflow
            // 
            this.tlpAgentWorkflow.SetColumnSpan(this.ehAgentWorkflow, 2);
            this.ehAgentWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ehAgentWorkflow, "ehAgentWorkflow");
            this.ehAgentWorkflow.Name = "ehAgentWorkflow";
            this.ehAgentWorkflow.Child = null;
            // 
            // mPerformanceTab
            // 
            this.mPerformanceTab.Controls.Add(this.mPerformaceLayoutPanel);
            this.mPerformanceTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mPerformanceTab, "mPerformanceTab");
            this.mPerformanceTab.Image = null;
            this.mPerformanceTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mPerformanceTab.Name = "mPerformanceTab";
            this.mPerformanceTab.ShowCloseButton = true;
            this.mPerformanceTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mPerformanceTab.ThemesEnabled = true;
            // 
            // mPerformaceLayoutPanel
            // 
            resources.ApplyResources(this.mPerformaceLayoutPanel, "mPerformaceLayoutPanel");
            this.mPerformaceLayoutPanel.Controls.Add(this.mPriorityLabel, 0, 0);
            this.mPerformaceLayoutPanel.Controls.Add(this.ucBusinessSchedule, 2, 1);
            this.mPerformaceLayoutPanel.Controls.Add(this.lblBusinessSchedule, 0, 1);
            this.mPerformaceLayoutPanel.Controls.Add(this.mOnlyGenStatsInBusinessHoursLabel, 0, 2);
            this.mPerformaceLayoutPanel.Controls.Add(this.mShortHandleLabel, 0, 9);
            this.mPerformaceLayoutPanel.Controls.Add(this.mRealTimeStatsAndReportsForHourSelectedCheckBox, 1, 2);
            this.mPerformaceLayoutPanel.Controls.Add(this.mShortAbandonTimeControl, 2, 10);
            this.mPerformaceLayoutPanel.Controls.Add(this.mIncludeWorkTimerInHandingTimeLabel, 0, 3);
            this.mPerformaceLayoutPanel.Controls.Add(this.mServiceLevelTimeLabel, 0, 8);
            this.mPerformaceLayoutPanel.Controls.Add(this.mServiceLevelLabel, 0, 7);
            this.mPerformaceLayoutPanel.Controls.Add(this.mCancelWorkTimeLabel, 0, 6);
            this.mPerformaceLayoutPanel.Controls.Add(this.mEnableWorkTimerCheckBox, 1, 4);
            this.mPerformaceLayoutPanel.Controls.Add(this.mEnableWorkTimerLabel, 0, 4);
            this.mPerformaceLayoutPanel.Controls.Add(this.tmeWorkTimerValue, 2, 4);
            this.mPerformaceLayoutPanel.Controls.Add(this.mForceClassificationCodeCheckBox, 1, 5);
            this.mPerformaceLayoutPanel.Controls.Add(this.mForceClassificationLabel, 0, 5);
            this.mPerformaceLayoutPanel.Controls.Add(this.mCancelWorktimerCheckBox, 1, 6);
            this.mPerformaceLayoutPanel.Controls.Add(this.mIncludeWorkTimerInHandlingTimerCheckBox, 1, 3);
            this.mPerformaceLayoutPanel.Controls.Add(this.mServiceLevelPercentNumericUpDown, 2, 7);
            this.mPerformaceLayoutPanel.Controls.Add(this.mServiceLevelTimeControl, 2, 8);
            this.mPerformaceLayoutPanel.Controls.Add(this.mShortHandleTimeControl, 2, 9);
            this.mPerformaceLayoutPanel.Controls.Add(this.mShortAbandonLabel, 0, 10);
            this.mPerformaceLayoutPanel.Controls.Add(this.mPriorityUpDown, 2, 0);
            this.mPerformaceLayoutPanel.Controls.Add(this.lblReseizeTimer, 0, 11);
            this.mPerformaceLayoutPanel.Controls.Add(this.chkReseizeTimer, 1, 11);
            this.mPerformaceLayoutPanel.Controls.Add(this.tmeReseizeTimerValue, 2, 11);
            this.mPerformaceLayoutPanel.Controls.Add(this.mAgentAutoAnswerLabel, 0, 13);
            this.mPerformaceLayoutPanel.Controls.Add(this.mAgentAutoAnswerCheckBox, 1, 13);
            this.mPerformaceLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPerformaceLayoutPanel.Name = "mPerformaceLayoutPanel";
            // 
            // mPriorityLabel
            // 
            resources.ApplyResources(this.mPriorityLabel, "mPriorityLabel");
            this.mPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.mPriorityLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPriorityLabel.Name = "mPriorityLabel";
            // 
            // ucBusinessSchedule
            // 
            this.ucBusinessSchedule.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucBusinessSchedule, "ucBusinessSchedule");
            this.ucBusinessSchedule.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucBusinessSchedule.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucBusinessSchedule.CustomHandlingOfClear = false;
            this.ucBusinessSchedule.Name = "ucBusinessSchedule";
            this.ucBusinessSchedule.ShowClearButton = false;
            this.ucBusinessSchedule.ShowClearButtonOnDisabled = false;
            this.ucBusinessSchedule.ShowLaunchButton = false;
            this.ucBusinessSchedule.ShowLaunchButtonOnDisabled = false;
            // 
            // lblBusinessSchedule
            // 
            resources.ApplyResources(this.lblBusinessSchedule, "lblBusinessSchedule");
            this.lblBusinessSchedule.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblBusinessSchedule.Name = "lblBusinessSchedule";
            // 
            // mOnlyGenStatsInBusinessHoursLabel
            // 
            resources.ApplyResources(this.mOnlyGenStatsInBusinessHoursLabel, "mOnlyGenStatsInBusinessHoursLabel");
            this.mOnlyGenStatsInBusinessHoursLabel.BackColor = System.Drawing.Color.Transparent;
            this.mOnlyGenStatsInBusinessHoursLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mOnlyGenStatsInBusinessHoursLabel.Name = "mOnlyGenStatsInBusinessHoursLabel";
            // 
            // mShortHandleLabel
            // 
            resources.ApplyResources(this.mShortHandleLabel, "mShortHandleLabel");
            this.mShortHandleLabel.BackColor = System.Drawing.Color.Transparent;
            this.mShortHandleLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mShortHandleLabel.Name = "mShortHandleLabel";
            // 
            // mRealTimeStatsAndReportsForHourSelectedCheckBox
            // 
            resources.ApplyResources(this.mRealTimeStatsAndReportsForHourSelectedCheckBox, "mRealTimeStatsAndReportsForHourSelectedCheckBox");
            this.mRealTimeStatsAndReportsForHourSelectedCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRealTimeStatsAndReportsForHourSelectedCheckBox.Name = "mRealTimeStatsAndReportsForHourSelectedCheckBox";
            this.mRealTimeStatsAndReportsForHourSelectedCheckBox.UseVisualStyleBackColor = true;
            this.mRealTimeStatsAndReportsForHourSelectedCheckBox.CheckedChanged += new System.EventHandler(this.GenerateRealTimeStatsAndReports_CheckedChanged);
            // 
            // mShortAbandonTimeControl
            // 
            this.mShortAbandonTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mShortAbandonTimeControl.BackColor = System.Drawing.Color.White;
            this.mShortAbandonTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mShortAbandonTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mShortAbandonTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mShortAbandonTimeControl, "mShortAbandonTimeControl");
            this.mShortAbandonTimeControl.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mShortAbandonTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mShortAbandonTimeControl.Name = "mShortAbandonTimeControl";
            this.mShortAbandonTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mShortAbandonTimeControl.Tag = "ShortAbandon";
            this.mShortAbandonTimeControl.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mIncludeWorkTimerInHandingTimeLabel
            // 
            resources.ApplyResources(this.mIncludeWorkTimerInHandingTimeLabel, "mIncludeWorkTimerInHandingTimeLabel");
            this.mIncludeWorkTimerInHandingTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mIncludeWorkTimerInHandingTimeLabel.Name = "mIncludeWorkTimerInHandingTimeLabel";
            // 
            // mServiceLevelTimeLabel
            // 
            resources.ApplyResources(this.mServiceLevelTimeLabel, "mServiceLevelTimeLabel");
            this.mServiceLevelTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mServiceLevelTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mServiceLevelTimeLabel.Name = "mServiceLevelTimeLabel";
            // 
            // mServiceLevelLabel
            // 
            resources.ApplyResources(this.mServiceLevelLabel, "mServiceLevelLabel");
            this.mServiceLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.mServiceLevelLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mServiceLevelLabel.Name = "mServiceLevelLabel";
            // 
            // mCancelWorkTimeLabel
            // 
            resources.ApplyResources(this.mCancelWorkTimeLabel, "mCancelWorkTimeLabel");
            this.mCancelWorkTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCancelWorkTimeLabel.Name = "mCancelWorkTimeLabel";
            // 
            // mEnableWorkTimerCheckBox
            // 
            resources.ApplyResources(this.mEnableWorkTimerCheckBox, "mEnableWorkTimerCheckBox");
            this.mEnableWorkTimerCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableWorkTimerCheckBox.Name = "mEnableWorkTimerCheckBox";
            this.mEnableWorkTimerCheckBox.Tag = "";
            this.mEnableWorkTimerCheckBox.UseVisualStyleBackColor = true;
            this.mEnableWorkTimerCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableQueueWorkTimerCheckedChanged);
            // 
            // mEnableWorkTimerLabel
            // 
            resources.ApplyResources(this.mEnableWorkTimerLabel, "mEnableWorkTimerLabel");
            this.mEnableWorkTimerLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableWorkTimerLabel.Name = "mEnableWorkTimerLabel";
            // 
            // tmeWorkTimerValue
            // 
            this.tmeWorkTimerValue.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.tmeWorkTimerValue.BackColor = System.Drawing.Color.White;
            this.tmeWorkTimerValue.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmeWorkTimerValue.ChangeSecondsManually = true;
            this.tmeWorkTimerValue.Cursor = System.Windows.Forms.Cursors.Default;
            this.tmeWorkTimerValue.DisplaySeconds = true;
            resources.ApplyResources(this.tmeWorkTimerValue, "tmeWorkTimerValue");
            this.tmeWorkTimerValue.MaximumValue = System.TimeSpan.Parse("12:00:00");
            this.tmeWorkTimerValue.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tmeWorkTimerValue.Name = "tmeWorkTimerValue";
            this.tmeWorkTimerValue.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.tmeWorkTimerValue.Tag = "WrapUpTimerValue";
            this.tmeWorkTimerValue.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mForceClassificationCodeCheckBox
            // 
            resources.ApplyResources(this.mForceClassificationCodeCheckBox, "mForceClassificationCodeCheckBox");
            this.mForceClassificationCodeCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mForceClassificationCodeCheckBox.Name = "mForceClassificationCodeCheckBox";
            this.mForceClassificationCodeCheckBox.Tag = "";
            this.mForceClassificationCodeCheckBox.UseVisualStyleBackColor = true;
            this.mForceClassificationCodeCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableClassificationCodeCheckedChanged);
            // 
            // mForceClassificationLabel
            // 
            resources.ApplyResources(this.mForceClassificationLabel, "mForceClassificationLabel");
            this.mForceClassificationLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mForceClassificationLabel.Name = "mForceClassificationLabel";
            // 
            // mCancelWorktimerCheckBox
            // 
            resources.ApplyResources(this.mCancelWorktimerCheckBox, "mCancelWorktimerCheckBox");
            this.mCancelWorktimerCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCancelWorktimerCheckBox.Name = "mCancelWorktimerCheckBox";
            this.mCancelWorktimerCheckBox.Tag = "";
            this.mCancelWorktimerCheckBox.UseVisualStyleBackColor = true;
            // 
            // mIncludeWorkTimerInHandlingTimerCheckBox
            // 
            resources.ApplyResources(this.mIncludeWorkTimerInHandlingTimerCheckBox, "mIncludeWorkTimerInHandlingTimerCheckBox");
            this.mIncludeWorkTimerInHandlingTimerCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mIncludeWorkTimerInHandlingTimerCheckBox.Name = "mIncludeWorkTimerInHandlingTimerCheckBox";
            this.mIncludeWorkTimerInHandlingTimerCheckBox.Tag = "";
            this.mIncludeWorkTimerInHandlingTimerCheckBox.UseVisualStyleBackColor = true;
            // 
            // mServiceLevelPercentNumericUpDown
            // 
            this.mServiceLevelPercentNumericUpDown.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mServiceLevelPercentNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this.mServiceLevelPercentNumericUpDown.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mServiceLevelPercentNumericUpDown, "mServiceLevelPercentNumericUpDown");
            this.mServiceLevelPercentNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mServiceLevelPercentNumericUpDown.MaximumValue = 100D;
            this.mServiceLevelPercentNumericUpDown.MinimumValue = 0D;
            this.mServiceLevelPercentNumericUpDown.Name = "mServiceLevelPercentNumericUpDown";
            // 
            // mServiceLevelPercentNumericUpDown.PercentTextBox
            // 
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.BackGroundColor = System.Drawing.SystemColors.Window;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.DoubleValue = 0D;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Font = ((System.Drawing.Font)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.Font")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.ImeMode")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.IncrementPercentValue = true;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Location = ((System.Drawing.Point)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.Location")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.Margin")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.MaxValue = 100D;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Metrocolor = System.Drawing.Color.Empty;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.MinValue = 0D;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Name = "percentTextBox";
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.NullString = "0.00 %";
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.OverflowIndicatorToolTipText = null;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.PercentDecimalDigits = 0;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Size = ((System.Drawing.Size)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.Size")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InvariantCulture;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.TabIndex = ((int)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.TabIndex")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.Text = resources.GetString("mServiceLevelPercentNumericUpDown.PercentTextBox.Text");
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.TextAlign")));
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.ThemesEnabled = false;
            this.mServiceLevelPercentNumericUpDown.PercentTextBox.WordWrap = ((bool)(resources.GetObject("mServiceLevelPercentNumericUpDown.PercentTextBox.WordWrap")));
            this.mServiceLevelPercentNumericUpDown.Tag = "ServiceLevelGoalPercentage";
            this.mServiceLevelPercentNumericUpDown.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            // 
            // mServiceLevelTimeControl
            // 
            this.mServiceLevelTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mServiceLevelTimeControl.BackColor = System.Drawing.Color.White;
            this.mServiceLevelTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mServiceLevelTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mServiceLevelTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mServiceLevelTimeControl, "mServiceLevelTimeControl");
            this.mServiceLevelTimeControl.MaximumValue = System.TimeSpan.Parse("60.00:00:00");
            this.mServiceLevelTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mServiceLevelTimeControl.Name = "mServiceLevelTimeControl";
            this.mServiceLevelTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mServiceLevelTimeControl.Tag = "ServiceLevel";
            this.mServiceLevelTimeControl.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mShortHandleTimeControl
            // 
            this.mShortHandleTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mShortHandleTimeControl.BackColor = System.Drawing.Color.White;
            this.mShortHandleTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mShortHandleTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mShortHandleTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mShortHandleTimeControl, "mShortHandleTimeControl");
            this.mShortHandleTimeControl.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mShortHandleTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mShortHandleTimeControl.Name = "mShortHandleTimeControl";
            this.mShortHandleTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mShortHandleTimeControl.Tag = "ShortTalk";
            this.mShortHandleTimeControl.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mShortAbandonLabel
            // 
            resources.ApplyResources(this.mShortAbandonLabel, "mShortAbandonLabel");
            this.mShortAbandonLabel.BackColor = System.Drawing.Color.Transparent;
            this.mShortAbandonLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mShortAbandonLabel.Name = "mShortAbandonLabel";
            // 
            // mPriorityUpDown
            // 
            this.mPriorityUpDown.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mPriorityUpDown.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mPriorityUpDown, "mPriorityUpDown");
            this.mPriorityUpDown.Name = "mPriorityUpDown";
            // 
            // lblReseizeTimer
            // 
            resources.ApplyResources(this.lblReseizeTimer, "lblReseizeTimer");
            this.lblReseizeTimer.BackColor = System.Drawing.Color.Transparent;
            this.lblReseizeTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblReseizeTimer.Name = "lblReseizeTimer";
            // 
            // chkReseizeTimer
            // 
            resources.ApplyResources(this.chkReseizeTimer, "chkReseizeTimer");
            this.chkReseizeTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkReseizeTimer.Name = "chkReseizeTimer";
            this.chkReseizeTimer.UseVisualStyleBackColor = true;
            this.chkReseizeTimer.CheckedChanged += new System.EventHandler(this.OnEnableQueueReseizeTimerCheckedChanged);
            // 
            // tmeReseizeTimerValue
            // 
            this.tmeReseizeTimerValue.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.tmeReseizeTimerValue.BackColor = System.Drawing.Color.White;
            this.tmeReseizeTimerValue.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmeReseizeTimerValue.ChangeSecondsManually = true;
            this.tmeReseizeTimerValue.Cursor = System.Windows.Forms.Cursors.Default;
            this.tmeReseizeTimerValue.DisplaySeconds = true;
            resources.ApplyResources(this.tmeReseizeTimerValue, "tmeReseizeTimerValue");
            this.tmeReseizeTimerValue.MaximumValue = System.TimeSpan.Parse("12:00:00");
            this.tmeReseizeTimerValue.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tmeReseizeTimerValue.Name = "tmeReseizeTimerValue";
            this.tmeReseizeTimerValue.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.tmeReseizeTimerValue.Tag = "ReseizeTimerValue";
            this.tmeReseizeTimerValue.Value = System.TimeSpan.Parse("00:02:00");
            // 
            // mAgentAutoAnswerLabel
            // 
            resources.ApplyResources(this.mAgentAutoAnswerLabel, "mAgentAutoAnswerLabel");
            this.mAgentAutoAnswerLabel.Name = "mAgentAutoAnswerLabel";
            // 
            // mAgentAutoAnswerCheckBox
            // 
            resources.ApplyResources(this.mAgentAutoAnswerCheckBox, "mAgentAutoAnswerCheckBox");
            this.mAgentAutoAnswerCheckBox.Name = "mAgentAutoAnswerCheckBox";
            this.mAgentAutoAnswerCheckBox.UseVisualStyleBackColor = true;
            // 
            // mQueueSpectrumTab
            // 
            resources.ApplyResources(this.mQueueSpectrumTab, "mQueueSpectrumTab");
            this.mQueueSpectrumTab.Controls.Add(this.queueSpectrumCategoryPage);
            this.mQueueSpectrumTab.Controls.Add(this.panelHeader);
            this.mQueueSpectrumTab.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueSpectrumTab.Image = null;
            this.mQueueSpectrumTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mQueueSpectrumTab.Name = "mQueueSpectrumTab";
            this.mQueueSpectrumTab.ShowCloseButton = true;
            this.mQueueSpectrumTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mQueueSpectrumTab.ThemesEnabled = true;
            // 
            // queueSpectrumCategoryPage
            // 
            resources.ApplyResources(this.queueSpectrumCategoryPage, "queueSpectrumCategoryPage");
            this.queueSpectrumCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.queueSpectrumCategoryPage.BackColor = System.Drawing.Color.White;
            this.queueSpectrumCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queueSpectrumCategoryPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.queueSpectrumCategoryPage.FillLastColumn = true;
            this.queueSpectrumCategoryPage.HeaderVisible = false;
            this.queueSpectrumCategoryPage.Name = "queueSpectrumCategoryPage";
            this.queueSpectrumCategoryPage.ParentQueue = null;
            this.queueSpectrumCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("queueSpectrumCategoryPage.StandardColumns")));
            this.queueSpectrumCategoryPage.UsePagingControl = true;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.mSpectrumDescriptionPanel);
            this.panelHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // mSpectrumDescriptionPanel
            // 
            resources.ApplyResources(this.mSpectrumDescriptionPanel, "mSpectrumDescriptionPanel");
            this.mSpectrumDescriptionPanel.Controls.Add(this.labelExplainatoryText4, 0, 4);
            this.mSpectrumDescriptionPanel.Controls.Add(this.lblExplainatoryText1, 0, 0);
            this.mSpectrumDescriptionPanel.Controls.Add(this.labelExplainatoryText2, 0, 1);
            this.mSpectrumDescriptionPanel.Controls.Add(this.labelExplainatoryText3, 0, 2);
            this.mSpectrumDescriptionPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mSpectrumDescriptionPanel.Name = "mSpectrumDescriptionPanel";
            // 
            // labelExplainatoryText4
            // 
            this.labelExplainatoryText4.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelExplainatoryText4, "labelExplainatoryText4");
            this.labelExplainatoryText4.Name = "labelExplainatoryText4";
            // 
            // lblExplainatoryText1
            // 
            this.lblExplainatoryText1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblExplainatoryText1, "lblExplainatoryText1");
            this.lblExplainatoryText1.Name = "lblExplainatoryText1";
            // 
            // labelExplainatoryText2
            // 
            this.labelExplainatoryText2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelExplainatoryText2, "labelExplainatoryText2");
            this.labelExplainatoryText2.Name = "labelExplainatoryText2";
            // 
            // labelExplainatoryText3
            // 
            this.labelExplainatoryText3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelExplainatoryText3, "labelExplainatoryText3");
            this.labelExplainatoryText3.Name = "labelExplainatoryText3";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueuePageBase";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSpectrumDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpectrumData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBusinessHoursDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBusinessHoursTable)).EndInit();
            this.tabPageMembership.ResumeLayout(false);
            this.dualMembershipControlHolderPanel.ResumeLayout(false);
            this.dualMembershipControlHolderPanel.PerformLayout();
            this.tlpCommon.ResumeLayout(false);
            this.tlpCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            this.mGeneralTab.PerformLayout();
            this.mTopControlsContainerPanel.ResumeLayout(false);
            this.mTopControlsContainerPanel.PerformLayout();
            this.mRoutingTabPage.ResumeLayout(false);
            this.tlpInqueueRouting.ResumeLayout(false);
            this.tlpInqueueRouting.PerformLayout();
            this.mAgentWorkflowTab.ResumeLayout(false);
            this.tlpAgentWorkflow.ResumeLayout(false);
            this.tlpAgentWorkflow.PerformLayout();
            this.mPerformanceTab.ResumeLayout(false);
            this.mPerformaceLayoutPanel.ResumeLayout(false);
            this.mPerformaceLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mServiceLevelPercentNumericUpDown.PercentTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPriorityUpDown)).EndInit();
            this.mQueueSpectrumTab.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.mSpectrumDescriptionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
