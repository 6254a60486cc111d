/*
 * Fills the soft phone configuration grid with the devices the logged-in employee may pick. These
 * devices are ordinary extensions plus extensions and agents enabled for external hot desking.
 * GridExtensionSetDataBinding clears the typed table and the shared set of shown IDs, adds the
 * selected device first, then the queried extensions and agents, commits the rows and binds the
 * grid with only three columns visible. The ID set keeps a device from being added twice, since
 * the queries also match the selected ID through an OR clause. While the queries are built, the
 * soft phone radio button and settings button are disabled when the employee may not use the soft
 * phone or the selected grid row is a hot-desk device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;

namespace jaltaRen.WinForms.SoftPhone
{
	public partial class SoftPhoneConfig : Form
	{
        /// <summary>
        /// Pairs the text shown in a list with a provider type value.
        /// </summary>
        private struct AddressBookProviderItem
        {
            private readonly string m_strDisplay;
            /// <summary>
            /// Chaining to this() is needed so the struct may assign its auto-property inside the
            /// constructor.
            /// </summary>
            public AddressBookProviderItem(string display, string type)
                : this()
            {
                m_strDisplay = display;
                ProviderType = type;
            }

            /// <summary>
            /// List controls display an item's ToString result, so the display text is what the
            /// user sees.
            /// </summary>
            public override string ToString()
            {
                return m_strDisplay;
            }

            // Property to track the value member
            public string ProviderType { get; private set; }
        }
	}

    /// <summary>
    /// Helper class to configure device selection.
    /// </summary>
    class DeviceSelectionHelper
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private SoftPhoneConfigData mPhoneConfigData;
        /// <summary>
        /// The grid that is filled and bound, and whose first selected row
        /// ExternalHotDeskingDeviceSelected reads.
        /// </summary>
        private Xceed.Grid.GridControl mGridExtensions;
        private SoftPhoneController mSoftPhoneController;
        /// <summary>
        /// The radio button and the settings button are only ever disabled by this class, never
        /// re-enabled.
        /// </summary>
        private RadioButton mRBSoftphone;
        private Button mBtnSoftphoneSettings;
        private CheckBox mCBShowAllExtensions;
        /// <summary>
        /// IDs of rows added during the current population; both Add methods check and update it,
        /// and GridExtensionSetDataBinding clears it.
        /// </summary>
        private HashSet<Guid> mDisplayedDevices = new HashSet<Guid>();

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceSelectionHelper(
            SoftPhoneConfigData PhoneConfigData
            , Xceed.Grid.GridControl gridExtension
            , SoftPhoneController controller
            , RadioButton rbSoftPhone
            , Button btnSoftphoneSettings
            , CheckBox cbShowAllExtensions)
        {
            mPhoneConfigData = PhoneConfigData;
            mGridExtensions = gridExtension;
            mSoftPhoneController = controller;
            mRBSoftphone = rbSoftPhone;
            mBtnSoftphoneSettings = btnSoftphoneSettings;
            mCBShowAllExtensions = cbShowAllExtensions;
        }

        /// <summary>
        /// Property to get the selected extension.
        /// </summary>
        private Guid SelectedExtension
        {
            get
            {
                // Read from the controller's shared state rather than the grid; Guid.Empty means
                // no device is selected.
                return mSoftPhoneController.SoftPhoneState.SelectedExtension;
            }
        }

        /// <summary>
        /// Helper method to populate available Extensions.
        /// </summary>
        public void GridExtensionSetDataBinding()
        {
            // Layout stays suspended while rows are added and resumes before the grid is rebound.
            mGridExtensions.SuspendLayout();

            // Clear the table.
            mPhoneConfigData.tblSelectableDevices.Clear();
            // Cleared together with the table, otherwise devices from an earlier call would be
            // skipped as already shown.
            this.mDisplayedDevices.Clear();

            // If there is a selected device which is not already on the available extensions list,
            // we need to add it.
            if (SelectedExtension != Guid.Empty)
            {
                // Queries agents whose ID equals the selected one so that a selected external
                // agent is listed first.
                AgentCollection agents = new AgentCollection();
                agents.Where(Extension.Properties.ID, SelectedExtension, CombinationOperator.Or);
                agents.Load();
                // Only an exact single match is added, and AddExternalAgentToGrid still skips it
                // unless hot desking is enabled.
                if (agents.Count == 1)
                {
                    // This should set the Selected Extension if none was present previously
                    // and there is an external agent assigned to the user
                    AddExternalAgentToGrid(agents[0]);
                }
            }

            // Populate all extensions.
            ExtensionCollection extll = getExtensions();
            // Extensions come before agents, so an ID already added here is not added again as an
            // agent.
            foreach (Extension ext in extll)
            {
                AddExtensionToGrid(ext);
            }

            // Populate all external devices.
            AgentCollection exAgents = getExternalAgents();
            foreach (Agent agent in exAgents)
            {
                AddExternalAgentToGrid(agent);
            }

            // Marks all new rows unchanged so the bound table starts with no pending changes.
            mPhoneConfigData.tblSelectableDevices.AcceptChanges();

            mGridExtensions.ResumeLayout();

            // Populate the grid with values.
            mGridExtensions.SetDataBinding(
                mPhoneConfigData,
                mPhoneConfigData.tblSelectableDevices.TableName);

            // Runs after binding because it walks the grid's columns as they exist at that point.
            showHideColumns();
        }

        /// <summary>
        /// Helper method to add an extension to the grid.
        /// </summary>
        public void AddExtensionToGrid(Extension ext)
        {
            // Extensions of type EnhancedExternalWithAgentId are listed only when hot desking is
            // enabled for them; every other type passes.
            if (ext.ExtType != ExtensionType.EnhancedExternalWithAgentId
                || ext.IsExternalHotDeskUserEnabled)
            {
                if (!this.mDisplayedDevices.Contains(ext.ID))
                {
                    SoftPhoneConfigData.tblSelectableDevicesRow row = mPhoneConfigData.tblSelectableDevices.NewtblSelectableDevicesRow();
                    row.ID = ext.ID;
                    row.MediaServerName = ext.MediaServerName;
                    // For hot-desk extensions the dialable text is rebuilt by loading the
                    // extension again by ID and adding the external prefix and number.
                    row.Dialable = ext.IsExternalHotDeskUserEnabled ? getExternalDialableStringFromExtension(ext.ID) : ext.Dialable;
                    row.Name = ext.Name;
                    // Stored as a byte; ExternalHotDeskingDeviceSelected casts it back to the
                    // enum, and any value other than None counts as hot desking.
                    row.ExternalHotDeskingType = ext.IsExternalHotDeskUserEnabled ? (byte)ExternalHotDeskingType.Extension : (byte)ExternalHotDeskingType.None;
                    row.Reporting = ext.Reporting;
                    row.FKNode = ext.MediaServerRefId;
                    row.IsRealTime = ext.IsRealTime;
                    mPhoneConfigData.tblSelectableDevices.AddtblSelectableDevicesRow(row);
                    this.mDisplayedDevices.Add(ext.ID);
                }
            }
        }

        /// <summary>
        /// Helper method to add an external agent to the grid.
        /// </summary>
        public void AddExternalAgentToGrid(Agent agent)
        {
            // Agents appear only when enabled for hot desking and not already added in this
            // population.
            if (agent.IsExternalHotDeskUserEnabled && !this.mDisplayedDevices.Contains(agent.ID))
            {
                SoftPhoneConfigData.tblSelectableDevicesRow row = mPhoneConfigData.tblSelectableDevices.NewtblSelectableDevicesRow();
                row.ID = agent.ID;
                row.MediaServerName = agent.MediaServerName;

                row.Dialable = getExternalDialableStringFromAgent(agent.ID);

                row.Name = agent.Name;
                row.ExternalHotDeskingType = (byte)ExternalHotDeskingType.Agent;
                row.Reporting = agent.Reporting;
                row.FKNode = agent.MediaServerRefId;
                row.IsRealTime = agent.IsRealTime;
                mPhoneConfigData.tblSelectableDevices.AddtblSelectableDevicesRow(row);
                this.mDisplayedDevices.Add(agent.ID);
            }
        }

        /// <summary>
        /// Returns whether an external hot desking device is selected.
        /// </summary>
        public bool ExternalHotDeskingDeviceSelected()
        {
            bool isHotDeskEnabled = false;

            // Only the first selected row is checked; with no selection the result is false.
            if (this.mGridExtensions.SelectedRows.Count > 0)
            {
                ExternalHotDeskingType hotDeskType = (ExternalHotDeskingType)
                    ((Xceed.Grid.DataRow)this.mGridExtensions.SelectedRows[0])
                    .Cells[mPhoneConfigData.tblSelectableDevices.ExternalHotDeskingTypeColumn.ColumnName].Value;

                if (hotDeskType != ExternalHotDeskingType.None)
                {
                    isHotDeskEnabled = true;
                }
            }
            return isHotDeskEnabled;
        }

        /// <summary>
        /// Returns whether the currently logged in employee can use the soft phone.
        /// </summary>
        public bool EmployeeCanUseSoftPhone()
        {
            // Defaults to true, so with no logged-in employee the soft phone stays allowed.
            bool useSoftPhone = true;

            Employee emp = mSoftPhoneController.SoftPhoneState.GetLoggedInEmployee();

            if (emp != null && !(mSoftPhoneController.SoftPhoneState.CanUseSoftphone()))
            {
                useSoftPhone = false;
            }

            return useSoftPhone;
        }
        

        /// <summary>
        /// Helper method to show/hide grid columns.
        /// </summary>
        private void showHideColumns()
        {
            // Only show the relevant columns in the grid.
            foreach (Xceed.Grid.Column col in this.mGridExtensions.Columns)
            {
                string cellname = col.FieldName;

                // Matches on the bound field name. MediaServerName, Dialable and Name stay
                // visible; every other column, such as ID or FKNode, is hidden.
                switch (cellname)
                {
                    case "MediaServerName":
                    case "Dialable":
                    case "Name":
                        {
                            col.Visible = true;
                            break;
                        }

                    default:
                        {
                            col.Visible = false;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Helper method to return the available extensions based off the current condition (RealTime/NonRealTime/SelectedExtension etc).
        /// </summary>
        private ExtensionCollection getExtensions()
        {
            ExtensionCollection extll =
                  new ExtensionCollection();
            // Without a controller or a logged-in employee the collection is returned without Load
            // being called.
            if (mSoftPhoneController != null)
            {
                Guid loggedInEmpID = mSoftPhoneController.LoggedInEmployeeID;

                if (loggedInEmpID != Guid.Empty)
                {
                    // Disable the soft phone button if necessary.
                    if (!EmployeeCanUseSoftPhone() || ExternalHotDeskingDeviceSelected())
                    {
                        // Both controls are disabled in one chained assignment.
                        this.mRBSoftphone.Enabled =
                            this.mBtnSoftphoneSettings.Enabled = false;
                    }

                    // When the checkbox is checked, all real-time extensions are listed; otherwise
                    // only those assigned to the employee are listed.
                    if (mCBShowAllExtensions != null && mCBShowAllExtensions.Checked)
                    {
                        extll.WhereIsRealTime();
                    }
                    else
                    {
                        extll.WhereIsAssignedToEmployee(loggedInEmpID);
                    }
                    // The OR clause adds the selected extension even when the filter above would
                    // leave it out.
                    if (mSoftPhoneController.SoftPhoneState.SelectedExtension != Guid.Empty)
                    {
                        extll.Where(Extension.Properties.ID, this.SelectedExtension, CombinationOperator.Or);
                    }
                    // The query runs only here, after all conditions are added.
                    extll.Load();
                }
            }
            return extll;
        }

        /// <summary>
        /// Helper method to return the available agents based off the current condition (RealTime/NonRealTime/SelectedExtension etc).
        /// </summary>
        private AgentCollection getExternalAgents()
        {
            AgentCollection agents = new AgentCollection();
            if (mSoftPhoneController != null)
            {
                Guid loggedInEmpID = mSoftPhoneController.LoggedInEmployeeID;

                if (loggedInEmpID != Guid.Empty)
                {
                    // Disable the soft phone button if necessary.
                    if (!EmployeeCanUseSoftPhone() || ExternalHotDeskingDeviceSelected())
                    {
                        this.mRBSoftphone.Enabled =
                            this.mBtnSoftphoneSettings.Enabled = false;
                    }

                    // When showing all, agents must be real-time and hot-desk enabled; otherwise
                    // they must be assigned to the employee.
                    if (mCBShowAllExtensions != null && mCBShowAllExtensions.Checked)
                    {
                        agents.WhereIsRealTime();
                        agents.Where(Extension.Properties.IsExternalHotDeskUserEnabled, true, CombinationOperator.And);

                    }
                    else
                    {
                        agents.WhereIsAssignedToEmployee(mSoftPhoneController.LoggedInEmployeeID);
                    }
                    // As with extensions, the selected ID is ORed in so a selected agent is always
                    // loaded.
                    if (mSoftPhoneController.SoftPhoneState.SelectedExtension != Guid.Empty)
                    {
                        agents.Where(Extension.Properties.ID, this.SelectedExtension, CombinationOperator.Or);
                    }
                    agents.Load();
                }
            }
            return agents;
        }

        /// <summary>
        /// Helper method to retrieve the dialable string from the extension.
        /// </summary>
        private static string getExternalDialableStringFromExtension(Guid extensionID)
        {
            // Stays empty when no extension has this ID.
            string dial = string.Empty;

            ExtensionCollection exts = new ExtensionCollection();
            exts.Where(Extension.Properties.ID, extensionID, CombinationOperator.Or);
            exts.Load();
            if (exts.Count > 0)
            {
                // Uses the first match's dialable text, external prefix and external number.
                dial = getExternalDialableString(exts[0].Dialable, exts[0].HotDeskUserExternalDialingPrefix, exts[0].HotDeskUserExternalNumber);
            }

            return dial;
        }

        /// <summary>
        /// Helper method to retrieve the dialable string from the agent.
        /// </summary>
        private static string getExternalDialableStringFromAgent(Guid agentID)
        {
            // Stays empty when no agent has this ID.
            string dial = string.Empty;

            AgentCollection agents = new AgentCollection();
            agents.Where(Agent.Properties.ID, agentID, CombinationOperator.Or);
            agents.Load();
            if (agents.Count > 0)
            {
                dial = getExternalDialableString(agents[0].Dialable, agents[0].HotDeskUserExternalDialingPrefix, agents[0].HotDeskUserExternalNumber);
            }

            return dial;
        }

        /// <summary>
        /// Helper method to construct the dialable string.
        /// </summary>
        private static string getExternalDialableString(string dialable, string externalDialingPrefix, string externalNumber)
        {
            // Starts with the dialable text followed by the localized External text. For dialable
            // 1234, prefix 9 and number 5551000, the result is 1234, then that text, then
            // 9+5551000. With only a prefix, the prefix follows the External text without a plus
            // sign. With only a number, the number follows it. With neither, only the dialable and
            // External text remain.
            System.Text.StringBuilder dial = new System.Text.StringBuilder(dialable).Append(jaltaRen.WinForm_Applications.ClientShell.Strings.External);
            if (externalDialingPrefix != string.Empty)
            {
                dial.Append(externalDialingPrefix);
                if (externalNumber != string.Empty)
                {
                    dial.Append("+").Append(externalNumber);
                }
            }
            else if (externalNumber != string.Empty)
            {
                dial.Append(externalNumber);
            }

            return dial.ToString();
        }
    }
}
