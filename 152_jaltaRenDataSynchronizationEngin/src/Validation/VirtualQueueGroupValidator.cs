/*
 * Checks the virtual queue groups in a site configuration and passes each problem to the injected
 * handler instead of stopping. For each group marked virtual, it collects the member queues and
 * checks that they share one reporting number and identical agent group memberships. It also
 * records the group's reporting number for every member queue, so that a final pass can flag
 * queues belonging to more than one virtual group.
 */
using System.Data;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using tblConfig_QueueGroup = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueGroupDataTable;
using tblConfig_QueueGroupRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueGroupRow;
using tblConfig_QueueRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow;

namespace jaltaRen.DataSynchronizationEngine.Validation
{
    class VirtualQueueGroupValidator
    {
        private readonly IValidationViolationHandler mViolationHandler;

        public VirtualQueueGroupValidator(IValidationViolationHandler violationHandler)
        {
            mViolationHandler = violationHandler;
        }

        /// <summary>
        /// Agent and reporting checks run per group. The membership check runs once, after all
        /// groups are recorded.
        /// </summary>
        public void Validate(DSYourSite aZenvafenConfig)
        {
            var lQueueGroupTable = aZenvafenConfig.tblConfig_QueueGroup;
            var lVirtualQueueGroups = (tblConfig_QueueGroupRow[])DataSetUtil.SelectByColumn(lQueueGroupTable, lQueueGroupTable.IsVirtualColumn, true);
            var lQueueToVirtualGroupMap = new ListMap<tblConfig_QueueRow, string>();

            foreach (var lVirtualQueueGroup in lVirtualQueueGroups)
            {
                var lQueues = lVirtualQueueGroup.GettblConfig_QueueGroupMembersRows().Select(aRow => aRow.tblConfig_QueueRow).ToList();
                lQueues.ForEach(aQueueRow => lQueueToVirtualGroupMap.Add(aQueueRow, lVirtualQueueGroup.Reporting));

                var lWarningHeader = $"Virtual queue group with reporting {lVirtualQueueGroup.Reporting} has queues ";
                VerifyReportingNumbersMatch(lQueues, lWarningHeader);
                VerifyAgentGroupsMatch(lQueues, lWarningHeader);
            }

            VerifyQueuesAreAMemberOfOnlyOneVirtualGroup(lQueueToVirtualGroupMap);
        }

        /// <summary>
        /// Sends at most one message per group, listing the distinct numbers; for example, queues
        /// 100, 100 and 101 produce "100, 101".
        /// </summary>
        private void VerifyReportingNumbersMatch(System.Collections.Generic.IEnumerable<tblConfig_QueueRow> aQueues, string aWarningHeader)
        {
            var lReportingNumbers = aQueues.Select(aRow => aRow.Reporting).Distinct().ToArray();
            if (lReportingNumbers.Length > 1)
            {
                mViolationHandler.HandleViolation(aWarningHeader + "with the following reporting numbers:  " + string.Join(", ", lReportingNumbers));
            }
        }

        /// <summary>
        /// Compares each queue's agent group keys with those of the queue before it. At the first
        /// mismatch it reports once, listing the group's distinct reporting numbers, and stops. A
        /// group with zero or one queue never reports.
        /// </summary>
        private void VerifyAgentGroupsMatch(System.Collections.Generic.IEnumerable<tblConfig_QueueRow> aQueues, string aWarningHeader)
        {
            System.Collections.Generic.List<System.Guid> lVqgAgentGroupIds = null;
            foreach (var lQueueRow in aQueues)
            {
                var lQueueAgentGroupIds = lQueueRow.GettblConfig_QueueAgentGroupMembersRows().Select(aRow => aRow.tblConfig_AgentGroupRow.Pkey).ToList();

                if (lVqgAgentGroupIds != null && !CollectionUtil.AreEqual(lVqgAgentGroupIds, lQueueAgentGroupIds))
                {
                    mViolationHandler.HandleViolation(aWarningHeader + "whose agent group memberships are not aligned:  " + string.Join(",", aQueues.Select(aRow => aRow.Reporting).Distinct().ToArray()));

                    break;
                }

                lVqgAgentGroupIds = lQueueAgentGroupIds;
            }
        }

        /// <summary>
        /// A queue listed under two or more virtual groups produces one message naming all of their
        /// reporting numbers.
        /// </summary>
        private void VerifyQueuesAreAMemberOfOnlyOneVirtualGroup(ListMap<tblConfig_QueueRow, string> aQueueToVirtualGroupMap)
        {
            foreach (var lQueueRow in aQueueToVirtualGroupMap.Keys)
            {
                var lVirtualGroups = aQueueToVirtualGroupMap[lQueueRow];
                if (lVirtualGroups.Count > 1)
                {
                    mViolationHandler.HandleViolation($"Queue with reporting {lQueueRow.Reporting} belongs to the following virtual queue groups:  {string.Join(",", lVirtualGroups.ToArray())}");
                }
            }
        }
    }
}
