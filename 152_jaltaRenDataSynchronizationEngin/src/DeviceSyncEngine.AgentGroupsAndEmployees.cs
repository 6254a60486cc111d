/*
 * Maps PBX configuration rows (queues, agent groups, extensions) onto the rows of the shared
 * Zenvafen dataset, either creating new rows or overwriting fields of matched rows. Agent groups
 * are created against a media server node or updated field by field, and queues get a companion
 * Mitai attribute row. For extensions, an employee is found or optionally created, and each new
 * employee is given a login user row and a preferences row, with a generated unique user name and
 * reporting number. The lookup helpers search the in-memory tables with DataTable filter
 * expressions and DataView keys, preferring exact name matches over prefix matches and treating an
 * empty site id as matching any site. All new rows are stamped with UpdateCreated before they are
 * added to their table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.DataSynchronizationEngine.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using ContactCenterManagementSettings = jaltaRen.DataSynchronizationEngine.Properties.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using DSYourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        #region queuesHelper
        /// <summary>
        /// Builds and adds the Mitai attribute row linked to the queue aQueueId, copying the four
        /// recording slots and DTMF settings from the PBX queue, then returns the row so the caller
        /// can use it.
        /// </summary>
        private DSYourSite.tblConfig_Attributes_Mitai_QueueRow CreateMitaiQueueRow(Guid aQueueId, PbxConfig.QueueRow aQueue)
        {
            DSYourSite.tblConfig_Attributes_Mitai_QueueRow row = (DSYourSite.tblConfig_Attributes_Mitai_QueueRow)ZenvafenDataset
                                                                                                         .tblConfig_Attributes_Mitai_Queue
                                                                                                         .NewRow();
            // Each call makes a fresh primary key, so calling twice for the same queue adds two
            // attribute rows linked to it.
            row.Pkey = Guid.NewGuid();
            row.FKQueue = aQueueId;
            
            //--mitai stuff not in the pbx config data model:
            row.QueueUnavailableOutsideScheduleHours = false;
            // These four flags have no source in the PBX queue row, so a new row always starts
            // with all of them switched off.
            row.EnableQueueSyncronization = false;
            row.RealTimeStatsDuringBusinessHoursOnly = false;
            row.EnableQueueControl = false;

            row.RepeatRecordingEnabled = aQueue.RepeatRecordingEnabled;
            // The interval and the recording delay start times below are stored as text, so they
            // are converted with ToString rather than copied as values.
            row.RepeatRecordingInterval = aQueue.RepeatRecordingInterval.ToString();
            row.DtmfReceiverUnavailableAction = aQueue.DtmfReceiverUnavailableAction;
            row.DtmfReceiverUnavailableAnswerPointDialable = aQueue.DtmfReceiverUnavailableAnswerPointDialable;

            row.Recording1AlternativeDialable = aQueue.Recording1AlternativeDialable;
            row.Recording1DelayStartTime = aQueue.Recording1DelayStartTime.ToString();
            row.Recording1DialableNumber = aQueue.Recording1DialableNumber;
            row.Recording1EmbeddedMusicSource = aQueue.Recording1EmbeddedMusicSource;
            row.Recording1InterflowDialingList = aQueue.Recording1InterflowDialingList;
            row.Recording1ReleaseDigitReceiverAfterRecording = aQueue.Recording1ReleaseDigitReceiverAfterRecording;

            row.Recording2AlternativeDialable = aQueue.Recording2AlternativeDialable;
            row.Recording2DelayStartTime = aQueue.Recording2DelayStartTime.ToString();
            row.Recording2DialableNumber = aQueue.Recording2DialableNumber;
            row.Recording2EmbeddedMusicSource = aQueue.Recording2EmbeddedMusicSource;
            row.Recording2InterflowDialingList = aQueue.Recording2InterflowDialingList;
            row.Recording2ReleaseDigitReceiverAfterRecording = aQueue.Recording2ReleaseDigitReceiverAfterRecording;

            row.Recording3AlternativeDialable = aQueue.Recording3AlternativeDialable;
            row.Recording3DelayStartTime = aQueue.Recording3DelayStartTime.ToString();
            row.Recording3DialableNumber = aQueue.Recording3DialableNumber;
            row.Recording3EmbeddedMusicSource = aQueue.Recording3EmbeddedMusicSource;
            row.Recording3InterflowDialingList = aQueue.Recording3InterflowDialingList;
            row.Recording3ReleaseDigitReceiverAfterRecording = aQueue.Recording3ReleaseDigitReceiverAfterRecording;

            row.Recording4AlternativeDialable = aQueue.Recording4AlternativeDialable;
            row.Recording4DelayStartTime = aQueue.Recording4DelayStartTime.ToString();
            row.Recording4DialableNumber = aQueue.Recording4DialableNumber;
            row.Recording4EmbeddedMusicSource = aQueue.Recording4EmbeddedMusicSource;
            row.Recording4InterflowDialingList = aQueue.Recording4InterflowDialingList;
            row.Recording4ReleaseDigitReceiverAfterRecording = aQueue.Recording4ReleaseDigitReceiverAfterRecording;

            // Stamping happens before the row is added, so the row enters the table with its
            // creation fields already set.
            UpdateCreated(row);
            this.ZenvafenDataset.tblConfig_Attributes_Mitai_Queue.AddtblConfig_Attributes_Mitai_QueueRow(row);
                                
            return row;
        }

        #endregion

        #region agent group Helper Methods
        /// <summary>
        /// Overwrites the standard fields of an existing agent group row with values from the PBX
        /// and logs a warning when the stored row has a failover node but the PBX group has no
        /// secondary media server.
        /// </summary>
        private void UpdateAgentGroup(PbxConfig.AgentGroupRow agentGroup, DSYourSite.tblConfig_AgentGroupRow matchingGroupRow)
        {
            // The warning includes the IP of the stored failover node as the recommended failover,
            // since the update below clears that failover.
            if (!matchingGroupRow.IsFKFailOverNull())
            {
                if (agentGroup.IsFkSecondaryMediaServerNull())
                {
                    var aMessage = string.Format("AgentGroup:[{0}], Recommended Failover IP:[{1}]",
                                    agentGroup.Dialable, GetPbxIP(matchingGroupRow.FKFailOver));
                    Logger.Log(this, Level.Warn, aMessage);
                }
            }
            
            //--begin field update (standard fields)
            PbxDeviceName deviceName = ChooseDeviceName(matchingGroupRow.Name, agentGroup.Name, DefaultNameFor(agentGroup));

            string reportingNumber = ReportingNumberFrom(agentGroup);
            
            // With no secondary media server on the PBX the failover column is set to DBNull,
            // which removes any failover stored earlier.
            object failoverGuid = agentGroup.IsFkSecondaryMediaServerNull()
                                      ? (object)DBNull.Value
                                      : FindZenvafenMediaServerIdFor(agentGroup.SecondaryMediaSever);

            DSYourSite.tblConfig_AgentGroupDataTable tblConfig_AgentGroupTable = this.ZenvafenDataset.tblConfig_AgentGroup;

            // Columns are mapped to their new values and written in one call; the voice,
            // auto-programmed, on-PBX and real-time flags are always forced to true for a group
            // found on the PBX.
            var updateGroupFields = new Dictionary<DataColumn, object>
                                    {
                                        {tblConfig_AgentGroupTable.NameColumn, deviceName.ToString()},
                                        {tblConfig_AgentGroupTable.ReportingColumn, reportingNumber},
                                        {tblConfig_AgentGroupTable.DialableColumn, agentGroup.Dialable},
                                        {tblConfig_AgentGroupTable.Auto_ProgrammedColumn, true},
                                        {tblConfig_AgentGroupTable.ExistsOnPBXColumn, true},
                                        {tblConfig_AgentGroupTable.IsEnabledForVoiceColumn, true},
                                        {tblConfig_AgentGroupTable.GroupUsesSkillsColumn, agentGroup.GroupUsesSkills},
                                        {
                                            tblConfig_AgentGroupTable.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn,
                                            agentGroup.QueueCallersToThisGroup
                                        },
                                        {tblConfig_AgentGroupTable.FKFailOverColumn, failoverGuid},
                                        {tblConfig_AgentGroupTable.RealTimeEventsEnabledColumn, agentGroup.RealTimeEventsEnabled},
                                        {tblConfig_AgentGroupTable.IsRealTimeColumn, true},
                                    };

            UpdateFields(matchingGroupRow, updateGroupFields);
            //--end field update (standard fields)
        }

        /// <summary>
        /// Creates a new agent group row under the given media server node from the PBX group and
        /// adds it to the dataset; it does not return the row.
        /// </summary>
        private void CreateAgentGroup(DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.AgentGroupRow agentGroup)
        {
            DSYourSite.tblConfig_AgentGroupRow groupRow =
                (DSYourSite.tblConfig_AgentGroupRow)this.ZenvafenDataset.tblConfig_AgentGroup.NewRow();

            groupRow.Pkey = Guid.NewGuid();
            groupRow.FKNode = zenvafenMediaServer.Pkey;
            groupRow.Name = ChooseDeviceName(agentGroup.Name, DefaultNameFor(agentGroup)).ToString();
            groupRow.Dialable = agentGroup.Dialable;
            groupRow.Reporting = ReportingNumberFrom(agentGroup);
            groupRow.Auto_Programmed = true;
            groupRow.ExistsOnPBX = true;
            groupRow.GroupUsesSkills = agentGroup.GroupUsesSkills;
            groupRow.IsRealTime = true;

            // The site is only copied from the node when site-based security is on; otherwise
            // FKSite is left unset.
            if (UseSiteBasedSecurity())
            {
                groupRow.FKSite = zenvafenMediaServer.FKSite;
            }

            // FKFailOver is only assigned when the PBX names a secondary media server, so groups
            // without one keep the column unset.
            if (!agentGroup.IsFkSecondaryMediaServerNull())
            {
                groupRow.FKFailOver = FindZenvafenMediaServerIdFor(agentGroup.SecondaryMediaSever);
            }

            groupRow.RealTimeEventsEnabled = agentGroup.RealTimeEventsEnabled;
            groupRow.QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn = agentGroup.QueueCallersToThisGroup;
            groupRow.IsEnabledForVoice = true;

            UpdateCreated(groupRow);
            this.ZenvafenDataset.tblConfig_AgentGroup.AddtblConfig_AgentGroupRow(groupRow);
        }
        #endregion
        #region station mapping helper methods
        /// <summary>
        /// A null UseSiteBasedSecurity flag on the enterprise row counts as off.
        /// </summary>
        private bool UseSiteBasedSecurity()
        {
            return !mZenvafenDataSet.Enterprise.IsUseSiteBasedSecurityNull() && mZenvafenDataSet.Enterprise.UseSiteBasedSecurity;
        }

        /// <summary>
        /// Finds the employee linked to the extension through its membership rows and, when
        /// allowed, creates one if none is linked.
        /// </summary>
        private DSYourSite.tblConfig_EmployeeRow SynchronizeEmployeeAssociation(
            DSYourSite.tblConfig_ExtensionRow aExtensionRow)
        
        {
            // When an extension has several member rows, only the employee of the first is used.
            var employeeRow =
                aExtensionRow.GettblConfig_EmployeeExtensionMembersRows()
                             .Select(aMember => aMember.tblConfig_EmployeeRow)
                             .FirstOrDefault();

            var zenvafenMediaServer = aExtensionRow.tblEnterpriseConfig_NodeRow;

            // Employees are only created when the sync option allows it and the extension type is
            // not a port.
            bool canCreateEmployee = this.SynchronizationOptions.CreateEmployeesForExtensions &&
                                     !Extension.IsPort((ExtensionType)aExtensionRow.FKExtensionType);

            // Passes false for consumeEmployeeLicense, so employees reached through extensions
            // never gain a voice license here.
            return AlignEmployee(employeeRow, canCreateEmployee, aExtensionRow.Name, aExtensionRow.Reporting,
                                 zenvafenMediaServer.FKSite, false);
        }


        /// <summary>
        /// Returns employeeRow unchanged when it is not null or when creation is not allowed (which
        /// may be null); otherwise it looks for a matching employee by name, then by reporting
        /// number, within the site, and creates one if none is found.
        /// </summary>
        private DSYourSite.tblConfig_EmployeeRow AlignEmployee(DSYourSite.tblConfig_EmployeeRow employeeRow,
                                                    bool shouldCreateEmployee, 
                                                    string fullName, 
                                                    string reportingNumber, 
                                                    Guid siteId,
                                                    bool consumeEmployeeLicense)
        {
            if (employeeRow == null && shouldCreateEmployee)
            {
                // The default name is built from the reporting number and is only used when
                // ChooseDeviceName rejects fullName.
                string defaultName = DefaultNameFor("Employee", reportingNumber);
                PbxDeviceName newPbxDeviceName = ChooseDeviceName(fullName, defaultName);
               
                employeeRow = GetEmployee(newPbxDeviceName, reportingNumber, siteId);
                if (employeeRow == null)
                {
                    employeeRow = (DSYourSite.tblConfig_EmployeeRow)ZenvafenDataset.tblConfig_Employee.NewRow();
                    employeeRow.Pkey = Guid.NewGuid();
                    employeeRow.EmailAddress = string.Empty;
                    employeeRow.Active_Date = DateTime.Now;
                    
                    employeeRow.HasLicenseForVoice = consumeEmployeeLicense;
                    // The employee is active unless a license is required and not held.
                    employeeRow.IsActive = !consumeEmployeeLicense || employeeRow.HasLicenseForVoice;

                    SetWorkload(employeeRow);

                    // The reporting number is made unique against the employee table before the
                    // new row is added, so the new row is not compared with itself.
                    reportingNumber = GetUniqueReportingNumberFromEmployeeTable(reportingNumber);
                    UpdateCreated(employeeRow);
                    SynchronizeEmployeeInfo(employeeRow, reportingNumber, newPbxDeviceName);
                    
                    ZenvafenDataset.tblConfig_Employee.AddtblConfig_EmployeeRow(employeeRow);

                    // Passing true makes the new login row also get a preferences row.
                    AddNewUserRowFromEmployee(employeeRow, siteId, true);
                }
                else
                {
                    // A voice license once held is kept: the result is true if the existing row
                    // already has one or this call requires one.
                    employeeRow.HasLicenseForVoice = employeeRow.HasLicenseForVoice || consumeEmployeeLicense;
                    employeeRow.IsActive = !consumeEmployeeLicense || employeeRow.HasLicenseForVoice;
                    
                    // Only when this setting is on is the reporting number of a found employee
                    // replaced, and the result is made unique against all employee rows, including
                    // this one.
                    if (Settings.Default.AlignAgentAndEmployeeReporting)
                    {
                        employeeRow.Reporting = GetUniqueReportingNumberFromEmployeeTable(reportingNumber);
                    }
                    UpdateModified(employeeRow);
                }
            }
            return employeeRow;
        }

        /// <summary>
        /// Collects the reporting numbers of every employee row and lets
        /// SyncUtil.FindUniqueNumberInList choose a number not already in that list, starting from
        /// reportingNumber.
        /// </summary>
        private string GetUniqueReportingNumberFromEmployeeTable(string reportingNumber)
        {
            var allEmployeeReportingNumbers =
                mZenvafenDataSet.tblConfig_Employee.Select(emp => emp.Reporting);

            return SyncUtil.FindUniqueNumberInList(reportingNumber, allEmployeeReportingNumbers);
        }

        /// <summary>
        /// Adds a login row for the employee only when it has none yet; an employee that already
        /// has a user row is left as is.
        /// </summary>
        private void AddNewUserRowFromEmployee(DSYourSite.tblConfig_EmployeeRow employeeRow, Guid siteId, bool isUserPreferencesRequired = false)
        {
            var user = employeeRow.GettblConfig_Attributes_User_EmployeeRows().FirstOrDefault();
            if (user == null)
            {
                DSYourSite.tblConfig_Attributes_User_EmployeeRow loginRow =
                    ZenvafenDataset.tblConfig_Attributes_User_Employee.NewtblConfig_Attributes_User_EmployeeRow();

                loginRow.Pkey = Guid.NewGuid();
                loginRow.FKEmployee = employeeRow.Pkey;
                // The user name is generated before the row is added, so uniqueness is checked
                // only against existing login rows.
                loginRow.LoginUserName = GenerateUniqueUserNameFromEmployeeRow(employeeRow);
                // The password is a hash of the employee key and a random GUID that is not stored,
                // so no one knows the initial password.
                loginRow.Password = Employee.CreateHash(employeeRow.Pkey, Guid.NewGuid().ToString());
                loginRow.LastLogin = TimeUtil.SqlMinDate;
                loginRow.FKSecurityRole = this.SynchronizationOptions.DefaultSecurityRoleId;
                
                // An empty siteId falls back to GetDefaultSiteFor, so a login row is always given
                // some realtime site.
                loginRow.FKRealtimeSite = siteId != Guid.Empty ? siteId : GetDefaultSiteFor(employeeRow);
                UpdateCreated(loginRow);
                // Created is copied from CreatedOn, so UpdateCreated must run first or Created
                // would get an unset value.
                loginRow.Created = loginRow.CreatedOn;

                this.ZenvafenDataset.tblConfig_Attributes_User_Employee.AddtblConfig_Attributes_User_EmployeeRow(loginRow);
                if (isUserPreferencesRequired)
                {
                    AddNewPreferencesRowFor(loginRow);
                }
            }
        }

        /// <summary>
        /// Adds a preferences row for the login only if it has none, taking the language from the
        /// login's realtime site.
        /// </summary>
        private void AddNewPreferencesRowFor(DSYourSite.tblConfig_Attributes_User_EmployeeRow loginRow)
        {
            DSYourSite.tblConfig_Attributes_User_PreferencesRow prefRow = loginRow.GettblConfig_Attributes_User_PreferencesRows().FirstOrDefault();
            
            if (prefRow == null)
            {
                DSYourSite.tblConfig_Attributes_User_PreferencesDataTable tblPrefsTable =
                    this.ZenvafenDataset.tblConfig_Attributes_User_Preferences;

                prefRow = tblPrefsTable.NewtblConfig_Attributes_User_PreferencesRow();
                
                prefRow.Pkey = Guid.NewGuid();
                prefRow.FKUser = loginRow.Pkey;

                var siteRow = ZenvafenDataset.tblEnterpriseConfig_Site.FirstOrDefault(x => x.Pkey == loginRow.FKRealtimeSite);

                // When the realtime site is not found, the language of the first site row is used;
                // First throws if the site table is empty.
                prefRow.FKLanguage = siteRow != null ? siteRow.FKLanguage : ZenvafenDataset.tblEnterpriseConfig_Site.First().FKLanguage;
                
                UpdateCreated(prefRow);

                tblPrefsTable.AddtblConfig_Attributes_User_PreferencesRow(prefRow);
            }
        }

        /// <summary>
        /// Tries, in order, the email address, the first and last name with only letters and digits
        /// kept, then that name plus the cleaned reporting number and a counter, ending with a GUID
        /// suffix.
        /// </summary>
        private string GenerateUniqueUserNameFromEmployeeRow(DSYourSite.tblConfig_EmployeeRow employeeRow)
        {
            string uniqueUserName = null;
            string emailAddress = employeeRow.EmailAddress;
            if (!string.IsNullOrEmpty(emailAddress))
            {
                uniqueUserName = emailAddress;
            }

            // Only letters and digits are kept, so a first name of "Mary-Jo" and a last name of
            // "O'Neil" give "MaryJoONeil".
            var firstName = new string(employeeRow.FirstName.Where(char.IsLetterOrDigit).ToArray());
            var lastName = new string(employeeRow.LastName.Where(char.IsLetterOrDigit).ToArray());
            
            // An empty email leaves uniqueUserName null, which DoesUserNameAlreadyExist counts as
            // taken, so it moves straight on to the name form.
            if (DoesUserNameAlreadyExist(uniqueUserName))
            {
                uniqueUserName = string.Format("{0}{1}", firstName, lastName);
            }

            // With name "JaneDoe" taken and reporting "1001", the tries are "JaneDoe1001", then
            // "JaneDoe10011", "JaneDoe10012" and so on.
            if (DoesUserNameAlreadyExist(uniqueUserName))
            {
                string baseUniqueUserName = string.Format("{0}{1}", firstName, lastName);
                var reportingNumber = new string(employeeRow.Reporting.Where(char.IsLetterOrDigit).ToArray());
                uniqueUserName = string.Format("{0}{1}", baseUniqueUserName, reportingNumber);

                int i = 1;
                while (DoesUserNameAlreadyExist(uniqueUserName))
                {
                    // i is used and then incremented, so counter suffixes 1 to 99 are checked;
                    // once i passes 100 the suffix 100 value is replaced by the GUID form without
                    // being checked.
                    uniqueUserName = string.Format("{0}{1}{2}", baseUniqueUserName, reportingNumber, i++);

                    if (i > 100)
                    {
                        // A GUID suffix is assumed not to clash, so this value is returned without
                        // checking and the loop stops.
                        uniqueUserName = string.Format("{0}{1}{2}", baseUniqueUserName, reportingNumber, Guid.NewGuid());
                        Logger.Log(this, Level.Error,
                                   "Could not find a unqiue username for user generating via guaranteed last resort");
                        break;
                    }
                }
            }

            return uniqueUserName;
        }

        /// <summary>
        /// A null, empty or whitespace name counts as taken, which pushes the caller to the next
        /// form; other names are compared with existing login names ignoring case.
        /// </summary>
        private bool DoesUserNameAlreadyExist(string potentialUserName)
        {
            return string.IsNullOrWhiteSpace(potentialUserName) ||
                   this.ZenvafenDataset.tblConfig_Attributes_User_Employee.Any(user =>
                                                                              string.Compare(
                                                                                  user.LoginUserName,
                                                                                  potentialUserName,
                                                                                  StringComparison.OrdinalIgnoreCase) == 0);

        }

        /// <summary>
        /// A name match within the site is preferred; the reporting number is only searched when no
        /// name match is found.
        /// </summary>
        private DSYourSite.tblConfig_EmployeeRow GetEmployee(PbxDeviceName aFullName, string aReportingNumber, Guid aSiteId)
        {
            return FindEmployeeByNameAndSite(aFullName, aSiteId)
                   ?? FindEmployeeByReportingNumberAndSite(aReportingNumber, aSiteId);
        }

        /// <summary>
        /// DataView.Find searches on the view's Sort key, so the caller must pass a view sorted on
        /// the security identifier column; -1 means no match and gives null.
        /// </summary>
        static DSYourSite.tblConfig_EmployeeRow GetEmployeeBySid(string aSecurityIdentifier, DataView aUserView)
        {
            int index = aUserView.Find(aSecurityIdentifier);
            if (index != -1)
            {
                return (DSYourSite.tblConfig_EmployeeRow)aUserView[index].Row;
            }
            return null;
        }

        /// <summary>
        /// Same as GetEmployeeBySid, but the view must be sorted on the group name column.
        /// </summary>
        static DSYourSite.tblConfig_EmployeeGroupRow GetEmployeeGroup(string aName, DataView aGroupView)
        {
            int index = aGroupView.Find(aName);
            if (index != -1)
            {
                return (DSYourSite.tblConfig_EmployeeGroupRow)aGroupView[index].Row;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Decides whether the PBX name should replace the stored device name; an empty PBX name
        /// never replaces anything.
        /// </summary>
        bool ShouldUsePbxDeviceName(PbxDeviceName aDbDeviceName, PbxDeviceName aPbxDeviceName, PbxDeviceName aDefaultName)
        {
            if (!aPbxDeviceName.IsNullOrEmpty())
            {
                if (SynchronizationOptions.UpdateDeviceNames)
                {
                    // With name updates enabled, the PBX name wins whenever it does not match the
                    // stored name.
                    return !PbxNameMatches(aDbDeviceName, aPbxDeviceName);
                }
                else
                {
                    // With name updates disabled, the PBX name is only used to fill an empty
                    // stored name or replace one still equal to the default.
                    return (aDbDeviceName.IsNullOrEmpty() || aDbDeviceName.Equals(aDefaultName));
                }
            }
            return false;
        }
        
        #region FIND_BY_NAME_NODE_AND_OTHER PK methods
        /// <summary>
        /// Returns the first employee whose reporting number equals aReportingNumber exactly, has
        /// at least one login row and, unless aSiteId is empty, has that site as the realtime site
        /// of its first login row.
        /// </summary>
        private DSYourSite.tblConfig_EmployeeRow FindEmployeeByReportingNumberAndSite(string aReportingNumber, Guid aSiteId)
        {
            DSYourSite.tblConfig_EmployeeDataTable tblEmployeeTable = this.ZenvafenDataset.tblConfig_Employee;

            // Single quotes are doubled so the number can sit inside a quoted filter literal; a
            // null number searches for an empty value.
            var certainPotentialMatches = ((DSYourSite.tblConfig_EmployeeRow[])tblEmployeeTable.Select(string.Format("[{0}] = '{1}'", tblEmployeeTable.ReportingColumn.ColumnName, (aReportingNumber ?? string.Empty).Replace("'", "''")))).Where(delegate(
                                                                                                           DSYourSite.
                                                                                                               tblConfig_EmployeeRow
                                                                                                               lEmployeeRow)
                                                                                { 
                                                                                    /**
                                                                                     * Make sure the user has UserRow
                                                                                     * and that the UserRow is associated with the site
                                                                                     */
                                                                                    var userRows = lEmployeeRow.GettblConfig_Attributes_User_EmployeeRows();
                                                                                    // Employees without login rows are never matched,
                                                                                    // and Guid.Empty matches any site.
                                                                                    return userRows.Any()
                                                                                           &&
                                                                                           (aSiteId == Guid.Empty ||
                                                                                            userRows.First().FKRealtimeSite 
                                                                                            == aSiteId);
                                                                                }).FirstOrDefault();
            return certainPotentialMatches;
        }


        /// <summary>
        /// Searches employees whose first and last names start with the search forms of the device
        /// name, then prefers exact matches among them, filtered by site through
        /// SelectEmployeeFrom.
        /// </summary>
        private DSYourSite.tblConfig_EmployeeRow FindEmployeeByNameAndSite(PbxDeviceName aPbxDeviceName, Guid aSiteId)
        {
            DSYourSite.tblConfig_EmployeeDataTable tblEmployeeTable = this.ZenvafenDataset.tblConfig_Employee;
            string firstNameColumnName = tblEmployeeTable.FirstNameColumn.ColumnName;
            string lastNameColumnName = tblEmployeeTable.LastNameColumn.ColumnName;

            string lFirstName = FormatNameForSearch(aPbxDeviceName.FirstName);
            string lLastName = FormatNameForSearch(aPbxDeviceName.LastName);
            StringBuilder sb = new StringBuilder();

            // LIKE with a trailing % makes this a prefix match, so a search for "Ann" also finds
            // "Anna".
            sb.AppendFormat("([{0}] LIKE '{1}%' AND [{2}] LIKE '{3}%')", firstNameColumnName, lFirstName, lastNameColumnName, lLastName);

            // When both search names come out equal, a second pattern is added that splits the raw
            // PBX name at its first space, so "Ann Marie Smith" also searches first name "Ann" and
            // last name "Marie Smith".
            if (lFirstName == lLastName)
            {
                string[] splitPbxName = aPbxDeviceName.PbxName.Split(new string[]{" "}, StringSplitOptions.None);
                string firstName = FormatNameForSearch(splitPbxName[0].Trim());
                string lastName = FormatNameForSearch(string.Join(" ", splitPbxName.Skip(1)).Trim());

                sb.Append(" OR ").AppendFormat("([{0}] LIKE '{1}%' AND [{2}] LIKE '{3}%')", firstNameColumnName, firstName, lastNameColumnName, lastName);
            }

            // CurrentRows leaves deleted rows out, and the view is sorted by first and then last
            // name, which fixes the order in which candidates are considered.
            using (DataView lEmployeeDataView = new DataView(tblEmployeeTable, sb.ToString(),
                                                             string.Format("{0},{1}", firstNameColumnName, lastNameColumnName),
                                                             DataViewRowState.CurrentRows))
            {
                DSYourSite.tblConfig_EmployeeRow[] potentialCandidates = lEmployeeDataView.Cast<DataRowView>().Select(delegate(
                                                                                                DataRowView aView)
                                                                           {
                                                                               return
                                                                                   (DSYourSite.tblConfig_EmployeeRow)
                                                                                   aView.Row;
                                                                           }).ToArray();

                // Exact candidates compare stored names with the search forms, so they only match
                // when FormatNameForSearch leaves the stored name as it is.
                var exactNameMatching =
                    potentialCandidates.Where(delegate(DSYourSite.tblConfig_EmployeeRow aRow) { return aRow.FirstName == lFirstName && aRow.LastName == lLastName; });

                // The exact matches are checked first; only when they yield no employee are all
                // prefix matches used.
                return SelectEmployeeFrom(exactNameMatching.ToArray(), aSiteId) ?? SelectEmployeeFrom(potentialCandidates, aSiteId);
            }
        }

        /// <summary>
        /// Finds a subscriber whose name starts with the search form of aName, preferring one whose
        /// name equals aName exactly.
        /// </summary>
        private DSYourSite.tblConfig_CA_SubscriberRow FindSubscriberByName(string aName)
        {
            DSYourSite.tblConfig_CA_SubscriberDataTable tblSubscriberTable = this.ZenvafenDataset.tblConfig_CA_Subscriber;
            string columnName = tblSubscriberTable.NameColumn.ColumnName;

            string lName = FormatNameForSearch(aName);
            var lReportingPkeys = (DSYourSite.tblConfig_CA_SubscriberRow[])tblSubscriberTable.Select(string.Format("[{0}] LIKE '{1}%'", columnName, lName));

            var exactNameMatch = lReportingPkeys.Where(delegate(DSYourSite.tblConfig_CA_SubscriberRow aRow) { return aRow.Name == aName; });

            // Because SelectSubscriberFrom only accepts a single row, two exact matches give null
            // here, and the prefix list, which holds them both, also gives null.
            return SelectSubscriberFrom(exactNameMatch.ToArray()) ?? SelectSubscriberFrom(lReportingPkeys);
        }
        /// <summary>
        /// Returns the row only when the array holds exactly one; an empty or larger array gives
        /// null, so ambiguous names match nothing.
        /// </summary>
        private static DSYourSite.tblConfig_CA_SubscriberRow SelectSubscriberFrom(DSYourSite.tblConfig_CA_SubscriberRow[] aSubscribers)
        {
            if (aSubscribers.Length == 1)
            {
                return aSubscribers[0];
            }

            return null;
        }
        #endregion
    }
}
