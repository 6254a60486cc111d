/*
 * Builds and runs a WinForms page that edits a QueueControlPlan: its name, a directory number, two
 * DND delay times, which queue is affected, the queue to monitor, and a grid of queue conditions.
 * InitializeComponent lays out the designer controls, and the constructor then adds a
 * QueueConditionControl into tabPageQC. LoadState registers property bindings and two entity
 * pickers and calls the base load. It then gives the plan's queue conditions to the grid inside a
 * container, whose change event records the changed condition and writes the collection back to
 * the plan. The three radio buttons share the AffectedQueue property, and GetValueFromControl
 * turns each one into its own number.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;
using Syncfusion.Windows;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using System.Collections.Generic;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    public class QueueControlPlanPage : DataPageBase
    {
        #region Private Member Variables
        /// <summary>
        /// Maps an entity type to the IDs of its items reported as changed through the condition
        /// grid; AddDirtiedCollectionItem keeps each ID at most once per type.
        /// </summary>
        private Dictionary<Type, List<Guid>> mDirtiedCollections = new Dictionary<Type, List<Guid>>();
        /// <summary>
        /// Created in code rather than in InitializeComponent, and placed inside tabPageQC once the
        /// designer layout exists.
        /// </summary>
        private QueueConditionControl m_queueConditionControl;
        #endregion

        #region Construction
        public QueueControlPlanPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it adds to tabPageQC, which is created
            // there.
            AddQueueConditionControl();
        }

        private void AddQueueConditionControl()
        {
            // Reads from RatePage's resource set, not this page's, so every key applied below,
            // including the StandardColumns key, is looked up there.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RatePage));

            m_queueConditionControl = new QueueConditionControl();
            tabPageQC.Controls.Add(m_queueConditionControl);
            resources.ApplyResources(tabPageQC, "tabPageQC");
            tabPageQC.Name = "tabPageQC";
            tabPageQC.ThemesEnabled = false;

            // QueueConditionControl
            resources.ApplyResources(this.m_queueConditionControl, "m_queueConditionControl");
            this.m_queueConditionControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.m_queueConditionControl.BackColor = System.Drawing.Color.White;
            this.m_queueConditionControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_queueConditionControl.FillLastColumn = true;
            this.m_queueConditionControl.MinimumSize = new System.Drawing.Size(2, 2);
            this.m_queueConditionControl.Name = "m_queueConditionControl";
            // GetObject returns null for a missing key, and the cast of null gives null, so
            // StandardColumns would be left null rather than throwing.
            this.m_queueConditionControl.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mChargeBandSubPage.StandardColumns")));
            this.m_queueConditionControl.UsePagingControl = false;
            // Fill docking makes the grid take the whole tab page.
            this.m_queueConditionControl.Dock = DockStyle.Fill;
        }
        #endregion

        /// <summary>
        /// Typed view of the base DataSource; the as cast gives null when the base holds nothing or
        /// an object of another type.
        /// </summary>
        public new QueueControlPlan DataSource
        {
            get
            {
                return base.DataSource as QueueControlPlan;
            }
        }

        #region State Management
        public override void LoadState()
        {
            // Binding stays suspended while the bindings below are registered.
            BindingSuspended = true;

            DataSource.SetAffectedQueue();

            AddBoundControl(new BindingInfo(this.txtName, QueueControlPlan.Properties.Name.Name));
            AddBoundControl(new BindingInfo(txtDirectoryNumber, QueueControlPlan.Properties.DNToAffect.Name));
            AddBoundControl(new BindingInfo(tsePlaceDeviceDND, QueueControlPlan.Properties.SecToDelayOpen.Name));
            AddBoundControl(new BindingInfo(tseRemoveDeviceDND, QueueControlPlan.Properties.SecToDelayClose.Name));
            // All three radio buttons bind the same property; GetValueFromControl supplies a
            // different number for each one.
            AddBoundControl(new BindingInfo(rdoAlternateQueue, "AffectedQueue"));
            AddBoundControl(new BindingInfo(rdoCurrentQueue, "AffectedQueue"));
            AddBoundControl(new BindingInfo(rdoDirectoryNumber, "AffectedQueue"));

            // The monitor picker is paired with lblMonitor as its label, and the alternate-queue
            // picker below has no label.
            BrowseEntityUtil.BindToEntityControlTo<QueueCollection>(this, ucQueueMonitor, lblMonitor, QueueControlPlan.Properties.QueueToMonitor, true);
            BrowseEntityUtil.BindToEntityControlTo<QueueCollection>(this, ucAlternateQueue, null, QueueControlPlan.Properties.QueueToAffect, true);

            // Runs only after every binding above is registered, so the base load sees all of
            // them.
            base.LoadState();

            if (DataSource != null)
            {
                // The grid is given the plan as its parent, and also the plan's condition
                // collection wrapped in a container. The handler is attached to this new
                // container, so grid edits reach OnCollectionChanged.
                m_queueConditionControl.SetParent(DataSource, DataSource.GetQueueConditions());
                m_queueConditionControl.DataSourceContainer = new BusinessObjectContainer(DataSource.GetQueueConditions(), true);
                m_queueConditionControl.DataSourceContainer.DataSourceChanged += new EventHandler<ContainerDataSourceChangedEventArgs>(OnCollectionChanged);
            }
            // LoadState and the grid mode run even when DataSource is null.
            m_queueConditionControl.LoadState();
            m_queueConditionControl.SetQueueControlGridMode();
        }

        public override void Activate()
        {
            // The grid is activated before the base page.
            m_queueConditionControl.Activate();
            base.Activate();
        }

        public override void PageLoad()
        {
            base.PageLoad();
        }

        /// <summary>
        /// Empty override, so this page moves focus to none of its controls.
        /// </summary>
        public override void FocusFirstControl()
        {
        }

        public override void Refresh()
        {
            // Grid mode is set again after each grid refresh, as LoadState does after loading.
            m_queueConditionControl.Refresh();
            m_queueConditionControl.SetQueueControlGridMode();
            base.Refresh();
        }

        public override void ResetState()
        {
            base.ResetState();
            m_queueConditionControl.ResetState();
        }

        protected override void SaveState()
        {
            base.SaveState();
        }

        /// <summary>
        /// For a RadioButtonAdv, the value is its CheckedInt or UncheckedInt. For example, a
        /// checked rdoDirectoryNumber gives 1 and an unchecked one gives -1. All other controls use
        /// the base conversion.
        /// </summary>
        protected override object GetValueFromControl(Control c)
        {
            object newValue = null;

            if (c is RadioButtonAdv)
            {
                if ((c as RadioButtonAdv).Checked)
                {
                    newValue = (c as RadioButtonAdv).CheckedInt;
                }
                else
                {
                    newValue = (c as RadioButtonAdv).UncheckedInt;
                }
            }
            else
            {
                newValue = base.GetValueFromControl(c);
            }

            return newValue;
        }

        #endregion

        #region Control Events
        private void ucQueueMonitor_LaunchSelectionDialog(object sender, EventArgs e)
        {
            BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(DataSource, QueueControlPlan.Properties.QueueToMonitor);
        }

        private void ucAlternateQueue_LaunchSelectionDialog(object sender, EventArgs e)
        {
            BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(DataSource, QueueControlPlan.Properties.QueueToAffect);
        }

        private void SyncQueueConditionCollection()
        {
            // Writes the container's current collection back to the plan; the cast throws
            // InvalidCastException if the container holds any other type.
            if (m_queueConditionControl.DataSourceContainer != null)
                DataSource.SetQueueConditions((QueueConditionCollection)m_queueConditionControl.DataSourceContainer.DataSource);
        }

        private void OnCollectionChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // Only changes raised with a QueueCondition as sender are recorded and synced; all
            // others are ignored.
            if (sender is QueueCondition)
            {
                AddDirtiedCollectionItem(typeof(QueueCondition), sender as QueueCondition);
                SyncQueueConditionCollection();
            }
        }

        /// <summary>
        /// Adds the type key on first use, then adds the ID only if it is absent, so a condition
        /// edited twice leaves one entry.
        /// </summary>
        private void AddDirtiedCollectionItem(Type type, IEntity dirtiedItem)
        {
            if (!mDirtiedCollections.ContainsKey(type))
            {
                mDirtiedCollections.Add(type, new List<Guid>());
            }
            if (!mDirtiedCollections[type].Contains(dirtiedItem.ID))
            {
                mDirtiedCollections[type].Add(dirtiedItem.ID);
            }
        }
        #endregion

        #region Radio Group Events

        /// <summary>
        /// When checked, clears the directory number and the alternate-queue picker, which belong
        /// to the other choices, and then validates. When unchecked, sets AffectedQueue to -1,
        /// matching UncheckedInt.
        /// </summary>
        private void rdoCurrentQueue_CheckChanged(object sender, EventArgs e)
        {
            if (rdoCurrentQueue.Checked)
            {
                ucAlternateQueue.PerformClearAction();
                txtDirectoryNumber.Clear();
                DataSource.Validate();
            }
            else
                DataSource.AffectedQueue = -1;
        }

        /// <summary>
        /// Clears only the alternate-queue picker and keeps the typed directory number; being
        /// unchecked resets AffectedQueue to -1.
        /// </summary>
        private void rdoDirectoryNumber_CheckChanged(object sender, EventArgs e)
        {
            if (rdoDirectoryNumber.Checked)
            {
                ucAlternateQueue.PerformClearAction();
                DataSource.Validate();
            }
            else
                DataSource.AffectedQueue = -1;
        }

        /// <summary>
        /// Clears only the directory number and keeps the chosen alternate queue; being unchecked
        /// resets AffectedQueue to -1.
        /// </summary>
        private void rdoAlternateQueue_CheckChanged(object sender, EventArgs e)
        {
            if (rdoAlternateQueue.Checked)
            {
                txtDirectoryNumber.Clear();
                DataSource.Validate();
            }
            else
                DataSource.AffectedQueue = -1;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, not during finalization.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueControlPlanPage));
            this.grpBoxRadioButtons = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rdoAlternateQueue = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoDirectoryNumber = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoCurrentQueue = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.txtDirectoryNumber = new System.Windows.Forms.TextBox();
            this.ucAlternateQueue = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grpBoxDNDOption = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tseRemoveDeviceDND = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.lblPlaceDeviceDND = new System.Windows.Forms.Label();
            this.lblRemoveDeviceDND = new System.Windows.Forms.Label();
            this.tsePlaceDeviceDND = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageQC = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.grpBoxMonitorOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMonitor = new System.Windows.Forms.Label();
            this.ucQueueMonitor = new YourSiteExplorer.Controls.EntityCollectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.grpBoxRadioButtons.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoAlternateQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDirectoryNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoCurrentQueue)).BeginInit();
            this.grpBoxDNDOption.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.grpBoxMonitorOptions.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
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
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = (ComponentFactory.Krypton.Toolkit.PaletteImageStyle)10;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.grpBoxMonitorOptions);
            this.panelContentContainer.Controls.Add(this.groupBoxGeneral);
            this.panelContentContainer.Controls.Add(this.tabControlAdv);
            this.panelContentContainer.Controls.Add(this.grpBoxDNDOption);
            this.panelContentContainer.Controls.Add(this.grpBoxRadioButtons);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // grpBoxRadioButtons
            // 
            this.grpBoxRadioButtons.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpBoxRadioButtons, "grpBoxRadioButtons");
            this.grpBoxRadioButtons.Name = "grpBoxRadioButtons";
            this.grpBoxRadioButtons.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.rdoAlternateQueue, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.rdoDirectoryNumber, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.rdoCurrentQueue, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDirectoryNumber, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.ucAlternateQueue, 1, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // rdoAlternateQueue
            // 
            this.rdoAlternateQueue.AutoHeight = true;
            this.rdoAlternateQueue.CheckedInt = 2;
            this.rdoAlternateQueue.UncheckedInt = -1;
            resources.ApplyResources(this.rdoAlternateQueue, "rdoAlternateQueue");
            this.rdoAlternateQueue.MetroColor = System.Drawing.Color.Empty;
            this.rdoAlternateQueue.Name = "rdoAlternateQueue";
            this.rdoAlternateQueue.TabStop = false;
            this.rdoAlternateQueue.ThemesEnabled = true;
            this.rdoAlternateQueue.CheckChanged += new System.EventHandler(this.rdoAlternateQueue_CheckChanged);
            // 
            // rdoDirectoryNumber
            // 
            this.rdoDirectoryNumber.AutoHeight = true;
            this.rdoDirectoryNumber.CheckedInt = 1;
            this.rdoDirectoryNumber.UncheckedInt = -1;
            resources.ApplyResources(this.rdoDirectoryNumber, "rdoDirectoryNumber");
            this.rdoDirectoryNumber.MetroColor = System.Drawing.Color.Empty;
            this.rdoDirectoryNumber.Name = "rdoDirectoryNumber";
            this.rdoDirectoryNumber.TabStop = false;
            this.rdoDirectoryNumber.ThemesEnabled = true;
            this.rdoDirectoryNumber.CheckChanged += new System.EventHandler(this.rdoDirectoryNumber_CheckChanged);
            // 
            // rdoCurrentQueue
            // 
            this.rdoCurrentQueue.AutoHeight = true;
            this.rdoCurrentQueue.CheckedInt = 0;
            this.rdoCurrentQueue.UncheckedInt = -1;
            resources.ApplyResources(this.rdoCurrentQueue, "rdoCurrentQueue");
            this.rdoCurrentQueue.MetroColor = System.Drawing.Color.Empty;
            this.rdoCurrentQueue.Name = "rdoCurrentQueue";
            this.rdoCurrentQueue.ThemesEnabled = true;
            this.rdoCurrentQueue.CheckChanged += new System.EventHandler(this.rdoCurrentQueue_CheckChanged);
            // 
            // txtDirectoryNumber
            // 
            resources.ApplyResources(this.txtDirectoryNumber, "txtDirectoryNumber");
            this.txtDirectoryNumber.Name = "txtDirectoryNumber";
            // 
            // ucAlternateQueue
            // 
            resources.ApplyResources(this.ucAlternateQueue, "ucAlternateQueue");
            this.ucAlternateQueue.CustomHandlingOfClear = false;
            this.ucAlternateQueue.Name = "ucAlternateQueue";
            this.ucAlternateQueue.ShowClearButton = false;
            this.ucAlternateQueue.ShowClearButtonOnDisabled = false;
            this.ucAlternateQueue.ShowLaunchButtonOnDisabled = false;
            this.ucAlternateQueue.LaunchSelectionDialog += new System.EventHandler(this.ucAlternateQueue_LaunchSelectionDialog);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // grpBoxDNDOption
            // 
            this.grpBoxDNDOption.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpBoxDNDOption, "grpBoxDNDOption");
            this.grpBoxDNDOption.Name = "grpBoxDNDOption";
            this.grpBoxDNDOption.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tseRemoveDeviceDND, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPlaceDeviceDND, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoveDeviceDND, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tsePlaceDeviceDND, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tseRemoveDeviceDND
            // 
            this.tseRemoveDeviceDND.BackColor = System.Drawing.Color.White;
            this.tseRemoveDeviceDND.BorderColor = System.Drawing.Color.SteelBlue;
            this.tseRemoveDeviceDND.DisplaySeconds = true;
            resources.ApplyResources(this.tseRemoveDeviceDND, "tseRemoveDeviceDND");
            this.tseRemoveDeviceDND.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tseRemoveDeviceDND.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tseRemoveDeviceDND.Name = "tseRemoveDeviceDND";
            this.tseRemoveDeviceDND.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.tseRemoveDeviceDND.Value = System.TimeSpan.Parse("00:00:15");
            // 
            // lblPlaceDeviceDND
            // 
            resources.ApplyResources(this.lblPlaceDeviceDND, "lblPlaceDeviceDND");
            this.lblPlaceDeviceDND.Name = "lblPlaceDeviceDND";
            // 
            // lblRemoveDeviceDND
            // 
            resources.ApplyResources(this.lblRemoveDeviceDND, "lblRemoveDeviceDND");
            this.lblRemoveDeviceDND.Name = "lblRemoveDeviceDND";
            // 
            // tsePlaceDeviceDND
            // 
            this.tsePlaceDeviceDND.BackColor = System.Drawing.Color.White;
            this.tsePlaceDeviceDND.BorderColor = System.Drawing.Color.SteelBlue;
            this.tsePlaceDeviceDND.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsePlaceDeviceDND.DisplaySeconds = true;
            resources.ApplyResources(this.tsePlaceDeviceDND, "tsePlaceDeviceDND");
            this.tsePlaceDeviceDND.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tsePlaceDeviceDND.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tsePlaceDeviceDND.Name = "tsePlaceDeviceDND";
            this.tsePlaceDeviceDND.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.tsePlaceDeviceDND.Value = System.TimeSpan.Parse("00:00:15");
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageQC);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageQC
            // 
            this.tabPageQC.Image = null;
            this.tabPageQC.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageQC, "tabPageQC");
            this.tabPageQC.Name = "tabPageQC";
            this.tabPageQC.ShowCloseButton = true;
            this.tabPageQC.ThemesEnabled = false;
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.txtName);
            this.groupBoxGeneral.Controls.Add(this.lblName);
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // grpBoxMonitorOptions
            // 
            this.grpBoxMonitorOptions.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpBoxMonitorOptions, "grpBoxMonitorOptions");
            this.grpBoxMonitorOptions.Name = "grpBoxMonitorOptions";
            this.grpBoxMonitorOptions.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblMonitor, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ucQueueMonitor, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblMonitor
            // 
            resources.ApplyResources(this.lblMonitor, "lblMonitor");
            this.lblMonitor.Name = "lblMonitor";
            // 
            // ucQueueMonitor
            // 
            resources.ApplyResources(this.ucQueueMonitor, "ucQueueMonitor");
            this.ucQueueMonitor.CustomHandlingOfClear = false;
            this.ucQueueMonitor.Name = "ucQueueMonitor";
            this.ucQueueMonitor.ShowClearButton = false;
            this.ucQueueMonitor.ShowClearButtonOnDisabled = false;
            this.ucQueueMonitor.ShowLaunchButtonOnDisabled = false;
            this.ucQueueMonitor.LaunchSelectionDialog += new System.EventHandler(this.ucQueueMonitor_LaunchSelectionDialog);
            // 
            // QueueControlPlanPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueueControlPlanPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.grpBoxRadioButtons.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoAlternateQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDirectoryNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoCurrentQueue)).EndInit();
            this.grpBoxDNDOption.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.grpBoxMonitorOptions.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private GroupBox grpBoxRadioButtons;
        private Label lblName;
        private TextBox txtName;
        private EntityCollectionControl ucAlternateQueue;
        private TextBox txtDirectoryNumber;
        private GroupBox grpBoxDNDOption;
        private Label lblPlaceDeviceDND;
        /// <summary>
        /// Bound to SecToDelayClose; InitializeComponent limits it to zero through one day and
        /// starts it at 15 seconds.
        /// </summary>
        private TimeSpanEditControl tseRemoveDeviceDND;
        private Label lblRemoveDeviceDND;
        /// <summary>
        /// Bound to SecToDelayOpen, with the same range and starting value as tseRemoveDeviceDND.
        /// </summary>
        private TimeSpanEditControl tsePlaceDeviceDND;
        private TabControlAdv tabControlAdv;
        private TabPageAdv tabPageQC;
        private GroupBox groupBoxGeneral;
        /// <summary>
        /// InitializeComponent gives CheckedInt 2 here, 0 to rdoCurrentQueue and 1 to
        /// rdoDirectoryNumber, and UncheckedInt -1 to all three.
        /// </summary>
        private RadioButtonAdv rdoAlternateQueue;
        private RadioButtonAdv rdoCurrentQueue;
        private RadioButtonAdv rdoDirectoryNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private GroupBox grpBoxMonitorOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Label lblMonitor;
        private EntityCollectionControl ucQueueMonitor;
    }
}
