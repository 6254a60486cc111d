/*
 * Test helpers that fetch interval statistics objects for a given date, one keyed by agent and
 * account code, one by account code alone. The agent path calls GetCreateData and then
 * GetCreateInterval by name through the reflection helper TypeUtil.Invoke. The account-code path
 * casts the code's IntervalData and asserts it before use.
 */
using System;
using System.Data.OleDb;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Reflection;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// Chains two by-name calls: the agent's DeviceByDeviceMgr yields the data object for
        /// classCode, which then yields the interval for date.
        /// </summary>
        protected jaltaRen
            .BAL
            .DataAnalysis
            .Statistics
            .DeviceByDevice
            .AccountCodeByAgentInterval GetAccountCodeByAgentInterval(
                jaltaRen
                .BAL
                .DataAnalysis
                .Statistics
                .Agents
                .ConvAgent agent,
                jaltaRen
                .BAL
                .DataAnalysis
                .Statistics
                .AccountCode
                .VoiceAccCode classCode,
                DateTime date
            )
        {
            // The cast to Agent throws if agent is not an Agent; the as-cast turns a result of
            // another type into null.
            var agentCodeDataMgr =
                TypeUtil.Invoke(((jaltaRen.BAL.DataAnalysis.Devices.Agent)agent).DeviceByDeviceMgr, "GetCreateData",
                classCode) as jaltaRen.
                BAL
                .DataAnalysis
                .Statistics
                .DeviceByDevice
                .AccountCodeByAgentData;

            // get the interval for the agent
            var agentCodeInterval = TypeUtil.Invoke(
                agentCodeDataMgr,
                "GetCreateInterval",
                date
            ) as jaltaRen.BAL.DataAnalysis.Statistics.
                DeviceByDevice.AccountCodeByAgentInterval;

            // May be null, since neither as-cast is checked here.
            return agentCodeInterval;
        }

        protected jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCodeInterval GetVoiceAccCodeInterval(
                jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCode code,
                DateTime d
        )
        {
            // If IntervalData is another type, as gives null, which the assert below reports with
            // a message.
            var accCodeMgr = code.IntervalData
                as jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCodeIntervalDataMgr;
            Assert.IsNotNull(accCodeMgr, "Couldn't get interval manager");

            // Passes d unchanged to the manager.
            return accCodeMgr.GetCreateAccCodeInterval(d);
        }
    }
}
