/*
 * Keeps the instant-messaging presence columns (IMState and IMStateText) of the agent, extension
 * and employee state tables in step with presence sources. The constructor builds a cache of chat
 * contacts and rebuilds it whenever the provider raises BeforeFilterDataSet. Live updating starts
 * only after Initialize subscribes to the communicator client's contact changes and to the state
 * tables' change and new-row events. Communicator changes are moved onto the main form's thread
 * and then written to an employee's state row and to the state rows of its agents and extensions.
 * Row events go through ProcessDataRowUpdate, whose flag keeps the handlers' own writes from
 * re-entering them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Csla;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interop.OfficeCommunicator;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using AgentStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.AgentStateRow;
using EmployeeStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.EmployeeStateRow;
using ExtensionStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.ExtensionStateRow;
using tblConfig_AgentRow = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow;
using tblConfig_EmployeeExtensionMembersRow = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_EmployeeExtensionMembersRow;
using tblConfig_EmployeeRow = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_EmployeeRow;
using tblConfig_ExtensionRow = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_ExtensionRow;

namespace jaltaRen.WinForm_Applications.ClientShell.Configuration
{
    public class ChatStateUpdater
    {
        private readonly IConfigurationProvider mConfigProvider;
        /// <summary>
        /// CacheUsers assigns a new dictionary rather than clearing this one. A caller that kept an
        /// earlier GetUsers result therefore keeps the old snapshot.
        /// </summary>
        private IDictionary<Guid, ChatContact> mUserList;
        /// <summary>
        /// Set while a row-update action runs. The action's writes raise row events again, and this
        /// flag turns those nested events into no-ops.
        /// </summary>
        private bool mUpdateInProgress;

        /// <summary>
        /// Used to update the display state of instant messaging users. 
        /// </summary>
        /// <param name="configProvider">The configuration database to use.</param>
        public ChatStateUpdater(IConfigurationProvider configProvider)
        {
            mConfigProvider = configProvider;

            // Caches once immediately. After that the cache is rebuilt from whatever data set the
            // provider passes with BeforeFilterDataSet.
            CacheUsers(configProvider.GetApplicationData());
            mConfigProvider.BeforeFilterDataSet += CacheUsers;
        }

        /// <summary>
        /// Must be called after construction for any live updating, since the constructor only
        /// caches users. Each call adds another subscription to every event below.
        /// </summary>
        public void Initialize()
        {
            // When UseCccChatOnly is set the communicator client is never requested, so only the
            // data-table events are hooked.
            var communicator = Settings.Default.UseCccChatOnly ? null : CommunicatorClientProvider.GetInstance();

            if (communicator != null)
            {
                communicator.ContactChanged += InvokeCommunicatorContactAvailabilityChanged;
            }

            // Both RowChanged and TableNewRow are hooked for each state table, so both edits and
            // newly created rows are filled in.
            var appData = mConfigProvider.GetApplicationData();
            appData.AgentState.RowChanged += OnAgentStateRowChanged;
            appData.AgentState.TableNewRow += OnAgentStateRowAdded;
            appData.ExtensionState.RowChanged += OnExtensionStateRowChanged;
            appData.ExtensionState.TableNewRow += OnExtensionStateRowAdded;
            appData.EmployeeState.RowChanged += OnEmployeeStateRowChanged;
            appData.EmployeeState.TableNewRow += OnEmployeeStateRowAdded;
        }

        /// <summary>
        /// Returns the live cached dictionary, not a copy.
        /// </summary>
        public IDictionary<Guid, ChatContact> GetUsers()
        {
            return mUserList;
        }

        /// <summary>
        /// Only employees holding a supervisor license, or a screen-pop, MCC or voice license,
        /// become contacts. All other employees are left out of the cache.
        /// </summary>
        private void CacheUsers(ApplicationData dsCcc)
        {
            mUserList = new Dictionary<Guid, ChatContact>();
            foreach (var row in dsCcc.tblConfig_Attributes_User_Employee.AsEnumerableAccessible())
            {
                var attributeRow = (ApplicationData.tblConfig_Attributes_User_EmployeeRow)row;
                var attributeRowPKey = attributeRow.tblConfig_EmployeeRow.Pkey;
                // Skips an attribute row whose employee is already present. Entries are added under
                // the parent employee key, so a second attribute row for one employee is ignored.
                if (!mUserList.ContainsKey(attributeRowPKey))
                {
                    var loginUserName = attributeRow.LoginUserName;
                    // Both branches key the entry by the parent employee's Pkey and build the same
                    // contact. The supervisor branch copies the strings and rebuilds the Guid from
                    // its text, which gives equal values.
                    if (IsSupervisor(attributeRow))
                    {
                        var attributeRowParent = attributeRow.tblConfig_EmployeeRow;
                        var parentID = new Guid(attributeRowParent.Pkey.ToString());
                        var chatContact = new ChatContact(parentID, String.Copy(loginUserName),
                                                         String.Copy(attributeRowParent.FirstName),
                                                         String.Copy(attributeRowParent.LastName),
                                                         String.Copy(attributeRowParent.EmailAddress));
                        mUserList.Add(parentID, chatContact);
                    }
                    else if (IsChatUserLicensed(attributeRow))
                    {
                        var attributeRowParent = attributeRow.tblConfig_EmployeeRow;
                        var chatContact = new ChatContact(attributeRowParent.Pkey, loginUserName, attributeRowParent.FirstName, attributeRowParent.LastName, attributeRowParent.EmailAddress);
                        mUserList.Add(attributeRowParent.Pkey, chatContact);
                    }
                }
            }
        }

        private static bool IsSupervisor(ApplicationData.tblConfig_Attributes_User_EmployeeRow aRow)
        {
            // Any nonzero supervisor license type counts as a supervisor.
            return aRow.tblConfig_EmployeeRow.SupervisorLicenseType != 0;
        }

        private static bool IsChatUserLicensed(ApplicationData.tblConfig_Attributes_User_EmployeeRow aRow)
        {
            return aRow.tblConfig_EmployeeRow.HasLicenseForScreenPop || aRow.tblConfig_EmployeeRow.HasLicenseForMCC ||
                   aRow.tblConfig_EmployeeRow.HasLicenseForVoice;
        }

        private void InvokeCommunicatorContactAvailabilityChanged(object sender, ContactInfoEventArgs args)
        {
            // Communicator events may arrive off the UI thread. CccObjectModel.Invoke queues the
            // update on the main form's thread, so the data set is edited there.
            CccObjectModel.Invoke(() => OnCommunicatorContactAvailabilityChanged(args));
        }

        private void OnCommunicatorContactAvailabilityChanged(ContactInfoEventArgs args)
        {
            int imState;
            var imStateText = string.Empty;
            string sipAddress;

            // A key not in the contact list gives state 0 with the Unknown status text. An
            // exception gives state 0 with an empty text.
            try
            {
                var communicatorClient = CommunicatorClientProvider.GetInstance();
                if (communicatorClient.ContactInfoList.Contains(args.Key))
                {
                    imState = (int) communicatorClient.ContactInfoList[args.Index].Availability;
                    imStateText = communicatorClient.ContactInfoList[args.Index].StatusText;
                }
                else
                {
                    imState = 0;
                    imStateText = CommunicatorStatus.Unknown.ToString();
                }
            }
            catch (Exception )
            {
                imState = 0;
            }

            // With the non-Lync client the "sip:" prefix is always added. With Lync it is added
            // only when missing, so "user@host" becomes "sip:user@host" and "sip:user@host" stays
            // as it is.
            if (!(CommunicatorClientProvider.GetInstance() is LyncClientCcc)) //Version when Communicator.
            {
                sipAddress = "sip:" + args.Key;
            }
            else //Lync
            {
                if (args.Key.StartsWith("sip:")) //avoid duplicate addition of "sip:" prefix
                {
                    sipAddress = args.Key;
                }
                else
                {
                    sipAddress = "sip:" + args.Key;
                }
            }

            var agentConfig = mConfigProvider.GetApplicationData();
            // Looks up by SIP address first. On a hit it re-selects by the first match's Pkey, so
            // only that employee is updated. With no SIP match the raw key is matched against the
            // email address column.
            var employeeRows = (ApplicationData.tblConfig_EmployeeRow[]) agentConfig.tblConfig_Employee.SelectByColumn(agentConfig.tblConfig_Employee.SipAddressColumn.ColumnName, sipAddress);
            if (employeeRows != null && employeeRows.Length != 0)
            {
                employeeRows = (ApplicationData.tblConfig_EmployeeRow[]) agentConfig.tblConfig_Employee.SelectByColumn(agentConfig.tblConfig_Employee.PkeyColumn.ColumnName, employeeRows[0].Pkey);
            }
            else
            {
                employeeRows = (ApplicationData.tblConfig_EmployeeRow[]) agentConfig.tblConfig_Employee.SelectByColumn(agentConfig.tblConfig_Employee.EmailAddressColumn.ColumnName, args.Key);
            }

            // Each matched employee's state row gets the state and text, and so do its agents' and
            // extensions' state rows. BeginEdit/EndEdit makes the two column writes one row
            // update.
            foreach ( var employeeRow in employeeRows)
            {
                var employeeState = employeeRow.GetStateRow();
                employeeState.BeginEdit();
                employeeState.IMState = imState;
                employeeState.IMStateText = imStateText;
                employeeState.EndEdit();

                // Takes the state row of every agent configured for this employee.
                var agentStates = from agentConfigRow in employeeRow.GettblConfig_AgentRows() select agentConfigRow.GetStateRow();
                foreach (var agentState in agentStates)
                {
                    agentState.BeginEdit();
                    agentState.IMState = imState;
                    agentState.IMStateText = imStateText;
                    agentState.EndEdit();
                }

                // Takes the state row of every extension the employee is a member of. Member rows
                // whose extension row is null are skipped.
                var extStates = from exMemConfigRow in employeeRow.GettblConfig_EmployeeExtensionMembersRows() select exMemConfigRow.tblConfig_ExtensionRow
                                into exConfigRow where exConfigRow != null select exConfigRow.GetStateRow();
                foreach (var extStateRow in extStates)
                {
                    extStateRow.BeginEdit();
                    extStateRow.IMState = imState;
                    extStateRow.IMStateText = imStateText;
                    extStateRow.EndEdit();
                }
            }
        }

        private void ProcessDataRowUpdate(DataRow dataRow, Action updateDataRowAction)
        {
            // Runs the action only when no other update is running and the row is accessible. The
            // flag is cleared in finally, so an exception in the action does not block later
            // updates.
            if (!mUpdateInProgress && dataRow.IsAccessible())
            {
                try
                {
                    mUpdateInProgress = true;
                    updateDataRowAction();
                }
                finally
                {
                    mUpdateInProgress = false;
                }
            }
        }

        private void OnAgentStateRowChanged(object sender, DataRowChangeEventArgs args)
        {
            // An agent state takes the IM state of the employee the agent is configured for. A row
            // with no config row or no employee is left unchanged.
            ProcessDataRowUpdate(args.Row, () =>
                {
                    var stateRow = (AgentStateRow) args.Row;
                    var agentRow = stateRow.GetConfigRow();
                    if (agentRow != null && agentRow.tblConfig_EmployeeRow != null)
                    {
                        UpdateChatState(stateRow, IMStateProvider.Instance.GetIMStateForEmployeeID(agentRow.tblConfig_EmployeeRow.Pkey));
                    }
                });            
        }

        /// <summary>
        /// Writes only a differing value, so an equal value causes no write and none of the row
        /// events a write would raise. The three overloads apply the same rule to each state table.
        /// </summary>
        private static void UpdateChatState(ApplicationData.AgentStateRow stateRow, int imState)
        {
            if (!Equals(imState, stateRow.IMState))
            {
                stateRow.IMState = imState;
            }
        }

        private static void UpdateChatState(ApplicationData.EmployeeStateRow stateRow, int imState)
        {
            if (!Equals(imState, stateRow.IMState))
            {
                stateRow.IMState = imState;
            }
        }

        private static void UpdateChatState(ApplicationData.ExtensionStateRow stateRow, int imState)
        {
            if (!Equals(imState, stateRow.IMState))
            {
                stateRow.IMState = imState;
            }
        }

        private void OnAgentStateRowAdded(object sender, DataTableNewRowEventArgs args)
        {
            // A new agent row whose config row has no employee gets -1. Without a config row
            // nothing is written.
            ProcessDataRowUpdate(args.Row, () =>
                {
                    var stateRow = (AgentStateRow) args.Row;
                    var agentConfig = stateRow.GetConfigRow();
                    if (agentConfig != null)
                    {
                        var employeeConfig = agentConfig.tblConfig_EmployeeRow;
                        UpdateChatState(stateRow, employeeConfig == null ? -1 : IMStateProvider.Instance.GetIMStateForEmployeeID(employeeConfig.Pkey));                        
                    }
                });
        }

        private void OnExtensionStateRowChanged(object sender, DataRowChangeEventArgs args)
        {
            // Only change actions are handled. Any exception is logged here instead of escaping
            // into the data table's event chain.
            try
            {
                if (args.Action.IsChange())
                    ProcessDataRowUpdate(args.Row, () =>
                        {
                            var stateRow = (ExtensionStateRow) args.Row;
                            if (stateRow.GetConfigRow() != null)
                            {
                                // An extension with FKAgent set follows that agent's employee.
                                // Otherwise Guid.Empty makes both lookups skip the agent step.
                                var agentId = stateRow.IsFKAgentNull() ? Guid.Empty : stateRow.FKAgent;
                                // The config comes from the row's own data set, not from the
                                // provider.
                                var config = (ApplicationData) stateRow.Table.DataSet;

                                UpdateChatState(stateRow, GetImStateForExtension(stateRow.Pkey, agentId, config));
                                var imStateText = GetImStateTextForExtension(stateRow.Pkey, agentId, config);
                                // The status text gets the same only-if-different write as the
                                // state.
                                if (!Equals(imStateText, stateRow.IMStateText))
                                {
                                    stateRow.IMStateText = imStateText;
                                }
                            }
                        });
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "{0}", ex);
            }
        }

        private void OnExtensionStateRowAdded(object sender, DataTableNewRowEventArgs args)
        {
            // New extension rows use the config-row overload. It ignores FKAgent and sets only
            // IMState, never IMStateText.
            ProcessDataRowUpdate(args.Row, () =>
                {
                    var stateRow = (ExtensionStateRow) args.Row;
                    var configRow = stateRow.GetConfigRow();
                    if (configRow != null)
                        UpdateChatState(stateRow, GetImStateForExtension(configRow));
                });
        }

        /// <summary>
        /// Resolution order: first the agent's employee, when the agent exists and has an employee.
        /// Next the sole member employee, when the extension has exactly one member. Last the
        /// extension-level state keyed by its Reporting value. For example, an extension with two
        /// members and no agent falls through to the Reporting lookup.
        /// </summary>
        private static int GetImStateForExtension(Guid aExtensionId, Guid aAgentId, ApplicationData config)
        {
            if (aAgentId != Guid.Empty)
            {
                var agentConfig = config.tblConfig_Agent.FindByPkey(aAgentId);
                if (agentConfig != null && !agentConfig.IsFKEmployeeNull())
                {
                    return
                        IMStateProvider.Instance.GetIMStateForEmployeeID(agentConfig.tblConfig_EmployeeRow.Pkey);
                }
            }

            var extensionConfig = config.tblConfig_Extension.FindByPkey(aExtensionId);
            var exMembers = extensionConfig.GettblConfig_EmployeeExtensionMembersRows();
            if (exMembers != null && exMembers.Length == 1)
            {
                return IMStateProvider.Instance.GetIMStateForEmployeeID(exMembers[0].FKEmployee);
            }

            return IMStateProvider.Instance.GetIMStateForExtension(extensionConfig.Reporting);
        }

        /// <summary>
        /// Defaults to the Offline state string. The text is replaced only when the communicator
        /// client exists and the resolved SIP address is non-empty and present in its contact list.
        /// </summary>
        private static string GetImStateTextForExtension(Guid aExtensionId, Guid aAgentId, ApplicationData config)
        {
            var statusText = CommunicatorPresenceStateInformationProvider.GetStateString(CommunicatorAvailability.Offline);

            var communicatorClient = CommunicatorClientProvider.GetInstance();
            if (communicatorClient != null)
            {
                string sipAddress;

                // Unlike the state lookup, an agent id that does not resolve to an employee keeps
                // the default text. It does not fall back to the extension's members.
                if (aAgentId != Guid.Empty)
                {
                    var agentConfig = config.tblConfig_Agent.FindByPkey(aAgentId);
                    if (agentConfig != null && !agentConfig.IsFKEmployeeNull())
                    {
                        sipAddress = DataSetHelper.GetCommunicatorSipAddress(agentConfig.FKEmployee, config);
                        if (sipAddress != string.Empty && communicatorClient.ContactInfoList.Contains(sipAddress))
                            statusText = communicatorClient.ContactInfoList[sipAddress].StatusText;
                    }
                }
                else
                {
                    var extensionConfig = config.tblConfig_Extension.FindByPkey(aExtensionId);
                    var exMembers = extensionConfig.GettblConfig_EmployeeExtensionMembersRows().ToArray();
                    if (exMembers.Any())
                    {
                        // The address comes from the first member, but the text is used only when
                        // the extension has exactly one member.
                        sipAddress = DataSetHelper.GetCommunicatorSipAddress(exMembers[0].FKEmployee, config);
                        if (communicatorClient.ContactInfoList != null && exMembers.Length == 1
                            && sipAddress != string.Empty && communicatorClient.ContactInfoList.Contains(sipAddress))
                            statusText = communicatorClient.ContactInfoList[sipAddress].StatusText;
                    }
                }
            }
            return statusText;
        }

        private void OnEmployeeStateRowChanged(object sender, DataRowChangeEventArgs args)
        {
            // Only change actions are handled. The state row's own Pkey is passed as the employee
            // id.
            if (args.Action.IsChange())
                ProcessDataRowUpdate(args.Row, () =>
                    {
                        var stateRow = (EmployeeStateRow) args.Row;
                        UpdateChatState(stateRow, IMStateProvider.Instance.GetIMStateForEmployeeID(stateRow.Pkey));
                    });
        }

        private void OnEmployeeStateRowAdded(object sender, DataTableNewRowEventArgs args)
        {
            // A new employee state row is filled the same way, with no change-action check.
            ProcessDataRowUpdate(args.Row, () =>
                {
                    var stateRow = (EmployeeStateRow) args.Row;
                    UpdateChatState(stateRow, IMStateProvider.Instance.GetIMStateForEmployeeID(stateRow.Pkey));
                });            
        }

        /// <summary>
        /// Applies the same member and Reporting rules as the three-argument overload, without the
        /// agent step.
        /// </summary>
        private static int GetImStateForExtension(ApplicationData.tblConfig_ExtensionRow aExtensionRow)
        {
            var exMembers = aExtensionRow.GettblConfig_EmployeeExtensionMembersRows();
            if (exMembers != null && exMembers.Length == 1)
            {
                return IMStateProvider.Instance.GetIMStateForEmployeeID(exMembers[0].FKEmployee);
            }
            return IMStateProvider.Instance.GetIMStateForExtension(aExtensionRow.Reporting);
        }
    }
}
