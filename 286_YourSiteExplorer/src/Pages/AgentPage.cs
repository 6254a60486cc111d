/*
 * Binds an Agent business object to the form's controls and reshapes the page around the type of
 * the agent's media server. LoadState wires each control to an Agent property while binding is
 * suspended, hands over to the base page, then runs ChangeUIBasedOnMediaServerSelection, which
 * fills the COR/COS lists for ICP3300 servers and hides groups for SIP servers.
 * OnDataSourceChanged then reacts to individual property changes by re-running the matching piece
 * of that setup. The employee and media-server selection dialogs write their choice into every
 * Agent held by the data source container, not only the one shown.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Lookup;
using jaltaRen.Windows.Forms.Controls;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class AgentPage : DataPageBase
    {
        /// <summary>
        /// Defaults to voice-only media servers in the primary server browse dialog and shows the
        /// associated-employee row.
        /// </summary>
        public AgentPage()
        {
           MediaServerTypeShown = BrowseEntityUtil.MediaServerFilterType.VoiceOnly;
           ShowAssociatedEmployee = true;
           InitializeComponent();
        }
        
        public AgentPage(BrowseEntityUtil.MediaServerFilterType mediaServerTypeShown)
        {
           MediaServerTypeShown = mediaServerTypeShown;
           ShowAssociatedEmployee = true;
           InitializeComponent();
        }

        /// <summary>
        /// Read only by the primary media server dialog; the failover dialog always filters to
        /// voice-only servers.
        /// </summary>
        public BrowseEntityUtil.MediaServerFilterType MediaServerTypeShown { get; set; }
        /// <summary>
        /// Applied in PageLoad to show or hide the employee label and selector together.
        /// </summary>
        public bool ShowAssociatedEmployee { get; set; }

        /// <summary>
        /// The as cast yields null when the base data source is not an Agent; updateHeader checks
        /// for that case.
        /// </summary>
        public Agent DataSource
        {
            get { return base.DataSource as Agent; }
        }

        #region Overrides
        public override void LoadState()
        {
            // Binding stays suspended through the control wiring and base.LoadState, and is
            // cleared only in the finally block further down.
            BindingSuspended = true;

            // Converts the stored employee id into the text shown in the selector; when the lookup
            // returns no employee, null is shown.
            ucEmployee.DisplayMemberFunc = employeeId =>
            {
                Employee e = LookUpManager.EmployeeAll[employeeId];

                return e != null ? e.Name : null;
            };
            AddBoundControl(new BindingInfo(ucEmployee, Agent.Properties.EmployeeRefId));
            AddBoundControl(new BindingInfo(textBoxFirstName, Agent.Properties.FirstName));
            AddBoundControl(new BindingInfo(textBoxLastName, Agent.Properties.LastName));
            AddBoundControl(new BindingInfo(textBoxReportingNumber, Agent.Properties.Reporting.Name, false, true));
            // Primary and failover selectors both display the server name looked up by id among
            // all media servers.
            ucMediaServer.DisplayMemberFunc = id => { return LookUpManager.MediaServersAll[id].Name; };
            AddBoundControl(new BindingInfo(ucMediaServer, Agent.Properties.MediaServerRefId));

            ucFailoverMediaServer.DisplayMemberFunc = id => { return LookUpManager.MediaServersAll[id].Name; };
            AddBoundControl(new BindingInfo(ucFailoverMediaServer, Agent.Properties.FailOverMediaServerRefId));
            // ValueMember is ID so that SelectedValue can later be set directly from
            // DataSource.CorRefID and CosRefID.
            cmbCOR.ValueMember = "ID";
            cmbCOR.DisplayMember = "Name";
            AddBoundControl(new BindingInfo(cmbCOR, Agent.Properties.CorRefID));
            cmbCOS.ValueMember = "ID";
            cmbCOS.DisplayMember = "Name";
            AddBoundControl(new BindingInfo(cmbCOS, Agent.Properties.CosRefID));
            // This checkbox is bound by a literal property name rather than through
            // Agent.Properties.
            AddBoundControl(new BindingInfo(mRealTimeMonitoringDisabledCheckBox, "RealtimeMonitoringDisabled"));
            AddBoundControl(new BindingInfo(checkBox_IsExternalHotDeskUserEnabled, Agent.Properties.IsExternalHotDeskUserEnabled));
            AddBoundControl(new BindingInfo(textBox_HotDeskUserExternalDialingPrefix, Agent.Properties.HotDeskUserExternalDialingPrefix));
            AddBoundControl(new BindingInfo(textBox_HotDeskUserExternalNumber, Agent.Properties.HotDeskUserExternalNumber));
            AddBoundControl(new BindingInfo(textBoxIntegratedSoftphonePassword, Agent.Properties.IntegratedSoftphonePassword.Name, false));
            AddBoundControl(new BindingInfo(comboBoxGatewayMediaServer, Agent.Properties.GatewayMediaServerRefId.Name, true));
            // An inactive agent covers the form with the disabled panel, unless the page is in
            // extended layout.
            EnableFormByActiveState(DataSource.IsActive);

            // Shows the softphone group for new agents or ICP3300/SIP servers;
            // ChangeUIBasedOnMediaServerSelection later overrides this for SIP servers.
            SetIntegratedSoftphoneVisibility();
            SetupGatewayMediaServerDropDown();

            // An agent managed by an employee turns off the closing notification on its tab; a
            // page not hosted in a tab skips this.
            Tab tab = App.Tabs.FindTabForPage(this);
            if (tab != null)
            {
                tab.DisableNotifyOnClosing = DataSource.IsManagedByEmployee;
            }

            base.LoadState();


            // LoadState can reset the Media Server drop down and hit the SelectionChangedEvent. Suspended the binding till 
            // this function is done.
            BindingSuspended = true;
            try
            {
                ChangeUIBasedOnMediaServerSelection();

            }
            finally
            {
                // Resetting in finally keeps the page bound even if the media server handling
                // throws.
                BindingSuspended = false;
            }

            // The primary media server can only be browsed for while the agent is new; neither the
            // employee nor the primary server offers a clear button.
            ucMediaServer.ShowLaunchButton = DataSource.IsNew;
            ucEmployee.ShowClearButton = ucMediaServer.ShowClearButton = false;
            
            AlignEhdaControls();

            // A new agent is given the media server automatically when exactly one voice-only
            // server exists, e.g. a count of 1 selects it and a count of 2 leaves the choice to
            // the user.
            var mediaServerCollection = LookUpManager.MediaServerVoiceOnly;
            if (DataSource.IsNew && mediaServerCollection.Count == 1)
            {
                DataSource.MediaServerRefId = mediaServerCollection.First().ID;
            }

            // The password row starts visible and is hidden only when the first voice-only server
            // is a SIP server of type GenesysPureEngage or Microsoft; this looks at the first
            // server in the lookup, not necessarily the agent's own server.
            labelIntegratedSoftphonePassword.Visible = textBoxIntegratedSoftphonePassword.Visible = true;
            if ((mediaServerCollection.Count > 0) && mediaServerCollection.First().MediaServerType == NodeTypes.SIP)
            {
                SIPMediaServer mediaServer = mediaServerCollection.First() as SIPMediaServer;

                if (mediaServer != null)
                {
                    if (mediaServer.ServerType == PbxType.GenesysPureEngage ||
                        mediaServer.ServerType == PbxType.Microsoft)
                    {
                        labelIntegratedSoftphonePassword.Visible = textBoxIntegratedSoftphonePassword.Visible = false;
                    }
                }
            }
        }
        

        /// <summary>
        /// Reloads the enterprise collection on every call and reads the write-back flag from the
        /// first enterprise; a null collection counts as disabled.
        /// </summary>
        bool IsWriteBackEnabled()
        {
            ICollection<Enterprise> enterprises = new EnterpriseCollection().Load();
            return enterprises == null ? false : enterprises.First().MisyncIsWriteBackEnabled;

        }
        public override void PageLoad()
        {
            base.PageLoad();
            // Failover selection is enabled only when write-back is off, resiliency is licensed
            // and the edition is not workgroup. Its buttons follow the resiliency licence alone,
            // and the designer sets them to show even while the control is disabled.
            ucFailoverMediaServer.Enabled = label4.Enabled = ! IsWriteBackEnabled() && YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForResiliency && !YourSiteExplorer.ObjectModel.App.LicenseInfo.IsWorkgroupEdition;
            ucFailoverMediaServer.ShowLaunchButton = 
                ucFailoverMediaServer.ShowClearButton = App.LicenseInfo.IsLicensedForResiliency;
            labelEmployee.Visible = ucEmployee.Visible = ShowAssociatedEmployee;
        }

        /// <summary>
        /// Clears only the name, reporting number, employee and primary server fields; the other
        /// fields are left as they are.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            textBoxFirstName.Text = String.Empty;
            textBoxLastName.Text = String.Empty;
            textBoxReportingNumber.Text = String.Empty;

            ucEmployee.Value = Guid.Empty;
            ucMediaServer.Value = Guid.Empty;
        }

        public override void FocusFirstControl()
        {
            textBoxFirstName.Focus();
        }

        /// <summary>
        /// The header subtitle reads hot-desk agent or standard agent from IsHotDesking; the name
        /// and media server change handlers call this again.
        /// </summary>
        protected override void updateHeader()
        {
            if (DataSource != null)
            {
                base.updateHeader(true, String.Empty, String.Empty, DataSource.IsHotDesking
                    ? Resources.HotDeskAgent
                    : Resources.StandardAgent);
            }
            else
            {
                base.updateHeader();
            }
        }

        /// <summary>
        /// Only a broken rule on IsActive gets extra handling here: clicking its link activates the
        /// agent and removes the disabled panel, while other rules get only the base handling.
        /// </summary>
        protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            base.InformationBarMessageLinkClicked(sender, e);

            if (informationBarControl.Tag != null)
            {
                BrokenRule selectedBrokenRule = informationBarControl.Tag as BrokenRule;
                if (selectedBrokenRule != null)
                {
                    if (selectedBrokenRule.Property == "IsActive")
                    {
                        DataSource.IsActive = true;
                        EnableFormByActiveState(true);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the changed property's name; a null name gets only the base handling.
        /// </summary>
        protected override void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aArgs)
        {
            base.OnDataSourceChanged(aSender, aArgs);

            if (aArgs.ChangedPropertyName == null)
                return;

            if (aArgs.ChangedPropertyName == Agent.Properties.IsActive.Name)
            {
                EnableFormByActiveState(DataSource.IsActive);
            }
            else if (aArgs.ChangedPropertyName == Agent.Properties.IsRealTime.Name)
            {
                // A change to IsRealTime re-runs the agent's validation rules.
                DataSource.Validate();
            }
            else if (aArgs.ChangedPropertyName == Agent.Properties.FirstName.Name ||
                aArgs.ChangedPropertyName == Agent.Properties.LastName.Name)
            {
                updateHeader();
            }
            else if (aArgs.ChangedPropertyName == Agent.Properties.MediaServerName.Name)
            {
                ChangeUIBasedOnMediaServerSelection();
                updateHeader();
            }
            else if (aArgs.ChangedPropertyName == Agent.Properties.IsExternalHotDeskUserEnabled.Name)
            {
                // Toggling external hot-desk use recomputes the default COS, which SetSelectedCos
                // applies only to new agents.
                SetSelectedCos();
            }
            else if (aArgs.ChangedPropertyName == Agent.Properties.IsHotDesking.Name)
            {
                AlignEhdaControls();
            }
        }

        /// <summary>
        /// A null result from the browse dialog leaves every agent unchanged; otherwise all agents
        /// in the container get the chosen server.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var mediaServer = BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetMediaServer(), MediaServerTypeShown);
            if (mediaServer != null)
            {
                foreach (Agent agent in DataSourceContainer.DataSource.OfType<Agent>())
                {
                    agent.SetMediaServer(mediaServer);
                }
            }
        }

        private void ucFailoverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var mediaServer = BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetFailOverMediaServer(), BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (mediaServer != null)
            {
                foreach (Agent agent in DataSourceContainer.DataSource.OfType<Agent>())
                {
                    agent.SetFailOverMediaServer(mediaServer);
                }
            }
        }

        /// <summary>
        /// Runs from LoadState and whenever the media server name changes. Existing agents on
        /// multimedia-only or offboard voice-only servers lose employee browsing, the monitoring
        /// checkbox and name editing; nothing in this method enables them again. Server types other
        /// than ICP3300 and SIP, or an unknown id, leave group visibility unchanged.
        /// </summary>
        private void ChangeUIBasedOnMediaServerSelection()
        {
            if (!DataSource.IsNew)
            {
                if (LookUpManager.MediaServerMultiMediaOnly.Select(a => a.ID).Contains(DataSource.MediaServerRefId) || LookUpManager.MediaServerOffboardVoiceOnly.Select(a => a.ID).Contains(DataSource.MediaServerRefId))
                {
                    ucEmployee.ShowLaunchButton =
                        mRealTimeMonitoringDisabledCheckBox.Enabled = textBoxFirstName.Enabled = textBoxLastName.Enabled = false;
                }
            }

            // The prior suspension state is saved and restored, rather than cleared, so a caller
            // that already suspended binding, such as LoadState, stays suspended.
            bool bindingSuspended = BindingSuspended;
            

            if (LookUpManager.MediaServersAll[DataSource.MediaServerRefId] != null &&
                LookUpManager.MediaServersAll[DataSource.MediaServerRefId].MediaServerType == NodeTypes.ICP3300)
            {
                ICP3300MediaServer icp3300MediaServer = LookUpManager.MediaServersAll[DataSource.MediaServerRefId] as ICP3300MediaServer;
                try
                {
                    BindingSuspended = true;
                    cmbCOR.DataSource = GetCorCollection(icp3300MediaServer);
                    cmbCOS.DataSource = GetCosCollection(icp3300MediaServer);
                }
                finally
                {
                    BindingSuspended = bindingSuspended;
                }

                // New agents take default COR/COS and inherit hot desking from the server's ACD
                // setting, while existing agents show their stored COR/COS ids.
                if (DataSource.IsNew)
                {
                    SetSelectedCor();
                    SetSelectedCos();
                    DataSource.IsHotDesking = icp3300MediaServer.HasACDHotDesking;
                }
                else
                {
                    cmbCOR.SelectedValue = DataSource.CorRefID;
                    cmbCOS.SelectedValue = DataSource.CosRefID;
                }

                groupBox3300.Visible = true;
            }
            else if (LookUpManager.MediaServersAll[DataSource.MediaServerRefId] != null &&
                LookUpManager.MediaServersAll[DataSource.MediaServerRefId].MediaServerType == NodeTypes.SIP)
            {
                groupBox3300.Visible = false;
                groupBox_EHDA.Visible = false;
                // The softphone group on a SIP server is shown only when at least one gateway
                // media server exists.
                groupBoxIntegratedSoftphone.Visible = LookUpManager.GatewayMediaServers.Count == 0 ? false : true;
            }
        }

        /// <summary>
        /// Puts an empty-id COS first so the list offers a blank choice; it is inserted only when
        /// Contains does not already report one.
        /// </summary>
        private static COSCollection GetCosCollection(ICP3300MediaServer icp3300MediaServer)
        {
            COSCollection cosCollec = icp3300MediaServer.GetCosOptionsCollection();
            if (!cosCollec.Contains(Entity<COS>.New(Guid.Empty)))
            {
                cosCollec.Insert(0, Entity<COS>.New(Guid.Empty));
            }

            return cosCollec;
        }

        /// <summary>
        /// Same blank-first arrangement as the COS list, applied to COR options.
        /// </summary>
        private static CORCollection GetCorCollection(ICP3300MediaServer icp3300MediaServer)
        {
            CORCollection corCollec = icp3300MediaServer.GetCorOptionsCollection();
            if (!corCollec.Contains(Entity<COR>.New(Guid.Empty)))
            {
                corCollec.Insert(0, Entity<COR>.New(Guid.Empty));
            }

            return corCollec;
        }

        /// <summary>
        /// For new agents, selects the first COR whose name equals the string form of the server's
        /// DefaultCOR; when nothing matches, the selection is left as is.
        /// </summary>
        private void SetSelectedCor()
        {
            MediaServerBase mediaServer = LookUpManager.MediaServersAll[DataSource.MediaServerRefId];

            if(mediaServer != null && DataSource.IsNew)
            {
                foreach (COR cor in cmbCOR.Items)
                {
                    if (cor.Name == Convert.ToString(mediaServer.DefaultCOR))
                    {
                        cmbCOR.SelectedItem = cor;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the COR default, this writes the chosen COS both to the combo and to
        /// DataSource.CosRefID; a null default from PageUtil changes neither.
        /// </summary>
        private void SetSelectedCos()
        {
            if (DataSource.IsNew)
            {
                var cos = PageUtil.GetDefaultCOS(DataSource.GetMediaServer(),
                    DataSource.IsExternalHotDeskUserEnabled);
                if (cos != null)
                {
                    cmbCOS.SelectedItem = cos;
                    DataSource.CosRefID = cos.ID;
                }
            }
        }

        
        /// <summary>
        /// Single-select employee browser showing reporting, first and last name columns. The
        /// current employee, if any, is pre-checked and sorted first. On OK, each agent in the
        /// container copies the employee's first and last name and links to that employee.
        /// </summary>
        private void ucEmployee_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(
                Resources.SelectEmployeeTitle,
                new string[] { Employee.Properties.Reporting.FieldName, Employee.Properties.FirstName.FieldName, Employee.Properties.LastName.FieldName },
                false,
                false,
                new EmployeePage()))
            {
                if (DataSource.GetEmployee() != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetEmployee().ID);
                    dialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                dialog.SetDataSource<EmployeeCollection, Employee>(Entity<Employee>.New(), GetEmployeeTemplateCollection().GetWhereInfos());
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var selectedEmployee = (Employee)dialog.GetSelectedRecord();
                    foreach (Agent agent in DataSourceContainer.DataSource.OfType<Agent>())
                    {
                        agent.FirstName = selectedEmployee.FirstName;
                        agent.LastName = selectedEmployee.LastName;
                        agent.SetEmployee(selectedEmployee);
                    }
                }
            }
        }


        /// <summary>
        /// Where is called on the lookup collection itself with HasLicenseForMCC = true when the
        /// server type is multimedia; the dialog receives this collection's GetWhereInfos as its
        /// filter.
        /// </summary>
        private EmployeeCollection GetEmployeeTemplateCollection()
        {
            EmployeeCollection employees = LookUpManager.EmployeeAll;

            if (MediaSyncUtil.IsMultiMedia(DataSource.MediaServerType))
            {
                employees.Where(Employee.Properties.HasLicenseForMCC, true);
            }

            return employees;
        }

        /// <summary>
        /// Re-aligns straight from the checkbox so the prefix and number fields follow it as soon
        /// as it is clicked.
        /// </summary>
        private void CheckBox_IsExternalHotDeskUserEnabled_CheckedChanged(object sender, EventArgs e)
        {
            AlignEhdaControls();
        }

        /// <summary>
        /// The external hot-desk group is visible only for hot-desking agents, and its prefix and
        /// number fields are editable only while the checkbox is checked.
        /// </summary>
        private void AlignEhdaControls()
        {
            groupBox_EHDA.Visible = DataSource.IsHotDesking;
            textBox_HotDeskUserExternalDialingPrefix.Enabled = checkBox_IsExternalHotDeskUserEnabled.Checked;
            textBox_HotDeskUserExternalNumber.Enabled = checkBox_IsExternalHotDeskUserEnabled.Checked;
        }
        private void EnableFormByActiveState(bool isActive)
        {
            if (!isActive && PageLayout != DisplayLayout.Extended)
                ShowDisabledPanel();
            else
                HideDisabledPanel();
        }
        /// <summary>
        /// Loads gateway servers afresh and puts an empty entry at index 0, giving the combo a
        /// blank first choice.
        /// </summary>
        private void SetupGatewayMediaServerDropDown()
        {
            GatewayMediaServerCollection gatewayMedias = new GatewayMediaServerCollection().Load();
            gatewayMedias.Insert(0, GatewayMediaServer.Empty());
            comboBoxGatewayMediaServer.DataSource = gatewayMedias;
            comboBoxGatewayMediaServer.DisplayMember = "Name";
            comboBoxGatewayMediaServer.ValueMember = "ID";
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the group shows for any new agent, or for an
        /// existing one whose known server is ICP3300 or SIP; otherwise it stays hidden.
        /// </summary>
        private void SetIntegratedSoftphoneVisibility()
        {
            MediaServerBase mediaServer = LookUpManager.MediaServersAll[DataSource.MediaServerRefId];

            groupBoxIntegratedSoftphone.Visible = false;
            if (DataSource.IsNew ||
                mediaServer != null && (mediaServer.MediaServerType == NodeTypes.ICP3300 || mediaServer.MediaServerType == NodeTypes.SIP))
            {
                groupBoxIntegratedSoftphone.Visible = true;
            }
        }
        #endregion Overrides
    }
}
