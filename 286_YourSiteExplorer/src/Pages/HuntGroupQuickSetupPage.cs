/*
 * Windows Forms page that gathers the settings for creating a range of hunt groups and passes them
 * to the quick-setup base page to run. LoadState fills the combo boxes with COS records, enum
 * values and port-state strings, applies defaults and registers bound controls before handing over
 * to the base. Browse dialogs pick the primary and failover media servers and a callflow, keeping
 * the chosen server entities in fields and their IDs in the picker controls. RunButtonClicked
 * packs the form into a QuickSetupInfoHuntGroup and names HuntGroupCollection.QuickSetUp as the
 * work the base then runs. CheckValidationRules adds a required-media-server rule after the base
 * rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.CustomControls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
	/// <summary>
	/// Page used to handle quick setup of Hunt Groups.
	/// </summary>
	public class HuntGroupQuickSetupPage : QuickSetupBasePage
	{
		#region Constructors

		#region NewBasePage
		/// <summary>
		/// This constructor ensures that the descendant also includes the constructor with the initialize
		/// parameter property.  This allows the Control subesystem to work correctly.
		/// </summary>
		public HuntGroupQuickSetupPage()
			: this(true)
		{ }
		#endregion

		#region NewHuntGroupQuickSetupPage
		/// <summary>
		/// This constructor calls the base class's constructor but controls the internal initialization.
		/// </summary>
		/// <param name="initialize"></param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public HuntGroupQuickSetupPage(bool initialize)
			: base(initialize)
		{
			// Designer controls are created only when initialize is true; the parameterless
			// constructor always passes true.
			if (initialize)
			{
				InitializeComponent();
			}
		}
		#endregion

		#endregion

		#region Methods

		#region LoadState
		/// <summary>
		/// Called when we need to refresh the form.
		/// </summary>
		public override void LoadState()
		{
			// The COS list is read again on every LoadState, and the selection is cleared after
			// binding so no class of service is preselected.
			COSCollection cosCollection = COSCollection.GetAll();
			cmbCos.DataSource = cosCollection;
			cmbCos.DisplayMember = "DisplayName";
            cmbCos.SelectedItem = null;

			// The combos hold the enum values themselves, which is why RunButtonClicked can cast
			// SelectedValue straight back to HuntGroupMode and HuntGroupType.
			cmbHGMode.DataSource = Enum.GetValues(typeof (HuntGroupMode));
			cmbHGType.DataSource = Enum.GetValues(typeof (HuntGroupType));

			AddBoundControl(new BindingInfo(cmbPortState, HuntGroup.Properties.PortState.Name, true, true, lblPortState));

			// Entries are shown by Value and selected by Key, so SelectedValue is the key; the
			// PortState cast in RunButtonClicked relies on the keys being of that type.
			cmbPortState.DataSource = new BindingSource(HuntGroupPortState.PortStatesStrings, null);
			cmbPortState.DisplayMember = "Value";
			cmbPortState.ValueMember = "Key";
		    cmbPortState.Tag = "HuntGroupPortState";

            cmbHGMode.SelectedItem = HuntGroup.Properties.Mode.DefaultValue;
			cmbHGType.SelectedItem = HuntGroup.Properties.Type.DefaultValue;
			cmbPortState.SelectedValue = HuntGroup.Properties.PortState.DefaultValue;
		    // NumericUpDown throws ArgumentOutOfRangeException for a value outside
		    // Minimum..Maximum (1..64 here), so an out-of-range default falls back to 1; a default
		    // of 0 gives 1, a default of 10 stays 10.
		    nudPriority.Value = HuntGroup.Properties.Priority.DefaultValue >= nudPriority.Minimum &&
		                        HuntGroup.Properties.Priority.DefaultValue <= nudPriority.Maximum
		                            ? HuntGroup.Properties.Priority.DefaultValue
		                            : 1;

            BindingSuspended = true;

            // Each picker stores only a Guid; these functions turn it into a display name by
            // looking the ID up in the media server list each time they are called.
            ucMediaServer.DisplayMemberFunc = ((id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id));
            ucFailOverMediaServer.DisplayMemberFunc = ((id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id));

            // Only the primary media server gets a bound control; the failover picker has none.
            AddBoundControl(new BindingInfo(ucMediaServer, MediaServerBase.Properties.ID.Name, true, true, lblMediaServer));

            eccCallflow.DisplayMemberFunc = ((id) => LookupManagerEx.GetLookupValueList<CallflowCollection>().FindNameByID(id));

			AddBoundControl(new BindingInfo(eccCallflow, HuntGroup.Properties.CallflowRefId.Name, true, true, lblCallflow));

			// The base LoadState runs last, after every control has its data source, defaults and
			// binding registration in place.
			base.LoadState();
		}
		#endregion

		#region updateHeader
		/// <summary>
		/// Updates the heading and description of the page.
		/// </summary>
		protected override void updateHeader()
		{
            // The heading is two resource strings joined by a space.
            kryptonHeader.Values.Heading = Properties.Resources.HuntGroups + " " + Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;
		}
		#endregion

		#region RunButtonClicked
		/// <summary>
		/// This event is called when the user has clicked the Run button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void RunButtonClicked(object sender, EventArgs e)
		{
            mQuickSetupStatusMessage = Properties.Resources.QuickSetupHuntGroupsProcessing;
			// Convert.ToInt32 throws FormatException for empty or non-numeric text, so the start
			// and end boxes must hold whole numbers by the time Run is clicked.
			int startPortNumber = Convert.ToInt32(txtStart.Text);
			int endPortNumber = Convert.ToInt32(txtEnd.Text);
			// A selected COS gives its ID; with no selection, as left by LoadState, Guid.Empty is
			// sent.
			var port = (cmbCos.SelectedItem is COS COS) ? COS.ID : Guid.Empty;
			// Argument order is start, end, prefix, postfix, primary server, failover server, COS
			// ID, type, mode, callflow, port state, priority; the priority decimal is cast to int.
			mQuickSetupInfo = new QuickSetupInfoHuntGroup (
				startPortNumber,
				Convert.ToInt32(txtEnd.Text),
				txtPrefix.Text,
                txtPostfix.Text,
			    ucMediaServer.Value,
			    ucFailOverMediaServer.Value,
                port,
                (HuntGroupType) cmbHGType.SelectedValue,
                (HuntGroupMode) cmbHGMode.SelectedValue,
			    eccCallflow.Value,
                (Elderix.Routing.Workflow.Common.Telephony.PortState) cmbPortState.SelectedValue,
                (int) nudPriority.Value);


            // The base run uses both mQuickSetupInfo and this function, so both must be set before
            // base.RunButtonClicked is called.
            mQuickSetupFunc = HuntGroupCollection.QuickSetUp;

			base.RunButtonClicked(sender, e);
		}
		#endregion

		#region ucEntityCollectionControl_LaunchSelectionDialog
		/// <summary>
		/// Picker for the primary media server; the chosen entity is kept in mMediaServer and its
		/// ID in ucMediaServer.
		/// </summary>
		private void ucEntityCollectionControl_LaunchSelectionDialog(object sender, EventArgs e)
		{
			using (var dlg = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.FieldName }))
			{
                // A server chosen earlier is pre-checked and sorted to the top of the list.
                if (mMediaServer != null)
                {
                    dlg.GroupingFilteredpagedList.CheckEntity(mMediaServer.ID);
                    dlg.GroupingFilteredpagedList.SortByChecked = true;
                }
				dlg.Entity = Entity<MediaServerBase>.New();

                // When an existing data source is loaded and the chosen server is a Callator 5000
                // server, the list is narrowed to Callator 5000 servers in that server's cluster.
                // Otherwise it offers non-historical, programmable servers that pass
                // WhereIsElderix.
                if (DataSource != null && !DataSource.IsNew && mMediaServer != null && mMediaServer.MediaServerType == jaltaRen.Lookup.NodeTypes.Callator5000MediaServer)
                {
                    dlg.GroupingFilteredpagedList.DataSource = (new MediaServerCollection())
                        .Where<Guid>(MediaServerBase.Properties.ClusterNameRefId, ((Callator5000MediaServer)mMediaServer).ClusterNameRefId)
                        .WhereIsCallator5000Only();
                }
                else
                {
                    dlg.GroupingFilteredpagedList.DataSource = (new MediaServerCollection()).Where<bool>(MediaServerBase.Properties.IsHistorical, false).WhereIsProgrammable().WhereIsElderix();
                }
				dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				// Single selection keeps GetSelectedRecord down to one server.
				dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
				var dlgResult = dlg.ShowDialog();
				if (dlgResult == DialogResult.OK)
				{
					// If the selected record is not a MediaServerBase the as-cast yields null and
					// the picker is reset to Guid.Empty; a cancelled dialog leaves both unchanged.
					mMediaServer = dlg.GetSelectedRecord() as MediaServerBase;
					ucMediaServer.Value = mMediaServer == null ? Guid.Empty : mMediaServer.ID;
				}
			}
			// ControlChanged runs whether the dialog was accepted or cancelled.
			ControlChanged(sender, e);
		}
		#endregion

        #region ucFailover_LaunchSelectionDialog
        /// <summary>
        /// Failover picker, built like the primary picker, but keeps its own selection in
        /// mFailOverMediaServer and ucFailOverMediaServer.
        /// </summary>
        private void ucFailover_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dlg = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.FieldName }))
            {
                if (mFailOverMediaServer != null)
                {
                    dlg.GroupingFilteredpagedList.CheckEntity(mFailOverMediaServer.ID);
                    dlg.GroupingFilteredpagedList.SortByChecked = true;
                }
                dlg.Entity = Entity<MediaServerBase>.New();

                // The cluster narrowing tests the primary server in mMediaServer, so a Callator
                // 5000 primary limits the failover list to Callator 5000 servers in the primary's
                // cluster.
                if (DataSource != null && !DataSource.IsNew && mMediaServer != null && mMediaServer.MediaServerType == jaltaRen.Lookup.NodeTypes.Callator5000MediaServer)
                {
                    dlg.GroupingFilteredpagedList.DataSource = (new MediaServerCollection())
                        .Where<Guid>(MediaServerBase.Properties.ClusterNameRefId, ((Callator5000MediaServer)mMediaServer).ClusterNameRefId)
                        .WhereIsCallator5000Only();
                }
                else
                {
                    dlg.GroupingFilteredpagedList.DataSource = (new MediaServerCollection()).Where<bool>(MediaServerBase.Properties.IsHistorical, false).WhereIsProgrammable().WhereIsElderix();
                }
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                var dlgResult = dlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    mFailOverMediaServer = dlg.GetSelectedRecord() as MediaServerBase;
                    ucFailOverMediaServer.Value = mFailOverMediaServer == null ? Guid.Empty : mFailOverMediaServer.ID;
                }
            }
        }
        #endregion

        #region CheckValidationRules
        /// <summary>
        /// Checks the validation rules for this class.
        /// </summary>
        /// <param name="aControl"></param>
        /// <returns></returns>
        protected override ValidationError CheckValidationRules(Control aControl)
        {
            // Base rules are checked first and their first error wins.
            var result = base.CheckValidationRules(aControl);

            if (result != null)
                return result;

            // Only the primary media server is required; failover and callflow may stay
            // Guid.Empty.
            if (ucMediaServer.Value.Equals(Guid.Empty))
            {
                return new ValidationError(YourSiteExplorer.Properties.Resources.RequiredFieldMediaServer, ValidationError.RuleSeverity.Error);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Callflow picker; the chosen callflow's ID goes into eccCallflow, or Guid.Empty if the
        /// record is not a Callflow.
        /// </summary>
        private void eccCallflow_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dlg = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectCallflowTitle, new[] {Callflow.Properties.Name.FieldName}, false, false, new CallflowPage()))
            {
                // The list offers only callflows whose Visible property is true.
                dlg.SetDataSource<CallflowCollection, Callflow>(Callflow.New(), new List<WhereInfo> { new WhereInfo(Callflow.Properties.Visible, true)});

                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var callflow = dlg.GetSelectedRecord() as Callflow;
                    eccCallflow.Value = callflow == null ? Guid.Empty : callflow.ID;
                }
            }
        }

        #region Dispose Pattern

        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit Dispose and only when it is not null;
            // the base then disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose Pattern

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (HuntGroupQuickSetupPage));
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbGeneralTabVWMSettings = new System.Windows.Forms.GroupBox();
            this.tlpVWMSettings = new System.Windows.Forms.TableLayoutPanel();
            this.eccCallflow = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.cmbPortState = new System.Windows.Forms.ComboBox();
            this.lblCallflow = new System.Windows.Forms.Label();
            this.lblPortState = new System.Windows.Forms.Label();
            this.tlpGeneralTab = new System.Windows.Forms.TableLayoutPanel();
            this.lblFailover = new System.Windows.Forms.Label();
            this.ucFailOverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblHGType = new System.Windows.Forms.Label();
            this.lblHGMode = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.cmbHGType = new System.Windows.Forms.ComboBox();
            this.cmbHGMode = new System.Windows.Forms.ComboBox();
            this.nudPriority = new System.Windows.Forms.NumericUpDown();
            this.lblCos = new System.Windows.Forms.Label();
            this.cmbCos = new System.Windows.Forms.ComboBox();
            this.pnlTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.gbGeneralTabVWMSettings.SuspendLayout();
            this.tlpVWMSettings.SuspendLayout();
            this.tlpGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.nudPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControlAdv);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (180)))), ((int) (((byte) (209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (180)))), ((int) (((byte) (209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image) (resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileUnnecessary;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image) (resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // ucMediaServer
            // 
            this.ucMediaServer.CustomHandlingOfClear = false;
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucEntityCollectionControl_LaunchSelectionDialog);
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageGeneral);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (199)))), ((int) (((byte) (216)))), ((int) (((byte) (237)))));
            this.tabControlAdv.TabStyle = typeof (Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageGeneral
            // 
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Controls.Add(this.gbGeneralTabVWMSettings);
            this.tabPageGeneral.Controls.Add(this.tlpGeneralTab);
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ShowCloseButton = true;
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // gbGeneralTabVWMSettings
            // 
            resources.ApplyResources(this.gbGeneralTabVWMSettings, "gbGeneralTabVWMSettings");
            this.gbGeneralTabVWMSettings.Controls.Add(this.tlpVWMSettings);
            this.gbGeneralTabVWMSettings.Name = "gbGeneralTabVWMSettings";
            this.gbGeneralTabVWMSettings.TabStop = false;
            // 
            // tlpVWMSettings
            // 
            resources.ApplyResources(this.tlpVWMSettings, "tlpVWMSettings");
            this.tlpVWMSettings.Controls.Add(this.eccCallflow, 1, 0);
            this.tlpVWMSettings.Controls.Add(this.cmbPortState, 1, 1);
            this.tlpVWMSettings.Controls.Add(this.lblCallflow, 0, 0);
            this.tlpVWMSettings.Controls.Add(this.lblPortState, 0, 1);
            this.tlpVWMSettings.Name = "tlpVWMSettings";
            // 
            // eccCallflow
            // 
            this.eccCallflow.CustomHandlingOfClear = false;
            resources.ApplyResources(this.eccCallflow, "eccCallflow");
            this.eccCallflow.Name = "eccCallflow";
            this.eccCallflow.ShowClearButtonOnDisabled = false;
            this.eccCallflow.ShowLaunchButtonOnDisabled = false;
            this.eccCallflow.LaunchSelectionDialog += new System.EventHandler(this.eccCallflow_LaunchSelectionDialog);
            // 
            // cmbPortState
            // 
            this.cmbPortState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortState.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortState, "cmbPortState");
            this.cmbPortState.Name = "cmbPortState";
            // 
            // lblCallflow
            // 
            resources.ApplyResources(this.lblCallflow, "lblCallflow");
            this.lblCallflow.Name = "lblCallflow";
            // 
            // lblPortState
            // 
            resources.ApplyResources(this.lblPortState, "lblPortState");
            this.lblPortState.Name = "lblPortState";
            // 
            // tlpGeneralTab
            // 
            resources.ApplyResources(this.tlpGeneralTab, "tlpGeneralTab");
            this.tlpGeneralTab.Controls.Add(this.lblFailover, 0, 1);
            this.tlpGeneralTab.Controls.Add(this.ucFailOverMediaServer, 1, 1);
            this.tlpGeneralTab.Controls.Add(this.lblHGType, 2, 0);
            this.tlpGeneralTab.Controls.Add(this.lblHGMode, 2, 1);
            this.tlpGeneralTab.Controls.Add(this.lblPriority, 2, 2);
            this.tlpGeneralTab.Controls.Add(this.cmbHGType, 3, 0);
            this.tlpGeneralTab.Controls.Add(this.cmbHGMode, 3, 1);
            this.tlpGeneralTab.Controls.Add(this.nudPriority, 3, 2);
            this.tlpGeneralTab.Controls.Add(this.lblMediaServer, 0, 0);
            this.tlpGeneralTab.Controls.Add(this.ucMediaServer, 1, 0);
            this.tlpGeneralTab.Controls.Add(this.lblCos, 0, 2);
            this.tlpGeneralTab.Controls.Add(this.cmbCos, 1, 2);
            this.tlpGeneralTab.Name = "tlpGeneralTab";
            // 
            // lblFailover
            // 
            resources.ApplyResources(this.lblFailover, "lblFailover");
            this.lblFailover.Name = "lblFailover";
            // 
            // ucFailOverMediaServer
            // 
            resources.ApplyResources(this.ucFailOverMediaServer, "ucFailOverMediaServer");
            this.ucFailOverMediaServer.CustomHandlingOfClear = false;
            this.ucFailOverMediaServer.Name = "ucFailOverMediaServer";
            this.ucFailOverMediaServer.ShowClearButtonOnDisabled = false;
            this.ucFailOverMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucFailOverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailover_LaunchSelectionDialog);
            // 
            // lblHGType
            // 
            resources.ApplyResources(this.lblHGType, "lblHGType");
            this.lblHGType.Name = "lblHGType";
            // 
            // lblHGMode
            // 
            resources.ApplyResources(this.lblHGMode, "lblHGMode");
            this.lblHGMode.Name = "lblHGMode";
            // 
            // lblPriority
            // 
            resources.ApplyResources(this.lblPriority, "lblPriority");
            this.lblPriority.Name = "lblPriority";
            // 
            // cmbHGType
            // 
            resources.ApplyResources(this.cmbHGType, "cmbHGType");
            this.cmbHGType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHGType.FormattingEnabled = true;
            this.cmbHGType.Name = "cmbHGType";
            // 
            // cmbHGMode
            // 
            resources.ApplyResources(this.cmbHGMode, "cmbHGMode");
            this.cmbHGMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHGMode.FormattingEnabled = true;
            this.cmbHGMode.Name = "cmbHGMode";
            // 
            // nudPriority
            // 
            resources.ApplyResources(this.nudPriority, "nudPriority");
            this.nudPriority.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nudPriority.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPriority.Name = "nudPriority";
            this.nudPriority.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            // 
            // lblCos
            // 
            resources.ApplyResources(this.lblCos, "lblCos");
            this.lblCos.Name = "lblCos";
            // 
            // cmbCos
            // 
            resources.ApplyResources(this.cmbCos, "cmbCos");
            this.cmbCos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCos.FormattingEnabled = true;
            this.cmbCos.Name = "cmbCos";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HuntGroupQuickSetupPage";
            this.pnlTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.gbGeneralTabVWMSettings.ResumeLayout(false);
            this.gbGeneralTabVWMSettings.PerformLayout();
            this.tlpVWMSettings.ResumeLayout(false);
            this.tlpVWMSettings.PerformLayout();
            this.tlpGeneralTab.ResumeLayout(false);
            this.tlpGeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.nudPriority)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Last server picked in the primary dialog; both dialogs use it for cluster narrowing, and
        /// the primary dialog also uses it for pre-checking.
        /// </summary>
        private MediaServerBase mMediaServer;
        /// <summary>
        /// Last server picked in the failover dialog, used only to pre-check that dialog's list.
        /// </summary>
        private MediaServerBase mFailOverMediaServer;
        private IContainer components;
        private Label lblMediaServer;
        private Controls.EntityCollectionControl ucMediaServer;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private TableLayoutPanel tlpGeneralTab;
        private Label lblCos;
        private Label lblHGType;
        private Label lblHGMode;
        private Label lblPriority;
        private ComboBox cmbCos;
        private ComboBox cmbHGType;
        private ComboBox cmbHGMode;
        private NumericUpDown nudPriority;
        private GroupBox gbGeneralTabVWMSettings;
        private Controls.EntityCollectionControl eccCallflow;
        private ComboBox cmbPortState;
        private Label lblPortState;
        private Label lblCallflow;
        private TableLayoutPanel tlpVWMSettings;
        private Controls.EntityCollectionControl ucFailOverMediaServer;
        private Label lblFailover;

        #endregion
    }
}
