/*
 * Builds ACD and SMDR call events around testing device stubs to model an agent bringing a second
 * extension into a conference, and checks which devices were credited with records and duration.
 * Init recreates the agent, queue, trunk and two extensions before each test. The scenario
 * builders combine GenerateSmdrCallEvent and GenerateAcdCallEvent into lists whose times are
 * offsets from one base time, and the crediting asserts read back what each stub recorded. Each
 * ACD event gets its type through InitialiseEventTypeProperties, which sets the flag combination
 * the parser stub reports for that type.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Devices;
using BAL.DataAnalysis.UnitTests.TestingMocks;

namespace BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class CalculatedConferenceTests
    {
        /// <summary>
        /// Device stubs shared by the builders; NUnit runs Init before each test, so the objects
        /// are new each time and nothing one test credits to them is seen by the next.
        /// </summary>
        private TestingAgent agent;
        private TestingQueue queue;
        private TestingTrunk trunk;
        private TestingExtension extn;
        private TestingExtension extn2;

        [SetUp]
        public void Init()
        {
            agent = new TestingAgent();
            agent.ID = "2000";
            queue = new TestingQueue();
            queue.ID = "P300";
            trunk = new TestingTrunk();
            trunk.ID = "T8100";
            extn = new TestingExtension();
            extn.ID = "1000";
            extn2 = new TestingExtension();
            extn2.ID = "1001";
        }

        /// <summary>
        /// Times are in seconds from baseTime. The agent answers a remote ACD call at 0 and holds
        /// at 30, extension 1001 answers at 45, the agent retrieves at 60, enters and leaves work
        /// time at 75 and 90, and 1001 goes idle at 105. Two conference SMDR records cover this:
        /// trunk to agent from 0 for 105 seconds with 1001 as third party, and agent to 1001 from
        /// 45 for 60 seconds, both ending at 105.
        /// </summary>
        private List<CallEvent> GenerateOneAgentOneExtnConference(DateTime baseTime)
        {
            List<CallEvent> events = new List<CallEvent>();

            events.Add(GenerateSmdrCallEvent(baseTime, 105, trunk, agent, extn2, null, true, true));

            events.Add(GenerateSmdrCallEvent(baseTime.AddSeconds(45), 60, agent, extn2, trunk, null, true, false));

            events.Add(GenerateAcdCallEvent(baseTime, ACDEventType.AnswerRemoteACD, agent, queue, null));

            // Hold, retrieve and work-time events carry both the agent and extension 1000, while
            // the answer and idle events of 1001 carry no agent.
            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(30), ACDEventType.Hold, agent, null, extn));
            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(45), ACDEventType.AnswerNonACD, null, null, extn2));
            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(60), ACDEventType.RetrieveHold, agent, null, extn));

            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(75), ACDEventType.Worktimer, agent, null, extn));
            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(90), ACDEventType.RemoveWorktimer, agent, null, extn));

            events.Add(GenerateAcdCallEvent(baseTime.AddSeconds(105), ACDEventType.Idle, null, null, extn2));
            

            return events;
        }

        /// <summary>
        /// Same scenario shifted 15 seconds later and preceded by a 15-second non-conference record
        /// from trunk to agent. AnswerRemoteACD still stays at baseTime, so it matches the first
        /// leg rather than the conference record starting at 15.
        /// </summary>
        private List<CallEvent> GenerateOneAgentOneExtnConferenceWithAccountCode(DateTime baseTime)
        {
            List<CallEvent> events = new List<CallEvent>();

            DateTime nextTime = baseTime.AddSeconds(15);
            // Both conference records share this one instance, so a comparison by reference sees
            // the same account code on each.
            AccCode accCode = new AccCode(Guid.NewGuid(), "1", "Acc Code 1", null, Guid.Empty);

            // A leg ending exactly when the conference record starts, with no third party and no
            // account code.
            events.Add(GenerateSmdrCallEvent(baseTime, 15, trunk, agent, null, null, false, true));
            events.Add(GenerateSmdrCallEvent(nextTime, 105, trunk, agent, extn2, accCode, true, true));

            events.Add(GenerateSmdrCallEvent(nextTime.AddSeconds(45), 60, agent, extn2, trunk, accCode, true, false));

            events.Add(GenerateAcdCallEvent(baseTime, ACDEventType.AnswerRemoteACD, agent, queue, null));

            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(30), ACDEventType.Hold, agent, null, extn));
            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(45), ACDEventType.AnswerNonACD, null, null, extn2));
            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(60), ACDEventType.RetrieveHold, agent, null, extn));

            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(75), ACDEventType.Worktimer, agent, null, extn));
            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(90), ACDEventType.RemoveWorktimer, agent, null, extn));

            events.Add(GenerateAcdCallEvent(nextTime.AddSeconds(105), ACDEventType.Idle, null, null, extn2));


            return events;
        }

        /// <summary>
        /// Fails if the credited record count differs either way from the expected count. Duration
        /// is summed over only the credited parsers that are TestingSmdrParser, so credited parsers
        /// of any other type add nothing to the total.
        /// </summary>
        private static void AssertExtnCrediting(TestingExtension device, int expectedRecordCount, int expectedTotalDuration)
        {
            Assert.AreEqual(expectedRecordCount, device.RecordsCredited.Count, string.Format("{0} credited with too many records", BuildDeviceName(device)));

            int totalDuration = 0;
            foreach (TestingSmdrParser parser in device.ParsersCredited.OfType<TestingSmdrParser>())
            {
                totalDuration += parser.CallDurationTotalSecs;
            }

            Assert.AreEqual(expectedTotalDuration, totalDuration, string.Format("{0} credited with wrong total duration", BuildDeviceName(device)));
        }

        /// <summary>
        /// Same two checks as AssertExtnCrediting, applied to an agent stub.
        /// </summary>
        private static void AssertAgentCrediting(TestingAgent device, int expectedRecordCount, int expectedTotalDuration)
        {
            Assert.AreEqual(expectedRecordCount, device.RecordsCredited.Count, string.Format("{0} credited with too many records", BuildDeviceName(device)));

            int totalDuration = 0;
            foreach (TestingSmdrParser parser in device.ParsersCredited.OfType<TestingSmdrParser>())
            {
                totalDuration += parser.CallDurationTotalSecs;
            }

            Assert.AreEqual(expectedTotalDuration, totalDuration, string.Format("{0} credited with wrong total duration", BuildDeviceName(device)));
        }

        /// <summary>
        /// Uses the runtime type name plus ID for failure messages, for example "TestingExtension
        /// 1001".
        /// </summary>
        private static string BuildDeviceName(Device device)
        {
            return device.GetType().Name + " " + device.ID;
        }

        /// <summary>
        /// Any of the three devices may be null; only the non-null ones have their ID copied to the
        /// parser, while the record holds the device objects themselves and baseTime as ACDTime.
        /// </summary>
        private ACDCallEvent GenerateAcdCallEvent(DateTime baseTime, ACDEventType eventType, Agent calledAgent, Queue callingQueue, Extn calledExtn)
        {
            TestingAcdParser parser = new TestingAcdParser();
            
            if (calledAgent != null)
            {
                parser.Agent = calledAgent.ID;
            }

            if (callingQueue != null)
            {
                parser.Queue = callingQueue.ID;
            }

            if (calledExtn != null)
            {
                parser.Extn = calledExtn.ID;
            }

            InitialiseEventTypeProperties(parser, eventType);

            return new ACDCallEvent(
                new TestingAcdRecord
                {
                    Agent = calledAgent,
                    Queue = callingQueue,
                    Extn = calledExtn,
                    ACDTime = baseTime,
                    Parser = parser
                },
                null);
        }

        /// <summary>
        /// Every event starts as a parsed, valid-time PBX event for a non-idle agent, and the
        /// switch only adds the flags for its type. The three answer types also set
        /// IsAgentStopRingingEvent.
        /// </summary>
        private void InitialiseEventTypeProperties(TestingAcdParser parser, ACDEventType eventType)
        {
            parser.IsPBXEventWithValidTime = true;
            parser.IsPBXEvent = true;
            parser.IsParsed = true;
            parser.IsParsedSuccessfully = true;
            parser.IsAgentNonIdleEvent = true;

            switch (eventType)
            {
                case ACDEventType.AnswerRemoteACD:
                {
                    parser.IsAgentAnsNetACDEvent = true;
                    parser.IsAgentStopRingingEvent = true;
                }
                break;

                case ACDEventType.AnswerACD:
                {
                    parser.IsAgentAnsACDEvent = true;
                    parser.IsAgentStopRingingEvent = true;
                }
                break;

                case ACDEventType.AnswerNonACD:
                {
                    parser.IsAgentAnsNonACDEvent = true;
                    parser.IsAgentStopRingingEvent = true;
                }
                break;

                case ACDEventType.Hold:
                {
                    parser.IsAgentHoldEvent = true;
                }
                break;

                case ACDEventType.RetrieveHold:
                {
                    parser.IsAgentRetrieveHoldEvent = true;
                }
                break;

                case ACDEventType.Worktimer:
                {
                    parser.IsAgentWorktimerEvent = true;
                }
                break;

                case ACDEventType.RemoveWorktimer:
                {
                    parser.IsAgentRemoveWorktimerEvent = true;
                }
                break;

                // These types get no extra flags, so they reach the engine as plain non-idle PBX
                // events.
                case ACDEventType.Outbound:
                case ACDEventType.MakeBusy:
                case ACDEventType.RemoveMakeBusy:
                case ACDEventType.DND:
                case ACDEventType.RemoveDND:
                case ACDEventType.AbdHold:
                break;

                case ACDEventType.Idle:
                {
                    // Idle is the only case that clears the non-idle flag set above, so an event
                    // never reports both states.
                    parser.IsAgentNonIdleEvent = false;
                    parser.IsAgentIdleEvent = true;
                }
                break;

            }
        }

        /// <summary>
        /// The parser stub gets the start as RecordTime and start plus duration as RecordGenerated:
        /// a start at baseTime+45 with 60 seconds gives baseTime+105, when extension 1001 goes
        /// idle. Conference status, answered-ACD status and the account code go on the record, not
        /// the parser.
        /// </summary>
        private SMDRCallEvent GenerateSmdrCallEvent(DateTime startTime, int duration, Device callingParty, Device calledParty, Device thirdParty, AccCode accountCode, bool isConferenceRecord, bool isAnsweredACD)
        {
            TestingSmdrParser parser = new TestingSmdrParser();
            parser.RecordGenerated = startTime.AddSeconds(duration);
            parser.RecordTime = startTime;

            return new SMDRCallEvent(
                new TestingSmdrRecord
                {
                    Parser = parser,
                    CallingParty = callingParty,
                    CalledParty = calledParty,
                    ThirdParty = thirdParty,
                    IsConferencedCall = isConferenceRecord,
                    IsAnsweredACDCall = isAnsweredACD,
                    AccountCode = accountCode
                },
                null);
        }
    }
}
