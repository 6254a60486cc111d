/*
 * Finds answered calls in SMDR data whose agent group has no configured link to the agent who
 * answered or to the queue that was dialed. HandleSmdrRecord takes only parsed, answered calls
 * whose first dialed entry starts with "P", then looks up that queue, the answering agent group
 * and the called-party agent in the configuration tables. When all three exist but a membership
 * row is absent, the pair is stored in one of two lists, keyed by reporting number and group.
 * Finish sorts both lists and emits a single Error result with one detail per missing pair, then
 * hands off to the base Finish.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace jaltaRen.Validation.Validators
{
    public class AgentGroupAssociationsValidator : Validator
    {
        /// <summary>
        /// Track missing associations in Config between Agent Groups and (agents/queues)
        /// </summary>
        private readonly List<ReportingNumberAndRelatedRecord> missingAgentGroupMemberRows = new List<ReportingNumberAndRelatedRecord>();
        /// <summary>
        /// Pairs are stored as Reporting plus Group: the first list holds agent and agent group,
        /// this one holds queue and agent group. Both lists fill across every SMDR record and are
        /// read only by ReportErrors.
        /// </summary>
        private readonly List<ReportingNumberAndRelatedRecord> missingQueueAgentGroupMemberRows = new List<ReportingNumberAndRelatedRecord>();

        public override string Name => "Agent Group Association Validator";

        public override string Description => "Checks for missing associations between agent groups and queues or agents.";

        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            // Unparsed or unanswered calls are ignored, so a missing association is raised only
            // when a call was actually answered through it.
            if (record.IsParsedSuccessfully && record.IsAnsweredCall)
            {
                // Group and agent. If it is a forwarded call, there can't be any agents answering it.
                // Queues, if any, must be the first number dialed.
                if (record.DigitsDialedParsed[0].StartsWith("P"))
                {
                    // Each lookup scans its whole table for the first row whose reporting number
                    // matches, and gives null when none does; all three run for every qualifying
                    // record.
                    DSYourSite.tblConfig_QueueRow queueRow = ((DSYourSite.tblConfig_QueueDataTable)Context.YourSiteConfig.tblConfig_Queue).Cast<DSYourSite.tblConfig_QueueRow>().FirstOrDefault(a => a.Reporting.Equals(record.DigitsDialedParsed[0]));
                    DSYourSite.tblConfig_AgentGroupRow agentGroupRow = ((DSYourSite.tblConfig_AgentGroupDataTable)Context.YourSiteConfig.tblConfig_AgentGroup).Cast<DSYourSite.tblConfig_AgentGroupRow>().FirstOrDefault(a => a.Reporting.Equals(record.AnsweringAgentGrp));
                    DSYourSite.tblConfig_AgentRow agentRow = ((DSYourSite.tblConfig_AgentDataTable)Context.YourSiteConfig.tblConfig_Agent).Cast<DSYourSite.tblConfig_AgentRow>().FirstOrDefault(a => a.Reporting.Equals(record.CalledParty));

                    // Process only when config information is found
                    if ((queueRow != null) && (agentGroupRow != null) && (agentRow != null))
                    {
                        // The agent membership is matched on primary keys (agent Pkey and group
                        // Pkey) rather than on reporting numbers.
                        DSYourSite.tblConfig_AgentGroupMembersRow agentGroupMemberRow = ((DSYourSite.tblConfig_AgentGroupMembersDataTable)Context.YourSiteConfig.tblConfig_AgentGroupMembers).Cast<DSYourSite.tblConfig_AgentGroupMembersRow>().FirstOrDefault(a => a.FKAgent.Equals(agentRow.Pkey) && a.FKAgentGroup.Equals(agentGroupRow.Pkey));
                        // A null here means the agent group is not attached to the queue the call
                        // first dialed.
                        DSYourSite.tblConfig_QueueAgentGroupMembersRow queueAgentGroupRow = ((DSYourSite.tblConfig_QueueAgentGroupMembersDataTable)Context.YourSiteConfig.tblConfig_QueueAgentGroupMembers).Cast<DSYourSite.tblConfig_QueueAgentGroupMembersRow>().FirstOrDefault(a => a.FKAgentGroup.Equals(agentGroupRow.Pkey) && a.FKQueue.Equals(queueRow.Pkey));

                        // Populate the missing agentGroupMemberRow tracking list
                        // Skip reporting numbers that are already tracked.
                        if (agentGroupMemberRow == null)
                        {
                            // The entry keeps the SMDR record that exposed the gap, so the
                            // reported detail can point back to it.
                            ReportingNumberAndRelatedRecord reportingNumberAndRelatedRecord = new ReportingNumberAndRelatedRecord(agentRow.Reporting, agentGroupRow.Reporting, record);

                            // Duplicates are judged on agent plus group, so a later call for the
                            // same pair is dropped and the first record is kept. For example, two
                            // calls answered by agent 1001 through group G1 give one entry.
                            if (!missingAgentGroupMemberRows.Exists(a => a.Reporting.Equals(agentRow.Reporting) && a.Group.Equals(agentGroupRow.Reporting)))
                            {
                                missingAgentGroupMemberRows.Add(reportingNumberAndRelatedRecord);
                            }
                        }

                        // Populate the missing queueAgentGroup tracking list
                        // Skip reporting numbers that are already tracked.
                        if (queueAgentGroupRow == null)
                        {
                            ReportingNumberAndRelatedRecord reportingNumberAndRelatedRecord = new ReportingNumberAndRelatedRecord(queueRow.Reporting, agentGroupRow.Reporting, record);

                            // Same rule as for agents: one entry per queue and group pair, holding
                            // the first record seen.
                            if (!missingQueueAgentGroupMemberRows.Exists(a => a.Reporting.Equals(queueRow.Reporting) && a.Group.Equals(agentGroupRow.Reporting)))
                            {
                                missingQueueAgentGroupMemberRows.Add(reportingNumberAndRelatedRecord);
                            }
                        }
                    }
                }
            }
        }


        public override void Finish()
        {
            // Results are reported before the base Finish runs.
            ReportErrors();
            base.Finish();
        }

        private void ReportErrors()
        {
            // With both lists empty, no result is produced at all, not even an empty one.
            if (missingAgentGroupMemberRows.Count > 0 || missingQueueAgentGroupMemberRows.Count > 0)
            {
                // Sorting happens in place before the details are built, so both sections of the
                // report come out ordered.
                SortMissingAssociations();

                // The count is the sum of both lists. For example, two missing agent links and one
                // missing queue link give "3 Associations are missing ...".
                ValidationResult result = new ValidationResult(ValidationResultType.Error, Name, (missingQueueAgentGroupMemberRows.Count + missingAgentGroupMemberRows.Count).ToString() + " Associations are missing between agent groups and queues or agents in the configuration", Name);

                if (missingAgentGroupMemberRows.Count > 0)
                {
                    foreach (ReportingNumberAndRelatedRecord missingAgentMember in missingAgentGroupMemberRows)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendFormat("Association between agent {0} and agent group {1} missing in the configuration, despite appearing in SMDR records", missingAgentMember.Reporting, missingAgentMember.Group);
                        ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(builder.ToString());
                        detail.AssociatedRecords.Add(missingAgentMember.RelatedRecord);

                        result.AdditionalDetails.Add(detail);
                    }
                }

                if (missingQueueAgentGroupMemberRows.Count > 0)
                {
                    foreach (ReportingNumberAndRelatedRecord missingQueueMember in missingQueueAgentGroupMemberRows)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendFormat("Association between queue {0} and agent group {1} missing in the configuration, despite appearing in SMDR records", missingQueueMember.Reporting, missingQueueMember.Group);
                        ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(builder.ToString());
                        detail.AssociatedRecords.Add(missingQueueMember.RelatedRecord);

                        result.AdditionalDetails.Add(detail);
                    }
                }

                Report(result);
            }
        }

        private void SortMissingAssociations()
        {
            Sort(missingAgentGroupMemberRows);
            Sort(missingQueueAgentGroupMemberRows);
        }

        private static void Sort(List<ReportingNumberAndRelatedRecord> unsortedList)
        {
            unsortedList.Sort(delegate (ReportingNumberAndRelatedRecord pairOne, ReportingNumberAndRelatedRecord pairTwo)
            {
                // Orders by reporting number first and breaks ties by group. For example,
                // (1001,G2), (1001,G1), (1000,G3) sort to 1000/G3, 1001/G1, 1001/G2. Since the
                // pairs are unique, the final order does not depend on List.Sort being unstable.
                int result = pairOne.Reporting.CompareTo(pairTwo.Reporting);

                if (result == 0)
                {
                    return pairOne.Group.CompareTo(pairTwo.Group);
                }
                else
                {
                    return result;
                }
            });
        }
    }
}
