/*
 * Drives an agent through simulated ACD records with InjectRecord, then checks the agent's
 * overriding state, its EventStartedAt time and the queue's per-state counts. Two tests leave the
 * agent in MKB across a one-day jump; two cover the work timer state, one of them with a non-ACD
 * call answered during it. The sim, extn, agent and queue fields are shared with the rest of the
 * partial class and its StatisticTesterBase base. Within a test each assertion block depends on
 * the records injected before it, so the order of InjectRecord calls matters.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    public partial class TestAgentStateChanges : StatisticTesterBase
    {
        /// <summary>
        /// Sets MKB before the day change and sends SetMKB again after it with the same final
        /// argument, 1, that was used before.
        /// </summary>
        [Test]
        [Description("Test agent that leaves themselves mkb overnight in a non 24 hour call centre")]
        public void TestMkBOverMidnightNot24HoursWithSetMkBSameCodeFirst()
        {
            // Seconds are zeroed so the offsets are exact: if the clock reads 14:37:42, testTime
            // is 14:37:00 and AddSeconds(10) is 14:37:10.
            DateTime testTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

            // Two refresh records one second apart come before the first state change, here and
            // again after the day jump.
            InjectRecord("1", sim.CreateRefreshRecord(testTime));
            InjectRecord("1", sim.CreateRefreshRecord(testTime.AddSeconds(1)));

            InjectRecord("1", sim.CreateACDSetMKB(testTime.AddSeconds(10), extn.ID, agent.ID, 1));

            // In MKB the agent appears in no available, idle, call or DND list, and in the MKB
            // list only.
            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(10), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(1, queue.QueueNow.MKB.Count);
            // Every other agent on the queue is expected to be logged out, so the tested agent is
            // the only one outside that list.
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);


            // Moves forward exactly one day, to the same time of day, so the next records fall
            // after midnight.
            testTime = testTime.AddDays(1);

            InjectRecord("1", sim.CreateRefreshRecord(testTime));
            InjectRecord("1", sim.CreateRefreshRecord(testTime.AddSeconds(1)));

            InjectRecord("1", sim.CreateACDSetMKB(testTime.AddSeconds(10), extn.ID, agent.ID, 1));

            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            // The repeated SetMKB on the new day gives a start time of midnight, not its own
            // timestamp. For testTime 14:37:00 on the second day, EventStartedAt is 00:00:00 of
            // that day rather than 14:37:10.
            Assert.AreEqual(testTime.Date, agent.AgentNow.EventStartedAt);
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(1, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);


            // Removing MKB returns the agent to Idle and restarts the event clock at the remove
            // time. The agent then counts once in both Idle and DevicesAvailable.
            InjectRecord("1", sim.CreateACDRemoveMKB(testTime.AddSeconds(20), extn.ID, agent.ID, 0));

            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(20), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // A fresh SetMKB later on the same day starts at its own timestamp, t+30s, unlike the
            // midnight start asserted after the day jump.
            InjectRecord("1", sim.CreateACDSetMKB(testTime.AddSeconds(30), extn.ID, agent.ID, 1));

            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(30), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(1, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
        }


        /// <summary>
        /// Same setup, but the first agent record after the day jump is a RemoveMKB rather than a
        /// repeated SetMKB.
        /// </summary>
        [Test]
        [Description("Test agent that leaves themselves mkb overnight in a non 24 hour call centre")]
        public void TestMkBOverMidnightNot24HoursRemoveFirstThing()
        {
            DateTime testTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

            InjectRecord("1", sim.CreateRefreshRecord(testTime));
            InjectRecord("1", sim.CreateRefreshRecord(testTime.AddSeconds(1)));

            InjectRecord("1", sim.CreateACDSetMKB(testTime.AddSeconds(10), extn.ID, agent.ID, 1));

            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(10), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(1, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);


            // One day forward puts the following records after midnight of the next day.
            testTime = testTime.AddDays(1);

            InjectRecord("1", sim.CreateRefreshRecord(testTime));
            InjectRecord("1", sim.CreateRefreshRecord(testTime.AddSeconds(1)));

            // The remove is the first agent event of the new day. The state becomes Idle, with
            // EventStartedAt at the remove's own time, t+10s.
            InjectRecord("1", sim.CreateACDRemoveMKB(testTime.AddSeconds(10), extn.ID, agent.ID, 0));

            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(10), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);


            // Here SetMKB is sent with final argument 0 instead of 1, and the start time is still
            // its own timestamp, t+20s.
            InjectRecord("1", sim.CreateACDSetMKB(testTime.AddSeconds(20), extn.ID, agent.ID, 0));

            Assert.AreEqual(AgentStates.MKB, agent.GetOverridingState());
            Assert.AreEqual(testTime.AddSeconds(20), agent.AgentNow.EventStartedAt);
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(1, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
        }
    

        /// <summary>
        /// Logs in, answers an ACD call, enters the work timer and leaves it again, checking the
        /// queue counts at each step.
        /// </summary>
        [Test]
        public void TestPFWorkTimerState()
        {
            // DateTime.Now is used untruncated because no assertion in this test compares times.
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
            Assert.IsNotNull(agent.AssocExtn);
            // AssocExtn is cast to Device to read its ID, which must match the extension named in
            // the login record.
            Assert.AreEqual(extn.ID, ((Device)agent.AssocExtn).ID);
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // No state is asserted after the ACD answer; only the state that follows the worktimer
            // record is checked.
            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

            // After the call the worktimer record moves the agent into Worktimer, whatever state
            // the answer left it in.
            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));
            Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(0, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            // Work timer counts toward UnavailableCount, 1 here, while Idle and DevicesAvailable
            // both drop to 0.
            Assert.AreEqual(1, queue.QueueNow.Worktimer.Count);
            Assert.AreEqual(1, queue.QueueNow.UnavailableCount);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

            // Removing the work timer returns the agent to Idle and available, and empties the
            // Worktimer list.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
            Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
            Assert.AreEqual(1, queue.QueueNow.Idle.Count);
            Assert.AreEqual(0, queue.QueueNow.ACD.Count);
            Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
            Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
            Assert.AreEqual(0, queue.QueueNow.DND.Count);
            Assert.AreEqual(0, queue.QueueNow.MKB.Count);
            Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
            Assert.AreEqual(0, queue.QueueNow.Worktimer.Count);
        }

        /// <summary>
        /// Checks that a non-ACD call answered during the work timer does not end it.
        /// </summary>
        [Test]
        public void TestPFWorkTimerStateAfterDirectCallDuringWorktimer()
        {
            InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());

            InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

            InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));

            // The direct call overrides Worktimer while it lasts, so the overriding state reads
            // NonACD.
            InjectRecord("1", sim.CreateACDAnswerNonACD(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState(), string.Format("Agent state should be NonACD, was {0}", agent.GetOverridingState()));

            // FinishIdle ends the direct call. The expected state afterwards is Worktimer, not
            // Idle, so the work timer held underneath the call.
            InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.FinishIdle));

            Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState(), string.Format("Agent state should be Worktimer, was {0}", agent.GetOverridingState()));

            // Only the explicit RemoveWorktimer record brings the agent back to Idle.
            InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID, 0));
            Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState(), string.Format("Agent state should be Idle, was {0}", agent.GetOverridingState()));
        }
    }
}
