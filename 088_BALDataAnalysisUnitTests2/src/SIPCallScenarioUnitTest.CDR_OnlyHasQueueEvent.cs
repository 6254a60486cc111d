/*
 * Three NUnit tests for the queue-event-only scenario follow the same steps. Each sets the media's
 * regional dialing rules and CS1K PBX type, defines the node, agent and queue, loads mStats,
 * injects records under a call id, waits for the event buffer, and then runs the shared CDR and
 * queue-performance validations. The tests differ only in agent setup: a fixed agent PKey, no
 * explicit PKey, or no agent at all. Order matters because mStats.Load runs after the agent and
 * queue are defined, and the checks run only after the wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region Queue event only

        [Test]
        public void CDR_OnlyHasQueueEvent()
        {
            // Local numbers get a 7 to 10 digit length window and a "9" outbound prefix, and
            // UseNodeAs below is passed the same values.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.CS1K;
            UseNodeAs(2, "10.53.0.47", "9", 7, 10);
            SetCurrentAgentAs(ref fsAgent1, "2340", "2340", "2340", "2340");
            // Only this test assigns a fixed PKey to the agent; the AgentPkeyDoesntMatch variant
            // keeps whatever SetCurrentAgentAs produced.
            fsAgent1.PKey = new Guid("5fe0febe-c3cf-4ae3-ac9f-4d7c67bcc23a");
            SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true);
            mStats.Load();
            // The call id is this method's name, which matches the literal id used by the other
            // two tests, so all three inject and validate the same record set.
            var lsCallId = MethodInfo.GetCurrentMethod().Name;
            InjectRecords(lsCallId, 2);

            //This is a workaround to make sure the medianexttime is reached before we check the result.
            Thread.Sleep((int)fsMedia1.EventBufferDueTime + 300);
            // The summary is read only after the sleep, and the validation helpers receive the
            // same call id that was injected.
            var lsConversationSummary = GetConversationSummary();
            CDR_OnlyHasQueueEvent_CDRValidation(lsCallId, lsConversationSummary);
            CDR_OnlyHasQueueEvent_QueuePerf(lsCallId, fsQueue1);
        }

        [Test]
        public void CDR_OnlyHasQueueEvent_AgentPkeyDoesntMatch()
        {
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.CS1K;
            UseNodeAs(2, "10.53.0.47", "9", 7, 10);
            SetCurrentAgentAs(ref fsAgent1, "2340", "2340", "2340", "2340");
            SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true);
            mStats.Load();
            // The call id is hard-coded to the first test's name rather than this method's name,
            // so the same records are injected and checked.
            var lsCallId = "CDR_OnlyHasQueueEvent";
            InjectRecords(lsCallId, 2);
            //This is a workaround to make sure the medianexttime is reached before we check the result.
            Thread.Sleep((int)fsMedia1.EventBufferDueTime + 300);
            var lsConversationSummary = GetConversationSummary();
            CDR_OnlyHasQueueEvent_CDRValidation(lsCallId, lsConversationSummary);
            CDR_OnlyHasQueueEvent_QueuePerf(lsCallId, fsQueue1);
        }

        /// <summary>
        /// NUnit skips this test with an empty reason; it defines no agent before injecting.
        /// </summary>
        [Test]
        [Ignore("")]
        public void CDR_OnlyHasQueueEvent_UnknownAgent()
        {
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.CS1K;
            UseNodeAs(2, "10.53.0.47", "9", 7, 10);
            SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true);
            mStats.Load();
            var lsCallId = "CDR_OnlyHasQueueEvent";
            InjectRecords(lsCallId, 2);
            //This is a workaround to make sure the medianexttime is reached before we check the result.
            Thread.Sleep((int)fsMedia1.EventBufferDueTime + 300);
            var lsConversationSummary = GetConversationSummary();
            CDR_OnlyHasQueueEvent_CDRValidation(lsCallId, lsConversationSummary);
            CDR_OnlyHasQueueEvent_QueuePerf(lsCallId, fsQueue1);
        }

        #endregion
    }
}
