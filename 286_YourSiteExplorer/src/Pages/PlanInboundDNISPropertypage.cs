using System;
using System.Windows.Forms;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;
using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;
using System.Drawing;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Common;
using jaltaRen.Windows.Forms.Controls;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class PlanInboundDNISPropertyPage : DataPageBase
    {
        private IDigitPatternPlan m_planEntity;
        private Boolean mIsSubscriber = false;

        /// <summary>
        /// A null value means the page is editing the plan's inbound default and not a single DNIS
        /// entry.
        /// </summary>
        public new DNIS DataSource
        {
            get { return base.DataSource as DNIS; }
        }

        /// <summary>
        /// Gets and sets if the plan is a Subscriber plan.
        /// </summary>
        public bool IsSubscriberPlan
        {
            get { return mIsSubscriber; }
            set { mIsSubscriber = value; }
        }

        public IDigitPatternPlan PlanEntity
        {
            get { return m_planEntity; }
            set { m_planEntity = value; }
        }

        #region  Constructor and Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PlanInboundDNISPropertyPage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Overides

        public override void Activate()
        {
            // Validation on activation happens only while no information message is showing. This
            // keeps validation from running behind the subscriber notice.
            mValidateOnActivate = informationBarControl.Visible == false;
            base.Activate();
        }
        public override void LoadState()
        {
            BindingSuspended = true;

            // If this property page is the pages visible state gets overridden when the 
            // LoadState is called but not when reloaded so we set it everytime to be safe.
            Visible = true;
            updateHeader();
            InitializeControls();

            // The control holds only an ID, and the shown name is looked up in the call type list.
            // An ID that isn't in the list shows whatever FindNameByID returns for a missing ID.
            ucCallType.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);

            // Subscriber plans store call type and rate in their own properties, so the bound
            // property name depends on IsSubscriberPlan. It must be set before LoadState runs.
            var bindingPropertyName = IsSubscriberPlan ? DNIS.Properties.SubscriberPlanCallTypeRefId.Name : DNIS.Properties.CallTypeRefId.Name;
            AddBoundControl(new BindingInfo(ucCallType, bindingPropertyName));

            ucCallRate.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);

            // This follows the same subscriber rule as the call type binding above.
            bindingPropertyName = IsSubscriberPlan ? DNIS.Properties.SubscriberPlanRateRefId.Name : DNIS.Properties.RateRefId.Name;
            AddBoundControl(new BindingInfo(ucCallRate, bindingPropertyName));

            ucCallType.ShowClearButton = false;
            ucCallRate.ShowClearButton = false;

            buildBreadCrumbs();

            base.LoadState();

            // Binding is suspended again here so that the text and control values set below don't
            // go through ControlChanged and write back to the entity, whatever state
            // base.LoadState left the flag in.
            BindingSuspended = true;

            // Set the Edit Text
            if (DataSource != null)
            {
                // The breadcrumb leading back to inbound is shown only when a specific DNIS entry
                // is being edited.
                toolStripBreadCrumbs.Visible = true;
                this.txtDNIS.Text = DataSource.Name;
                lblDNIS.Text = Resources.Name;
            }
            else
            {
                toolStripBreadCrumbs.Visible = false;
                showInboundProperties();
            }

            // Show the Panel to Enable or Disable the Advanced settings when applicable
            ShowAdvancedMessage();

            // Binding is turned back on only after every value set above is done, so the user's
            // later edits reach ControlChanged.
            BindingSuspended = false;

        }

        /// <summary>
        /// Updates the UI with the DNIS defaulted to Inbound
        /// </summary>
        public virtual void showInboundProperties()
        {
            // This is reached only when DataSource is null, and it assumes PlanEntity is set. A
            // null plan throws here.
            if (PlanEntity.GetInboundPatternRoot().GetCallType() != null)
            {
                this.ucCallType.Value = PlanEntity.GetInboundPatternRoot().GetCallType().ID;
            }
            else
            {
                // A missing call type or rate clears the control, so a value from an earlier load
                // doesn't stay visible.
                ucCallType.ResetState();
            }

            if (PlanEntity.GetInboundPatternRoot().GetRate() != null)
            {
                ucCallRate.Value = PlanEntity.GetInboundPatternRoot().GetRate().ID;
            }
            else
            {
                ucCallRate.ResetState();
            }

            // In inbound mode there is no entry name, so the row shows the direction instead.
            txtDNIS.Text = Resources.Inbound;
            lblDNIS.Text = Resources.CallDirection;
        }

        /// <summary>
        /// Shows the Panel to Enable or Disable the Advanced settings when applicable
        /// </summary>
        public virtual void ShowAdvancedMessage()
        {
            // The notice applies only when neither a call type nor a rate is set. For a DNIS entry
            // both come from the entry. For the inbound default both come from the plan's inbound
            // root.
            if ((DataSource == null && PlanEntity != null && PlanEntity.GetInboundPatternRoot().GetCallType() == null && PlanEntity.GetInboundPatternRoot().GetRate() == null) || 
                (DataSource != null && DataSource.GetCallType() == null && DataSource.GetRate() == null))
            {
                Tab tab = App.Tabs.FindTabForPage(this);
                if (tab != null)
                {
                    // Only tabs holding subscriber plans, or a single subscriber plan, get the
                    // disabled panel and the basic-to-advanced message.
                    if (tab.BusinessObjectContainer.GetDataSourceType() == typeof(SubscriberPlanCollection) || 
                        tab.BusinessObjectContainer.GetDataSourceType() == typeof(SubscriberPlan))
                    {
                        ShowDisabledPanel();

                        informationBarControl.ShowInformationMessage(Resources.InfoSubscriberPlanBasicToAdvanced);

                        // The return skips the HideDisabledPanel call below, so the panel stays
                        // shown while the message is visible.
                        return;
                    }
                }

                // This is reached when no tab holds this page or the tab isn't a subscriber plan.
                // The panel is hidden even though nothing is set.
                HideDisabledPanel();
            }
            else
            {
                HideDisabledPanel();
            }
        }

        /// <summary>
        /// Initializes the Controls that belong to this form.
        /// </summary>
        public void InitializeControls()
        {
        }


        /// <summary>
        /// Saves the state of the page.
        /// </summary>
        protected override void SaveState()
        {
            base.SaveState();
        }

        public override void ResetState()
        {
            base.ResetState();

            ucCallRate.ResetState();
            ucCallType.ResetState();
        }

        protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            // Following the message link dismisses the notice and enables the page. Only a DNIS
            // entry is validated here.
            informationBarControl.Hide();
            HideDisabledPanel();

            if (DataSource != null)
                DataSource.Validate();
        }

        /// <summary>
        /// Builds the breadcrumd bar that selects between Inbound and Selected DigitPattern
        /// </summary>
        private void buildBreadCrumbs()
        {
            // LoadState runs on every reload, and clearing first keeps the Inbound button from
            // being added twice.
            toolStripBreadCrumbs.Items.Clear();

            // The palette's disabled-state font and colour for the header content style make the
            // crumb look like header text and not like a normal button.
            Font contentFont = KryptonManager.CurrentGlobalPalette.GetContentShortTextFont(kryptonHeader.StateCommon.ContentStyle, PaletteState.Disabled);
            Color contentFontColor = KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(kryptonHeader.StateCommon.ContentStyle, PaletteState.Disabled);

            ToolStripItem toolStripButton = null;

            // Add Global Button
            toolStripButton = new ToolStripButton(Resources.Inbound);
            toolStripButton.Font = new Font(contentFont.FontFamily, toolStripButton.Font.Size, FontStyle.Bold);
            toolStripButton.ForeColor = contentFontColor;
            // The click handler acts only when Tag is a Guid. Here the Guid is the container ID,
            // which is passed on in the event args.
            toolStripButton.Tag = this.DataSourceContainer.ID;
            toolStripButton.Click += new System.EventHandler(this.InboundBreadCrumbButton_Click);
            this.toolStripBreadCrumbs.Items.Insert(0, toolStripButton);
        }

        /// <summary>
        /// Fires when the user drills down using the breadcrumb
        /// </summary>
        /// <param name="e"></param>
        private void InboundBreadCrumbButton_Click(object sender, EventArgs e)
        {
            ToolStripItem toolStripItem = sender as ToolStripItem;
            if (toolStripItem != null && toolStripItem.Tag != null && toolStripItem.Tag is Guid)
            {
                DigitPatternBreadCrumbButtonClickEventArgs eNew = new DigitPatternBreadCrumbButtonClickEventArgs((Guid)toolStripItem.Tag);

                OnInboundBreadCrumbButtonClick(sender, eNew);
            }
        }

        /// <summary>
        /// Occurs when a breadcrumb link is clicked
        /// </summary>
        public event EventHandler<DigitPatternBreadCrumbButtonClickEventArgs> InboundBreadCrumbButtonClick;

        protected virtual void OnInboundBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
        {
            EventsHelper.Fire(InboundBreadCrumbButtonClick, sender, e);
        }


        /// <summary>
        /// Overridden method to disable IDigitPatternPlan Validation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            // Validation errors raised by the plan itself are dropped. Only errors from other
            // entities, such as the DNIS entry, reach the base handling.
            if (!(sender is IDigitPatternPlan))
            {
                base.ActiveEntity_ValidationErrorNotify(sender, e);
            }
        }

        /// <summary>
        /// This method is overridden to assign the changes to the appropriate element whether the user is Basic or Advanced
        /// </summary>
        protected override void ControlChanged(object sender, EventArgs e)
        {
            if (BindingSuspended == false)
            {
                // Suspending here makes any nested ControlChanged calls raised by SetPlan or
                // Validate take the suspended branch.
                BindingSuspended = true;
                try
                {
                    Control ctrl = sender as Control;
                    if (ctrl == null)
                        return;

                    BindingInfo bi = GetBindingInfo(ctrl);
                    if (bi == null || bi.PropertyName == null || bi.PropertyName == string.Empty)
                        return;

                    if (DataSource != null)
                    {
                        if (PlanEntity != null)
                            DataSource.SetPlan(PlanEntity as IEntity);

                        // The suspension is cleared before calling base, so the base class handles
                        // this change rather than skipping it. The finally block clears the flag
                        // again in either case.
                        BindingSuspended = false;
                        base.ControlChanged(sender, e);
                    }
                    else if (PlanEntity != null)
                    {
                        // This path edits the plan's inbound default, so the information bar is
                        // hidden and the whole plan is validated again.
                        if (informationBarControl.Visible)
                            informationBarControl.Hide();
                        
                        (PlanEntity as IEntity).Validate();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    BindingSuspended = false;
                }
            }
            else if (DataSource != null && PlanEntity != null)
            {
                try
                {
                    // Property-changed events are turned off so that SetPlan doesn't set off
                    // handlers such as the header refresh. The finally block turns them back on
                    // even if SetPlan throws.
                    DataSource.RaisePropertyChangedEvents = false;
                    // The dirty flag is read before SetPlan. If the entry was clean beforehand,
                    // copying the plan's fields onto it must not leave it marked as edited.
                    var DataSourceIsDirty = DataSource.IsDirty;

                    // update the Plan with any fields not bound
                    DataSource.SetPlan(PlanEntity as IEntity);

                    // if the plan is not dirty and the DataSourceIsDirty don't mark it dirty
                    if (DataSourceIsDirty == false)
                        DataSource.MarkClean();
                }
                finally
                {
                    DataSource.RaisePropertyChangedEvents = true;
                }
            }

        }


        private void DataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The header refresh runs with binding suspended, so it can't feed control changes
            // back to the entity.
            BindingSuspended = true;

            try
            {
                // Only a change to Name changes the header, so other property changes are ignored.
                if (e.PropertyName != null && e.PropertyName.Equals("Name"))
                {
                    updateHeader();
                }
            }
            finally
            {
                BindingSuspended = false;
            }
        }

        /// <summary>
        /// Binds the property changed events for the DataSource and Plan
        /// </summary>
        protected override void hookEvents()
        {
            if (DataSourceContainer != null && DataSource != null)
                DataSource.PropertyChanged += DataSource_PropertyChanged;

            // The plan uses the same handler, so renaming the plan also refreshes the header.
            if (PlanEntity != null)
                (PlanEntity as IEntity).PropertyChanged += DataSource_PropertyChanged;

            base.hookEvents();
        }

        /// <summary>
        /// Unbinds the property changed events for the DataSource and Plan
        /// </summary>
        protected override void unhookEvents()
        {
            // This removes the same handlers that hookEvents adds, so the entry and the plan drop
            // their references to this page.
            if (DataSource != null)
                DataSource.PropertyChanged -= DataSource_PropertyChanged;

            if (PlanEntity != null)
                (PlanEntity as IEntity).PropertyChanged -= DataSource_PropertyChanged;

            base.unhookEvents();
        }

        #endregion

        /// <summary>
        /// Launches the selection dialog for the rate and applies the selected rate.
        /// </summary>
        /// <param name="sender">The rate control</param>
        /// <param name="e">The event arguments</param>
        private void ucCallRate_LaunchSelectionDialog(object sender, System.EventArgs e)
        {
            using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(Resources.SelectRateTitle, new string[] { Rate.Properties.Name.FieldName }, true, true, new RatePage()))
            {
                Guid selectedId = Guid.Empty;

                // For now we use the DataSource, but this could be the DigitPattern
                if (DataSource != null)
                {
                    Rate rate = DataSource.GetRate();

                    if (rate != null)
                        selectedId = rate.ID;
                }
                else if (PlanEntity != null)
                {
                    if (PlanEntity.GetInboundPatternRoot().GetRate() != null)
                        selectedId = PlanEntity.GetInboundPatternRoot().GetRate().ID;
                }

                // The current rate is checked and sorted to the top. With no current rate, the
                // list opens with nothing checked.
                if (selectedId != Guid.Empty)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(selectedId);
                    dialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                dialog.SetDataSource<RateCollection, Rate>(Rate.New());
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // Only one rate can be picked, which matches the single ID the control holds.
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Rate newRate = dialog.GetSelectedRecord() as Rate;

                    // The plan's inbound root is written directly only in inbound mode. For a DNIS
                    // entry, setting the control value below lets the binding write the rate to
                    // the entry.
                    if (DataSource == null && PlanEntity != null)
                    {
                        PlanEntity.GetInboundPatternRoot().SetRate(newRate);
                    }

                    // if rate is null set value to empty Guid. 
                    ucCallRate.Value = newRate == null ? Guid.Empty : newRate.ID;
                }
            }
        }

        /// <summary>
        /// Launches the selection dialog for the call type and applies the selected call type.
        /// </summary>
        /// <param name="sender">The call type control</param>
        /// <param name="e">The event arguments</param>
        private void ucCallType_LaunchSelectionDialog(object sender, System.EventArgs e)
        {
            using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(Resources.SelectCallTypeTitle, new string[] { CallType.Properties.Name.FieldName }, true, true, new CallTypePage()))
            {
                Guid selectedId = Guid.Empty;

                // For now we use the DataSource, but this could be the DigitPattern
                if (DataSource != null)
                {
                    CallType callType = DataSource.GetCallType();

                    if (callType != null)
                        selectedId = callType.ID;
                }
                else if (PlanEntity != null)
                {
                    if (PlanEntity.GetInboundPatternRoot().GetCallType() != null)
                        selectedId = PlanEntity.GetInboundPatternRoot().GetCallType().ID;
                }

                // The current call type is checked and shown first when one exists.
                if (selectedId != Guid.Empty)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(selectedId);
                    dialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                dialog.SetDataSource<CallTypeCollection, CallType>(CallType.New());
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CallType newCallType = dialog.GetSelectedRecord() as CallType;

                    // The call type follows the same rule as the rate: it goes straight to the
                    // plan root in inbound mode, and through the binding otherwise.
                    if (DataSource == null && PlanEntity != null)
                    {
                        PlanEntity.GetInboundPatternRoot().SetCallType(newCallType);
                    }

                    // if call type is null set value to empty Guid. 
                    ucCallType.Value = newCallType == null ? Guid.Empty : newCallType.ID;
                }
            }
        }

       
    }
}
