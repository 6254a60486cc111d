/*
 * An NUnit test that sets dialing rules, a second node, two agents and two queues, then injects
 * records named after this test and checks the resulting conversation summary after a wait.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        [Test]
        public void Q1A1_CancelledConsultWithQ2()
        {
            // The first media node's local-number rules and dialing prefix are set before any
            // records are injected.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.AsteriskOld;
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);

            #region Set the variables

            SetCurrentAgentAs(ref fsAgent1, "200", "200", "agent1", "agent1");
            SetCurrentAgentAs(ref fsAgent2, "202", "202", "agent2", "agent2");
            SetCurrentQueueAs(ref fsQueue1, "520", "520", true);
            SetCurrentQueueAs(ref fsQueue2, "522", "522", true);

            #endregion

            // The same method name keys both the injected records and the validation, tying them
            // to this scenario.
            string methodName = MethodBase.GetCurrentMethod().Name;

            InjectRecords(methodName, 2);

            // Waits one event-buffer due time plus a 300 ms margin before reading the summary.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            IEnumerable<ConversationDetailSegment> conversationSummary =
               GetConversationSummary();

            Q1A1_CancelledConsultWithQ2_CDRValidation(methodName, conversationSummary);
        }              

    }
}
