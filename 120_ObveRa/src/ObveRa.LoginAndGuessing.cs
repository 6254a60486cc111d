/*
 * Resolves the logged-in user's device, extension and agent from a synchronized site configuration
 * dataset. LogIntoEnterpriseServices authenticates once, attaches the data-changed handler and
 * fills the identity, user name and employee key. GetDSYourSite then loads DSYourSite under
 * mSyncLocker, and UnloadDSYourSite disposes it under the same lock. CheckHotDesking,
 * CanGuessExtension and CanGuessAgentID all query DSYourSite with LINQ over its tables, so they
 * need both a completed login for UserIdentity and EmployeePKey and a loaded dataset. The small
 * predicates check or compare the login form values held in Username, Password, AgentID and
 * Extension.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace ObveRa
{
    using CTIAdapterSharpLib;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    public partial class ObveRa : IObveRa
    {
        /// <summary>
        /// Resolves the device only while AgentPKey is still empty. It tries the first agent ID of
        /// the user identity, then falls back to the employee's first extension. A warning is
        /// logged when no node results, but nothing is thrown.
        /// </summary>
        private void CheckHotDesking()
        {
            // Records whether the agent path succeeded, so the extension fallback runs only when
            // it did not.
            bool bPresentationUpdated = false;

            // An agent key that is already set leaves all device resolution below untouched.
            if (this.AgentPKey == Guid.Empty)
            {
                if (this.UserIdentity.AgentIDs != null)      //Presence Scenario
                {
                    // Only the first entry of AgentIDs is considered; any further IDs are ignored.
                    Guid agentIDFromUserIdentity = this.UserIdentity.AgentIDs[0];
                    // The agent counts only when its FKNode points at a node of type 16. This is
                    // the same node type CanGuessExtension treats as a Elderix phone. An agent on
                    // any other node type falls through to the employee extension search below.
                    List<DSYourSite.tblConfig_AgentRow> selectRows = (from r in this.DSYourSite.tblConfig_Agent.AsEnumerable()
                                                                      join t in this.DSYourSite.tblEnterpriseConfig_Node.AsEnumerable()
                                                                      on r.Field<Guid>("FKNode") equals t.Field<Guid>("Pkey")
                                                                      where r.Field<Guid>("Pkey") == agentIDFromUserIdentity && t.Field<int?>("FKNodeType") == 16
                                                                      select r).ToList();
                    // Exactly one joined row is required; any other count counts as no agent
                    // match.
                    if(selectRows.Count == 1)
                    {
                        this.AgentPKey = agentIDFromUserIdentity;
                        bPresentationUpdated = true;
                        DSYourSite.tblConfig_AgentRow drAgentProp = selectRows[0];
                        // The agent's own node becomes the device node, and its hot-desking flag
                        // is copied alongside it.
                        this.DeviceNodePKey = drAgentProp.FKNode;
                        this.IsHotdeskingAgent = drAgentProp.IsHotDesking;
                    }
                }
                
                //Search extension from Employee if agent has not configured or user identity has not AgentIDs
                if (!bPresentationUpdated)
                {
                    // Joins the employee's extension membership rows with the extension table; the
                    // results keep table order.
                    List<DSYourSite.tblConfig_ExtensionRow> results = (from e in this.DSYourSite.tblConfig_EmployeeExtensionMembers.AsEnumerable()
                                                              join x in this.DSYourSite.tblConfig_Extension.AsEnumerable()
                                                              on e.Field<Guid>("FKExtension") equals x.Field<Guid>("Pkey")
                                                              where e.Field<Guid>("FKEmployee") == this.UserIdentity.EmployeeID
                                                              select x).ToList();

                    DSYourSite.tblConfig_ExtensionRow drExtensionRow = null;
                    // With several extensions, the first in table order is used. With none,
                    // DeviceNodePKey keeps whatever value it already had.
                    if (results.Count > 0)
                        drExtensionRow = results[0];

                    if (drExtensionRow != null)
                    {
                        // Takes the first node row whose Pkey equals the chosen extension's
                        // FKNode.
                        DSYourSite.tblEnterpriseConfig_NodeRow drEnterpriseConfig_Node = (from n in this.DSYourSite.tblEnterpriseConfig_Node.AsEnumerable()
                                                                                      where drExtensionRow.FKNode == n.Field<Guid>("Pkey")
                                                                                      select n).ToList()[0];

                        this.DeviceNodePKey = drEnterpriseConfig_Node.Pkey;
                    }
                }
            }

            // Checked whether or not the lookups above ran, so it reflects whatever DeviceNodePKey
            // holds on exit.
            if (this.DeviceNodePKey == Guid.Empty)
            {
                m_EventSink.LogAdded(true, string.Format("{0}: WARNING: Could not find a configured Extension or Agent for Employee, please contact your administrator", System.Reflection.MethodBase.GetCurrentMethod().Name));
            }
        }

        #region Private Functions

        /// <summary>
        /// Logs in at most once through the shared Authentication.Instance. On success it
        /// subscribes to EntityDataChanged and copies identity details into this object. Any other
        /// status throws, leaving those fields unchanged.
        /// </summary>
        private void LogIntoEnterpriseServices()
        {
            // If already logged in, nothing to do
            if (jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn)
            {
                return;
            }

            // Runs on every attempt that gets past the IsLoggedIn check, even if the login below
            // then fails.
            m_EventSink.LogAdded(false, string.Format("[{0}] Logging into {1} [{2}]", System.Reflection.MethodBase.GetCurrentMethod().Name, CCMIP, DateTime.Now.TimeOfDay.ToString()));
            // Configure the DEFAULT Business Objects Client Context (Service Endpoint Address [ZENVAFEN]), required for ALL default Business Object Usage [i.e. Configuration (BO)]
            jaltaRen.Configuration.BusinessObjects.ClientContext.Configure(CCMIP, null);

            jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus loginStatus = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.LoginUser(CCMIP, Username, Password, true, "Salesforce", null, null);

            if (loginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
            {
                m_EventSink.LogAdded(false, string.Format("[{0}] Logged into {1} [{2}]", System.Reflection.MethodBase.GetCurrentMethod().Name, CCMIP, DateTime.Now.TimeOfDay.ToString()));
                #region Data Changed Event Handlers

                // Attached only after a successful login. Because the method returns early while
                // already logged in, repeated calls within one session do not attach it again.
                jaltaRen.Configuration.BusinessObjects.Enterprise.EntityDataChanged += Enterprise_EntityDataChanged;

                #endregion

                this.ConnectionIdentity = Authentication.Instance.CurrentIdentity;
                // The cast requires the current identity to be a UserIdentity; any other type
                // raises InvalidCastException.
                this.UserIdentity = (UserIdentity)this.ConnectionIdentity;
                // Replaces the Username given to the login with the identity's own name, so later
                // AreLoginFormParametersOld comparisons use that value.
                this.Username = this.UserIdentity.Name;
                this.EmployeePKey = this.UserIdentity.EmployeeID;
            }
            else
            {
                // Includes the endpoint and the status name so the caller's log shows why the
                // login was refused.
                throw new Exception(string.Format("Could not log into the ZENVAFEN Enterprise Service [{0}], status: [{1}]", CCMIP, loginStatus.ToString()));
            }
        }

        /// <summary>
        /// Replaces DSYourSite with a freshly synchronized copy. Every failure, including the
        /// null-data case, is logged locally and rethrown as a new Exception that carries only the
        /// inner message.
        /// </summary>
        private void GetDSYourSite()
        {
            try
            {
                m_EventSink.LogAdded(false, string.Format("[{0}] Retrieving DSYourSite [{1}]", System.Reflection.MethodBase.GetCurrentMethod().Name, DateTime.Now.TimeOfDay.ToString()));
                // Held across the service call, so UnloadDSYourSite cannot dispose the dataset
                // while it is being replaced.
                lock (mSyncLocker)
                {
                    jaltaRen.Configuration.EnterpriseServices.SyncServices.SyncResult<DSYourSite> syncResult = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite();
                    // The as cast gives null when Data is not a DSYourSite, and that is treated
                    // the same as receiving no data.
                    this.DSYourSite = syncResult.Data as DSYourSite;
                    if (this.DSYourSite == null)
                    {
                        LogLocal(string.Format("ObveRa::GetDSYourSite() DSYourSite is null"));
                        throw new Exception("Could not get valid DSYourSite using the synchronization routine");
                    }
                    // Marks all loaded rows Unchanged, so later edits can be told apart from the
                    // synced content.
                    this.DSYourSite.AcceptChanges();
                }
                m_EventSink.LogAdded(false, string.Format("[{0}] Retrieved DSYourSite [{1}]", System.Reflection.MethodBase.GetCurrentMethod().Name, DateTime.Now.TimeOfDay.ToString()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::GetDSYourSite() exception {0}", ex.ToString()));
                // The original stack trace survives only in the LogLocal entry above.
                throw new Exception("An unexpected error occured while trying to get data using the synchronization routine: " + ex.Message);
            }
        }

        /// <summary>
        /// A second call does nothing, because the field is nulled after Dispose; it uses the same
        /// lock as GetDSYourSite.
        /// </summary>
        private void UnloadDSYourSite()
        {
            lock (mSyncLocker)
            {
                if (this.DSYourSite != null)
                {
                    this.DSYourSite.Dispose();
                    this.DSYourSite = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// True only when all four login form values are non-null; empty strings count as set.
        /// </summary>
        private bool AreLoginFormParametersSet()
        {
            return (Username != null &&
                   Password != null &&
                   AgentID != null &&
                   Extension != null);
        }

        /// <summary>
        /// True when any of the four stored values differs from its argument under
        /// CTIUtils.StringIsEqual; false only when all four match.
        /// </summary>
        private bool AreLoginFormParametersOld(string username, string password, string agentID, string extension)
        {
            return ((!CTIUtils.StringIsEqual(Username, username)) ||
                   (!CTIUtils.StringIsEqual(Password, password)) ||
                   (!CTIUtils.StringIsEqual(AgentID, agentID)) ||
                   (!CTIUtils.StringIsEqual(Extension, extension)));
        }

        /// <summary>
        /// Both "?" and an empty string mean that no extension has been chosen yet.
        /// </summary>
        private bool IsExtensionUnknown()
        {
            return (CTIUtils.StringIsEqual(Extension, "?") ||
                    CTIUtils.StringIsEqual(Extension, String.Empty));
        }

        /// <summary>
        /// Tries to fill Extension from the employee's membership rows. A single membership row
        /// must map to exactly one extension. Several membership rows are narrowed to extensions on
        /// node type 16 and accepted only when they share one Reporting value. Errors are logged by
        /// the catch rather than thrown.
        /// </summary>
        private bool CanGuessExtension()
        {
            string extension = string.Empty;
            try
            {
                // Get the unique record [if any] for the employee PKey, should be 1 employee can have one extension at a time
                EnumerableRowCollection<DSYourSite.tblConfig_EmployeeExtensionMembersRow> temp =
                    from r in this.DSYourSite.tblConfig_EmployeeExtensionMembers.AsEnumerable()
                    where r.Field<Guid>("FKEmployee") == EmployeePKey
                    select r;

                // temp stays a lazy query and is enumerated again in the inner loop below for
                // every node.
                List<DSYourSite.tblConfig_EmployeeExtensionMembersRow> empExtUnique = temp.ToList();

                // With no membership rows at all, both branches are skipped and extension stays
                // empty.
                if (empExtUnique.Count == 1)
                {
                    // Get the one record
                    DSYourSite.tblConfig_EmployeeExtensionMembersRow drEmployeeExtensionMembersRow = empExtUnique[0];
                    // Now get that single extension from the tblConfig_Extension by Pkey matching "FKExtension" from the drEmployeeExtensionMembersRow.FKExtension
                    List<DSYourSite.tblConfig_ExtensionRow> extension_rows = (from r in this.DSYourSite.tblConfig_Extension.AsEnumerable()
                                                                              where r.Field<Guid>("Pkey") == drEmployeeExtensionMembersRow.FKExtension
                                                                              select r).ToList();

                    if (extension_rows.Count == 1)
                    {	// Single extension
                        // The extension's Reporting value is what becomes the extension string.
                        extension = extension_rows[0].Reporting;
                    }
                    else
                    {
                        throw new Exception("There are zero or multiple extension records matching the extension associated with the employee, please contact your administrator.");
                    }
                }
                else if (empExtUnique.Count > 1)
                {   // employee can have more than one device, like Logic & Elderix as well as multiple extensions/agents on those devices, so investigate possibilities
                    // Holds distinct Reporting values. For example, two memberships on node-16
                    // extensions that both report "2001" leave one entry and succeed, while "2001"
                    // and "2002" leave two entries and no extension is guessed.
                    List<string> reportings = new List<string>();

                    // For each elderix phone node, at this time only devices we support
                    foreach (DSYourSite.tblEnterpriseConfig_NodeRow drElderixPhoneNode in from r in this.DSYourSite.tblEnterpriseConfig_Node.AsEnumerable()
                                                                                         where r.Field<int?>("FKNodeType") == 16
                                                                                         select r)
                    {
                        // For each employee extension member
                        foreach (DSYourSite.tblConfig_EmployeeExtensionMembersRow drEmployeeExtensionMembersRow in temp)
                        {
                            // Check if elderix phone was used
                            List<DSYourSite.tblConfig_ExtensionRow> extension_rows = (from r in this.DSYourSite.tblConfig_Extension.AsEnumerable()
                                                                                      where r.Field<Guid>("Pkey") == drEmployeeExtensionMembersRow.FKExtension &&
                                                                                      r.Field<Guid>("FKNode") == drElderixPhoneNode.Pkey
                                                                                      select r).ToList();
                            if (extension_rows.Count == 1)
                            {
                                DSYourSite.tblConfig_ExtensionRow drExtensionRow = extension_rows[0];
                                if (!reportings.Contains(drExtensionRow.Reporting))
                                {	// Save reporting
                                    reportings.Add(drExtensionRow.Reporting);
                                }
                            }
                        }
                    }

                    // Zero or several distinct values leave extension empty, so nothing is set and
                    // false is returned.
                    if (reportings.Count == 1)
                    {
                        extension = reportings[0];
                    }
                }

                // Extension is assigned and ExtensionFound raised only on success; otherwise the
                // previous Extension value is kept.
                if (!CTIUtils.StringIsEqual(extension, String.Empty))
                {
                    this.Extension = extension;
                    m_EventSink.ExtensionFound(this.Extension);
                }
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::CanGuessExtension() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }

            // Returns true whenever a non-empty extension was computed, even if raising
            // ExtensionFound then threw.
            return !CTIUtils.StringIsEqual(extension, String.Empty);
        }

        /// <summary>
        /// Gets the agent ID, returns the ID of first employee
        /// </summary>
        private bool CanGuessAgentID()
        {
            bool bCanGuess = false;

            try
            {
                // Only agents of this employee that have IsEnabledForMitai set to true are
                // considered.
                List<DSYourSite.tblConfig_AgentRow> agents_Rows = (from r in this.DSYourSite.tblConfig_Agent.AsEnumerable()
                                                                   where r.Field<Guid?>("FKEmployee") == EmployeePKey &&
                                                                   r.Field<bool>("IsEnabledForMitai")
                                                                   select r).ToList();

                // Both branches take the first row, so with several enabled agents the first in
                // table order wins. With none, indexing the empty list throws, the catch logs it
                // and false is returned.
                if (agents_Rows.Count == 1)
                {
                    // Get the original description of the Agent from the dataRow
                    DSYourSite.tblConfig_AgentRow drTblConfig_Agent = agents_Rows[0];
                    // AgentPKey and AgentID are set before AgentIDFound is raised, so listeners
                    // see the new values.
                    this.AgentPKey = drTblConfig_Agent.Pkey;
                    this.AgentID = drTblConfig_Agent.Reporting;
                    m_EventSink.AgentIDFound(this.AgentID);
                    bCanGuess = true;
                }
                else
                {
                    // Get the original description of the Agent from the dataRow
                    DSYourSite.tblConfig_AgentRow drTblConfig_Agent = agents_Rows[0];
                    this.AgentPKey = drTblConfig_Agent.Pkey;
                    this.AgentID = drTblConfig_Agent.Reporting;
                    m_EventSink.AgentIDFound(this.AgentID);
                    bCanGuess = true;
                }
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::CanGuessAgentID() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            // Stays false when the query or the raised event threw before it was set.
            return bCanGuess;
        }

    }
}
