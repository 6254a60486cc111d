/*
 * Builds the call-center configuration that the SIP call scenario tests run against: one node, up
 * to three agents, queues 8021 and 8022, three account codes, a Lunch make-busy code and two agent
 * groups. Each method fills the fixture fields passed by ref, creates the groups, links them to
 * the queues and calls mStats.Load last, so the load sees the finished setup. The variants differ
 * in queue work-timer values and include flags, in whether agents get fixed GUIDs, in whether
 * agent 4012 exists, and, in one overload, in the global supervised-transfer settings.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Queue 8021 is always built with its include flag on and 8022 with it off; only the
        /// work-timer values come from the caller. For example, (60, 30) gives 8021 a value of 60
        /// and 8022 a value of 30.
        /// </summary>
        private void ConfigWithCustomWT(int q1WT, int q2WT)
        {
            // The node address is the same one embedded in each agent's "extension@address"
            // identifier below.
            UseNodeAs(2, "10.47.32.159");
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Robin", "Hale");
            SetCurrentAgentAs(ref fsAgent3, "4012", "4012@10.47.32.159", "Casey", "Dunn");
            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true, q1WT);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false, q2WT);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code");
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432");
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321");

            // The make-busy code uses the same fixed GUID in every setup method, so its key does
            // not change between configurations.
            SetMakeBusyCodeAs(ref lunch, "5", "Lunch", new Guid("272413CF-C484-4BFE-9BFA-046D28779ABC"));

            var agGrp1Guid = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agGrp1Guid, 1, "Agent Group 1");
            // Agent group 1 holds only agent 3025 and is queue 8021's group with 1 as the last
            // argument.
            SetupQueueAs(fsQueue1.PKey, agGrp1Guid, new Guid[] { fsAgent1.PKey }, 1);

            var agGrp2Guid = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agGrp2Guid, 2, "Agent Group 2");
            // Agent group 2 holds agents 4006 and 4012 as queue 8022's group.
            SetupQueueAs(fsQueue2.PKey, agGrp2Guid, new Guid[] { fsAgent2.PKey, fsAgent3.PKey }, 1);
            // Group 2 is attached again, to queue 8021, with a null agent list and 2 as the last
            // argument, so 8021 ends up with two groups. Group 2's agents were already given in
            // the preceding call.
            SetupQueueAs(fsQueue1.PKey, agGrp2Guid, null, 2);

            // Load comes after every agent, queue, code and group is registered; calling it
            // earlier would load an incomplete configuration.
            mStats.Load();
        }
        

        /// <summary>
        /// Same setup as the two-argument form, except that both include flags come from the
        /// caller. A call with exactly four positional arguments (int, int, bool, bool) binds here
        /// rather than to the overload with optional parameters, because C# prefers the candidate
        /// that needs no defaults filled in.
        /// </summary>
        private void ConfigWithCustomWT(int q1WT, int q2WT, bool q1IncludeWT, bool q2IncludeWT)
        {
            UseNodeAs(2, "10.47.32.159");
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Robin", "Hale");
            SetCurrentAgentAs(ref fsAgent3, "4012", "4012@10.47.32.159", "Casey", "Dunn");
            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", q1IncludeWT, q1WT);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", q2IncludeWT, q2WT);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code");
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432");
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321");

            SetMakeBusyCodeAs(ref lunch, "5", "Lunch", new Guid("272413CF-C484-4BFE-9BFA-046D28779ABC"));

            var agGrp1Guid = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agGrp1Guid, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agGrp1Guid, new Guid[] { fsAgent1.PKey }, 1);

            var agGrp2Guid = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agGrp2Guid, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, agGrp2Guid, new Guid[] { fsAgent2.PKey, fsAgent3.PKey }, 1);
            SetupQueueAs(fsQueue1.PKey, agGrp2Guid, null, 2);

            mStats.Load();
        }

        /// <summary>
        /// The four-argument configuration (both queues' include flags on, as the supervised-transfer
        /// scenarios use it) with the statistics settings for supervised transfers.
        /// </summary>
        private void ConfigWithCustomWT(int q1WT, int q2WT, bool supTransUsesCustWT, bool treatSupTransAsInternal,
            bool q1IncludeWT = true, bool q2IncludeWT = true)
        {
            // These global settings are written before the delegated call, so they are already in
            // place when mStats.Load runs at its end. This overload is the one chosen when five or
            // six arguments are passed.
            StatisticGlobal.Settings.SupervisedTransferUsesCustomWorktimer = supTransUsesCustWT;
            StatisticGlobal.Settings.TreatSupervisedTransferAsInternal = treatSupTransAsInternal;
            ConfigWithCustomWT(q1WT, q2WT, q1IncludeWT, q2IncludeWT);
        }

        /// <summary>
        /// Uses CreateAgent with fixed GUIDs instead of SetCurrentAgentAs, so agent keys are
        /// identical on every run and tests can refer to them directly.
        /// </summary>
        private void SetupConfigKnownAgentGuids()
        {
            UseNodeAs(2, "10.47.32.159");
            CreateAgent(ref fsAgent1, new Guid("ab86c58e-31c9-463c-8916-799a82684eac"), "3025", "3025@10.47.32.159", "Robin", "Hale");
            CreateAgent(ref fsAgent2, new Guid("475cda1d-17de-436d-bb05-44e368a2a25a"), "4006", "4006@10.47.32.159", "First", "Last");
            CreateAgent(ref fsAgent3, new Guid("93922d36-43f9-42f0-80ce-33637c3e3075"), "4012", "4012@10.47.32.159", "Casey", "Dunn");
            // Queue 8021 is given no work-timer argument here, while 8022 gets 30 with its include
            // flag off.
            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false, 30);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code");
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432");
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321");

            SetMakeBusyCodeAs(ref lunch, "5", "Lunch", new Guid("272413CF-C484-4BFE-9BFA-046D28779ABC"));
            var agGrp1Guid = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agGrp1Guid, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agGrp1Guid, new Guid[] { fsAgent1.PKey }, 1);

            var agGrp2Guid = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agGrp2Guid, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, agGrp2Guid, new Guid[] { fsAgent2.PKey, fsAgent3.PKey }, 1);
            SetupQueueAs(fsQueue1.PKey, agGrp2Guid, null, 2);

            mStats.Load();
        }

        /// <summary>
        /// Builds the same queues, work timers, codes and groups as SetupConfigKnownAgentGuids, but
        /// sets the agents through SetCurrentAgentAs instead of with fixed GUIDs.
        /// </summary>
        private void SetupConfigAnsBy2(int shortTalk = 0)
        {
            UseNodeAs(2, "10.47.32.159");
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Robin", "Hale");
            SetCurrentAgentAs(ref fsAgent3, "4012", "4012@10.47.32.159", "Casey", "Dunn");

            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false, 30);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code");
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432");
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321");

            SetMakeBusyCodeAs(ref lunch, "5", "Lunch", new Guid("272413CF-C484-4BFE-9BFA-046D28779ABC"));
            var agGrp1Guid = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agGrp1Guid, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agGrp1Guid, new Guid[] { fsAgent1.PKey }, 1);

            var agGrp2Guid = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agGrp2Guid, 2, "Agent Group 2");
            SetupQueueAs(fsQueue2.PKey, agGrp2Guid, new Guid[] { fsAgent2.PKey, fsAgent3.PKey }, 1);
            SetupQueueAs(fsQueue1.PKey, agGrp2Guid, null, 2);

            mStats.Load();
        }


        /// <summary>
        /// Same as SetupConfigAnsBy2 but without agent 4012. fsAgent3 is not set here, so any use
        /// of it depends on what an earlier setup left in the field.
        /// </summary>
        private void SetupConfigAnsBy2No4012()
        {
            UseNodeAs(2, "10.47.32.159");
            SetCurrentAgentAs(ref fsAgent2, "4006", "4006@10.47.32.159", "First", "Last");
            SetCurrentAgentAs(ref fsAgent1, "3025", "3025@10.47.32.159", "Robin", "Hale");

            SetCurrentQueueAs(ref fsQueue1, "8021", "8021", true);
            SetCurrentQueueAs(ref fsQueue2, "8022", "8022", false, 30);

            SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code");
            SetAccountCodeAs(ref fsClasscode, "5432", "CC 5432");
            SetAccountCodeAs(ref fsCode4321, "4321", "CC 4321");

            SetMakeBusyCodeAs(ref lunch, "5", "Lunch", new Guid("272413CF-C484-4BFE-9BFA-046D28779ABC"));
            var agGrp1Guid = new Guid("E1008140-2E7D-43CF-BB16-ADD9F58B207C");
            CreateAgentGroup(agGrp1Guid, 1, "Agent Group 1");
            SetupQueueAs(fsQueue1.PKey, agGrp1Guid, new Guid[] { fsAgent1.PKey }, 1);

            var agGrp2Guid = new Guid("e60aae46-ee8d-44f2-a39b-2314d9855862");
            CreateAgentGroup(agGrp2Guid, 2, "Agent Group 2");
            // Group 2 lists only agent 4006, so queue 8022, and queue 8021 through its second
            // group, reach a single agent from this group.
            SetupQueueAs(fsQueue2.PKey, agGrp2Guid, new Guid[] { fsAgent2.PKey }, 1);
            SetupQueueAs(fsQueue1.PKey, agGrp2Guid, null, 2);

            mStats.Load();
        }

   


    }
}
