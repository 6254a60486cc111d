/*
 * Copies saved application profile settings from one source employee, found by reporting number,
 * to one or more destination employees through a profile-state service. On load the form logs in
 * to a local service and registers itself as a logging medium, so every log event is appended to a
 * buffer and shown in the output box. The Copy button refreshes validation, builds the destination
 * list from one of three radio modes, then for each destination resolves both user ids, loads the
 * source profile, optionally deletes the destination profile, merges the checked settings and
 * writes the change set back. A static list of excluded keys drives both the indeterminate items
 * in the options list and the rows stripped during a merge, and the favourite-queues checkbox
 * edits that list at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.DataAccess.Commands.Management;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Lookup;
using Event = jaltaRen.Framework.Common.Logging.Core.Event;

namespace ProfileCopier
{
	public partial class MainForm : Form, ILoggerMedium
	{
	    /// <summary>
	    /// Keys here are shown as Indeterminate in the options list and their rows are deleted from
	    /// profile data during a copy. The list is static and is edited by the favourite-queues
	    /// checkbox, so every form instance sees the same contents.
	    /// </summary>
	    private static List<string> profileSettingsToDelete = new List<string>() { "lastReplyTemplateLocationEmail",
            "lastReplyTemplateLocationChat", "hotDeskLoginSettings", "favoriteQueues", "previouslyContacted", "quickReplyTemplates",
            "quickClipFroms", "lastClip"};
        
	    /// <summary>
	    /// Holds all log text written so far. LogEvent appends to it under a lock and FlushBuffer
	    /// copies the whole buffer into the output box, so the box always shows the full history.
	    /// </summary>
	    private readonly StringBuilder mLogBuffer = new StringBuilder();

		public MainForm()
		{
			// InitializeComponent fills the options list, so the loop below that marks excluded
			// keys must run after it.
			InitializeComponent();
		    this.Text += string.Format("       App Version: {0}", Application.ProductVersion);
		    try
		    {
		        // Reads the version of the assembly that holds the Enterprise type; any failure is
		        // swallowed and the title simply lacks that part.
		        Version version = Assembly.GetAssembly(typeof(Enterprise)).GetName().Version;
		        this.Text += string.Format("       DraleLio Compatible Version: {0}", version);
		    }
		    catch { }
			Closing += Form1_Closing;
            // Runs every Validating handler once so the error provider starts out holding the
            // current input errors.
            this.ValidateChildren();

	        for (int i = 0; i < lbProfileOptions.Items.Count; i++)
	        {
	            object item = lbProfileOptions.Items[i];
                if (profileSettingsToDelete.Contains(item.ToString()))
                {
                    // Marking these items Indeterminate lets lbProfileOptions_ItemCheck keep them
                    // from being checked, and IsProfileDataItemChecked treats them as not
                    // selected.
                    lbProfileOptions.SetItemCheckState(i, CheckState.Indeterminate);
                }
	        }
		}

	    void Form1_Closing(object sender, CancelEventArgs e)
	    {
	        // Logging out on close ends the session opened by Login in Form1_Load.
	        Logout();
	    }

		void Logout()
		{
			Authentication.Instance.Logout();
		}
        
		private void Form1_Load(object sender, EventArgs e)
		{
		    // Login must come first because later service calls and collection loads go through
		    // the transport and client context it sets up.
		    Login();

		    //SETUP LOGGING
		    Logger.Detailed.SetupStandardLogging(Level.Verbose);
		    Logger.Detailed.AddLoggerMedium(this);
		    // Standard logging is set up at Verbose, but the level is then lowered to Info, so
		    // only Info and above reach this form's output box.
		    Logger.Detailed.LoggingLevel = Level.Info;

            Logger.Log(this, Level.Info, "InitializeLogging - Logging initialized.");

			// Checks every option. Items already Indeterminate stay that way, because the
			// ItemCheck handler forces them back unless favourite queues are allowed.
			btnSelectAll_Click(btnSelectAll, EventArgs.Empty);
			txtSourceEmployeeReporting.Select();
		}

		private static void Login()
		{
            // The transport is chosen before the login call so that the login and every later
            // proxy use WCF over TCP.
            ProxyHelper.SetProxyTransport(ProxyTransport.WCFTcp);
            Authentication.Instance.LoginProcess("localhost", true, null, null);
            ClientContext.Configure("127.0.0.1", null);
		}

        /// <summary>
        /// Range labels and spinners are enabled only in range mode and the text box only in single
        /// mode; in all-employees mode every one of these controls is disabled.
        /// </summary>
        private void ToggleDestinationControls()
        {
            NumericUpDown numUpDownEnd = numericUpDownEndRange;
            NumericUpDown numUpDownStart = numericUpDownStartRange;
            bool newState;
            lblDestinationStartRange.Enabled = lblDestinationEndRange.Enabled = newState = rbRangeDestEmpRepNumbers.Checked;
            numUpDownEnd.Enabled = numUpDownStart.Enabled = newState;
            txtDestinationEmployeeReportingNumbers.Enabled = rbSingleDestEmployee.Checked;
        }

	    /// <summary>
	    /// The button is disabled while a request runs and re-enabled in finally, including after
	    /// an early return for validation errors. Exceptions are logged and rethrown, so a failure
	    /// for one destination stops every later destination.
	    /// </summary>
	    private void btnCopy_Click(object sender, EventArgs e)
	    {
	        try
	        {
	            Logger.Log(this, Level.Info, "***** Copy request started with settings: " +
	                                         "Source Employee : {0} Destination Employee(s): {1} Copy to All Employees: {2} " +
	                                         "Clear Profile Before Copying: {3} Allow copying Favourite Queues: {4} *****",
	                txtSourceEmployeeReporting.Text, txtDestinationEmployeeReportingNumbers.Text,
	                rbCopyToAllEmployees.Checked, chkClearProfileBeforeCopy.Checked, chkAllowSelectingFavQueues.Checked);
                
	            btnCopy.Enabled = false;
	            // Refreshes every error-provider message before GetAllErrors collects them.
	            ValidateChildren();

                List<string> validation = GetAllErrors();
                if (validation.Any())
	            {
	                // Errors are logged in the reverse of the order the form's controls were
	                // scanned.
	                validation.Reverse();
	                foreach (string s in validation)
	                {
	                    Logger.Log(this, Level.Error, s);
	                }
	                return;
	            }
	            
	            string sourceEmpReportingNumber = txtSourceEmployeeReporting.Text;
	            List<string> destEmployeeReportingNumbers = new List<string>();
                if(rbSingleDestEmployee.Checked)
                {
                    // The list is split on commas, and spaces around the numbers are trimmed from
                    // each entry.
                    destEmployeeReportingNumbers = txtDestinationEmployeeReportingNumbers.Text.Split(',').Select(x => x.Trim()).ToList();
	            }
	            else if(rbRangeDestEmpRepNumbers.Checked)
	            {
                    // Example: start 100, end 103 and source "101" give Range(100, 4) = 100, 101,
                    // 102, 103; the string filter drops "101", leaving 100, 102 and 103.
                    int start = (int)numericUpDownStartRange.Value;
                    int end = (int)numericUpDownEndRange.Value;
                    destEmployeeReportingNumbers = Enumerable.Range(start, end - start + 1).Select(x => x.ToString()).Where(r => !r.Equals(sourceEmpReportingNumber)).ToList();
                }
                else if(rbCopyToAllEmployees.Checked)
                {
                    // Loads every employee whose Reporting value differs from the source and keeps
                    // only those values as destinations.
                    destEmployeeReportingNumbers =
                        new EmployeeCollection().Where<string>(Employee.Properties.Reporting, sourceEmpReportingNumber, CriteriaOperator.NotEquals, CombinationOperator.And)
                            .Load().Select<Employee, string>(ees => ees.Reporting).ToList();
	            }

	            foreach (string destEmpRepNumber in destEmployeeReportingNumbers)
	            {
	                // Each destination is handled on its own; a missing destination is logged and
	                // skipped without stopping the loop.
	                CopyEmployeeProfile(sourceEmpReportingNumber, destEmpRepNumber);
	            }
	        }
	        catch (Exception ex)
	        {
	            Logger.Log(this, ex);
	            throw;
	        }
	        finally
	        {
	            btnCopy.Enabled = true;
                Logger.Log(this, Level.Info, "***** Copy request Completed with settings: " +
                                             "Source Employee : {0} Destination Employee(s): {1} Copy to All Employees: {2} " +
                                             "Clear Profile Before Copying: {3} Allow copying Favourite Queues: {4} *****",
                    txtSourceEmployeeReporting.Text, txtDestinationEmployeeReportingNumbers.Text,
                    rbCopyToAllEmployees.Checked, chkClearProfileBeforeCopy.Checked, chkAllowSelectingFavQueues.Checked);
	        }
	    }

        /// <summary>
        /// Only the container's direct child controls are inspected; controls nested inside group
        /// boxes are not walked.
        /// </summary>
        private List<string> GetAllErrors()
        {
            List<string> errors = new List<string>();
            foreach (Control control in errorProvider.ContainerControl.Controls)
            {
                string error = errorProvider.GetError(control);
                if (!string.IsNullOrEmpty(error))
                {
                    errors.Add(error);
                }
            }
            return errors;
        }

        /// <summary>
        /// Collects the employee's agent ids, the agent groups of each agent with duplicates
        /// removed, and the agents' media server types. It then loads every queue and keeps those
        /// on a matching media type whose members include one of those agents or groups. For
        /// example, a queue whose media type matches and whose members list one of the employee's
        /// groups is kept even if no agent id matches.
        /// </summary>
        private List<Guid> GetQueueIdsForEmployee(Employee emp)
        {
            AgentCollection agents = emp.LoadAssignedAgents();
            List<Guid> agentIds = agents.GetEntityIds().ToList();

            List<Guid> agentGroupIds = new List<Guid>();
            foreach (Agent agent in agents)
            {
                var agentGroupsForAgent = new AgentGroupCollection().Where(agent, false).Load().GetEntityIds();
                agentGroupIds.AddRange(agentGroupsForAgent);
            }
            
            agentGroupIds = agentGroupIds.Distinct().ToList();
            List<NodeTypes> agentsNodeTypes = agents.Select<Agent, NodeTypes>(agent => agent.MediaServerType).Distinct().ToList();

            QueueCollection queueEnumeration = new QueueCollection().Load();
            var queuesAssignedToEmployee = queueEnumeration.Where<QueueBase>(queue =>
                agentsNodeTypes.Contains(queue.MediaServerType) &&
                (queue.MemberIds.Any(agentIds.Contains) || queue.MemberIds.Any(agentGroupIds.Contains))).Select(queue => queue.ID);
            return queuesAssignedToEmployee.ToList();
        }
        
	    /// <summary>
	    /// The destination is looked up before the source, so an unknown destination is logged and
	    /// skipped even when the source is also missing. If either user id resolves to Guid.Empty,
	    /// nothing is copied and nothing is logged. Otherwise the source profile is loaded, the
	    /// destination profile is optionally deleted, and the checked settings are merged and
	    /// written.
	    /// </summary>
	    private void CopyEmployeeProfile(string sourceEmployeeReportingNumber, string destinationEmployeeReportingNumber)
	    {
            Employee employeeToCopyProfileTo = new EmployeeCollection().Where<string>(Employee.Properties.Reporting, destinationEmployeeReportingNumber).Load().FirstOrDefault<Employee>();
	        if (employeeToCopyProfileTo != null)
	        {
	            Logger.Log(this, Level.Info, "===== Begining to copy web ignite profile from source employee {0} to destination employee {1} =====",
	                sourceEmployeeReportingNumber, employeeToCopyProfileTo.Reporting);
	            Employee sourceEmployee = new EmployeeCollection().Where<string>(Employee.Properties.Reporting, sourceEmployeeReportingNumber).Load().FirstOrDefault<Employee>();
	            if (sourceEmployee != null)
	            {
	                Guid destEmployeeId = GetUserIdForEmployee(employeeToCopyProfileTo);
	                Guid sourceEmployeeId = GetUserIdForEmployee(sourceEmployee);
                    if (sourceEmployeeId != Guid.Empty && destEmployeeId != Guid.Empty)
                    {
                        ProfileStateService sSvc = ServiceFactory.Configuration.CreateProfileStateService();
                        DSProfile s = GetProfilesForApplicationAndUser(sourceEmployeeId, "IgniteWeb");
                        // Only the first profile row the service returns for the source and this
                        // application is copied.
                        DSProfile.tblProfileRow sourceProfileRow = s.tblProfile.FirstOrDefault();
                        if (sourceProfileRow == null)
                        {
                            Logger.Log(this, Level.Error, "Source Employee with reporting number {0} has no IgniteWeb profile to copy. Skipping {1}.", sourceEmployeeReportingNumber, employeeToCopyProfileTo.Reporting);
                            return;
                        }
                        DSProfile sourceEmployeeProfile = GetProfileDataForApplicationAndUser(sourceEmployeeId, sourceProfileRow.Uid);
                        if (chkClearProfileBeforeCopy.Checked)
                        {
                            Logger.Log(this, Level.Info, "DELETING destination employee {0} profile before copying..", employeeToCopyProfileTo.Reporting);
                            GetProfilesForUserResponse response = sSvc.GetProfilesForUser(new GetProfilesForUserRequest()
                            {
                                ApplicationName = "IgniteWeb",
                                UserId = destEmployeeId,
                            });
                            // Only the first destination profile row is deleted. Its Uid is passed
                            // as text, and DeleteApplicationProfile parses it back into a Guid, so
                            // it matches by id rather than by name.
                            if (response != null && response.ProfileStateData.tblProfile.Rows.Count > 0)
                            {
                                DeleteApplicationProfile(destEmployeeId, "IgniteWeb", response.ProfileStateData.tblProfile.Rows[0]["Uid"].ToString());
                            }
                        }
                        // When the clear option ran, the destination profile was just written as
                        // deleted, so the copy below finds no existing profile and takes the
                        // new-profile branch.
                        CopyApplicationProfileToUser(destEmployeeId, sourceEmployeeProfile);
                        Logger.Log(this, Level.Info, "===== Completed copying web ignite profile from source employee {0} to destination employee {1} =====",
                            sourceEmployeeReportingNumber, employeeToCopyProfileTo.Reporting);
                        return;
	                }
	            }
                else
                {
                    Logger.Log(this, Level.Error, "Source Employee with reporting number {0} was not found Aborting!", sourceEmployeeReportingNumber);
                    return;
	            }                
	        }
            else
            {
                Logger.Log(this, Level.Error, "Employee with reporting number {0} was not found to copy profile to! We are skipping this one.", destinationEmployeeReportingNumber);
            }
	    }
        
	    /// <summary>
	    /// Runs the login-user command with the employee's username and reads UserKey from the
	    /// first row of the first table. A missing username, an empty result or a DBNull key all
	    /// yield Guid.Empty, which callers treat as not found.
	    /// </summary>
	    private static Guid GetUserIdForEmployee(Employee emp)
	    {
	        DataSet res = new Cmd_proc_LoginUser {PIn_sUsername = new SqlString(emp.Username)}.ExecuteDataSet();
	        object userId = DBNull.Value;
            if (emp != null && !string.IsNullOrEmpty(emp.Username) && res != null && res.Tables.Count > 0 && res.Tables[0].Rows.Count > 0)
            {
                userId = res.Tables[0].Rows[0]["UserKey"];
            }
            return userId != DBNull.Value ? (Guid)userId : Guid.Empty;
	    }
        
	    /// <summary>
	    /// Finds the user's profile that matches the given profile by Uid or by Name, loads its
	    /// data and merges it into the data table of the user's profile list. Nothing is written
	    /// back to the store in this method.
	    /// </summary>
	    private void CopyOnlyDashboards(Guid userId, DSProfile dsProfile)
        {
            DSProfile.tblProfileRow profRow = dsProfile.tblProfile.FirstOrDefault();
            DSProfile profilesForUser = GetProfilesForApplicationAndUser(userId, profRow.Application.ToString());
            DSProfile.tblProfileRow existingProfile = profilesForUser.tblProfile.AsEnumerable().FirstOrDefault(row => row.Uid == profRow.Uid || row.Name == profRow.Name);

            Guid profileRowUid = Guid.NewGuid();
            DSProfile profileData = GetProfileDataForApplicationAndUser(userId, existingProfile.Uid);

            //merge dashboard settings into current users profile data
            profilesForUser.tblProfileData.Merge(profileData.tblProfileData);            
	    }

	    /// <summary>
	    /// Matches a destination profile by Uid or by Name. With no match, a new unshared, writable
	    /// profile row gets a fresh Uid, excluded keys are stripped from the destination data,
	    /// checked source rows are merged in, and every data row is pointed at the new Uid. With a
	    /// match, the destination data is reloaded, excluded keys are stripped from the source
	    /// data, the source rows are pointed at the existing Uid, and they are merged. Either way a
	    /// user link is added if needed and the set is written.
	    /// </summary>
	    private void CopyApplicationProfileToUser(Guid userId, DSProfile profileToCopy)
	    {
            DSProfile.tblProfileRow profRow = profileToCopy.tblProfile.FirstOrDefault();
            DSProfile existingProfileDataResponse = GetProfilesForApplicationAndUser(userId, profRow.Application.ToString());
            DSProfile.tblProfileRow existingProfile = existingProfileDataResponse.tblProfile.AsEnumerable().FirstOrDefault(row => row.Uid == profRow.Uid || row.Name == profRow.Name);

            Guid profileRowUid = Guid.NewGuid();

	        if (existingProfile == null)
	        {
	            existingProfile = existingProfileDataResponse.tblProfile.NewtblProfileRow();
                existingProfile.Uid = profileRowUid;
	            existingProfile.Name = profRow.Name;
	            existingProfile.Application = profRow.Application;
	            existingProfile.IsShared = false;
                existingProfile.IsReadOnly = false;
                existingProfileDataResponse.tblProfile.Rows.Add(existingProfile);

                // Delete only marks each loaded row as Deleted, so it stays in Rows and the loop
                // can keep going.
                foreach (DSProfile.tblProfileDataRow row in existingProfileDataResponse.tblProfileData.Rows)
                {
                    if (profileSettingsToDelete.Contains(row.ProfileKey)) row.Delete();
	            }
                // AcceptChanges removes the marked rows for good and makes the rest Unchanged, so
                // those deletions are not sent as part of the change set.
                existingProfileDataResponse.tblProfileData.AcceptChanges();
                
                InsertUpdateProfileData(profileToCopy, existingProfileDataResponse);

	            // Rows copied from the source still carry the source profile's key, so every row
	            // is pointed at the new profile row.
	            foreach (DSProfile.tblProfileDataRow row in existingProfileDataResponse.tblProfileData.Rows)
	            {
	                row.FKProfile = profileRowUid;
	            }
	        }
	        else
	        {
	            profileRowUid = existingProfile.Uid; //setup for later

                existingProfileDataResponse = GetProfileDataForApplicationAndUser(userId, existingProfile.Uid);

                foreach (DSProfile.tblProfileDataRow row in profileToCopy.tblProfileData.Rows)
                {
                    if (profileSettingsToDelete.Contains(row.ProfileKey)) row.Delete();
	            }
                // This deletes rows from the caller's source data set itself, and AcceptChanges
                // drops them so InsertUpdateProfileData never sees them.
                profileToCopy.tblProfileData.AcceptChanges();

                foreach (DSProfile.tblProfileDataRow row in profileToCopy.tblProfileData.Rows)
                {
                    row.FKProfile = profileRowUid;
                }
                // The rows are copied into the destination by value, so their state in the source
                // set does not travel; only the new FKProfile values matter.
                profileToCopy.tblProfileData.AcceptChanges();

                InsertUpdateProfileData(profileToCopy, existingProfileDataResponse);
	        }
	        
	        // A user link is added only for an unshared profile and only when the data set holds
	        // no link rows yet.
	        if (!existingProfile.IsShared && existingProfileDataResponse.tblProfileByUser.Rows.Count == 0)
	        {
	            DSProfile.tblProfileByUserRow profileByUserRow = existingProfileDataResponse.tblProfileByUser.NewtblProfileByUserRow();
	            profileByUserRow.FKprofile = existingProfile.Uid;
	            profileByUserRow.FKuser = userId;
	            existingProfileDataResponse.tblProfileByUser.Rows.Add(profileByUserRow);
	        }

	        WriteToStore(existingProfileDataResponse);
	    }

        /// <summary>
        /// For each source row whose key is checked, a destination row with the same key gets only
        /// its ProfileValue overwritten, and when there is none the whole ItemArray is appended as
        /// a new row. Unchecked keys are logged and skipped.
        /// </summary>
        private void InsertUpdateProfileData(DSProfile dsProfile, DSProfile profileData)
        {
            Logger.Log(this, Level.Info, "Processing the source employee profile with {0} settings saved in it..", dsProfile.tblProfileData.Rows.Count);

            foreach (DSProfile.tblProfileDataRow row in dsProfile.tblProfileData.Rows)
            {
                if (ShouldAddUpdateOption(row["ProfileKey"].ToString()))
                {
                    Logger.Log(this, Level.Info, "Copying profile data: {0}", row["ProfileKey"].ToString());

                    // Single quotes are doubled for the DataTable filter syntax, so the key o'k
                    // becomes ProfileKey = 'o''k'. Only the first match is updated.
                    DataRow[] matchedRows = profileData.tblProfileData.Select(string.Format("ProfileKey = '{0}'", row["ProfileKey"].ToString().Replace("'", "''")));
                    if (!matchedRows.Any())
                    {
                        profileData.tblProfileData.Rows.Add(row.ItemArray);
                    }
                    else
                    {
                        matchedRows[0]["ProfileValue"] = row["ProfileValue"];
                    }
                }
                else
                {
                    Logger.Log(this, Level.Info, "Ignoring profile data: {0}", row["ProfileKey"].ToString());
                }
            }   
        }

	    private bool ShouldAddUpdateOption(string profileKey)
        {
            // Any key beginning with "dash", for example dash followed by a Guid, is mapped to the
            // single Dashboards option.
            if (profileKey.StartsWith("dash")) profileKey = "Dashboards"; //dash{guid} are saved individually
            return IsProfileDataItemChecked(profileKey);
        }
        
	    /// <summary>
	    /// CheckedItems holds both Checked and Indeterminate items. The key's position there is
	    /// turned back into a list index through CheckedIndices at the same position, and only an
	    /// exact Checked state counts. Excluded keys therefore never pass, and a key missing from
	    /// the list gives -1 and false.
	    /// </summary>
	    private bool IsProfileDataItemChecked(string profileKey)
	    {
	        int? itemIndex = lbProfileOptions.CheckedItems.IndexOf(profileKey);
	        if (itemIndex != -1 && lbProfileOptions.GetItemCheckState(lbProfileOptions.CheckedIndices[(int) itemIndex]) == CheckState.Checked)
	        {
	            return true;
	        }
	        return false;
        }

	    private DSProfile GetProfileDataForApplicationAndUser(Guid userId, Guid profileId)
	    {
	        LoadProfileStateRequest profileRequest = new LoadProfileStateRequest()
	        {
	            UserId = userId,
                ProfileUid = profileId
	        };

	        LoadProfileStateResponse response = ServiceFactory.Configuration.CreateProfileStateService().LoadProfileState(profileRequest);
	        // Service errors are raised as exceptions here, so the caller gets either a data set
	        // or an exception.
	        response.CheckErrorsAndThrow();
	        return response.ProfileStateData;
	    }

	    private DSProfile GetProfilesForApplicationAndUser(Guid userId, string appname)
	    {
	        GetProfilesForUserRequest profilesRequest = new GetProfilesForUserRequest()
	        {
	            UserId = userId,
                ApplicationName = appname
	        };

	        GetProfilesForUserResponse response = ServiceFactory.Configuration.CreateProfileStateService().GetProfilesForUser(profilesRequest);
	        response.CheckErrorsAndThrow();
	        return response.ProfileStateData;
	    }

	    /// <summary>
	    /// If the text parses as a Guid the profile is matched by Uid, otherwise by Name, ignoring
	    /// case under the invariant culture. Only the first match is deleted and written; with no
	    /// match nothing happens.
	    /// </summary>
	    private void DeleteApplicationProfile(Guid userId, string appname, string profileNameOrId)
	    {
	        DSProfile profile = GetProfilesForApplicationAndUser(userId, appname);
	        DSProfile.tblProfileRow profileToDelete = profile.tblProfile.AsEnumerable().Where(row =>
	        {
	            Guid uid;
                return Guid.TryParse(profileNameOrId, out uid) ? row.Uid == uid : (row.Name).Equals(profileNameOrId, StringComparison.InvariantCultureIgnoreCase);
            }).FirstOrDefault();


	        if (profileToDelete != null)
	        {
	            profileToDelete.Delete();
	            WriteToStore(profile);
	        }
	    }

	    private void WriteToStore(DataSet dsProfile)
        {
            UpdateProfileStateRequest updateRequest = new UpdateProfileStateRequest();
            DSProfile dataChgSet = new DSProfile();
            // Merge copies the rows together with their Added, Modified or Deleted state, so the
            // new set carries the pending changes as a change set.
            dataChgSet.Merge(dsProfile);

            updateRequest.DataChangeSet = dataChgSet;

	        UpdateProfileStateResponse response = ServiceFactory.Configuration.CreateProfileStateService().UpdateProfileState(updateRequest);

            // The source set is committed only after a successful update; on errors
            // CheckErrorsAndThrow raises and the set keeps its pending changes.
            if (!response.HasErrors)
            {
                dsProfile.AcceptChanges();
            }
            else
            {
                response.CheckErrorsAndThrow();
            }
        }

        /// <summary>
        /// int.Parse rejects empty text, non-digits and values outside the int range, so "12a" sets
        /// the error and "12" clears it. e.Cancel is never set, so focus is not held on the box.
        /// </summary>
        private void txtSourceEmployeeReporting_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int.Parse(txtSourceEmployeeReporting.Text);
                errorProvider.SetError(txtSourceEmployeeReporting, "");
            }
            catch
            {
                errorProvider.SetError(txtSourceEmployeeReporting, "Source Employee Reporting Value Must be an integer value.");
            }
        }

        /// <summary>
        /// In single mode every comma-separated entry must parse as an int, and an entry equal to
        /// the source text sets a different message. The last failing entry decides which message
        /// remains. Empty text splits into one empty entry, which fails to parse. In the other
        /// modes the error is cleared.
        /// </summary>
        private void txtDestinationEmployeeReportingNumbers_Validating(object sender, CancelEventArgs e)
	    {
            if (rbSingleDestEmployee.Checked)
            {
                List<string> destEmployeeReportingNumbers = txtDestinationEmployeeReportingNumbers.Text.Split(',').Select(x => x.Trim()).ToList();
                errorProvider.SetError(txtDestinationEmployeeReportingNumbers, "");
                foreach (string destEmpRepNum in destEmployeeReportingNumbers)
                {
                    try
                    {
                        int.Parse(destEmpRepNum);
                    }
                    catch
                    {
                        errorProvider.SetError(txtDestinationEmployeeReportingNumbers, "Destination Employee Reporting Values: Must be an integer value.");
                    }
                    if (destEmpRepNum.Equals(txtSourceEmployeeReporting.Text))
                    {
                        errorProvider.SetError(txtDestinationEmployeeReportingNumbers, "");
                        errorProvider.SetError(txtDestinationEmployeeReportingNumbers, "Destination Employee Reporting Values must not contain source reporting values");
                        continue;
                    }
                }
            }
	        else
	        {
	            errorProvider.SetError(txtDestinationEmployeeReportingNumbers, "");
	        }
	    }

	    /// <summary>
	    /// Only items currently Indeterminate are held: they stay Indeterminate unless favourite
	    /// queues are allowed and the item is favoriteQueues. Checked and Unchecked items toggle
	    /// normally.
	    /// </summary>
	    private void lbProfileOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //prevent clicking on grid indeterminate state items, only 'favoriteQueues' should be allowed to be copied if the user opts in
	        if (e.CurrentValue == CheckState.Indeterminate)
	        {
	            e.NewValue = chkAllowSelectingFavQueues.Checked && e.Index == lbProfileOptions.Items.IndexOf("favoriteQueues") ?
	                e.NewValue : CheckState.Indeterminate;
	        }
	    }

	    private void lbProfileOptions_SelectedIndexChanged(object sender, EventArgs e)
	    {
            // Revalidating on every selection change keeps the options-list error current as items
            // are clicked.
            this.ValidateChildren();
        }

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < lbProfileOptions.Items.Count; i++)
			{
				lbProfileOptions.SetItemChecked(i, true);
			}
			lbProfileOptions.ClearSelected();
            // Setting the index raises SelectedIndexChanged, which revalidates the form after the
            // bulk check.
            lbProfileOptions.SelectedIndex = 0;
		}

        private void btnResetSelections_Click(object sender, EventArgs e)
        {
            ResetSelections();
        }

        /// <summary>
        /// Unchecking also passes through the ItemCheck handler, so excluded keys stay
        /// Indeterminate after a reset.
        /// </summary>
        private void ResetSelections()
        {
            for (int i = 0; i < lbProfileOptions.Items.Count; i++)
            {
                lbProfileOptions.SetItemChecked(i, false);
            }
            lbProfileOptions.ClearSelected();
            lbProfileOptions.SelectedIndex = 0;
        }

	    /// <summary>
	    /// Only items in the exact Checked state count, and the loop stops at the first one, so
	    /// numChecked is only ever 0 or 1.
	    /// </summary>
	    private void lbProfileOptions_Validating(object sender, CancelEventArgs e)
        {
            errorProvider.SetError(lbProfileOptions, "");
            int numChecked = 0;
            for (int i = 0; i < lbProfileOptions.CheckedIndices.Count; i++)
            {
                if (lbProfileOptions.GetItemCheckState(lbProfileOptions.CheckedIndices[i]) == CheckState.Checked)
                {
                    numChecked++;
                    break;
                }
            }

	        if (numChecked == 0)
	        {
                errorProvider.SetError(lbProfileOptions, "You must select at least one valid item to copy!");
	        }
	    }

        /// <summary>
        /// Replaces the box text with the whole buffer and moves the caret to the end so the newest
        /// line is in view. It runs on the UI thread through Invoke.
        /// </summary>
        private void FlushBuffer()
        {
            lock (mLogBuffer)
            {
                txtConsoleOutput.Text = mLogBuffer.ToString();
                txtConsoleOutput.SelectionStart = txtConsoleOutput.Text.Length;
                txtConsoleOutput.ScrollToCaret();
            }
        }

        #region ILoggerMedium Members

        /// <summary>
        /// Formats level, timestamp and message, adding the stack trace when there is one. The
        /// buffer is locked only while appending; Invoke then runs FlushBuffer on the UI thread and
        /// blocks the caller until it finishes. Always reports success.
        /// </summary>
        public bool LogEvent(Event aEvent)
        {
            lock (mLogBuffer)
            {
                if (!string.IsNullOrEmpty(aEvent.StackTrace))
                {
                    mLogBuffer.AppendLine(
                        string.Format("{0}: {1}  {2} - {3}",
                            (Level)aEvent.EventLevel, aEvent.GetFormattedTimeStamp(), aEvent.Message, aEvent.StackTrace));
                }
                else
                {
                    mLogBuffer.AppendLine(
                        string.Format("{0}: {1}  {2}",
                            (Level)aEvent.EventLevel, aEvent.GetFormattedTimeStamp(), aEvent.Message));
                }
            }
			txtConsoleOutput.Invoke(new MethodInvoker(FlushBuffer));
            return true;
        }

        public Event[] GetEvents()
		{
			// Events are not kept as objects; only the formatted text in mLogBuffer remains.
			return new Event[0];
		}

		public Event[] GetEvents(object filter)
		{
			return new Event[0];
        }

	    public Level LogLevel { get; set; }

	    /// <summary>
	    /// Returns the control's Name, so the medium is known by the form's name.
	    /// </summary>
	    string ILoggerMedium.Name
        {
            get { return Name; }
        }

        #endregion

        private void rbCopyToAllEmployees_CheckedChanged(object sender, EventArgs e)
        {
            // Validation depends on the chosen mode, so the controls are toggled and then every
            // input is revalidated.
            ToggleDestinationControls();
            this.ValidateChildren();
        }

        private void rbRangeDestEmpRepNumbers_CheckedChanged(object sender, EventArgs e)
        {
            ToggleDestinationControls();
            this.ValidateChildren();
        }

        private void rbSingleDestEmployee_CheckedChanged(object sender, EventArgs e)
        {
            ToggleDestinationControls();
            this.ValidateChildren();
        }

        private void numericUpDownEndRange_Validating(object sender, CancelEventArgs e)
        {
            errorProvider.SetError(numericUpDownEndRange, "");
            // In range mode the end must be strictly greater than the start, so a one-value range
            // such as 5 to 5 is rejected.
            if (rbRangeDestEmpRepNumbers.Checked && numericUpDownEndRange.Value <= numericUpDownStartRange.Value)
	        {
                errorProvider.SetError(numericUpDownEndRange, "Destination Employee Reporting Values: End range value must be larger than start range value.");
	        }
        }

        private void numericUpDownEndRange_ValueChanged(object sender, EventArgs e)
	    {
            // Both spinners check each other, so any change revalidates the whole form to refresh
            // both messages.
            this.ValidateChildren();
        }

        private void numericUpDownStartRange_Validating(object sender, CancelEventArgs e)
        {
            errorProvider.SetError(numericUpDownStartRange, "");
            if (rbRangeDestEmpRepNumbers.Checked && numericUpDownStartRange.Value >= numericUpDownEndRange.Value)
	        {
                errorProvider.SetError(numericUpDownStartRange, "Destination Employee Reporting Values: Start range value must be smaller than end range value.");
	        }
        }

        private void numericUpDownStartRange_ValueChanged(object sender, EventArgs e)
	    {
            this.ValidateChildren();
        }
        
        private void txtSourceEmployeeReporting_TextChanged(object sender, EventArgs e)
	    {
            this.ValidateChildren();
        }
        
        private void txtDestinationEmployeeReportingNumbers_TextChanged(object sender, EventArgs e)
	    {
            this.ValidateChildren();
        }

        /// <summary>
        /// AutoCheck is off, so Checked changes only here. Enabling asks for confirmation, with
        /// Cancel as the default button, and on OK removes favoriteQueues from the excluded list.
        /// Disabling adds it back once, since AddUnique avoids a duplicate. Checked is set before
        /// the list item is updated, because the ItemCheck handler reads it to allow leaving
        /// Indeterminate.
        /// </summary>
        private void chkAllowSelectingFavQueues_Click(object sender, EventArgs e)
        {
            if (!chkAllowSelectingFavQueues.Checked)
            {
                if (MessageBox.Show("Warning: If you check this be aware that you MUST ensure that all of the destination employees will "+
                    "answer for the same queues as the source employee!!", "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, 
                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    chkAllowSelectingFavQueues.Checked = true;
                    profileSettingsToDelete.Remove("favoriteQueues"); //remove from delete list
                }
                else
                {
                    chkAllowSelectingFavQueues.Checked = false;    
                }
            }
            else
            {
                chkAllowSelectingFavQueues.Checked = false;
                CollectionUtil.AddUnique(profileSettingsToDelete, "favoriteQueues");
            }
            
            //set correct checkstate
            int favouitesIndex = lbProfileOptions.Items.IndexOf("favoriteQueues");
            lbProfileOptions.SetItemCheckState(favouitesIndex, chkAllowSelectingFavQueues.Checked ? CheckState.Checked : CheckState.Indeterminate);
            lbProfileOptions.ClearSelected();
            // Selecting the item scrolls it into view and raises SelectedIndexChanged, which
            // revalidates the options list.
            lbProfileOptions.SelectedIndex = favouitesIndex;
        }
	}
}
