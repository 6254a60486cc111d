/*
 * Repairs two kinds of inconsistent data in a restored configuration backup, working only on the
 * transformed DataSet and leaving the raw one untouched. Transform first reconciles the Reporting
 * and Dialable values of agent groups that are not enabled for voice, then clears supervisor links
 * on employees that point at no supervisor. The two steps touch different tables and share no
 * state. Each one edits the DataRows in place.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_1SP1Transformer : TransformerBase
    {
        private const string cAgentGroupTableName = "tblConfig_AgentGroup";
        private const string cEmployeeTableName = "tblConfig_Employee";
        private const string cIsSupervisor = "IsSupervisor";
        private const string cFKSupervisorID = "SupervisorID";
        private const string cPkey = "Pkey";

        /// <summary>
        /// The agent group pass runs before the supervisor pass. Neither reads what the other
        /// writes.
        /// </summary>
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.1.1.0");

            SetAgentGroupReportingAndDialable(rawData, transformedData);

            FixInvalidSupervisorLinks(rawData, transformedData);
        }

        private void SetAgentGroupReportingAndDialable(DataSet rawData, DataSet transformedData)
        {
            // agentGroupTable is queried lazily, so the conflict check below sees any Dialable
            // values already rewritten earlier in the loop.
            var agentGroupTable = transformedData.Tables[cAgentGroupTableName].AsEnumerable();
            // This list is materialized with ToList, so it is fixed before any Dialable is
            // changed. Values are compared as strings, so a group qualifies when, for example,
            // Reporting "100" differs from Dialable "200".
            var agentGroupsToDisableForRealtime =
                agentGroupTable.Where(row => !(bool)row["IsEnabledForVoice"]
                                             && row["Reporting"].ToString() !=
                                             row["Dialable"].ToString()).ToList();

            if (agentGroupsToDisableForRealtime.Count > 0)
            {
                foreach (var groupToDisableForRealtime in agentGroupsToDisableForRealtime)
                {
                    // A group never matches itself here, because its own Dialable differs from its
                    // Reporting. Any match is therefore another group already holding this
                    // Reporting value as its Dialable.
                    var isAnotherAgentGroupSkillGroupIdTheSameAsReportingId =
                        agentGroupTable.Where(
                            row =>
                                row["Dialable"].ToString() ==
                                groupToDisableForRealtime["Reporting"].ToString()).ToList();

                    if (isAnotherAgentGroupSkillGroupIdTheSameAsReportingId.Count == 0)
                    {
                        // No conflict: Dialable takes the Reporting value, so Reporting "100" and
                        // Dialable "200" both become "100".
                        groupToDisableForRealtime["Dialable"] =
                            groupToDisableForRealtime["Reporting"];
                    }
                    else
                    {
                        foreach (var conflictingAgentGroupDialable in isAnotherAgentGroupSkillGroupIdTheSameAsReportingId)
                        {
                            // One error line is written for each conflicting group, not one per
                            // disabled group.
                            Logger.Log(Level.Error, "Agent Group {0} has been disable for realtime events because it is not enabled for voice and Reporting ({1}) and Skill Group ID (Dialable in SQL) ({2}) are different and Agent Group {3} is already using Dialable of {4}",
                                groupToDisableForRealtime["Name"],
                                groupToDisableForRealtime["Reporting"],
                                groupToDisableForRealtime["Dialable"],
                                conflictingAgentGroupDialable["Name"],
                                conflictingAgentGroupDialable["Dialable"]);
                        }
                        // On a conflict Dialable is left unchanged, and the group is switched off
                        // instead.
                        groupToDisableForRealtime["IsActive"] = false;
                        groupToDisableForRealtime["RealTimeEventsEnabled"] = false;
                        groupToDisableForRealtime["IsRealTime"] = false;
                    }
                }
            }
        }

        private void FixInvalidSupervisorLinks(DataSet rawData, DataSet transformedData)
        {
            // This is a deferred query, so it is evaluated again for each employee tested below.
            // Only rows with IsSupervisor true count as valid targets.
            var availableSupervisorsPKey = transformedData.Tables[cEmployeeTableName].AsEnumerable()
                .Where(row => (bool)row[cIsSupervisor])
                .Select(row => (Guid)row[cPkey]);

            // Rows with a null SupervisorID are skipped. Rows whose SupervisorID matches no
            // supervisor Pkey are selected, including those pointing at an employee that is not a
            // supervisor.
            var employeesWithInvalidSupervisorLink = transformedData.Tables[cEmployeeTableName].AsEnumerable()
                .Where(row => row[cFKSupervisorID] != DBNull.Value &&
                              !availableSupervisorsPKey.Contains((Guid)row[cFKSupervisorID]));

            foreach (var employee in employeesWithInvalidSupervisorLink)
            {
                // Setting the link to DBNull detaches the employee rather than deleting the row.
                employee[cFKSupervisorID] = DBNull.Value;
            }
        }
    }
}
