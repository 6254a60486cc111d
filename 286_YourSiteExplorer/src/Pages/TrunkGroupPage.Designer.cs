using Csla;
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    public class TrunkGroupPage : DataGroupPageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
        private System.Windows.Forms.TextBox textBoxReportingNumber;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelOutboundCarrierPlan;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelMediaServer;
        private System.Windows.Forms.Label labelReportingNumber;
        private System.Windows.Forms.CheckBox chkIntraSwitch;
        private System.Windows.Forms.CheckBox chkDoNotCostCalls;
        private System.Windows.Forms.Label labelWarning;
        private Controls.EntityCollectionControl ucCarrierPlan;
        private Controls.EntityCollectionControl ucMediaServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Get the data source for the trunk group object.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.TrunkGroup DataSource
        {
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.TrunkGroup; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TrunkGroupPage()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Perform initialization for the control grids.
        /// </summary>
        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // Only initialize one time.
            if( this.IsLoaded == true )
            {
                return;
            }

            LoadColumns( this.dualGridMembershipControl.GridMembers, DataGroupPageBase.MEMBER_GRID );
            LoadColumns( this.dualGridMembershipControl.GridNonMembers, DataGroupPageBase.NONMEMBER_GRID );

            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControl.Tag = "Membership";
        }

        /// <summary>
        /// Initialize custom/special Cell Models for specialty controls.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            this.AddLookupBrowseButtonCellToBothMembershipGrids<
                jaltaRen.Configuration.BusinessObjects.MediaServerCollection,
                jaltaRen.Configuration.BusinessObjects.MediaServerBase>(
                    jaltaRen.Configuration.BusinessObjects.TrunkGroup.Properties.MediaServerRefId.Name,
                    "MediaServerLookup",
                    jaltaRen.Configuration.BusinessObjects.TrunkGroup.Properties.MediaServerRefId.Name,
                    new YourSiteExplorer.Dialogs.BrowseEntityCollectionDialogInfo(
                        YourSiteExplorer.Properties.Resources.SelectMediaServerTitle,
                        new string[] {
                            jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.Name.FieldName }) );
        }

        /// <summary>
        /// Set the control state of the controls on the page to that of a
        /// just-loaded page prior to loading of the data.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            this.textBoxName.Text = string.Empty;

            this.ucMediaServer.ResetState();
            this.ucCarrierPlan.ResetState();

            chkDoNotCostCalls.Checked = false;
            chkIntraSwitch.Checked = false;
        }

        /// <summary>
        /// Account for custom tab ordering.
        /// </summary>
        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void PageLoad()
        {
            base.PageLoad();

            // Only visible if cost licensed.
            this.labelWarning.Visible = chkDoNotCostCalls.Visible 
                = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForBusinessReporter
                || YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForCallAccounting;
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                this.textBoxName, "Name",
                true, true, this.labelName ) );

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                this.textBoxReportingNumber, "Reporting",
                false, true, this.labelReportingNumber ) );

            this.ucMediaServer.DisplayMemberFunc = (id => jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaServerCollection>().FindNameByID( id ) );
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                this.ucMediaServer, jaltaRen.Configuration.BusinessObjects.TrunkGroup.Properties.MediaServerRefId.Name,
                true, true, this.labelMediaServer ) );

            this.ucCarrierPlan.DisplayMemberFunc = (id => jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlanCollection>().FindNameByID( id ) );
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                this.ucCarrierPlan, jaltaRen.Configuration.BusinessObjects.TrunkGroup.Properties.OutBoundCarrierPlanRefId.Name,
                true, true, this.labelOutboundCarrierPlan ) );

            this.chkDoNotCostCalls.Checked = this.DataSource.DoNotCostCalls;
            this.chkDoNotCostCalls.Tag = "DoNotCostCalls";
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo( this.chkDoNotCostCalls, true, true ) );

            this.chkIntraSwitch.Checked = this.DataSource.IsIntraSwitch;
            this.chkIntraSwitch.Tag = "IsIntraSwitch";
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo( this.chkIntraSwitch, true, true ) );

            base.LoadState();

            // Set default values for new item only.
            if( this.DataSource.IsNew == true )
            {
                if ( jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServerVoiceOnly.Count == 1 )
                {
                    this.DataSource.MediaServerRefId = jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServerVoiceOnly.First().ID;
                }
            }
        }

        private void ucCarrierPlan_LaunchSelectionDialog( object sender, EventArgs e )
        {
            using( var dlg = new YourSiteExplorer.Dialogs.BrowseEntityCollectionDialog( YourSiteExplorer.Properties.Resources.SelectCarrierPlanTitle,
                new[] { jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlan.Properties.Name.FieldName }, true, true, new CarrierPlanPropertiesPage() ) )
            {
                dlg.SetDataSource<
                jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlanCollection,
                jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlan>(
                    jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlan.New() );

                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;

                if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                {
                    var selection = dlg.GetSelectedRecord() as jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlan;
                    this.ucCarrierPlan.Value = selection == null
                        ? Guid.Empty 
                        : selection.ID;
                }
            }
        }

        private void ucMediaServer_LaunchSelectionDialog( object sender, EventArgs e )
        {
            var selection =
                YourSiteExplorer.Utils.BrowseEntityUtil.ShowBrowseDialogFor(
                    jaltaRen.Configuration.BusinessObjects.LookupManagerEx
                        .GetMediaServerBaseLookupList()
                        .FirstOrDefault( ms => ms.ID.Equals( DataSource.MediaServerRefId ) ),
                    Utils.BrowseEntityUtil.MediaServerFilterType.VoiceOnly );

            if( selection != null )
            {
                this.ucMediaServer.Value = selection.ID;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
                this.superToolTip.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkGroupPage));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip(null);
            this.textBoxReportingNumber = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelOutboundCarrierPlan = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelMediaServer = new System.Windows.Forms.Label();
            this.labelReportingNumber = new System.Windows.Forms.Label();
            this.chkIntraSwitch = new System.Windows.Forms.CheckBox();
            this.chkDoNotCostCalls = new System.Windows.Forms.CheckBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.ucCarrierPlan = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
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
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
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
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.TabStop = false;
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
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
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // textBoxReportingNumber
            // 
            this.textBoxReportingNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxReportingNumber, "textBoxReportingNumber");
            this.textBoxReportingNumber.Name = "textBoxReportingNumber";
            toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo1.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text2");
            toolTipInfo1.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text3");
            this.superToolTip.SetToolTip(this.textBoxReportingNumber, toolTipInfo1);
            // 
            // textBoxName
            // 
            this.textBoxName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            toolTipInfo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo2.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Body.Text = resources.GetString("resource.Text");
            toolTipInfo2.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Text = resources.GetString("resource.Text1");
            this.superToolTip.SetToolTip(this.textBoxName, toolTipInfo2);
            // 
            // labelOutboundCarrierPlan
            // 
            resources.ApplyResources(this.labelOutboundCarrierPlan, "labelOutboundCarrierPlan");
            this.labelOutboundCarrierPlan.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelOutboundCarrierPlan.Name = "labelOutboundCarrierPlan";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelName.Name = "labelName";
            // 
            // labelMediaServer
            // 
            resources.ApplyResources(this.labelMediaServer, "labelMediaServer");
            this.labelMediaServer.BackColor = System.Drawing.Color.Transparent;
            this.labelMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelMediaServer.Name = "labelMediaServer";
            // 
            // labelReportingNumber
            // 
            resources.ApplyResources(this.labelReportingNumber, "labelReportingNumber");
            this.labelReportingNumber.BackColor = System.Drawing.Color.Transparent;
            this.labelReportingNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelReportingNumber.Name = "labelReportingNumber";
            // 
            // chkIntraSwitch
            // 
            resources.ApplyResources(this.chkIntraSwitch, "chkIntraSwitch");
            this.chkIntraSwitch.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkIntraSwitch.Name = "chkIntraSwitch";
            this.chkIntraSwitch.Tag = "IsIntraSwitch";
            this.chkIntraSwitch.UseVisualStyleBackColor = true;
            // 
            // chkDoNotCostCalls
            // 
            resources.ApplyResources(this.chkDoNotCostCalls, "chkDoNotCostCalls");
            this.chkDoNotCostCalls.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkDoNotCostCalls.Name = "chkDoNotCostCalls";
            this.chkDoNotCostCalls.Tag = "DoNotCostCalls";
            this.chkDoNotCostCalls.UseVisualStyleBackColor = true;
            // 
            // labelWarning
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.labelWarning, 2);
            this.labelWarning.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            this.tableLayoutPanel1.SetRowSpan(this.labelWarning, 3);
            // 
            // ucCarrierPlan
            // 
            this.ucCarrierPlan.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucCarrierPlan.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucCarrierPlan.CustomHandlingOfClear = false;
            resources.ApplyResources(this.ucCarrierPlan, "ucCarrierPlan");
            this.ucCarrierPlan.Name = "ucCarrierPlan";
            this.ucCarrierPlan.LaunchSelectionDialog += new System.EventHandler(this.ucCarrierPlan_LaunchSelectionDialog);
            // 
            // ucMediaServer
            // 
            this.ucMediaServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMediaServer.CustomHandlingOfClear = false;
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelReportingNumber, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelWarning, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucCarrierPlan, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkDoNotCostCalls, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIntraSwitch, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucMediaServer, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelMediaServer, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelOutboundCarrierPlan, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReportingNumber, 1, 1);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TrunkGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "TrunkGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
