using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace jaltaRen.Validation.Validators
{
    /// <summary>
    /// Find agents and extensions who login, followed by an ACD call - and are not licensed.
    /// ACD calls aren't allowed for unlicensed users
    /// </summary>
    public class AcdAgentsLoggedInNotLicensedValidator : Validator
    {
        /// <summary>
        /// Track agents and extensions who are unlicensed, and had ACD activity showing
        /// They should be Warnings, as they are breaking the rules by taking calls.
        /// </summary>
        private readonly SortedDictionary<int, List<ReportingNumberAndRelatedRecord>> unlicensedAgentsWithActivityWarning = new SortedDictionary<int, List<ReportingNumberAndRelatedRecord>>();

        /// <summary>
        /// Track agents and extensions who are unlicensed and had non-ACD activity showing
        /// They should be informational, as YS might be configured to allow non-ACD calls (by setting their PAGs to allow Licensed Not Enabled)
        /// </summary>
        private readonly SortedDictionary<int, List<ReportingNumberAndRelatedRecord>> unlicensedAgentsWithActivityInformation = new SortedDictionary<int, List<ReportingNumberAndRelatedRecord>>();

        /// <summary>
        /// Track agents who are licensed
        /// ACD calls are allowed only for licensed users
        /// </summary>
        private readonly List<string> licensedAgents = new List<string>();

        /// <summary>
        /// Track agents and extensions who have shown login activity
        /// </summary>
        private readonly List<string> loggedInAgents = new List<string>();

        public override string Name => "Unlicensed Agent Activity Validator";

        public override string Description => "Checks for agents and extensions logging in and performing activity when not licensed.";

        /// <summary>
        /// Load all the agents and extensions who have Voice Licenses from the config
        /// </summary>
        public override void Start()
        {
            // Phone Licensed Agents
            foreach (DSYourSite.tblConfig_AgentRow agent in Context.YourSiteConfig.tblConfig_Agent)
            {
                // Employee-less agents are skipped so the typed employee row is never read for
                // them; an agent only counts as licensed through its employee's voice licence.
                if (!agent.IsFKEmployeeNull() && agent.tblConfig_EmployeeRow.HasLicenseForVoice)
                {
                    // Agent and extension reporting numbers share this one list, so a number
                    // licensed as either passes the check for both kinds of record.
                    if (!licensedAgents.Contains(agent.Reporting))
                    {
                        licensedAgents.Add(agent.Reporting);
                    }
                }
            }

            // Extensions assigned to Employees who are licensed
            foreach (DSYourSite.tblConfig_ExtensionRow extension in Context.YourSiteConfig.tblConfig_Extension)
            {
                // Only the first member row for an extension is used, so the licence of any later
                // employee linked to the same extension is never checked.
                DSYourSite.tblConfig_EmployeeExtensionMembersRow extensionMemberRow = ((DSYourSite.tblConfig_EmployeeExtensionMembersDataTable)Context.YourSiteConfig.tblConfig_EmployeeExtensionMembers).Cast<DSYourSite.tblConfig_EmployeeExtensionMembersRow>().FirstOrDefault(row => row.tblConfig_ExtensionRow.Equals(extension));

                // An extension with no employee member row is left out and is treated as
                // unlicensed once it logs in.
                if (extensionMemberRow != null && extensionMemberRow.tblConfig_EmployeeRow.HasLicenseForVoice)
                {
                    if (!licensedAgents.Contains(extension.Reporting))
                    {
                        licensedAgents.Add(extension.Reporting);
                    }
                }
            }
        }

        /// <summary>
        /// Track agents who login
        /// Track agents who are unlicensed and have shown some call activity
        /// </summary>
        /// <param name="mediaId">Media server ID</param>
        /// <param name="record">ACD activity record</param>
        public override void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            bool isExtension = false;

            string reportingNumber = record.Agent;

            // An empty Agent field means the record is about an extension, so the extension number
            // is checked in its place.
            if (reportingNumber == "")
            {
                // not an agent record. should be an extension instead. Use it.
                reportingNumber = record.Extn;
                isExtension = true;

                if (reportingNumber == "")
                {
                    // None of Agent or Extension is populated in Record
                    // Nothing can be done with it
                    return;
                }
            }

            // Login Record
            if (record.Type.Equals(AcdRecord.RecordType.ACD_AGENT_LOGIN))
            {
                // The list holds each number once, so a second login with no logoff in between has
                // no further effect.
                if (!loggedInAgents.Contains(reportingNumber))
                {
                    loggedInAgents.Add(reportingNumber);
                }
            }
            // Logoff Record
            else if (record.Type.Equals(AcdRecord.RecordType.ACD_AGENT_LOGOFF))
            {
                // One logoff clears the number however many logins came before it, and later
                // activity is then ignored until the next login.
                if (loggedInAgents.Contains(reportingNumber))
                {
                    loggedInAgents.Remove(reportingNumber);
                }
            }
            // AGP Record
            else if (record.Type.Equals(AcdRecord.RecordType.ACD_AGP))
            {
                // Activity is counted only between a login and a logoff; activity from an
                // unlicensed number that never logged in is not reported.
                if (!licensedAgents.Contains(reportingNumber) && loggedInAgents.Contains(reportingNumber))
                {
                    // This agent is logged in, but is not licensed

                    // Prepend Agent or Extension to the numbers. Makes them easily recognizable for investigators.
                    reportingNumber = isExtension ? "Extension " + reportingNumber : "Agent " + reportingNumber;

                    // Avoid creating duplicate ReportingNumberAndRelatedRecord items. Don't add if it already exists in the list.
                    if (!(unlicensedAgentsWithActivityWarning.ContainsKey(mediaId)
                        && unlicensedAgentsWithActivityWarning[mediaId].Exists(a => a.Reporting.Equals(reportingNumber))))
                    {
                        // Add it if this media server isn't already being tracked
                        if (!unlicensedAgentsWithActivityInformation.ContainsKey(mediaId))
                        {
                            // Only the first qualifying record for each number is kept as the one
                            // shown with the report.
                            unlicensedAgentsWithActivityInformation.Add(mediaId, new List<ReportingNumberAndRelatedRecord> { new ReportingNumberAndRelatedRecord(reportingNumber, record) });
                        }
                        // Add if this media server is being tracked, but this reporting number isn't
                        else if (!unlicensedAgentsWithActivityInformation[mediaId].Exists(a => a.Reporting.Equals(reportingNumber)))
                        {
                            unlicensedAgentsWithActivityInformation[mediaId].Add(new ReportingNumberAndRelatedRecord(reportingNumber, record));
                        }
                    }
                }
            }
            // GAP or SAF Record
            else if (record.Type.Equals(AcdRecord.RecordType.ACD_GAP)
                || record.Type.Equals(AcdRecord.RecordType.ACD_SAF))
            {
                if (!licensedAgents.Contains(reportingNumber) && loggedInAgents.Contains(reportingNumber))
                {
                    // This agent is logged in, but is not licensed

                    // Prepend Agent or Extension to the numbers. Makes them easily recognizable for investigators.
                    reportingNumber = isExtension ? "Extension " + reportingNumber : "Agent " + reportingNumber;

                    // Add  - they shouldn't be taking calls, if they aren't licensed, and if they have logged in
                    // Avoid creating duplicate ReportingNumberAndRelatedRecord items!
                    if (!unlicensedAgentsWithActivityWarning.ContainsKey(mediaId))
                    {
                        unlicensedAgentsWithActivityWarning.Add(mediaId, new List<ReportingNumberAndRelatedRecord> { new ReportingNumberAndRelatedRecord(reportingNumber, record) });
                    }
                    else if (!unlicensedAgentsWithActivityWarning[mediaId].Exists(a => a.Reporting.Equals(reportingNumber)))
                    {
                        unlicensedAgentsWithActivityWarning[mediaId].Add(new ReportingNumberAndRelatedRecord(reportingNumber, record));
                    }

                    // Remove any information records about this agent/extension
                    if (unlicensedAgentsWithActivityInformation.ContainsKey(mediaId)
                        && unlicensedAgentsWithActivityInformation[mediaId].Exists(a => a.Reporting.Equals(reportingNumber)))
                    {
                        // Once a number reaches the warning list, its information entry is
                        // removed, so each number shows in at most one report per media server.
                        int index = unlicensedAgentsWithActivityInformation[mediaId].FindIndex(a => a.Reporting.Equals(reportingNumber));
                        unlicensedAgentsWithActivityInformation[mediaId].RemoveAt(index);

                        if (unlicensedAgentsWithActivityInformation[mediaId].Count == 0)
                        {
                            // Empty lists are removed so the information report is not sent with a
                            // count of zero.
                            unlicensedAgentsWithActivityInformation.Remove(mediaId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Report all the errors.
        /// </summary>
        public override void Finish()
        {
            // When the backup restorer failed, only that one warning is sent, because the tracked
            // data cannot be relied on.
            if (!BackupRestorerFailed)
            {
                ReportWarnings();
                ReportInformation();
            }
            else
            {
                ReportBackupRestorerFailed();
            }
            base.Finish();
        }

        /// <summary>
        /// Report Warnings
        /// </summary>
        private void ReportWarnings()
        {
            // Report Warnings (ACD Activity)
            if (unlicensedAgentsWithActivityWarning.Count > 0)
            {
                foreach (KeyValuePair<int, List<ReportingNumberAndRelatedRecord>> keySet in unlicensedAgentsWithActivityWarning)
                {
                    // Results are sent one per media server, in ascending media server order,
                    // since the dictionary is sorted by key.
                    ValidationResult result = new ValidationResult(ValidationResultType.Warning, Name, keySet.Value.Count.ToString() + " Agents and extensions have ACD call activity showing without being licensed on media server " + keySet.Key.ToString(), Name);

                    // Display Agents and Extensions sorted in additional details.
                    Sort(keySet.Value);

                    foreach (ReportingNumberAndRelatedRecord pair in keySet.Value)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendFormat("Unlicensed {0} found taking ACD calls on media server {1} ", pair.Reporting, keySet.Key);
                        ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(builder.ToString());
                        detail.AssociatedRecords.Add(pair.RelatedRecord);

                        result.AdditionalDetails.Add(detail);
                    }

                    Report(result);
                }
            }
        }

        /// <summary>
        /// Report Informations
        /// </summary>
        private void ReportInformation()
        {
            // Report Information (Non-Acd Activity)
            if (unlicensedAgentsWithActivityInformation.Count > 0)
            {
                foreach (KeyValuePair<int, List<ReportingNumberAndRelatedRecord>> keySet in unlicensedAgentsWithActivityInformation)
                {
                    // The count is of distinct numbers on this media server, not of records.
                    ValidationResult result = new ValidationResult(ValidationResultType.Information, Name, keySet.Value.Count.ToString() + " Agents and extensions have non-ACD call activity showing without being licensed on media server " + keySet.Key.ToString(), Name);

                    // Display Agents and Extensions sorted in additional details.
                    Sort(keySet.Value);

                    foreach (ReportingNumberAndRelatedRecord pair in keySet.Value)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendFormat("Unlicensed {0} found making non-ACD calls on media server {1} ", pair.Reporting, keySet.Key);
                        ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(builder.ToString());
                        detail.AssociatedRecords.Add(pair.RelatedRecord);

                        result.AdditionalDetails.Add(detail);
                    }

                    Report(result);
                }
            }
        }

        private void ReportBackupRestorerFailed()
        {
            ValidationResult result = new ValidationResult(ValidationResultType.Warning, Name, "BackupRestorer failed to upgrade database. Unable to perform this validation", Name);

            Report(result);
        }

        private static void Sort(List<ReportingNumberAndRelatedRecord> list)
        {
            list.Sort(delegate (ReportingNumberAndRelatedRecord reportingNumberAndRelatedRecordOne, ReportingNumberAndRelatedRecord reportingNumberAndRelatedRecordTwo)
            {
                // Ordinal-free string compare on the prefixed text, so all "Agent" entries sort
                // before all "Extension" entries, and numbers sort as text, e.g. "Agent 10" before
                // "Agent 9".
                return reportingNumberAndRelatedRecordOne.Reporting.CompareTo(reportingNumberAndRelatedRecordTwo.Reporting);
            });
        }
    }
}
