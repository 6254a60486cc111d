/*
 * Checks every virtual queue group in the site configuration for three problems and reports each
 * kind as a warning when validation finishes. Start walks the virtual groups and, for each member
 * queue, records whether that queue has already appeared in another membership, whether its
 * reporting value differs from the group's first queue, and its answering agent groups sorted by
 * answer position. After each group it compares every queue's agent-group list against the first
 * queue's list. Findings build up in the dictionaries across all groups; only the per-group list
 * of agent-group lists is cleared for each new group. Finish turns the three collections into at
 * most three warning results.
 */
namespace jaltaRen.Validation.Validators
{
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
    using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// This validator finds configuration issues with virtual queues.
    /// </summary>
    public class VirtualQueueValidator
        : Validator
    {

        #region Private Members

        /// <summary>
        /// Record virtual queue groups where contained queues have differing reporting numbers.
        /// </summary>
        private readonly Dictionary<string, bool> reportingNumbersDiffer = new Dictionary<string, bool>();

        /// <summary>
        /// Record virtual queue groups where contained queues have differing answering agent groups.
        /// </summary>
        /// <remarks>
        /// Key is queue group name, value is reason.
        /// </remarks>
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        /// <summary>
        /// Record queues where reference is true, where queue is a member of more than on virtual queue group.
        /// </summary>
        private readonly Dictionary<tblConfig_QueueRow, bool> queuesInVirtualGroup = new Dictionary<tblConfig_QueueRow, bool>();

        /// <summary>
        /// A list of lists of answering agent groups contained by queues in a virtual queue group ordered by priority.
        /// </summary>
        private readonly List<List<tblConfig_QueueAgentGroupMembersRow>> orderedAnsweringAgentGroups = new List<List<tblConfig_QueueAgentGroupMembersRow>>();

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// The name of this validator.
        /// </summary>
        public override string Name
        {
            get { return "Virtual Queue Validator"; }
        }

        /// <summary>
        /// The description of this validator.
        /// </summary>
        public override string Description
        {
            get { return "Reports improper configuration requirements for virtual queues."; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The starting point of this validator.
        /// </summary>
        public override void Start()
        {
            // Only groups flagged as virtual are examined; members are matched to a group through
            // the membership table's foreign key.
            foreach (var queueGroup in Context.YourSiteConfig.tblConfig_QueueGroup.Rows.Cast<tblConfig_QueueGroupRow>().Where(q => q.IsVirtual))
            {
                var members = Context.YourSiteConfig.tblConfig_QueueGroupMembers.Rows.Cast<tblConfig_QueueGroupMembersRow>().Where(q => q.FKQueueGroup.Equals(queueGroup.Pkey));
                // A virtual group with no member queues is skipped, so it can never be reported
                // for any of the three problems.
                if (members.Count() != 0)
                {
                    // The first member's reporting value is the reference that every other member
                    // in the group is compared against.
                    var properReporting = members.FirstOrDefault().tblConfig_QueueRow.Reporting;
                    // This list holds one entry per member queue, in member order, and must be
                    // emptied here so that index 0 always belongs to the current group's first
                    // queue.
                    orderedAnsweringAgentGroups.Clear();
                    foreach (var queueMemberhip in members)
                    {
                        CheckForMultipleQueueMembership(queueMemberhip);
                        CheckReportingNumbers(queueGroup, properReporting, queueMemberhip);
                        GetAnsweringAgentGroups(queueMemberhip);
                    }
                    // Runs only after every member has added its list, because the comparison
                    // needs the complete set for the group.
                    CompareAnsweringAgentGroups(queueGroup.Name);
                }
            }
        }

        /// <summary>
        /// The dictionary is never cleared between groups, so a queue seen a second time is flagged
        /// whether the repeat is in another group or in the same group.
        /// </summary>
        private void CheckForMultipleQueueMembership(tblConfig_QueueGroupMembersRow queueMemberhip)
        {
            // Removing and re-adding the queue overwrites its value with true, marking it as
            // belonging to more than one group.
            if (queuesInVirtualGroup.ContainsKey(queueMemberhip.tblConfig_QueueRow))
            {
                queuesInVirtualGroup.Remove(queueMemberhip.tblConfig_QueueRow);
                queuesInVirtualGroup.Add(queueMemberhip.tblConfig_QueueRow, true);
            }
            else
            {
                queuesInVirtualGroup.Add(queueMemberhip.tblConfig_QueueRow, false);
            }
        }

        /// <summary>
        /// Records only the group name, so a group is listed once no matter how many of its queues
        /// differ.
        /// </summary>
        private void CheckReportingNumbers(tblConfig_QueueGroupRow queueGroup, string properReporting, tblConfig_QueueGroupMembersRow queueMemberhip)
        {
            // Comparison uses the string operator, so values that differ only in case or
            // whitespace count as different.
            if (queueMemberhip.tblConfig_QueueRow.Reporting != properReporting && !reportingNumbersDiffer.ContainsKey(queueGroup.Name))
            {
                reportingNumbersDiffer.Add(queueGroup.Name, true);
            }
        }

        /// <summary>
        /// Collects every agent-group assignment for one queue, sorts it, and appends it so its
        /// index matches the queue's position among the members.
        /// </summary>
        private void GetAnsweringAgentGroups(tblConfig_QueueGroupMembersRow queueMemberhip)
        {
            var queue = queueMemberhip.tblConfig_QueueRow;
            var orderedQueueAgentGroupMembers = Context.YourSiteConfig.tblConfig_QueueAgentGroupMembers.Rows.Cast<tblConfig_QueueAgentGroupMembersRow>().Where(q => q.FKQueue.Equals(queue.Pkey)).ToList();
            SortQueueAgentGroupMembers(orderedQueueAgentGroupMembers);
            orderedAnsweringAgentGroups.Add(orderedQueueAgentGroupMembers);
        }

        /// <summary>
        /// Orders the rows in place by answer position, keeping rows that share a position in their
        /// original relative order.
        /// </summary>
        private static void SortQueueAgentGroupMembers(List<tblConfig_QueueAgentGroupMembersRow> queueAgentGroupMembersRows)
        {
            var orderedQueueAgentGroupMembers = new List<tblConfig_QueueAgentGroupMembersRow>();
            var currentPosition = 1;
            // Positions are scanned upward from 1 and each matching row is appended, until every
            // row has been placed. Example: positions 3, 1, 3 give one row at pass 1, none at pass
            // 2 and two at pass 3, which yields 1, 3, 3.
            while (orderedQueueAgentGroupMembers.Count < queueAgentGroupMembersRows.Count)
            {
                if (queueAgentGroupMembersRows.Exists(q => q.AnswerByPosition.Equals(currentPosition)))
                {
                    orderedQueueAgentGroupMembers.AddRange(queueAgentGroupMembersRows.Where(q => q.AnswerByPosition.Equals(currentPosition)));
                }
                currentPosition++;
            }
            // The caller's list is refilled instead of being replaced, so the reference already
            // held by the caller sees the sorted order.
            queueAgentGroupMembersRows.Clear();
            queueAgentGroupMembersRows.AddRange(orderedQueueAgentGroupMembers);
        }

        /// <summary>
        /// Compares every queue's list with the first queue's list and records the first mismatch
        /// found as the group's reason, then stops; the first list is compared with itself and
        /// always passes.
        /// </summary>
        private void CompareAnsweringAgentGroups(string virtualQueueGroupName)
        {
            foreach (var queueAgentGroupMembers in orderedAnsweringAgentGroups)
            {
                // A count mismatch is reported as both length and content because lists of
                // different sizes cannot hold the same groups.
                if (queueAgentGroupMembers.Count != orderedAnsweringAgentGroups[0].Count)
                {
                    if (!errors.ContainsKey(virtualQueueGroupName))
                    {
                        errors.Add(virtualQueueGroupName, "length and content");
                    }
                    return;
                }
                foreach (var agentGroup in queueAgentGroupMembers)
                {
                    // An agent group that is missing from the first queue's list produces the
                    // content reason.
                    if (!orderedAnsweringAgentGroups[0].Exists(a => a.FKAgentGroup.Equals(agentGroup.FKAgentGroup)))
                    {
                        if (!errors.ContainsKey(virtualQueueGroupName))
                        {
                            errors.Add(virtualQueueGroupName, "content");
                        }
                        return;
                    }
                    // Each group's answer position must match its position in the first queue's
                    // list. Example: A at 1 and B at 2 in the first queue, against B at 1 and A at
                    // 2 in another, passes the count and content checks but fails here, giving the
                    // order reason.
                    if (agentGroup.AnswerByPosition != orderedAnsweringAgentGroups[0].First(a => a.FKAgentGroup.Equals(agentGroup.FKAgentGroup)).AnswerByPosition)
                    {
                        if (!errors.ContainsKey(virtualQueueGroupName))
                        {
                            errors.Add(virtualQueueGroupName, "order");
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The finish point of this validator.  This method produces the final reports for this result.
        /// </summary>
        public override void Finish()
        {
            // The collected findings are reported before the base finish logic runs.
            ReportErrors();
            base.Finish();
        }

        public void ReportErrors()
        {
            ReportDifferingReportingNumbers();
            ReportDifferingAnsweringAgentGroups();
            ReportMultipleGroupMembership();
        }

        private void ReportDifferingReportingNumbers()
        {
            if (reportingNumbersDiffer.Count > 0)
            {
                // One warning summarises all affected groups, and their names go into a single
                // additional detail.
                var reportingNumberDiffersResult = new ValidationResult(ValidationResultType.Warning, Name, $"{reportingNumbersDiffer.Count} virtual queue groups have queues with differing reporting numbers", Name);
                var message = new StringBuilder();
                message.AppendFormat("Found {0} virtual queue groups that have queues with differing reporting numbers:", reportingNumbersDiffer.Count);
                message.Append("\n");
                foreach (var reportingDiffer in reportingNumbersDiffer)
                {
                    message.AppendFormat(" {0},", reportingDiffer.Key);
                }
                // Removes the trailing comma left by the loop; the count check above ensures at
                // least one name, and so at least one comma, is present.
                message.Remove(message.Length - 1, 1);
                reportingNumberDiffersResult.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(message.ToString()));
                Report(reportingNumberDiffersResult);
            }
        }

        private void ReportDifferingAnsweringAgentGroups()
        {
            if (errors.Count > 0)
            {
                var reportDifferingAnsweringAgentGroup = new ValidationResult(ValidationResultType.Warning, Name, $"{errors.Count} virtual queue groups have differing answering agent groups", Name);
                var message = new StringBuilder();
                message.AppendFormat("Found {0} virtual queue groups with differing answering agent groups:", errors.Count);
                foreach (var error in errors)
                {
                    // The stored reason completes the sentence, for example "differing order;", so
                    // each group gets one line.
                    message.AppendFormat("\nThe virtual queue group \"{0}\" has answering agent groups with differing {1};", error.Key, error.Value);
                }

                reportDifferingAnsweringAgentGroup.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(message.ToString()));
                Report(reportDifferingAnsweringAgentGroup);
            }
        }

        private void ReportMultipleGroupMembership()
        {
            // Only queues whose flag was set to true by a repeated membership are counted; queues
            // seen once keep false.
            var multiples = queuesInVirtualGroup.Count(a => a.Value.Equals(true));
            if (multiples > 0)
            {
                var multipleMembership = new ValidationResult(ValidationResultType.Warning, Name, $"{multiples} queues are members of more than one virtual queue group", Name);
                // Unlike the other reports, each flagged queue gets its own additional detail
                // within the single warning.
                foreach (var queue in queuesInVirtualGroup.Where(a => a.Value.Equals(true)))
                {
                    var message = new StringBuilder();
                    message.AppendFormat("The queue \"{0}\" is a member of more than one virtual queue group", queue.Key.Name);
                    multipleMembership.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(message.ToString()));
                }
                Report(multipleMembership);
            }
        }

        #endregion Public Methods

    }
}
