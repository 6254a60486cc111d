/*
 * Test fixture helpers that build an in-house call configuration on node 2 before scenario tests
 * run. Each helper registers two agents, queues 8021 and 8022, and one agent group per queue. Some
 * helpers also add account codes or a DNIS. Every helper ends with mStats.Load(). The three
 * variants differ only in queue flags, group numbers, wrap-up time and the extra items they
 * create.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        private DateTime mTestInterval;
        /// <summary>
        /// Filled by SetAccountCodeAs through ref in both SetupInhouseConfig overloads; the
        /// transfer setup leaves these unset.
        /// </summary>
        private VoiceAccCode fsNonCompliant;
        private VoiceAccCode fsClasscode;
        private VoiceAccCode fsCode4321;
        private VoiceAccCode fs100;
        private VoiceAccCode fs101;
        private VoiceAccCode fs102;
        private VoiceAccCode fs103;
        private VoiceAccCode fs104;
        private jaltaRen.BAL.DataAnalysis.Devices.MKBCode lunch;
        /// <summary>
        /// Filled by AddDnis only in the parameterless SetupInhouseConfig, whose SetEndPointAs call
        /// uses the same 9912000 number.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.Statistics.DNIS.AgnDNIS fsDnis;


        /// <summary>
        /// Uses the same node, agents, queues and group GUIDs as SetupInhouseConfig, but both
        /// queues pass true, the groups get numbers 55 and 56, and no account codes or DNIS are
        /// created.
        /// </summary>
        private void SetupInhouseACDTransferConfig()
        {
            UseNodeAs(2, "10.47.32.159");

            // The agent fields are passed by ref so the helper can assign them, and agent 4006 is
            // set before agent 3025 in every setup.
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Jordan", "Hale");

            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", true);

            var agtGroup1Id = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agtGroup1Id, 55, "Agent Group 55");
            // Queue 8021's group holds both agents while queue 8022's group holds only agent 4006,
            // so agent 4006 serves both queues.
            SetupQueueAs(fsQueue1.PKey, agtGroup1Id, fsAgent1.PKey, fsAgent2.PKey);

            var agtGroup2Id = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agtGroup2Id, 56, "Agent Group 56");
            SetupQueueAs(fsQueue2.PKey, agtGroup2Id, fsAgent2.PKey);

            // Load is called last, after every agent, queue and group has been registered.
            mStats.Load();
        }


        private void SetupInhouseConfig()
        {
            UseNodeAs(2, "10.47.32.159");

            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Jordan", "Hale");

            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            // Unlike the transfer setup, queue 8022 passes false here.
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code", true);
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432", true);
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321", true);

            AddDnis(ref fsDnis, "9912000", "9912000", 2);
            SetEndPointAs("9912000", "Main3");

            var agtGroup1Id = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agtGroup1Id, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agtGroup1Id, fsAgent1.PKey, fsAgent2.PKey);

            var agtGroup2Id = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agtGroup2Id, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, agtGroup2Id, fsAgent2.PKey);

            mStats.Load();
        }


        /// <summary>
        /// Passes wrapUpTime only to queue 8021 and skips the DNIS and endpoint. It also calls the
        /// array overload of SetupQueueAs with an extra argument of 1.
        /// </summary>
        private void SetupInhouseConfig(int wrapUpTime)
        {
            UseNodeAs(2, "10.47.32.159");

            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Jordan", "Hale");

            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true, wrapUpTime);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code", true);
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432", true);
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321", true);

            var agtGroup1Id = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agtGroup1Id, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agtGroup1Id, new[] { fsAgent1.PKey, fsAgent2.PKey }, 1);

            var agtGroup2Id = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agtGroup2Id, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, agtGroup2Id, fsAgent2.PKey);

            mStats.Load();
        }
    }
}
