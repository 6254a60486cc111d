/*
 * Builds two alternative device configurations on node 2 for the SIP call scenario tests. Each
 * method first fills the agent and queue fields through ref calls, then creates agent groups and
 * binds queues to groups and agent keys, and finally calls mStats.Load. The agents must be
 * assigned before their PKey values are read for the queue bindings.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        private void SetupQbyAgentSupTransDeclineSupTrans()
        {
            // use node 2
            UseNodeAs(2, "10.47.32.159");

            // Agents
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Alex", "Morgan");
            SetCurrentAgentAs(ref fsAgent3, "4012", "4012@10.47.32.159", "Chris", "Taylor");

            // Queues
            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true, 60);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false, 30);

            // Accountcodes
            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code", true);
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432", true);
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321", true);

            // Agent Group 1 configured with Queue 1
            // Agent1, Agent2, Agent3
            Guid AgentGroup1 = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(AgentGroup1, 1, "Agent Group 1");
            // This reads the PKey of all three agent fields, so it depends on the
            // SetCurrentAgentAs calls above having assigned them first.
            SetupQueueAs(fsQueue1.PKey, AgentGroup1, new Guid[] { fsAgent1.PKey, fsAgent2.PKey, fsAgent3.PKey }, 1);

            // Agent Group 2 configured with Queue 2 & Queue 1 with Precedence 2
            // Agent2, Agent3
            Guid AgentGroup2 = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(AgentGroup2, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, AgentGroup2, new Guid[] { fsAgent2.PKey, fsAgent3.PKey }, 1);
            // This binds queue 1 a second time, now to group 2 with precedence 2 and a null agent
            // list, after its precedence-1 binding to group 1.
            SetupQueueAs(fsQueue1.PKey, AgentGroup2, null, 2);
            // Load devices into the managers
            mStats.Load();
        }

        /// <summary>
        /// Only agents 3025 and 4012 are configured, so no agent 4006 exists in this setup, and
        /// fsAgent2 is not assigned here.
        /// </summary>
        private void SetupInhouseNo4006Config()
        {
            // use node 2
            UseNodeAs(2, "10.47.32.159");

            //Agents
            SetCurrentAgentAs(ref fsAgent3, "4012", "4012@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Alex", "Morgan");

            //Queues
            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            // Both queues pass true here and omit the numeric argument that the other setup
            // supplies.
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", true);

            //Agent Group 55 configured with Queue 1, Agent 1 & Agent 3
            Guid AgentGroup55 = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            // This reuses group 1's GUID from the other setup, but with group number 55.
            CreateAgentGroup(AgentGroup55, 55, "Agent Group 55");
            // Unlike the other setup, the queue bindings here pass no precedence argument.
            SetupQueueAs(fsQueue1.PKey, AgentGroup55, new Guid[] { fsAgent1.PKey, fsAgent3.PKey });

            //Agent Group 56 configured with Queue 2, Agent 3
            Guid AgentGroup56 = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(AgentGroup56, 56, "Agent Group 56");
            SetupQueueAs(fsQueue2.PKey, AgentGroup56, new Guid[] { fsAgent3.PKey });


            //Load devices into the managers
            mStats.Load();
        }
    }
}
