/*
 * Edits one agent group. The page binds the group's general fields, shows media-type push buttons,
 * and shows a 3300 options tab when one of the two 3300 node types is in use. Its membership grid
 * lists employees, while the group itself stores one AgentGroupMember per agent. Adding employees
 * runs on a background worker that creates a member for each of an employee's real-time agents on
 * the group's media servers. Presence and skill-level edits made in the grid's drop-downs are
 * applied to every matching member of that employee. A voice agent options dialog replaces one
 * employee's voice members with the agents checked there. LoadState expects DataSourceContainer to
 * be set already, because it reads the page state, builds the grid (which loads members) and
 * registers bindings, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.Common;
using static jaltaRen.Common.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.Windows.Forms.Controls;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Csla;
using Csla.Core;
using Csla.Validation;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class AgentGroupPage : DataGroupPageBase, IPersistPageStateInfo
    {
        #region Members

        /// <summary>
        /// Mapping names of the skill and presence columns in the membership grid. The same names
        /// are used to find those columns again in DisplayColumns, to choose node types in
        /// PresenceChanged, and to build the custom cell-model key in AddColumn. The Fax column
        /// follows the group's open-media flag and open-media node types.
        /// </summary>
        private const string VoicePresenceColumnName = "VoicePresence";
        private const string ChatPresenceColumnName = "ChatPresence";
        private const string EmailPresenceColumnName = "EmailPresence";
        private const string SMSPresenceColumnName = "SMSPresence";
        private const string FaxPresenceColumnName = "FaxPresence";
        private const string SkillLevelColumnName = "SkillLevel";

        /// <summary>
        /// Choices for skill-level combo cells. Range(0, 501) yields 501 values, from 0 through 500
        /// inclusive.
        /// </summary>
        private readonly List<int> mSkillLevelItems = Enumerable.Range(0, 501).ToList();
        private readonly List<IMediaServer> mMediaServersFilter = new List<IMediaServer>();
        /// <summary>
        /// Skill levels shown or typed in the voice agent options dialog, keyed by agent.
        /// Grid_QueryValue and Grid_SaveValue fill it, and the dialog's finally block clears it, so
        /// values never carry over to the next opening.
        /// </summary>
        private readonly Dictionary<Agent, int> mAgentSkillLevels = new Dictionary<Agent, int>();
        /// <summary>
        /// Progress form shared by AddMembers, the worker's progress and completion handlers, and
        /// the worker body, which polls its Cancel flag from the background thread.
        /// </summary>
        private LoadingProgressForm mLoadingProgressForm;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox mgroupBoxGeneral;
        private System.Windows.Forms.Label mMediaServerLabel;
        private System.Windows.Forms.TextBox mDialableTextBox;
        private System.Windows.Forms.Label mNameLabel;
        private System.Windows.Forms.TextBox mNameTextBox;
        private System.Windows.Forms.Label mAgentGroupLabel;
        private System.Windows.Forms.Label mReportingLabel;
        private System.Windows.Forms.TextBox mReportingTextBox;
        private System.Windows.Forms.Label mQueueingOptionsLabel;
        private System.Windows.Forms.Label labelFailOver;
        private RadioButtonAdv mQueueCallersToGroupNoRadioButton;
        private RadioButtonAdv mQueueCallersToGroupYesRadioButton;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv m3300OptionsTab;
        private EntityCollectionControl ucMediaServer;
        private EntityCollectionControl ucFailoverMediaServer;
        private System.Windows.Forms.CheckBox mDisableRealTimeMonitoringCheckBox;
        private System.Windows.Forms.CheckBox checkBoxGroupUsesSkill;
        private System.Windows.Forms.TableLayoutPanel mQueueCallersPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxMediaServerFilters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ButtonAdv buttonAdvChat;
        private ButtonAdv buttonAdvVoice;
        private ButtonAdv buttonAdvEmail;
        private ButtonAdv buttonAdvSMS;
        private ButtonAdv buttonAdvOpenMedia;
        private System.Windows.Forms.TableLayoutPanel tblEmployeeMembers;
        private GroupingFilteredPagedList listEmployeeMembers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        #endregion


        #region Constructors

        public AgentGroupPage()
        {
            InitializeComponent();
        } 
        #endregion

        #region Properties

        /// <summary>
        /// Page state stored for this container's ID. LoadState assigns whatever
        /// TryGetPageStateInfo returns, and ResetState clears it.
        /// </summary>
        public IPageStateInfo PageStateInfo { get; set; }

        /// <summary>
        /// Typed view of the base data source. It is null when the base holds no AgentGroup, and
        /// most members below dereference it without a check.
        /// </summary>
        public AgentGroup DataSource
        {
            get { return base.DataSource as AgentGroup; }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Returns the page to a blank state. It clears the text boxes and the media-server filter
        /// list, empties the dual membership grids and drops the page state.
        /// EnableMediaServerPushButtons only touches button states when DataSource is non-null.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            mNameTextBox.Text = string.Empty;
            mReportingTextBox.Text = string.Empty;
            mDialableTextBox.Text = string.Empty;
            mMediaServersFilter.Clear();
            EnableMediaServerPushButtons();

            dualGridMembershipControl.GridMembers.Grid.DataSource = null;
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;
            PageStateInfo = null;
        }

        public override void FocusFirstControl()
        {
            mNameTextBox.Focus();
        }

        public override void PageLoad()
        {
            base.PageLoad();

            // The failover launch button depends on the resiliency license alone. The selector and
            // its label also need the product to be neither workgroup edition nor SIPCC-licensed.
            ucFailoverMediaServer.ShowLaunchButton = App.LicenseInfo.IsLicensedForResiliency;
            ucFailoverMediaServer.Visible = labelFailOver.Visible =
                App.LicenseInfo.IsLicensedForResiliency 
                && !App.LicenseInfo.IsWorkgroupEdition
                && !App.LicenseInfo.IsLicensedForSIPCC;
      
            // because the user might have came here through the tabcontrol tab
            // we need to remove the loading animation which is hackishly added there with 
            // the standard logic and get things back to normal.
            tabPageMembership.Controls.Remove(mMembershipLoadingStatusPanel);
        }

        /// <summary>
        /// Every subscription made here has a matching removal in unhookEvents. Any new handler
        /// needs both, or a second hook would make it fire twice.
        /// </summary>
        protected override void hookEvents()
        {
            listEmployeeMembers.GroupingFilteredList.AddRow += GroupingFilteredList_AddRow;
            listEmployeeMembers.GroupingFilteredList.BeforeDelete += GroupingFilteredList_BeforeDelete;
            listEmployeeMembers.GroupingFilteredList.GroupConfiguration += GroupingFilteredList_GroupConfiguration;
            listEmployeeMembers.GroupingFilteredList.SelectedRecordsChanged += GroupingFilteredList_SelectedRecordsChanged;
            listEmployeeMembers.GroupingFilteredList.Grid.TableControl.CurrentCellCloseDropDown += TableControl_CurrentCellCloseDropDown;
            listEmployeeMembers.GroupingFilteredList.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;
            ucMediaServer.VisibleChanged += ucMediaServer_VisibleChanged;
            base.hookEvents();
        }

        /// <summary>
        /// Keeps the media-server label shown and hidden together with its selector, whichever code
        /// changes the selector's visibility.
        /// </summary>
        private void ucMediaServer_VisibleChanged(object sender, EventArgs e)
        {
            mMediaServerLabel.Visible = ucMediaServer.Visible;
        }

        protected override void unhookEvents()
        {
            listEmployeeMembers.GroupingFilteredList.AddRow -= GroupingFilteredList_AddRow;
            listEmployeeMembers.GroupingFilteredList.BeforeDelete -= GroupingFilteredList_BeforeDelete;
            listEmployeeMembers.GroupingFilteredList.GroupConfiguration -= GroupingFilteredList_GroupConfiguration;
            listEmployeeMembers.GroupingFilteredList.SelectedRecordsChanged -= GroupingFilteredList_SelectedRecordsChanged;
            listEmployeeMembers.GroupingFilteredList.Grid.TableControl.CurrentCellCloseDropDown -= TableControl_CurrentCellCloseDropDown;
            listEmployeeMembers.GroupingFilteredList.Grid.QueryCellStyleInfo -= Grid_QueryCellStyleInfo;
            ucMediaServer.VisibleChanged -= ucMediaServer_VisibleChanged;
            base.unhookEvents();
        }

        /// <summary>
        /// The order of steps matters. Binding is suspended first, so nothing reacts while controls
        /// are wired. Page state is fetched before the grid is built. InitializeEmployeeGrid loads
        /// members before any column flags are read. DataPageBaseLoadState runs only after every
        /// binding has been registered.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            IPageStateInfo pageStateInfo;
            App.TryGetPageStateInfo(DataSourceContainer.ID, out pageStateInfo);
            PageStateInfo = pageStateInfo;

            // Building the grid also loads members and non-members unless the group is a copy, and
            // it sets the grid's data source to the member employees.
            InitializeEmployeeGrid();
            
            AddBoundControl(new BindingInfo(mNameTextBox, AgentGroup.Properties.Name));
            AddBoundControl(
                new BindingInfo(mReportingTextBox, AgentGroup.Properties.Reporting.Name, false, true, mReportingLabel));
            AddBoundControl(new BindingInfo(mDialableTextBox, AgentGroup.Properties.Dialable));

            // The selector is bound to the media server ID. DisplayMemberFunc turns that ID into a
            // name through the media-server lookup list.
            ucMediaServer.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucMediaServer, AgentGroup.Properties.MediaServerRefId.Name));

            ucFailoverMediaServer.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucFailoverMediaServer, AgentGroup.Properties.FailOverMediaServerRefId.Name));
            
            // Bound through a literal property name rather than an entry in AgentGroup.Properties.
            AddBoundControl(new BindingInfo(mDisableRealTimeMonitoringCheckBox, "RealtimeMonitoringDisabled"));
            AddBoundControl(new BindingInfo(checkBoxGroupUsesSkill, AgentGroup.Properties.GroupUsesSkills));

            // Both radio buttons are bound to the same property. InitializeComponent gives the No
            // button CheckedInt 0 and the Yes button UncheckedInt 1, so each button reads the
            // shared value its own way.
            AddBoundControl(
                new BindingInfo(mQueueCallersToGroupNoRadioButton, AgentGroup.Properties.QueueCallersToGroup));
            AddBoundControl(
                new BindingInfo(mQueueCallersToGroupYesRadioButton, AgentGroup.Properties.QueueCallersToGroup));

            // An inactive group gets a disabled form with no add or delete buttons, as
            // EnableFormByActiveState sets.
            EnableFormByActiveState(DataSource.IsActive);
            var matchingMS = DataSource.GetMediaServerLookupValue();
            // The 3300 options tab is shown only when the group's media server is one of the two
            // Elderix 3300 node types. It is hidden when there is no server.
            Toggle3300Options(matchingMS != null && matchingMS.MediaServerType == NodeTypes.Elderix3300Old || matchingMS != null && matchingMS.MediaServerType == NodeTypes.Elderix3300New);

            DataPageBaseLoadState();

            // Runs after the base load state, so button enabled and pressed states reflect the
            // loaded group and container.
            EnableMediaServerPushButtons();

            // These lines only show or hide the buttons by license. Whether each button is enabled
            // is worked out separately in EnableMediaServerPushButtons.
            buttonAdvEmail.Visible = App.LicenseInfo.IsLicensedForEmail;
            buttonAdvChat.Visible = App.LicenseInfo.IsLicensedForChat;
            buttonAdvSMS.Visible = App.LicenseInfo.IsLicensedForSMS;
            buttonAdvOpenMedia.Visible = App.LicenseInfo.IsLicensedForOpenMedia;

            // This overrides the value set in InitializeEmployeeGrid. The voice agent options
            // button is offered only for voice-enabled groups under a ElderixCC license.
            listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton =
                App.LicenseInfo.IsLicensedForElderixCC && DataSource.IsEnabledForVoice;

            // A new group is validated at once, so its broken rules exist before the first edit.
            // The information bar can then offer fixes such as those handled in
            // InformationBarMessageLinkClicked.
            if (DataSource.IsNew)
            {
                DataSource.Validate();
            }
        }

        /// <summary>
        /// Applies the saved column layout for the container's category, then forces the skill and
        /// presence columns to match the group's flags, overriding the layout. Columns the grid
        /// lacks are skipped. For example, a group enabled for voice and chat only ends with Voice
        /// and Chat presence visible and Email, SMS and Fax hidden.
        /// </summary>
        public void DisplayColumns()
        {
            var category = App.GetCategoryForContainer(DataSourceContainer);
            var catID = category.ID;
            base.DisplayColumns(catID);

            // Looked up by AgentGroupMember's skill-level field name, which may differ from
            // SkillLevelColumnName used when the column was added.
            var column = FindByMappingName(listEmployeeMembers.GroupingFilteredList,
                                           AgentGroupMember.Properties.SkillLevel.FieldName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.GroupUsesSkills, column, listEmployeeMembers.GroupingFilteredList);
            }

            column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, VoicePresenceColumnName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.IsEnabledForVoice, column, listEmployeeMembers.GroupingFilteredList);
            }

            column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, ChatPresenceColumnName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.IsEnabledForChat, column, listEmployeeMembers.GroupingFilteredList);
            }

            column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, EmailPresenceColumnName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.IsEnabledForEmail, column, listEmployeeMembers.GroupingFilteredList);
            }

            column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, SMSPresenceColumnName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.IsEnabledForSMS, column, listEmployeeMembers.GroupingFilteredList);
            }

            column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, FaxPresenceColumnName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.IsEnabledForOpenMedia, column, listEmployeeMembers.GroupingFilteredList);
            }

            // A single refresh after all visibility changes redraws the grid once.
            listEmployeeMembers.Refresh();
        }

        /// <summary>
        /// Handles the information bar's fix link. Its Tag may hold a CSLA BrokenRule. An IsActive
        /// rule activates the group and re-enables the form, and a RealTimeEventsEnabled rule sets
        /// that flag. Any other rule gets only the base handling.
        /// </summary>
        protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            base.InformationBarMessageLinkClicked(sender, e);
            if (informationBarControl.Tag != null)
            {
                var brokenRule = informationBarControl.Tag as BrokenRule;
                if (brokenRule != null)
                {
                    if (brokenRule.Property == "IsActive")
                    {
                        DataSource.IsActive = true;
                        EnableFormByActiveState(true);
                    }

                    if (brokenRule.Property == "RealTimeEventsEnabled")
                    {
                        DataSource.RealTimeEventsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each check below is independent, so one property change can trigger several of them. A
        /// null ChangedPropertyName skips them all, but the add button's enabled state is still
        /// recomputed at the end of every call.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangedPropertyName != null)
            {
                if (e.ChangedPropertyName.Equals(AgentGroup.Properties.IsActive.Name))
                {
                    EnableFormByActiveState(DataSource.IsActive);
                }

                // Name compared case-insensitively through ToUpper. This case only fires for
                // voice-enabled groups under a SIPCC license when the two numbers differ.
                if (e.ChangedPropertyName.ToUpper() == AgentGroup.Properties.Reporting.Name.ToUpper() &&
                    DataSource.Reporting != DataSource.Dialable && DataSource.IsEnabledForVoice &&
                    App.LicenseInfo.IsLicensedForSIPCC)
                {
                    // Tklp #35394 When user changes the Reporting number, the Dialable also gets changed to same value
                    // but only 1st time. This is bug in Sync because every time user changes Reporting, 
                    // to me it looks like, Sync is changing the Dialable too to same value.

                    // Following line is ok because user should not be able to modify Reporting and Dial numbers
                    // for SIPCC groups independently anyway. 
                    DataSource.Dialable = DataSource.Reporting;
                }

                // Uses the same 3300 test as LoadState, so the tab and label follow every
                // media-server change.
                if (e.ChangedPropertyName.Equals(AgentGroup.Properties.MediaServerRefId.Name))
                {
                    var matchingMS = DataSource.GetMediaServerLookupValue();
                    Toggle3300Options(matchingMS != null && matchingMS.MediaServerType == NodeTypes.Elderix3300Old || matchingMS != null && matchingMS.MediaServerType == NodeTypes.Elderix3300New);
                }

                // Members is matched by its property name. Non-members is matched against an
                // upper-cased literal, so any casing of that name rebinds.
                if (e.ChangedPropertyName.Equals(AgentGroup.Properties.Members.Name) || e.ChangedPropertyName.ToUpper().Equals("NONMEMBERS"))
                {
                    Rebind();
                }

                // When Reporting or the media server changes, FirstOrDefault finds the lookup
                // entry whose ID equals MediaServerRefId. That entry, or null if none matches, is
                // passed to IsElderix.
                if (e.ChangedPropertyName == AgentGroup.Properties.Reporting.Name ||
                    e.ChangedPropertyName == AgentGroup.Properties.MediaServerRefId.Name)
                {
                    // Only elderix supports the dialable feature
                    if (!MediaSyncUtil.IsElderix(LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(aItem =>
                        aItem.ID.Equals(DataSource.MediaServerRefId))))
                    {
                        DataSource.Dialable = DataSource.Reporting;
                    }
                }
            }
            // Runs on every change so the add button always reflects CanAddMembers.
            listEmployeeMembers.GroupingFilteredList.EnableAddButton = CanAddMembers();
        }

        /// <summary>
        /// Delegates all after-save handling to the base page helper.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            DataPageBaseAppAfterSave(sender, e);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Members can be added only when the group has a media server ID, and a lone Guid.Empty
        /// does not count. Traced: none gives false, {Empty} gives false, {A} gives true, and
        /// {Empty, A} gives true because the count is not 1.
        /// </summary>
        bool CanAddMembers()
        {
            if (DataSource.MediaServerIds().Count == 1)
            {
                if (DataSource.MediaServerIds().Any(ms => ms.Equals(Guid.Empty)))
                    return false;
            }
            return DataSource.MediaServerIds().Count > 0;
        }

        /// <summary>
        /// Name and Reporting are read-only, filterable and sortable. Skill and presence columns
        /// are editable, unsortable and start visible per the group's flags. DisplayColumns then
        /// reapplies the saved layout and the flags, and auto-sizing is turned off afterwards.
        /// </summary>
        private void InitializeMemberColumns()
        {
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, "Name", Resources.Name, true, null, true, true, true);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, "Reporting", Resources.ReportingNumber, true, null, true, true, true);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, SkillLevelColumnName, Resources.SkillLevel, false, null, false, DataSource.GroupUsesSkills, false);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, VoicePresenceColumnName, Resources.VoicePresence, false,
                null, false, DataSource.IsEnabledForVoice, false);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, ChatPresenceColumnName, Resources.ChatPresence, false, null,
                false, DataSource.IsEnabledForChat, false);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, EmailPresenceColumnName, Resources.EmailPresence, false, null,
                false, DataSource.IsEnabledForEmail, false);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, SMSPresenceColumnName, Resources.SMSPresence, false, null,
                false, DataSource.IsEnabledForSMS, false);
            this.AddColumn(listEmployeeMembers.GroupingFilteredList, FaxPresenceColumnName, Resources.FaxPresence, false, null,
                false, DataSource.IsEnabledForOpenMedia, false);
            DisplayColumns();

            listEmployeeMembers.GroupingFilteredList.ColumnAutoSize = false;
        }

        /// <summary>
        /// Configures the membership list. Read-only mode hides editing features. The group
        /// configuration button is shown but disabled until the selection handler enables it. The
        /// list's data source is the set of employees that own current members.
        /// </summary>
        protected void InitializeEmployeeGrid()
        {
            InitializeMemberColumns();
            listEmployeeMembers.AllowMultiSelect = true;
            listEmployeeMembers.HeaderText = Resources.SelectedMembers;
            listEmployeeMembers.PageSize = App.Options.PageSize;
            listEmployeeMembers.AutoSize = true;
            listEmployeeMembers.ShowCheckBoxes = false;
            listEmployeeMembers.SortByColumnName = AgentGroupMember.Properties.Name.Name;
            listEmployeeMembers.SynchronizeSelectedAndCheckedRecords = false;
            listEmployeeMembers.GroupingFilteredList.Dock = DockStyle.Fill;
            listEmployeeMembers.GroupingFilteredList.Grid.TableDescriptor.AllowEdit = true;
            listEmployeeMembers.GroupingFilteredList.AllowDragAndDropFromAnyCell = false;
            listEmployeeMembers.GroupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            if (!App.SaveButtonEnabled) // in read only mode
            {
                listEmployeeMembers.GroupingFilteredList.executeReadOnlyHiding();
            }
            listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton = true;
            listEmployeeMembers.GroupingFilteredList.EnableGroupConfigurationButton = false;

            // A copied group keeps the members it already holds instead of loading them again.
            if (!this.DataSource.IsCopy)
            {
                this.DataSource.LoadMembers();
                this.DataSource.LoadNonMembers();
            }

            listEmployeeMembers.DataSource = GetCurrentEmployees(true);
        }

        /// <summary>
        /// The voice agent options button is enabled only when exactly one row is selected, the
        /// button is shown, and that employee has a voice license. An empty or multiple selection
        /// leaves it disabled.
        /// </summary>
        private void GroupingFilteredList_SelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            var enabled = false;
            if (e.SelectedRecord != null &&
                listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton &&
                listEmployeeMembers.SelectedItems.Count == 1)
            {
                var recordData = (Employee)e.SelectedRecord.Record.GetData();
                if (recordData != null)
                {
                    enabled = recordData.HasLicenseForVoice;
                }
            }
            listEmployeeMembers.GroupingFilteredList.EnableGroupConfigurationButton = enabled;
        }

        /// <summary>
        /// Voice agent options for one employee. The dialog lists that employee's agents on the
        /// group's media server with voice node types and pre-checks those already in the group. On
        /// OK, every member belonging to the pre-checked agents is removed and one member per
        /// checked agent is added, carrying the employee's current voice presence.
        /// </summary>
        private void GroupingFilteredList_GroupConfiguration(object sender, GroupConfigurationEventArgs e)
        {
            var emp = e.SelectedRecord.GetData() as Employee;
            if (emp != null)
            {
                var currentEmpID = emp.ID;
                using (var dialog = new PagedEntityDialog(Resources.SelectVoiceAgentDialogTitle))
                {
                    var pagedList = dialog.PagedList;
                    try
                    {
                        pagedList.GroupingFilteredList.Grid.TableDescriptor.AllowEdit = true;
                        pagedList.GroupingFilteredList.AllowDragAndDropFromAnyCell = false;
                        pagedList.GroupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
                        // The skill column added below is unbound, so these handlers supply and
                        // store its values through mAgentSkillLevels.
                        pagedList.GroupingFilteredList.Grid.QueryValue += Grid_QueryValue;
       
                        pagedList.GroupingFilteredList.Grid.SaveValue += Grid_SaveValue;
                        pagedList.CheckedEntitiesChanged += PagedList_CheckedEntitiesChanged;
                        pagedList.PageSize = App.Options.PageSize;
                        // Candidates are agents of this employee on the group's media server whose
                        // media server type is a voice node type.
                        var nonmembers = new AgentCollection()
                            .Where(Agent.Properties.EmployeeRefId, currentEmpID)
                            .Where(Agent.Properties.MediaServerRefId, DataSource.MediaServerRefId)
                            .WhereIn(Agent.Properties.MediaServerType, MediaServerCollection.VoiceNodeTypes)   
                            .Load();
                        var nonMemberCount = nonmembers.Count();
                        pagedList.DataSource = nonmembers;
                        pagedList.SortByColumnName = AgentGroupMember.Properties.Name.Name;
                        AddColumn(pagedList, AgentGroupMember.Properties.Name);
                        AddColumn(pagedList, AgentGroupMember.Properties.Reporting);

                        // The skill column only makes sense when several agents could be chosen
                        // and the group uses skills. The same condition gates skill assignment
                        // after OK.
                        if (nonMemberCount > 1 && DataSource.GroupUsesSkills)
                        {
                            this.AddColumn(pagedList.GroupingFilteredList, SkillLevelColumnName, Resources.SkillLevel, false, null, false, true, false);
                            // Registered as an unbound field so the grid asks QueryValue and
                            // SaveValue for the value instead of reading the record.
                            pagedList.GroupingFilteredList.Grid.TableDescriptor.UnboundFields.Add(SkillLevelColumnName);
                        }

                        var currentAgentGroupsForEmp =  DataSource.Members.Cast<AgentGroupMember>().Where(
                                member => member.EmployeeRefID == currentEmpID && MediaServerCollection.VoiceNodeTypes.Contains(member.NodeType))
                            .Select(agm => agm.AgentRefID).ToList();

                        pagedList.CheckEntities(currentAgentGroupsForEmp);
                        // Presence comes from the employee's current voice member. Unknown means
                        // no such member, and it is replaced by Available.
                        var presence = GetPresense(VoicePresenceColumnName, emp.ID);

                        if(presence == EnumAgentPresence.Unknown)
                        {
                            presence = EnumAgentPresence.Available;
                        }

                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // The removal list is built from the agents checked when the dialog
                            // opened, so the employee's previous voice membership is replaced as a
                            // whole rather than adjusted.
                            var membersToRemove = new List<AgentGroupMember>();
                            var newMembers = new List<AgentGroupMember>();
                            foreach (var id in currentAgentGroupsForEmp)
                            {
                                var memToRemove = DataSource.Members.Cast <AgentGroupMember>().Where(
                                    agm => agm.AgentRefID == id).ToArray();
                                membersToRemove.AddRange(memToRemove);
                            }

                            var newAgentAgentIDs = pagedList.CheckedEntities;

                            foreach (var id in newAgentAgentIDs)
                            {
                                var newMember = AgentGroupMember.GetByID(id);
                                newMember.AgentGroupRefID = DataSource.ID;
                                newMember.Presence = presence;
                                if (nonMemberCount > 1 && DataSource.GroupUsesSkills)
                                {
                                    // Several checked agents take the level shown or typed in the
                                    // dialog. For example, two checked agents with levels 10 and
                                    // 20 get 10 and 20. An agent whose row never queried or saved
                                    // a value keeps the level loaded by GetByID.
                                    if(newAgentAgentIDs.Count > 1)
                                    {
                                        var keyValue = mAgentSkillLevels.FirstOrDefault(kv => kv.Key.ID == id);
                                        if (keyValue.Key != null)
                                        {
                                            newMember.SkillLevel = keyValue.Value;
                                        }
                                    }
                                    else
                                    {
                                        // With a single checked agent, the level is copied from
                                        // the employee's first non-voice member, if one exists.
                                        var sg = DataSource.Members.Cast<AgentGroupMember>().FirstOrDefault(
                                            member => member.EmployeeRefID == currentEmpID && !MediaServerCollection.VoiceNodeTypes.Contains(member.NodeType));
                                        if (sg != null)
                                        {
                                            newMember.SkillLevel = sg.SkillLevel;
                                        }                                        
                                    }
                                }
                                newMembers.Add(newMember);
                            }

                            // The group is changed only after every new member has been loaded.
                            DataSource.RemoveFromGroup(membersToRemove.ToArray());
                            foreach (var member in newMembers)
                            {
                                DataSource.AddToGroup(member);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any exception is logged and its message shown. Steps already run before
                        // the failure are not undone.
                        Logger.Log(Level.Error, "Exception occured in the Voice agent options dialog window: {0}", exc);
                        MessageBox.Show(exc.Message);
                    }
                    finally
                    {
                        // Runs after OK, Cancel or an error, so cached skill levels and grid value
                        // handlers never outlive this dialog.
                        mAgentSkillLevels.Clear();
                        pagedList.GroupingFilteredList.Grid.QueryValue -= Grid_QueryValue;
                        pagedList.GroupingFilteredList.Grid.SaveValue -= Grid_SaveValue;
                    }
                }
                // Rebinds even after Cancel, so the grid always matches DataSource.Members.
                Rebind();
            }
        }

        /// <summary>
        /// Shows the dialog's skill column only while more than one agent is checked. This matches
        /// the OK path, where a single checked agent copies its level from a non-voice member.
        /// </summary>
        private void PagedList_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            var pagedList = aSender as GroupingFilteredPagedList;
            if (pagedList != null)
            {
                var column = FindByMappingName(pagedList.GroupingFilteredList, SkillLevelColumnName);
                if (column != null)
                {
                    SetColumnVisibilityTo(pagedList.CheckedEntities.Count > 1, column, pagedList.GroupingFilteredList);
                }
            }
        }

        /// <summary>
        /// Stores the level typed for the row's agent. e.Value is cast to string, and text that
        /// does not parse stores 0.
        /// </summary>
        private void Grid_SaveValue(object sender, FieldValueEventArgs e)
        {
            if (e.Field.MappingName == SkillLevelColumnName)
            {
                var record = e.Record;
                var currentAgent = (Agent)record.GetData();
                if (currentAgent != null)
                {
                    var value = 0;
                    int.TryParse((string)e.Value, out value);
                    mAgentSkillLevels[currentAgent] = value;
                }
            }
        }

        /// <summary>
        /// Supplies the skill value for a dialog row. A cached value wins. Otherwise the agent's
        /// existing member supplies the level, which is then cached. An agent with no member gets
        /// no value and nothing is cached.
        /// </summary>
        private void Grid_QueryValue(object sender, FieldValueEventArgs e)
        {
            if (e.Field.MappingName == SkillLevelColumnName)
            {
                var record = e.Record;
                var currentAgent = (Agent)record.GetData();
                if (currentAgent != null)
                {
                    var value = 0;
                    if (mAgentSkillLevels.TryGetValue(currentAgent, out value))
                    {
                        e.Value = value;
                        return;
                    }
                    var agtGroup = DataSource.Members.Cast<AgentGroupMember>().FirstOrDefault(member => member.AgentRefID == currentAgent.ID);
                    if (agtGroup != null)
                    {
                        e.Value = agtGroup.SkillLevel;
                        mAgentSkillLevels.Add(currentAgent, agtGroup.SkillLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the grid's data with the current member employees and reapplies the category
        /// layout between BeginEdit and EndEdit, so the grid updates once.
        /// </summary>
        void Rebind()
        {
            listEmployeeMembers.GroupingFilteredList.BeginEdit();
            listEmployeeMembers.DataSource = GetCurrentEmployees(true);

            this.DisplayColumns(App.GetCategoryForContainer(DataSourceContainer).ID);

            listEmployeeMembers.GroupingFilteredList.EndEdit(true);

            listEmployeeMembers.GroupingFilteredList.Refresh();
        }

        /// <summary>
        /// Delete handler. If the selection size equals the page size, the user is asked whether to
        /// remove everyone. Yes calls RemoveAllFromGroup. No, or a smaller selection, removes only
        /// the members whose agents belong to the selected employees. Example: with page size 50,
        /// 50 rows selected and No, only those 50 employees' members go.
        /// </summary>
        private void GroupingFilteredList_BeforeDelete(object sender, BeforeDeleteEventArgs e)
        {
            DialogResult result = DialogResult.None;
            var empcheckedlist = listEmployeeMembers.GroupingFilteredList.GetAllSelectedItems();

            if (empcheckedlist.Count == App.Options.PageSize)
                result = MessageBox.Show(Resources.QuestionRemoveAllFromGroup, Resources.QuestionRemoveAllFromGroupHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            var empIds = empcheckedlist.Cast<Employee>().Select(emp => emp.ID).ToList();
            // Maps the selected employees to all their agents, then to the group members for those
            // agents, regardless of media type.
            var agtIds = new AgentCollection()
                .WhereIn(Agent.Properties.EmployeeRefId, empIds).Load().Select(agent => agent.ID);
            var agentSGMembers = DataSource.Members.Cast<AgentGroupMember>().Where(agtGroupMember => agtIds.Contains(agtGroupMember.AgentRefID)).ToArray();

            listEmployeeMembers.GroupingFilteredList.BeginEdit();
            if (result == DialogResult.Yes)
                DataSource.RemoveAllFromGroup();
            else
                DataSource.RemoveFromGroup(agentSGMembers);

            listEmployeeMembers.GroupingFilteredList.EndEdit(true);
            listEmployeeMembers.GroupingFilteredList.Refresh();
        }

        /// <summary>
        /// Adds a read-only, filterable column whose header is the resource string named after the
        /// property. Only the employee picker in GroupingFilteredList_AddRow uses it.
        /// </summary>
        private static void AddColumn2(GroupingFilteredPagedList pagedList, IPropertyInfo property)
        {
            string propName = property.Name;
            GridColumnDescriptor column = new GridColumnDescriptor(propName, propName, Resources.ResourceManager.GetString(propName), true);
            pagedList.TableDescriptor.Columns.Add(column);
            pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(column);
        }

        /// <summary>
        /// Add handler. The picker lists non-member employees: those owning real-time agents on the
        /// group's servers that are not yet members. Checked IDs are reloaded as employees and
        /// handed to AddMembers. Cancel changes nothing.
        /// </summary>
        private void GroupingFilteredList_AddRow(object sender, AddRowEventArgs e)
        {
            EmployeeCollection nonmembers = GetCurrentEmployees(false);

            using (var dialog = new PagedEntityDialog(Resources.Employee))
            {
                var pagedList = dialog.PagedList;

                pagedList.PageSize = App.Options.PageSize;
                pagedList.DataSource = nonmembers;
                pagedList.SortByColumnName = Employee.Properties.Name.Name;
                AddColumn2(pagedList, Employee.Properties.Name);
                AddColumn2(pagedList, Employee.Properties.Reporting);

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var selectedList = pagedList.CheckedEntities;

                    var selected = new EmployeeCollection()
                        .WhereIn(Employee.Properties.ID, selectedList)
                        .Load() ;

                    AddMembers(selected);
                }
            }
        }

        /// <summary>
        /// Runs AddMember_Employee on a BackgroundWorker while binding is suspended. Any worker
        /// error is shown after the progress form closes. Finally a synthetic Members change is
        /// raised, so OnDataSourceChanged rebinds the grid and recomputes the add button.
        /// </summary>
        private void AddMembers(EmployeeCollection adding)
        {
            var worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += AddMember_Employee;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;

            mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, true, true)
            {
                LoadingStatusMessage = Resources.ApplyingChanges
            };

            using (mLoadingProgressForm)
            {
                OperateUnderSuspendedBinding(delegate
                {
                    object obj = adding;
                    // The collection is wrapped in a one-element object array, and the worker
                    // unwraps index 0.
                    worker.RunWorkerAsync(new [] {obj});

                    // ShowDialog blocks until worker_RunWorkerCompleted hides the form. When the
                    // container holds no items the form is not shown, so execution continues
                    // without waiting here.
                    if (DataSourceContainer.DataSource.Count > 0)
                        mLoadingProgressForm.ShowDialog(App.ApplicationContext.MainForm);
                    if (mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs != null && mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error != null)
                        MessageBox.Show(mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error.Message);
                });
            }

            // A synthetic change with a null sender and the Members property name drives the same
            // rebind path as a real member change.
            var args = new ContainerDataSourceChangedEventArgs(new object(), ItemChangeType.Unknown) { ChangedPropertyName = "Members"};
            OnDataSourceChanged(null, args);
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the thread that started it, so the progress
        /// bar can be updated directly here.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            mLoadingProgressForm.ProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Hiding the form lets ShowDialog in AddMembers return. The completion args are stored so
        /// AddMembers can check them for an error, and the columns are refreshed for the new
        /// members.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mLoadingProgressForm != null)
            {
                mLoadingProgressForm.Hide();
                mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = e;
            }
            DisplayColumns();
        }

        /// <summary>
        /// Worker body. For each employee it loads the assigned agents, reloads only the real-time
        /// ones, and adds a member for each agent whose media server is one of the group's.
        /// OnDataSourceChanged is detached during the loop so AddToGroup calls do not trigger it,
        /// and the finally block reattaches it even after a cancel.
        /// </summary>
        private void AddMember_Employee(object sender, DoWorkEventArgs e)
        {
            var _backgroundWorker = sender as BackgroundWorker;
            var work = ((e.Argument as object[]))[0];

            var adding = (EmployeeCollection)work;

            using (var dsw = new DebugStopWatch(string.Format("YSE: Agent Group: {0} New members added", adding.Count)))
            {
                // An empty collection adds nothing and never detaches the handler.
                if (adding != null && adding.Count > 0)
                {
                    var totalCount = adding.Count;
                    var currentCount = 1;

                    try
                    {
                        DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;

                        foreach (var employee in adding)
                        {
                            employee.LoadAssignedAgents();

                            var agents = new AgentCollection()
                                .WhereIn(Agent.Properties.ID, employee.AssignedAgents.Select(agent => agent.ID).ToList())
                                .Where(Agent.Properties.IsRealTime, true)
                                .Load();
                            foreach (var agent in agents)
                            {
                                if (DataSource.MediaServerIds().Contains(agent.MediaServerRefId))
                                {
                                    var newMember = AgentGroupMember.New(agent.ID);

                                    newMember.AgentGroupRefID = DataSource.ID;
                                    newMember.AgentRefID = agent.ID;
                                    newMember.EmployeeRefID = employee.ID;
                                    newMember.MediaServerRefId = agent.MediaServerRefId;
                                    newMember.Presence = EnumAgentPresence.Available;
                                    newMember.Reporting = agent.Reporting;

                                    DataSource.AddToGroup(newMember);
                                }
                            }

                            // Integer progress after each employee. Four employees report 25, 50,
                            // 75 and 100. Three report 33, 66 and 100.
                            var percentComplete = (currentCount++) * 100 / totalCount;
                            _backgroundWorker.ReportProgress(percentComplete);

                            // Cancel is checked only after an employee is finished, so members
                            // already added stay in the group.
                            if (mLoadingProgressForm.Cancel)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    finally
                    {
                        DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Returns employees for the grid. With members set, they are the employees referenced by
        /// current members. Otherwise they own real-time agents on the group's servers that are not
        /// members yet. Both paths first collect agent IDs, then the agents' employee IDs, then
        /// load the employees. A null DataSource returns null.
        /// </summary>
        private EmployeeCollection GetCurrentEmployees(bool members)
        {
            EmployeeCollection emps = null;

            if (DataSource != null)
            {
                List<Guid> agentIDs;
                if (members)
                {
                    agentIDs = DataSource.Members.Cast<AgentGroupMember>().Where(member=>member.EmployeeRefID != Guid.Empty).Select(agent => agent.ID).Distinct().ToList();
                }
                else
                {
                    // get the nonmembers
                    // get an agentrefid list of the service group
                    var agentGuidList = DataSource.Members.Select(agm => ((AgentGroupMember)agm).AgentRefID).ToList();
                    // With no members there is nothing to exclude, so the WhereNotIn clause is
                    // left out. The other branch runs the same query with that exclusion added.
                    if (agentGuidList.Count <= 0)
                    {
                        agentIDs = new AgentCollection()
                            .WhereIn(
                                Agent.Properties.MediaServerRefId,
                                DataSource.MediaServerIds())
                            .Where(Agent.Properties.IsRealTime, true)
                            .WhereIsNotNull(Agent.Properties.EmployeeRefId)
                            .Load()
                            .Select(nonMember => nonMember.ID).ToList();    
                    }
                    else
                    {
                        agentIDs = new AgentCollection()
                            .WhereNotIn(Agent.Properties.ID, agentGuidList)
                            .WhereIn(
                                Agent.Properties.MediaServerRefId,
                                DataSource.MediaServerIds())
                           .Where(Agent.Properties.IsRealTime, true)
                           .WhereIsNotNull(Agent.Properties.EmployeeRefId)
                           .Load()
                            .Select(nonMember => nonMember.ID).ToList();
                    }
                }

                // Agents without an employee were filtered out earlier, so each ID here comes from
                // a real-time agent with an employee.
                var empids = new AgentCollection().WhereIn(Agent.Properties.ID, agentIDs).Load().Select(agent => agent.EmployeeRefId).ToList();

                emps = new EmployeeCollection().WhereIn(Employee.Properties.ID, empids).Load();
            }
            return emps;
        }

        /// <summary>
        /// This page shows membership in listEmployeeMembers, so both base dual grids are emptied
        /// and hidden and the right one is collapsed.
        /// </summary>
        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();
            InitializeGrid(dualGridMembershipControl.GridMembers);
            dualGridMembershipControl.CollapseRightMembersGrid(true);
            InitializeGrid(dualGridMembershipControl.GridNonMembers);
        }

        private static void InitializeGrid(GroupingFilteredList groupingFilteredList)
        {
            groupingFilteredList.Grid.DataSource = null;
            groupingFilteredList.Visible = false;
        }
        
        /// <summary>
        /// Shows or hides the 3300 tab and switches the ID label between the skill group and agent
        /// group wording.
        /// </summary>
        void Toggle3300Options(bool show3300Options)
        {
            m3300OptionsTab.TabVisible = show3300Options;
            mAgentGroupLabel.Text = show3300Options ? Resources.SkillGroupID : Resources.AgentGroupID;
        }

        /// <summary>
        /// The active flag governs the general box, the media filter buttons, the 3300 tab, and
        /// whether add and delete are shown.
        /// </summary>
        void EnableFormByActiveState(bool isActive)
        {
            mgroupBoxGeneral.Enabled = isActive;
            groupBoxMediaServerFilters.Enabled = isActive;
            m3300OptionsTab.Enabled = isActive;
            listEmployeeMembers.GroupingFilteredList.ShowAddButton = isActive;
            listEmployeeMembers.GroupingFilteredList.ShowDeleteButton = isActive;
        }

        /// <summary>
        /// Applies a new skill level to the employee's members. If more than one of them sits on
        /// voice-only servers, every voice-only member is left out. Example: members on voice A,
        /// voice B and chat C update only C, while voice A and chat C both update. Text that does
        /// not parse sets 0. Changed members are added once to MembersDirtied.
        /// </summary>
        void SkillLevelChanged(Guid empId, string newValue)
        {
            var members = DataSource.Members.Cast<AgentGroupMember>().Where(member => member.EmployeeRefID == empId).ToList();
            if (members.Count(member => LookUpManager.MediaServerVoiceOnly.Contains(member.MediaServerRefId)) > 1)
            {
                members.RemoveAll(member => LookUpManager.MediaServerVoiceOnly.Contains(member.MediaServerRefId));
            }
            var value = 0;
            int.TryParse(newValue, out value);
            foreach (var member in members)
            {
                if (member.SkillLevel != value && DataSource != null)
                {
                    member.SkillLevel = value;
                    DataSource.PagingStateHelper.MembersDirtied.AddUnique(member);
        }
            }
        }

        /// <summary>
        /// Applies a presence picked in the grid to the employee's members of the column's media
        /// type. An unknown column returns early. Each changed member is recorded once as dirty,
        /// and "MEMBERS" is added to ChangedProperties only if absent. The new value is the enum
        /// member whose ToString equals the cell text.
        /// </summary>
        void PresenceChanged(string columnName, string newValue, Guid empId)
        {
            IEnumerable<NodeTypes> matchingMS = null;
            switch (columnName)
            {
                case VoicePresenceColumnName:
                    matchingMS = MediaServerCollection.VoiceNodeTypes;
                    break;
                case ChatPresenceColumnName:
                    matchingMS = MediaServerCollection.ChatNodeTypes;
                    break;
                case EmailPresenceColumnName:
                    matchingMS = MediaServerCollection.EmailNodeTypes;
                    break;
                case SMSPresenceColumnName:
                    matchingMS = MediaServerCollection.SMSNodeTypes;
                    break;
                case FaxPresenceColumnName:
                    matchingMS = MediaServerCollection.OpenMediaNodeTypes;
                    break;
            }

            if(matchingMS == null)
            {
                return;
            }

            var members =
                DataSource.Members.Cast<AgentGroupMember>().Where(
                    member => member.EmployeeRefID == empId && matchingMS.Contains(member.NodeType)).ToList();
           
            var newValueEnum = EnumUtil.GetEnumValueFor<EnumAgentPresence>(index => index.ToString() == newValue);

            foreach (var member in members)
            {
                if (member.Presence != newValueEnum && DataSource != null)
                {
                    member.Presence = newValueEnum;
                    DataSource.PagingStateHelper.MembersDirtied.AddUnique(member);
                    if (!DataSource.ChangedProperties.Contains("MEMBERS"))
                    {
                        DataSource.ChangedProperties.Add("MEMBERS");
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a grid drop-down closes with Done; other close types are ignored. It finds the
        /// row's employee and sends the renderer's text to PresenceChanged for any column whose
        /// name contains "Presence", or to SkillLevelChanged for the skill column. It then ends the
        /// cell and table edits.
        /// </summary>
        private void TableControl_CurrentCellCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            if (e.PopupCloseType == PopupCloseType.Done)
            {
                var curcell = listEmployeeMembers.GroupingFilteredList.Grid.TableControl.CurrentCell;
                var currentTable = listEmployeeMembers.GroupingFilteredList.Grid.TableControl.Table;
                var renderer = curcell.Renderer as GridComboBoxCellRenderer;
                var currentStyle = curcell.Renderer.CurrentStyle as GridTableCellStyleInfo;
                var currentRecord = currentStyle.TableCellIdentity.DisplayElement.GetRecord();
                var emp = (Employee)currentRecord.GetData();

                if (currentStyle.TableCellIdentity.Column.Name.Contains("Presence"))
                {
                    PresenceChanged(currentStyle.TableCellIdentity.Column.Name, renderer.ControlText, emp.ID);
                }
                else if (currentStyle.TableCellIdentity.Column.Name == SkillLevelColumnName)
                {
                    SkillLevelChanged(emp.ID, renderer.ControlText);
                }

                curcell.EndEdit();
                currentTable.EndEdit();
            }
        }

        /// <summary>
        /// The Voice button needs a non-historical server with a voice node type, exactly one item
        /// in the container, and saving enabled. The other buttons need a server of their own type
        /// and saving enabled. Pressed states mirror the group's media flags.
        /// </summary>
        private void EnableMediaServerPushButtons()
        {
            var elderix = LookUpManager.MediaServerNonHistoricalOnly.ToArray();
            buttonAdvVoice.Enabled = 
                elderix.Any(nt => MediaServerCollection.VoiceNodeTypes.Contains(nt.MediaServerType))
                && DataSourceContainer != null
                && DataSourceContainer.DataSource != null
                && DataSourceContainer.DataSource.Count == 1
                && App.SaveButtonEnabled;
            buttonAdvSMS.Enabled = elderix.Any(nt => nt.MediaServerType == NodeTypes.T128sms) && App.SaveButtonEnabled;
            buttonAdvEmail.Enabled = elderix.Any(nt => nt.MediaServerType == NodeTypes.Email) && App.SaveButtonEnabled;
            buttonAdvChat.Enabled = elderix.Any(nt => nt.MediaServerType == NodeTypes.Chat) && App.SaveButtonEnabled;
            buttonAdvOpenMedia.Enabled = elderix.Any(nt => nt.MediaServerType == NodeTypes.OpenMedia) && App.SaveButtonEnabled;
            
            if (DataSource != null)
            {
                buttonAdvVoice.State = DataSource.IsEnabledForVoice ? ButtonAdvState.Pressed : ButtonAdvState.Default;
                buttonAdvChat.State = DataSource.IsEnabledForChat ? ButtonAdvState.Pressed : ButtonAdvState.Default;
                buttonAdvEmail.State = DataSource.IsEnabledForEmail ? ButtonAdvState.Pressed : ButtonAdvState.Default;
                buttonAdvSMS.State = DataSource.IsEnabledForSMS ? ButtonAdvState.Pressed : ButtonAdvState.Default;
                buttonAdvOpenMedia.State = DataSource.IsEnabledForOpenMedia ? ButtonAdvState.Pressed : ButtonAdvState.Default;
                // Set from the voice flag here and then overwritten on the next line by
                // AlignMediaServerAndVoiceAgentOptionsVisibility, which also requires the license
                // and a pressed Voice button.
                listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton = DataSource.IsEnabledForVoice;
                mMediaServerLabel.Visible = AlignMediaServerAndVoiceAgentOptionsVisibility();
            }
        }

        private bool AlignMediaServerAndVoiceAgentOptionsVisibility()
        {
            // This is a chained assignment. The media server selector's visibility and the group
            // configuration button are both set to the same value, which is true only with a
            // ElderixCC license and the Voice button pressed.
            var result = (ucMediaServer.Visible = listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton = App.LicenseInfo.IsLicensedForElderixCC && buttonAdvVoice.State == ButtonAdvState.Pressed);
            // EnableMediaServerPushButtons uses the returned value for the label. The Voice click
            // handler ignores it, since the VisibleChanged handler already moves the label with
            // the selector.
            return result;
        }

        /// <summary>
        /// Builds a grid column. Cell-type rules run in order, and later ones override earlier
        /// ones: numeric up-down for int or TimeSpan values, then an explicit viewer, then a blank
        /// type for read-only columns in an editable table, then a combo for skill level, then a
        /// custom enum cell for presence columns. Example: a read-only Name column in an editable
        /// table ends with a blank cell type.
        /// </summary>
        private void AddColumn(GroupingFilteredList aGroupingList, string aColumnName, string aColumnHeader, bool aIsReadonly, string aCellViewer, bool aAllowFilteringOn, bool aIsVisible, bool allowSorting)
        {
            GridColumnDescriptor column = new GridColumnDescriptor(aColumnName, aColumnName, aColumnHeader, aIsReadonly);
            column.AllowSort = allowSorting;
            
            aGroupingList.Grid.TableDescriptor.Columns.Add(column);

            if (aAllowFilteringOn)
            {
                aGroupingList.GridColumnDescriptorsToFilterOn.Add(column);
            }
            if (column.Appearance.AnyRecordFieldCell.CellValueType == typeof (int) ||
                column.Appearance.AnyRecordFieldCell.CellValueType == typeof (TimeSpan))
            {
                column.Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
            }
            if (!string.IsNullOrEmpty(aCellViewer))
            {
                column.Appearance.AnyRecordFieldCell.CellType = aCellViewer;
            }
            if (aIsReadonly && aGroupingList.Grid.TableDescriptor.AllowEdit)
            {
                column.Appearance.AnyRecordFieldCell.CellType = "";
            }
            if (aColumnName == AgentGroupMember.Properties.SkillLevel.FieldName)
            {
                column.Appearance.AnyRecordFieldCell.CellType = "ComboBox";
                column.Appearance.AnyRecordFieldCell.DataSource = mSkillLevelItems;
                column.Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;
            }
            if (aColumnName == VoicePresenceColumnName || aColumnName == ChatPresenceColumnName ||
                aColumnName == EmailPresenceColumnName || aColumnName == SMSPresenceColumnName ||
                aColumnName == FaxPresenceColumnName)
            {
                // One enum cell model per column name is registered in each grid's table model and
                // reused by later calls.
                string cellName = "CustomCell" + aColumnName;
                if (!aGroupingList.Grid.TableModel.CellModels.ContainsKey(cellName))
                {
                    // The Voice column without a SIPCC license also offers DND. Every other case
                    // offers only Absent and Available.
                    var enumList =  (App.LicenseInfo.IsLicensedForSIPCC || aColumnName != VoicePresenceColumnName) ? new List<Enum>
                    {
                        EnumAgentPresence.Absent,
                        EnumAgentPresence.Available
                    } : new List<Enum>
                    {
                        EnumAgentPresence.Absent,
                        EnumAgentPresence.Available,
                        EnumAgentPresence.DND
                    }; ;
                    var cellModel = new EnumDropDownCellModel(aGroupingList.Grid.TableModel, 5, enumList, cellName, typeof(AgentGroupMember), EnumAgentPresence.Available);
                    aGroupingList.Grid.TableModel.CellModels.Add(cellName, cellModel);
                }
                column.Appearance.AnyRecordFieldCell.CellType = cellName;
            }
            SetColumnVisibilityTo(aIsVisible, column, aGroupingList);
        }

        /// <summary>
        /// Presence for the employee's member of the given media type. It is Unknown when no member
        /// exists, Absent when the agent is not real-time, and otherwise the member's stored
        /// presence. A cache miss loads the agent and inserts it at the front of the cache. A
        /// failed load is logged and leaves Unknown.
        /// </summary>
        private EnumAgentPresence GetPresense(string columnName, Guid empID)
        {
            var agtGroupMem = GetCurrentAgentGroupMemberByMediaType(columnName, empID);
            var presence = EnumAgentPresence.Unknown;
            if (agtGroupMem != null)
            {
                var agt = LookUpManager.AgentsAll[agtGroupMem.AgentRefID];
                if (agt == null)
                {
                    agt = Agent.GetByID(agtGroupMem.AgentRefID);
                    if (agt != null)
                    {
                        LookUpManager.AgentsAll.Insert(0, agt);
                    }
                }
                if (agt != null)
                {
                    presence = agt.IsRealTime ? agtGroupMem.Presence : EnumAgentPresence.Absent;
                }
                else
                {
                    Logger.Log(Level.Error, "Tried to load agent with agent id {0} but it failed to find an agent!", agtGroupMem.AgentRefID);
                }

            }
            return presence;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Writes the flag straight to the group, then shows or hides the skill column. Refresh
        /// only happens when that column exists.
        /// </summary>
        private void checkBoxGroupUsesSkill_CheckedChanged(object sender, EventArgs e)
        {
            DataSource.GroupUsesSkills = checkBoxGroupUsesSkill.Checked;
            var column = FindByMappingName(listEmployeeMembers.GroupingFilteredList, AgentGroupMember.Properties.SkillLevel.FieldName);
            if (column != null)
            {
                SetColumnVisibilityTo(DataSource.GroupUsesSkills, column, listEmployeeMembers.GroupingFilteredList);
                listEmployeeMembers.Refresh();
            }
        }

        /// <summary>
        /// The browse dialog is limited to on-board voice-only servers. A choice sets the server
        /// and shows the group configuration button. A null result, such as cancelling, leaves
        /// everything unchanged.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            MediaServerBase elderix = BrowseEntityUtil.ShowBrowseDialogFor(this.DataSource.GetMediaServerLookupValue(), BrowseEntityUtil.MediaServerFilterType.OnBoardVoiceOnly);

            if (elderix != null)
            {
                DataSource.SetMediaServer(elderix);
                listEmployeeMembers.GroupingFilteredList.ShowGroupConfigurationButton = true;
            }
        }

        private void ucMediaServer_ClearButtonClicked(object sender, EventArgs e)
        {
            // Clearing the server also turns the voice node types off through ToggleMediaType.
            DataSource.MediaServerRefId = Guid.Empty;
            ToggleMediaType(MediaServerCollection.VoiceNodeTypes, false);
        }

        private void ucFailoverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The chosen failover server is applied to every AgentGroup in the container, not just
            // DataSource. Cancelling leaves all of them unchanged.
            MediaServerBase elderix = BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetFailOverMediaServer(), BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (elderix != null)
            {
                foreach (AgentGroup agentGroup in DataSourceContainer.DataSource.OfType<AgentGroup>())
                {
                    agentGroup.SetFailOverMediaServer(elderix);
                }
            }
        }

        /// <summary>
        /// Toggles voice for the group. Turning it on with no server while exactly one voice-only
        /// server exists selects that server. Turning it off for a saved group either warns and
        /// stops, if the group exists on its media server, or resets Dialable to Reporting and
        /// clears the server before the flag flips.
        /// </summary>
        private void buttonAdvVoice_Click(object sender, EventArgs e)
        {
            if (!DataSource.IsEnabledForVoice)
            {
                if (DataSource.MediaServerRefId.Equals(Guid.Empty) &&
                    LookUpManager.MediaServerVoiceOnly.Count == 1)
                {
                    DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.FirstOrDefault().ID;
                }
            }

            if (!DataSource.IsNew && DataSource.IsEnabledForVoice)
            {
                if (DataSource.ExistsOnMediaServer)
                {
                    var result = MessageBox.Show(
                                                    String.Format(Resources.AgentGroupRemoveVoiceWarningMessage,
                                                                  DataSource.MediaServerName),
                                                    Resources.AgentGroupRemoveVoiceWarningDialogTitle,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                                    MessageBoxDefaultButton.Button1);
                    // Pressed is forced back and the method returns, so the group's voice flag and
                    // server stay as they were.
                    buttonAdvVoice.State = ButtonAdvState.Pressed;
                    return;
                }
                DataSource.Dialable = DataSource.Reporting;
                DataSource.MediaServerRefId = Guid.Empty; // point 26 #Tracker 34854 If you toggle off Voice (all Media Server tabs appear to be toggled off) so might as well set back to Guid.Empty so it doesn't show dev/test data.
            }
            // The flag flips only after the guards above, and ToggleMediaType then receives the
            // new value.
            DataSource.IsEnabledForVoice = !DataSource.IsEnabledForVoice;
            ToggleMediaType(MediaServerCollection.VoiceNodeTypes, DataSource.IsEnabledForVoice);
            
            // Point 26 #Tracker 34854 If you toggle off Voice (all Media Server tabs appear to be toggled off) show gray and allow to change.
            ucMediaServer.Enabled = !DataSource.MediaServerRefId.Equals(Guid.Empty) ? DataSource.ChangedProperties.Contains(AgentGroup.Properties.MediaServerRefId.Name.ToUpper()) : DataSource.IsEnabledForVoice;
            AlignMediaServerAndVoiceAgentOptionsVisibility();
            // Reported as a change of the dialable box so the page picks up the Dialable value set
            // above.
            HandleControlChanged(mDialableTextBox);
        }

        /// <summary>
        /// Chat, Email, SMS and open media toggles have no guards. Each flips its flag and passes
        /// the new value with its node types to ToggleMediaType.
        /// </summary>
        private void buttonAdvChat_Click(object sender, EventArgs e)
        {
            DataSource.IsEnabledForChat = !DataSource.IsEnabledForChat;
            ToggleMediaType(MediaServerCollection.ChatNodeTypes, DataSource.IsEnabledForChat);
        }

        private void buttonAdvEmail_Click(object sender, EventArgs e)
        {
            DataSource.IsEnabledForEmail = !DataSource.IsEnabledForEmail;
            ToggleMediaType(MediaServerCollection.EmailNodeTypes, DataSource.IsEnabledForEmail);
        }

        private void buttonAdvSMS_Click(object sender, EventArgs e)
        {
            DataSource.IsEnabledForSMS = !DataSource.IsEnabledForSMS;
            ToggleMediaType(MediaServerCollection.SMSNodeTypes, DataSource.IsEnabledForSMS);
        }

        private void buttonAdvOpenMedia_Click(object sender, EventArgs e)
        {
            DataSource.IsEnabledForOpenMedia = !DataSource.IsEnabledForOpenMedia;
            ToggleMediaType(MediaServerCollection.OpenMediaNodeTypes, DataSource.IsEnabledForOpenMedia);
        }

        /// <summary>
        /// Column for the voice agent options dialog. It is read-only with a plain cell type and,
        /// unlike AddColumn2, is not added to the filter list.
        /// </summary>
        private static void AddColumn(GroupingFilteredPagedList aPagedList, IPropertyInfo aProperty)
        {
            string propName = aProperty.Name;
            GridColumnDescriptor column = new GridColumnDescriptor(propName, propName, Resources.ResourceManager.GetString(propName), true);
            column.Appearance.AnyRecordFieldCell.CellType = "";
            aPagedList.TableDescriptor.Columns.Add(column);
        }

        /// <summary>
        /// Add and delete are shown only while real-time monitoring is not disabled. The
        /// media-server selector is enabled when no server is set or more than one voice-only
        /// server exists.
        /// </summary>
        private void mDisableRealTimeMonitoringCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            listEmployeeMembers.GroupingFilteredList.ShowAddButton = listEmployeeMembers.GroupingFilteredList.ShowDeleteButton = !mDisableRealTimeMonitoringCheckBox.Checked;
            ucMediaServer.Enabled = DataSource.MediaServerRefId == Guid.Empty || LookUpManager.MediaServerVoiceOnly.Count > 1;
        }

    
        #endregion
		
		#region Component Designer generated code

        /// <summary>
        /// Disposes the components container on explicit disposal before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources, places controls in their table
        /// layouts, and wires the checkbox, media-server selector and media push-button handlers.
        /// The grid and visibility handlers are wired separately in hookEvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentGroupPage));
            this.mgroupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mNameLabel = new System.Windows.Forms.Label();
            this.mReportingTextBox = new System.Windows.Forms.TextBox();
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.checkBoxGroupUsesSkill = new System.Windows.Forms.CheckBox();
            this.mReportingLabel = new System.Windows.Forms.Label();
            this.mDisableRealTimeMonitoringCheckBox = new System.Windows.Forms.CheckBox();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mMediaServerLabel = new System.Windows.Forms.Label();
            this.labelFailOver = new System.Windows.Forms.Label();
            this.mDialableTextBox = new System.Windows.Forms.TextBox();
            this.mAgentGroupLabel = new System.Windows.Forms.Label();
            this.mQueueCallersToGroupNoRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mQueueCallersToGroupYesRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mQueueingOptionsLabel = new System.Windows.Forms.Label();
            this.m3300OptionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mQueueCallersPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucFailoverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.groupBoxMediaServerFilters = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAdvChat = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvVoice = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvEmail = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvSMS = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvOpenMedia = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tblEmployeeMembers = new System.Windows.Forms.TableLayoutPanel();
            this.listEmployeeMembers = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mgroupBoxGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueCallersToGroupNoRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueCallersToGroupYesRadioButton)).BeginInit();
            this.m3300OptionsTab.SuspendLayout();
            this.mQueueCallersPanel.SuspendLayout();
            this.groupBoxMediaServerFilters.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tblEmployeeMembers.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.m3300OptionsTab);
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.Controls.SetChildIndex(this.m3300OptionsTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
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
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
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
            // 
            // tabPageMembership
            // 
            this.tabPageMembership.Controls.Add(this.tblEmployeeMembers);
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            this.tabPageMembership.Controls.SetChildIndex(this.tblEmployeeMembers, 0);
            this.tabPageMembership.Controls.SetChildIndex(this.dualGridMembershipControl, 0);
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Color2 = Color.FromArgb(153, 180, 209);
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
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel3);
            this.panelContentContainer.Controls.Add(this.groupBoxMediaServerFilters);
            this.panelContentContainer.Controls.Add(this.mgroupBoxGeneral);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.mgroupBoxGeneral, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.groupBoxMediaServerFilters, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tableLayoutPanel3, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // mgroupBoxGeneral
            // 
            this.mgroupBoxGeneral.Controls.Add(this.tableLayoutPanel1);
            this.mgroupBoxGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mgroupBoxGeneral, "mgroupBoxGeneral");
            this.mgroupBoxGeneral.Name = "mgroupBoxGeneral";
            this.mgroupBoxGeneral.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mReportingTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mNameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxGroupUsesSkill, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.mReportingLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mDisableRealTimeMonitoringCheckBox, 0, 2);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mNameLabel
            // 
            resources.ApplyResources(this.mNameLabel, "mNameLabel");
            this.mNameLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mNameLabel.Name = "mNameLabel";
            // 
            // mReportingTextBox
            // 
            resources.ApplyResources(this.mReportingTextBox, "mReportingTextBox");
            this.mReportingTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mReportingTextBox.Name = "mReportingTextBox";
            this.mReportingTextBox.Tag = "Reporting";
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mNameTextBox.Name = "mNameTextBox";
            this.mNameTextBox.Tag = "Name";
            // 
            // checkBoxGroupUsesSkill
            // 
            resources.ApplyResources(this.checkBoxGroupUsesSkill, "checkBoxGroupUsesSkill");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxGroupUsesSkill, 2);
            this.checkBoxGroupUsesSkill.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxGroupUsesSkill.Name = "checkBoxGroupUsesSkill";
            this.checkBoxGroupUsesSkill.UseVisualStyleBackColor = true;
            this.checkBoxGroupUsesSkill.CheckedChanged += new System.EventHandler(this.checkBoxGroupUsesSkill_CheckedChanged);
            // 
            // mReportingLabel
            // 
            resources.ApplyResources(this.mReportingLabel, "mReportingLabel");
            this.mReportingLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mReportingLabel.Name = "mReportingLabel";
            // 
            // mDisableRealTimeMonitoringCheckBox
            // 
            resources.ApplyResources(this.mDisableRealTimeMonitoringCheckBox, "mDisableRealTimeMonitoringCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this.mDisableRealTimeMonitoringCheckBox, 2);
            this.mDisableRealTimeMonitoringCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDisableRealTimeMonitoringCheckBox.Name = "mDisableRealTimeMonitoringCheckBox";
            this.mDisableRealTimeMonitoringCheckBox.UseVisualStyleBackColor = true;
            this.mDisableRealTimeMonitoringCheckBox.CheckedChanged += new System.EventHandler(this.mDisableRealTimeMonitoringCheckBox_CheckedChanged);
            // 
            // ucMediaServer
            // 
            this.ucMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMediaServer.CustomHandlingOfClear = false;
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            this.ucMediaServer.ClearButtonClicked += new System.EventHandler(this.ucMediaServer_ClearButtonClicked);
            // 
            // mMediaServerLabel
            // 
            resources.ApplyResources(this.mMediaServerLabel, "mMediaServerLabel");
            this.mMediaServerLabel.BackColor = Color.Transparent;
            this.mMediaServerLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMediaServerLabel.Name = "mMediaServerLabel";
            // 
            // labelFailOver
            // 
            this.labelFailOver.BackColor = Color.Transparent;
            this.labelFailOver.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelFailOver, "labelFailOver");
            this.labelFailOver.Name = "labelFailOver";
            // 
            // mDialableTextBox
            // 
            this.mQueueCallersPanel.SetColumnSpan(this.mDialableTextBox, 2);
            this.mDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mDialableTextBox, "mDialableTextBox");
            this.mDialableTextBox.Name = "mDialableTextBox";
            this.mDialableTextBox.Tag = "Dialable";
            // 
            // mAgentGroupLabel
            // 
            resources.ApplyResources(this.mAgentGroupLabel, "mAgentGroupLabel");
            this.mAgentGroupLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAgentGroupLabel.Name = "mAgentGroupLabel";
            // 
            // mQueueCallersToGroupNoRadioButton
            // 
            resources.ApplyResources(this.mQueueCallersToGroupNoRadioButton, "mQueueCallersToGroupNoRadioButton");
            this.mQueueCallersToGroupNoRadioButton.CheckedInt = 0;
            this.mQueueCallersToGroupNoRadioButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueCallersToGroupNoRadioButton.MetroColor = System.Drawing.Color.Empty;
            this.mQueueCallersToGroupNoRadioButton.Name = "mQueueCallersToGroupNoRadioButton";
            this.mQueueCallersToGroupNoRadioButton.Tag = "Default";
            this.mQueueCallersToGroupNoRadioButton.ThemesEnabled = true;
            // 
            // mQueueCallersToGroupYesRadioButton
            // 
            resources.ApplyResources(this.mQueueCallersToGroupYesRadioButton, "mQueueCallersToGroupYesRadioButton");
            this.mQueueCallersToGroupYesRadioButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueCallersToGroupYesRadioButton.MetroColor = System.Drawing.Color.Empty;
            this.mQueueCallersToGroupYesRadioButton.Name = "mQueueCallersToGroupYesRadioButton";
            this.mQueueCallersToGroupYesRadioButton.Tag = "Default";
            this.mQueueCallersToGroupYesRadioButton.ThemesEnabled = true;
            this.mQueueCallersToGroupYesRadioButton.UncheckedInt = 1;
            // 
            // mQueueingOptionsLabel
            // 
            resources.ApplyResources(this.mQueueingOptionsLabel, "mQueueingOptionsLabel");
            this.mQueueingOptionsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueingOptionsLabel.Name = "mQueueingOptionsLabel";
            // 
            // m3300OptionsTab
            // 
            this.m3300OptionsTab.Controls.Add(this.mQueueCallersPanel);
            this.m3300OptionsTab.Cursor = System.Windows.Forms.Cursors.Default;
            this.m3300OptionsTab.Image = null;
            this.m3300OptionsTab.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.m3300OptionsTab, "m3300OptionsTab");
            this.m3300OptionsTab.Name = "m3300OptionsTab";
            this.m3300OptionsTab.ShowCloseButton = true;
            this.m3300OptionsTab.ThemesEnabled = true;
            // 
            // mQueueCallersPanel
            // 
            resources.ApplyResources(this.mQueueCallersPanel, "mQueueCallersPanel");
            this.mQueueCallersPanel.Controls.Add(this.mQueueCallersToGroupNoRadioButton, 2, 2);
            this.mQueueCallersPanel.Controls.Add(this.mDialableTextBox, 1, 0);
            this.mQueueCallersPanel.Controls.Add(this.ucFailoverMediaServer, 1, 1);
            this.mQueueCallersPanel.Controls.Add(this.mQueueCallersToGroupYesRadioButton, 1, 2);
            this.mQueueCallersPanel.Controls.Add(this.mQueueingOptionsLabel, 0, 2);
            this.mQueueCallersPanel.Controls.Add(this.labelFailOver, 0, 1);
            this.mQueueCallersPanel.Controls.Add(this.mAgentGroupLabel, 0, 0);
            this.mQueueCallersPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueCallersPanel.Name = "mQueueCallersPanel";
            // 
            // ucFailoverMediaServer
            // 
            this.ucFailoverMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucFailoverMediaServer, "ucFailoverMediaServer");
            this.ucFailoverMediaServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mQueueCallersPanel.SetColumnSpan(this.ucFailoverMediaServer, 2);
            this.ucFailoverMediaServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucFailoverMediaServer.CustomHandlingOfClear = false;
            this.ucFailoverMediaServer.Name = "ucFailoverMediaServer";
            this.ucFailoverMediaServer.ShowClearButton = false;
            this.ucFailoverMediaServer.ShowClearButtonOnDisabled = false;
            this.ucFailoverMediaServer.ShowLaunchButton = false;
            this.ucFailoverMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucFailoverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailoverMediaServer_LaunchSelectionDialog);
            // 
            // groupBoxMediaServerFilters
            // 
            resources.ApplyResources(this.groupBoxMediaServerFilters, "groupBoxMediaServerFilters");
            this.groupBoxMediaServerFilters.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxMediaServerFilters.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxMediaServerFilters.Name = "groupBoxMediaServerFilters";
            this.groupBoxMediaServerFilters.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonAdvChat, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonAdvVoice, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonAdvEmail, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonAdvSMS, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonAdvOpenMedia, 4, 0);
            this.tableLayoutPanel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonAdvChat
            // 
            this.buttonAdvChat.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvChat.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.buttonAdvChat, "buttonAdvChat");
            this.buttonAdvChat.Image = YourSiteExplorer.Properties.Resources.message32x32;
            this.buttonAdvChat.KeepFocusRectangle = false;
            this.buttonAdvChat.Name = "buttonAdvChat";
            this.buttonAdvChat.PushButton = true;
            this.buttonAdvChat.ResetStateOnLostFocus = false;
            this.buttonAdvChat.Tag = "chat";
            this.buttonAdvChat.UseVisualStyle = true;
            this.buttonAdvChat.UseVisualStyleBackColor = true;
            this.buttonAdvChat.Click += new System.EventHandler(this.buttonAdvChat_Click);
            // 
            // buttonAdvVoice
            // 
            this.buttonAdvVoice.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvVoice.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.buttonAdvVoice, "buttonAdvVoice");
            this.buttonAdvVoice.Image = YourSiteExplorer.Properties.Resources.headset32x32;
            this.buttonAdvVoice.KeepFocusRectangle = false;
            this.buttonAdvVoice.Name = "buttonAdvVoice";
            this.buttonAdvVoice.PushButton = true;
            this.buttonAdvVoice.ResetStateOnLostFocus = false;
            this.buttonAdvVoice.Tag = "voice";
            this.buttonAdvVoice.UseVisualStyle = true;
            this.buttonAdvVoice.UseVisualStyleBackColor = true;
            this.buttonAdvVoice.Click += new System.EventHandler(this.buttonAdvVoice_Click);
            // 
            // buttonAdvEmail
            // 
            this.buttonAdvEmail.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvEmail.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.buttonAdvEmail, "buttonAdvEmail");
            this.buttonAdvEmail.Image = YourSiteExplorer.Properties.Resources.mail32x32;
            this.buttonAdvEmail.KeepFocusRectangle = false;
            this.buttonAdvEmail.Name = "buttonAdvEmail";
            this.buttonAdvEmail.PushButton = true;
            this.buttonAdvEmail.ResetStateOnLostFocus = false;
            this.buttonAdvEmail.Tag = "email";
            this.buttonAdvEmail.UseVisualStyle = true;
            this.buttonAdvEmail.UseVisualStyleBackColor = true;
            this.buttonAdvEmail.Click += new System.EventHandler(this.buttonAdvEmail_Click);
            // 
            // buttonAdvSMS
            // 
            this.buttonAdvSMS.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvSMS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.buttonAdvSMS, "buttonAdvSMS");
            this.buttonAdvSMS.Image = YourSiteExplorer.Properties.Resources.pda_write32x32;
            this.buttonAdvSMS.KeepFocusRectangle = false;
            this.buttonAdvSMS.Name = "buttonAdvSMS";
            this.buttonAdvSMS.PushButton = true;
            this.buttonAdvSMS.ResetStateOnLostFocus = false;
            this.buttonAdvSMS.Tag = "sms";
            this.buttonAdvSMS.UseVisualStyle = true;
            this.buttonAdvSMS.UseVisualStyleBackColor = true;
            this.buttonAdvSMS.Click += new System.EventHandler(this.buttonAdvSMS_Click);
            // 
            // buttonAdvOpenMedia
            // 
            this.buttonAdvOpenMedia.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.buttonAdvOpenMedia.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonAdvOpenMedia.Image = YourSiteExplorer.Properties.Resources.OpenMedia32x32;
            this.buttonAdvOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(this.buttonAdvOpenMedia, "buttonAdvOpenMedia");
            this.buttonAdvOpenMedia.Name = "buttonAdvOpenMedia";
            this.buttonAdvOpenMedia.PushButton = true;
            this.buttonAdvOpenMedia.ResetStateOnLostFocus = false;
            this.buttonAdvOpenMedia.Tag = "openmedia";
            this.buttonAdvOpenMedia.UseVisualStyle = true;
            this.buttonAdvOpenMedia.UseVisualStyleBackColor = true;
            this.buttonAdvOpenMedia.Click += new System.EventHandler(this.buttonAdvOpenMedia_Click);
            // 
            // tblEmployeeMembers
            // 
            resources.ApplyResources(this.tblEmployeeMembers, "tblEmployeeMembers");
            this.tblEmployeeMembers.Controls.Add(this.listEmployeeMembers, 0, 0);
            this.tblEmployeeMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.tblEmployeeMembers.Name = "tblEmployeeMembers";
            // 
            // listEmployeeMembers
            // 
            this.listEmployeeMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.listEmployeeMembers.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.listEmployeeMembers, "listEmployeeMembers");
            this.listEmployeeMembers.HeaderText = "Membership";
            this.listEmployeeMembers.HeaderVisible = true;
            this.listEmployeeMembers.Name = "listEmployeeMembers";
            this.listEmployeeMembers.PageSize = 0;
            this.listEmployeeMembers.ShowCheckBoxes = false;
            this.listEmployeeMembers.ShowFilterByBarInPagingControl = true;
            this.listEmployeeMembers.SortByColumnName = null;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.mMediaServerLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ucMediaServer, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // AgentGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AgentGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mgroupBoxGeneral.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueCallersToGroupNoRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueCallersToGroupYesRadioButton)).EndInit();
            this.m3300OptionsTab.ResumeLayout(false);
            this.m3300OptionsTab.PerformLayout();
            this.mQueueCallersPanel.ResumeLayout(false);
            this.mQueueCallersPanel.PerformLayout();
            this.groupBoxMediaServerFilters.ResumeLayout(false);
            this.groupBoxMediaServerFilters.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tblEmployeeMembers.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion
    }

}
