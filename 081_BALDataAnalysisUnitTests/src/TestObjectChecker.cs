/*
 * Checks, with NUnit assertions, that a costed call record and its costing trace data carry the
 * expected keys for agent, extension, employee, trunk, queue, agent group, ANI, DNIS and account
 * code. Record-side device keys are read by casting to Device. A ghost extension skips both
 * extension checks and only logs.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace BAL.DataAnalysis.UnitTests {
    public class TestObjectChecker {
        public static void CheckCostingTraceData(CostedRecord cost, 
            CostingTraceData costingTraceData, Guid accountode, Guid extension, Guid agent, Guid employee, 
            Guid agentGroup, Guid queue, Guid trunk, Guid media, Guid ani, Guid dnis) {
            
            // A record without an agent compares as Guid.Empty, so callers expecting no agent pass
            // Guid.Empty.
            Assert.AreEqual(agent, cost.Agent == null ? Guid.Empty : ((Device) cost.Agent).PKey);
            if(cost.Extension != null && ((Device)cost.Extension).ID == Device.GHOST_ID) {
                Logger.Log(Level.INFO, "Skipping extension comparison since the extension is a ghost ID");
            }
            else {
                // Both the record's extension and the trace's extension key must match the same
                // expected Guid.
                Assert.AreEqual(extension, cost.Extension == null ? Guid.Empty : ((Device)cost.Extension).PKey);
                Assert.AreEqual(extension, costingTraceData.ExtensionPkey);
            }
            // The trace's Duration must equal the record's billed seconds.
            Assert.AreEqual(costingTraceData.Duration, cost.BilledSeconds);
            // The record must be flagged as both written and costable.
            Assert.IsTrue(cost.IsWritten);
            Assert.IsTrue(cost.ShouldCostRecord);
            Assert.NotNull(costingTraceData);
            Assert.AreEqual(agent, costingTraceData.AgentPkey);
            Assert.AreEqual(employee, costingTraceData.EmployeePkey);
            Assert.AreEqual(trunk, costingTraceData.TrunkPkey);
            Assert.AreEqual(queue, costingTraceData.QueuePkey);
            Assert.AreEqual(agentGroup, costingTraceData.AnsweringAgentGroupPkey);
            Assert.AreEqual(ani, costingTraceData.ANIPkey);
            Assert.AreEqual(dnis, costingTraceData.DNISPkey);
            Assert.AreEqual(accountode, costingTraceData.AccountCodePkey);
        }
    }
}
