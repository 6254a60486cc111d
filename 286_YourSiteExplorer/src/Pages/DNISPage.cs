/*
 * Provides a WinForms editor page for a single DNIS business object. It shows the name, reporting
 * value, phone number, default flag, media server, two SLA time spans and six call-accounting
 * references. LoadState registers bindings between the controls and the DNIS properties. It also
 * gives each reference control a function that turns a stored Guid into a display name through a
 * lookup list, and it shows or hides the SLA and costing controls according to the license. Each
 * reference control raises LaunchSelectionDialog; its handler shows a browse dialog and, on OK,
 * writes the choice to every DNIS in the data source container. OnDataSourceContainerDisposing
 * keeps the container's objects alive while the page uses them and refreshes dirty ones.
 */
using Csla;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;

using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class DNISPage : DataPageBase
    {
        public DNISPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Casts the base data source with `as`, so this is null when the base holds anything other
        /// than a DNIS; the handlers that read DataSource.MediaServerRefId assume it is set.
        /// </summary>
        public DNIS DataSource
        {
            get { return base.DataSource as DNIS; }
        }

        /// <summary>
        /// Clears the three text boxes and all seven reference controls after the base reset; the
        /// check box and the two time controls are not touched here.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            txtName.Text = string.Empty;
            txtReporting.Text = string.Empty;
            txtPhoneNumber.Text = string.Empty;

            ucCallRate.ResetState();
            ucCallType.ResetState();
            ucCarrierPlan.ResetState();
            ucMediaServer.ResetState();

            ucSubscriberPlanRate.ResetState();
            ucSubscriberPlanCallType.ResetState();
            ucSubscriberPlan.ResetState();
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        public override void LoadState()
        {
            // Binding is suspended before any control is registered, and base.LoadState runs only
            // after every binding below exists, so the registration order must stay before that
            // call.
            BindingSuspended = true;

            // Name and Reporting are bound by literal property names while the other fields use
            // DNIS.Properties, so renaming either property will not be caught by the compiler.
            AddBoundControl(new BindingInfo(this.txtName, "Name"));
            AddBoundControl(new BindingInfo(this.txtReporting, "Reporting", false, true, this.lblReporting));
            AddBoundControl(new BindingInfo(this.chkUseAsDefault, DNIS.Properties.UseAsDefault.Name, false, true, this.lblUseAsDefault));
            AddBoundControl(new BindingInfo(this.txtPhoneNumber, DNIS.Properties.PhoneNumber.Name, false, true, this.lblPhoneNumber));


            //display member functions
            ucMediaServer.DisplayMemberFunc = delegate(Guid id)
            {
                // The reference control stores only a Guid; this function resolves it to a name
                // through the cached media server lookup list each time the control needs display
                // text.
                return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            };

            // media server ref id
            AddBoundControl(new BindingInfo(this.ucMediaServer, DNIS.Properties.MediaServerRefId.Name));

            // The call rate and the subscriber plan rate below both resolve names from the same
            // RateCollection lookup list.
            ucCallRate.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);
            };

            // rate ref id
            AddBoundControl(new BindingInfo(ucCallRate, DNIS.Properties.RateRefId.Name));

            ucCallType.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);
            };

            // call type ref id
            AddBoundControl(new BindingInfo(ucCallType, DNIS.Properties.CallTypeRefId.Name));

            // Carrier plan names come from the CarrierPlanCollection lookup list, which is filled
            // independently of the selection dialog below.
            ucCarrierPlan.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<CarrierPlanCollection>().FindNameByID(id);
            };

            // carrier plan ref id
            AddBoundControl(new BindingInfo(this.ucCarrierPlan, DNIS.Properties.CarrierPlanRefId.Name));

            ucSubscriberPlanRate.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);
            };

            // subscriber plan rate ref id
            AddBoundControl(new BindingInfo(this.ucSubscriberPlanRate, DNIS.Properties.SubscriberPlanRateRefId.Name));

            // The subscriber plan call type resolves names from the same CallTypeCollection list
            // as the main call type.
            ucSubscriberPlanCallType.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);
            };

            // subscriber plan call type ref id
            AddBoundControl(new BindingInfo(this.ucSubscriberPlanCallType, DNIS.Properties.SubscriberPlanCallTypeRefId.Name));

            ucSubscriberPlan.DisplayMemberFunc = delegate(Guid id)
            {
                return LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>().FindNameByID(id);
            };

            // subscriber plan ref id
            AddBoundControl(new BindingInfo(this.ucSubscriberPlan, DNIS.Properties.SubscriberPlanRefId.Name));

            //SLA (short abandon, service level)
            AddBoundControl(new BindingInfo(this.tmShortAbandon, "ShortAbandon"));
            // Both SLA time controls are limited in the designer to the range from zero to one day
            // and edit down to seconds.
            AddBoundControl(new BindingInfo(this.tmServiceLevel, "ServiceLevel"));

            //hide SLA if BusinessReporter and/or CallAccounting only license
            this.lblShortAbandon.Visible = this.tmShortAbandon.Visible = this.lblServiceLevel.Visible = this.tmServiceLevel.Visible = !App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;

            // The costing panel holds all six call-accounting reference controls, so hiding it
            // hides them together; their bindings are still registered above.
            this.costingTableLayoutPanel.Visible = App.LicenseInfo.IsLicensedForCallAccounting;

            base.LoadState();

            // A new DNIS gets a default media server only when the voice-only list has exactly one
            // entry; with zero or two or more entries the reference stays unset and the user must
            // choose one. This runs after base.LoadState, so the assignment goes through the bound
            // object.
            if (DataSource.IsNew && LookUpManager.MediaServerVoiceOnly.Count == 1)
            {
                DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.First().ID;
            }
        }

        /// <summary>
        /// Cancels disposal of any business object container that this page's data depends on.
        /// Before cancelling, it may refresh the container so that unsaved edits made elsewhere are
        /// discarded.
        /// </summary>
        protected override void OnDataSourceContainerDisposing(object sender, DisposingEventArgs e)
        {
            IBusinessObjectContainer boc = e.ObjectToDispose as IBusinessObjectContainer;
            IEntityPage containerPage = sender as IEntityPage;

            // A refresh needs all four conditions: the page is not closing, the object is a
            // container, the container is dirty, and the sender is an entity page. If any one
            // fails, no refresh happens, but disposal is still cancelled below.
            if (!this.IsClosing && boc != null && boc.IsDirty && containerPage != null)
            {
                Tab tab = App.Tabs.FindTabForPage(this);

                // If no tab hosts this page, or the tab's page is a
                // CarrierPlanCategorySplitLayoutPage, the dirty container is left as it is.
                if (tab != null && !(tab.Page is CarrierPlanCategorySplitLayoutPage))
                {
                    // refresh the business object if there are unsaved changes
                    // do not raise the disposing event on this object because the tab is still open
                    boc.Refresh();
                }
            }

            // always stop the disposing of data objects that this page is using
            if (boc != null)
            {
                // Objects that are not IBusinessObjectContainer leave e.Cancel untouched, so their
                // disposal goes ahead.
                e.Cancel = true;
            }
        }
        #region UserNotification EventHandling

        /// <summary>
        /// Opens a single-select browse dialog over carrier plans, seeded with a new CarrierPlan
        /// and using CarrierPlanPropertiesPage for details. On OK, the selection is applied to
        /// every DNIS in the container; on any other result nothing changes.
        /// </summary>
        private void ucCarrierPlan_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectCarrierPlanTitle, new string[] {CarrierPlan.Properties.Name.FieldName}, true, true, new CarrierPlanPropertiesPage()))
            {
                dlg.SetDataSource<CarrierPlanCollection, CarrierPlan>(CarrierPlan.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The selection is written to every DNIS in the container, not only the
                    // displayed DataSource, so a multi-object container is edited all at once.
                    // Because `as` is used, a selection that is not a CarrierPlan arrives as null.
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetCarrierPlan(dlg.GetSelectedRecord() as CarrierPlan);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same dialog pattern for subscriber plans, using SubscriberPlanPage for
        /// details, and applies the choice through SetSubscriberPlan to every DNIS in the
        /// container.
        /// </summary>
        private void ucSubscriberPlan_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectSubscriberTitle, new string[] { SubscriberPlan.Properties.Name.FieldName }, true, true, new SubscriberPlanPage()))
            {
                dlg.SetDataSource<SubscriberPlanCollection, SubscriberPlan>(SubscriberPlan.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetSubscriberPlan(dlg.GetSelectedRecord() as SubscriberPlan);
                    }
                }
            }
        }

        /// <summary>
        /// Shares its dialog setup with the subscriber plan call type handler below; the two differ
        /// only in the DNIS setter they call.
        /// </summary>
        private void ucCallType_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectCallTypeTitle, new string[] { CallType.Properties.Name.FieldName }, true, true, new CallTypePage()))
            {
                dlg.SetDataSource<CallTypeCollection, CallType>(Entity<CallType>.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetCallType(dlg.GetSelectedRecord() as CallType);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same call type dialog as the main call type handler, but writes the choice
        /// through SetSubscriberPlanCallType.
        /// </summary>
        private void ucSubscriberPlanCallType_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectCallTypeTitle, new string[] { CallType.Properties.Name.FieldName }, true, true, new CallTypePage()))
            {
                dlg.SetDataSource<CallTypeCollection, CallType>(Entity<CallType>.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetSubscriberPlanCallType(dlg.GetSelectedRecord() as CallType);
                    }
                }
            }
        }

        /// <summary>
        /// Shares its dialog setup with the subscriber plan rate handler below; the choice is
        /// written through SetRate.
        /// </summary>
        private void ucCallRate_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectRateTitle, new string[] { Rate.Properties.Name.FieldName }, true, true, new RatePage()))
            {
                dlg.SetDataSource<RateCollection, Rate>(Entity<Rate>.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetRate(dlg.GetSelectedRecord() as Rate);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same rate dialog as the call rate handler, but writes the choice through
        /// SetSubscriberPlanRate.
        /// </summary>
        private void ucSubscriberPlanRate_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectRateTitle, new string[] { Rate.Properties.Name.FieldName }, true, true, new RatePage()))
            {
                dlg.SetDataSource<RateCollection, Rate>(Entity<Rate>.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    foreach (var calldata in DataSourceContainer.DataSource.OfType<DNIS>())
                    {
                        calldata.SetSubscriberPlanRate(dlg.GetSelectedRecord() as Rate);
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the browse dialog with the currently referenced media server and limits it to
        /// voice-only servers. A null result leaves every DNIS unchanged.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // FirstOrDefault yields null when no server has the current reference id, and the `as`
            // cast also yields null for a non-MediaServerBase match; either way the dialog opens
            // with no preset server.
            MediaServerBase dataSource = LookUpManager.MediaServersAll.FirstOrDefault(ms => ms.ID.Equals(DataSource.MediaServerRefId))
                as MediaServerBase;

            MediaServerBase selectedMediaServer = BrowseEntityUtil.ShowBrowseDialogFor(dataSource, BrowseEntityUtil.MediaServerFilterType.VoiceOnly);

            if (selectedMediaServer != null)
            {
                foreach (DNIS dnis in DataSourceContainer.DataSource.OfType<DNIS>())
                {
                    dnis.SetMediaServer(selectedMediaServer);
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblReporting;
        private System.Windows.Forms.Label lblMediaServer;
        private System.Windows.Forms.Label lblServiceLevel;
        private System.Windows.Forms.Label lblShortAbandon;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtReporting;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label lblCallType;
        private System.Windows.Forms.Label lblCarrierPlan;
        /// <summary>
        /// Both time span controls are bound in LoadState, to ShortAbandon and ServiceLevel, and
        /// are hidden together with their labels under a BusinessReporter or CallAccounting-only
        /// license.
        /// </summary>
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl tmShortAbandon;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl tmServiceLevel;
        /// <summary>
        /// Each EntityCollectionControl shows a referenced entity's name through the
        /// DisplayMemberFunc set in LoadState and raises LaunchSelectionDialog when its launch
        /// button is used.
        /// </summary>
        private YourSiteExplorer.Controls.EntityCollectionControl ucCallRate;
        private YourSiteExplorer.Controls.EntityCollectionControl ucCallType;
        private YourSiteExplorer.Controls.EntityCollectionControl ucCarrierPlan;
        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        /// <summary>
        /// This panel's visibility follows IsLicensedForCallAccounting in LoadState; it holds the
        /// carrier plan, call type and rate controls and their three subscriber plan counterparts.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel costingTableLayoutPanel;
        private System.Windows.Forms.Label lblSubscriberCallRate;
        private System.Windows.Forms.Label lblSubscriberCallType;
        private System.Windows.Forms.Label lblSubscriberPlan;
        private YourSiteExplorer.Controls.EntityCollectionControl ucSubscriberPlan;
        private YourSiteExplorer.Controls.EntityCollectionControl ucSubscriberPlanCallType;
        private YourSiteExplorer.Controls.EntityCollectionControl ucSubscriberPlanRate;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called with disposing true; the base class
            // then releases its own resources in both cases.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISPage));
            this.lblReporting = new System.Windows.Forms.Label();
            this.txtReporting = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblShortAbandon = new System.Windows.Forms.Label();
            this.lblServiceLevel = new System.Windows.Forms.Label();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.lblCallType = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.lblCarrierPlan = new System.Windows.Forms.Label();
            this.tmShortAbandon = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.tmServiceLevel = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.ucCarrierPlan = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucCallType = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucCallRate = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.costingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucSubscriberPlan = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucSubscriberPlanCallType = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucSubscriberPlanRate = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblSubscriberCallRate = new System.Windows.Forms.Label();
            this.lblSubscriberCallType = new System.Windows.Forms.Label();
            this.lblSubscriberPlan = new System.Windows.Forms.Label();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.txtPhoneNumber = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseAsDefault = new System.Windows.Forms.CheckBox();
            this.lblUseAsDefault = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.costingTableLayoutPanel.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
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
            this.kryptonHeader.Name = "kryptonHeader";
            //
            // kryptonHeader.StateCommon
            //
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.FitBoth;
            //
            // kryptonHeader.Values
            //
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
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            //
            // panelBaseHeader
            //
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            //
            // lblReporting
            //
            resources.ApplyResources(this.lblReporting, "lblReporting");
            this.lblReporting.Name = "lblReporting";
            //
            // txtReporting
            //
            resources.ApplyResources(this.txtReporting, "txtReporting");
            this.txtReporting.Name = "txtReporting";
            this.txtReporting.Tag = "Reporting";
            //
            // lblName
            //
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            //
            // txtName
            //
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Tag = "Name";
            //
            // lblShortAbandon
            //
            resources.ApplyResources(this.lblShortAbandon, "lblShortAbandon");
            this.lblShortAbandon.Name = "lblShortAbandon";
            //
            // lblServiceLevel
            //
            resources.ApplyResources(this.lblServiceLevel, "lblServiceLevel");
            this.lblServiceLevel.Name = "lblServiceLevel";
            //
            // lblMediaServer
            //
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            //
            // lblCallType
            //
            resources.ApplyResources(this.lblCallType, "lblCallType");
            this.lblCallType.Name = "lblCallType";
            //
            // lblRate
            //
            resources.ApplyResources(this.lblRate, "lblRate");
            this.lblRate.Name = "lblRate";
            //
            // lblCarrierPlan
            //
            resources.ApplyResources(this.lblCarrierPlan, "lblCarrierPlan");
            this.lblCarrierPlan.Name = "lblCarrierPlan";
            this.lblCarrierPlan.Tag = "";
            //
            // tmShortAbandon
            //
            this.tmShortAbandon.BackColor = System.Drawing.Color.White;
            this.tmShortAbandon.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmShortAbandon.ChangeSecondsManually = true;
            this.tmShortAbandon.DisplaySeconds = true;
            resources.ApplyResources(this.tmShortAbandon, "tmShortAbandon");
            this.tmShortAbandon.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tmShortAbandon.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tmShortAbandon.Name = "tmShortAbandon";
            this.tmShortAbandon.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.MinuteSlot;
            this.tmShortAbandon.Tag = "Abandon";
            this.tmShortAbandon.Value = System.TimeSpan.Parse("00:00:00");
            //
            // tmServiceLevel
            //
            this.tmServiceLevel.BackColor = System.Drawing.Color.White;
            this.tmServiceLevel.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmServiceLevel.ChangeSecondsManually = true;
            this.tmServiceLevel.DisplaySeconds = true;
            resources.ApplyResources(this.tmServiceLevel, "tmServiceLevel");
            this.tmServiceLevel.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tmServiceLevel.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.tmServiceLevel.Name = "tmServiceLevel";
            this.tmServiceLevel.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.MinuteSlot;
            this.tmServiceLevel.Tag = "ServiceLevel";
            this.tmServiceLevel.Value = System.TimeSpan.Parse("00:00:00");
            //
            // ucCarrierPlan
            //
            this.ucCarrierPlan.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucCarrierPlan, "ucCarrierPlan");
            this.ucCarrierPlan.CustomHandlingOfClear = false;
            this.ucCarrierPlan.Name = "ucCarrierPlan";
            this.ucCarrierPlan.ShowClearButtonOnDisabled = false;
            this.ucCarrierPlan.ShowLaunchButtonOnDisabled = false;
            this.ucCarrierPlan.LaunchSelectionDialog += new System.EventHandler(this.ucCarrierPlan_LaunchSelectionDialog);
            //
            // ucCallType
            //
            this.ucCallType.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucCallType, "ucCallType");
            this.ucCallType.CustomHandlingOfClear = false;
            this.ucCallType.Name = "ucCallType";
            this.ucCallType.ShowClearButtonOnDisabled = false;
            this.ucCallType.ShowLaunchButtonOnDisabled = false;
            this.ucCallType.LaunchSelectionDialog += new System.EventHandler(this.ucCallType_LaunchSelectionDialog);
            //
            // ucCallRate
            //
            this.ucCallRate.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucCallRate, "ucCallRate");
            this.ucCallRate.CustomHandlingOfClear = false;
            this.ucCallRate.Name = "ucCallRate";
            this.ucCallRate.ShowClearButtonOnDisabled = false;
            this.ucCallRate.ShowLaunchButtonOnDisabled = false;
            this.ucCallRate.LaunchSelectionDialog += new System.EventHandler(this.ucCallRate_LaunchSelectionDialog);
            //
            // ucMediaServer
            //
            this.ucMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.CustomHandlingOfClear = false;
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButton = false;
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            //
            // costingTableLayoutPanel
            //
            resources.ApplyResources(this.costingTableLayoutPanel, "costingTableLayoutPanel");
            this.costingTableLayoutPanel.Controls.Add(this.lblCarrierPlan, 0, 0);
            this.costingTableLayoutPanel.Controls.Add(this.lblCallType, 0, 1);
            this.costingTableLayoutPanel.Controls.Add(this.ucCallRate, 1, 2);
            this.costingTableLayoutPanel.Controls.Add(this.lblRate, 0, 2);
            this.costingTableLayoutPanel.Controls.Add(this.ucCallType, 1, 1);
            this.costingTableLayoutPanel.Controls.Add(this.ucCarrierPlan, 1, 0);
            this.costingTableLayoutPanel.Controls.Add(this.ucSubscriberPlan, 1, 3);
            this.costingTableLayoutPanel.Controls.Add(this.ucSubscriberPlanCallType, 1, 4);
            this.costingTableLayoutPanel.Controls.Add(this.ucSubscriberPlanRate, 1, 5);
            this.costingTableLayoutPanel.Controls.Add(this.lblSubscriberCallRate, 0, 5);
            this.costingTableLayoutPanel.Controls.Add(this.lblSubscriberCallType, 0, 4);
            this.costingTableLayoutPanel.Controls.Add(this.lblSubscriberPlan, 0, 3);
            this.costingTableLayoutPanel.Name = "costingTableLayoutPanel";
            //
            // ucSubscriberPlan
            //
            this.ucSubscriberPlan.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSubscriberPlan, "ucSubscriberPlan");
            this.ucSubscriberPlan.CustomHandlingOfClear = false;
            this.ucSubscriberPlan.Name = "ucSubscriberPlan";
            this.ucSubscriberPlan.ShowClearButtonOnDisabled = false;
            this.ucSubscriberPlan.ShowLaunchButtonOnDisabled = false;
            this.ucSubscriberPlan.LaunchSelectionDialog += new System.EventHandler(this.ucSubscriberPlan_LaunchSelectionDialog);
            //
            // ucSubscriberPlanCallType
            //
            this.ucSubscriberPlanCallType.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSubscriberPlanCallType, "ucSubscriberPlanCallType");
            this.ucSubscriberPlanCallType.CustomHandlingOfClear = false;
            this.ucSubscriberPlanCallType.Name = "ucSubscriberPlanCallType";
            this.ucSubscriberPlanCallType.ShowClearButtonOnDisabled = false;
            this.ucSubscriberPlanCallType.ShowLaunchButtonOnDisabled = false;
            this.ucSubscriberPlanCallType.LaunchSelectionDialog += new System.EventHandler(this.ucSubscriberPlanCallType_LaunchSelectionDialog);
            //
            // ucSubscriberPlanRate
            //
            this.ucSubscriberPlanRate.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSubscriberPlanRate, "ucSubscriberPlanRate");
            this.ucSubscriberPlanRate.CustomHandlingOfClear = false;
            this.ucSubscriberPlanRate.Name = "ucSubscriberPlanRate";
            this.ucSubscriberPlanRate.ShowClearButtonOnDisabled = false;
            this.ucSubscriberPlanRate.ShowLaunchButtonOnDisabled = false;
            this.ucSubscriberPlanRate.LaunchSelectionDialog += new System.EventHandler(this.ucSubscriberPlanRate_LaunchSelectionDialog);
            //
            // lblSubscriberCallRate
            //
            resources.ApplyResources(this.lblSubscriberCallRate, "lblSubscriberCallRate");
            this.lblSubscriberCallRate.Name = "lblSubscriberCallRate";
            this.lblSubscriberCallRate.Tag = "";
            //
            // lblSubscriberCallType
            //
            resources.ApplyResources(this.lblSubscriberCallType, "lblSubscriberCallType");
            this.lblSubscriberCallType.Name = "lblSubscriberCallType";
            this.lblSubscriberCallType.Tag = "";
            //
            // lblSubscriberPlan
            //
            resources.ApplyResources(this.lblSubscriberPlan, "lblSubscriberPlan");
            this.lblSubscriberPlan.Name = "lblSubscriberPlan";
            this.lblSubscriberPlan.Tag = "";
            //
            // mainTableLayoutPanel
            //
            resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
            this.mainTableLayoutPanel.Controls.Add(this.lblUseAsDefault, 0, 6);
            this.mainTableLayoutPanel.Controls.Add(this.lblPhoneNumber, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.lblName, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.lblReporting, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.tmServiceLevel, 1, 5);
            this.mainTableLayoutPanel.Controls.Add(this.tmShortAbandon, 1, 4);
            this.mainTableLayoutPanel.Controls.Add(this.lblShortAbandon, 0, 4);
            this.mainTableLayoutPanel.Controls.Add(this.lblServiceLevel, 0, 5);
            this.mainTableLayoutPanel.Controls.Add(this.txtName, 1, 0);
            this.mainTableLayoutPanel.Controls.Add(this.txtReporting, 1, 1);
            this.mainTableLayoutPanel.Controls.Add(this.ucMediaServer, 1, 3);
            this.mainTableLayoutPanel.Controls.Add(this.lblMediaServer, 0, 3);
            this.mainTableLayoutPanel.Controls.Add(this.txtPhoneNumber, 1, 2);
            this.mainTableLayoutPanel.Controls.Add(this.chkUseAsDefault, 1, 6);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            //
            // lblPhoneNumber
            //
            resources.ApplyResources(this.lblPhoneNumber, "lblPhoneNumber");
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            //
            // txtPhoneNumber
            //
            resources.ApplyResources(this.txtPhoneNumber, "txtPhoneNumber");
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Tag = "Reporting";
            //
            // tableLayoutPanel3
            //
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.mainTableLayoutPanel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.costingTableLayoutPanel, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            //
            // chkUseAsDefault
            //
            resources.ApplyResources(this.chkUseAsDefault, "chkUseAsDefault");
            this.chkUseAsDefault.Name = "chkUseAsDefault";
            this.chkUseAsDefault.UseVisualStyleBackColor = true;
            //
            // lblUseAsDefault
            //
            resources.ApplyResources(this.lblUseAsDefault, "lblUseAsDefault");
            this.lblUseAsDefault.Name = "lblUseAsDefault";
            //
            // DNISPage
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNISPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.costingTableLayoutPanel.ResumeLayout(false);
            this.costingTableLayoutPanel.PerformLayout();
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// These four fields are declared outside the designer region but are created and laid out
        /// in InitializeComponent like the others.
        /// </summary>
        private Label lblPhoneNumber;
        private TextBox txtPhoneNumber;
        private Label lblUseAsDefault;
        /// <summary>
        /// The check box is bound to DNIS.Properties.UseAsDefault in LoadState, with
        /// lblUseAsDefault passed as its label.
        /// </summary>
        private CheckBox chkUseAsDefault;
    }
}
