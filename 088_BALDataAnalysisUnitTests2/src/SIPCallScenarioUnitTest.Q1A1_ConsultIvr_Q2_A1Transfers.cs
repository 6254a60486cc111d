using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region Call Transfers (ConsultTransfers) Group

        /// <summary>
        /// Runs a recorded consult-transfer call through IVRs and two agents, then checks CDRs,
        /// queue statistics and agent statistics.
        /// </summary>
        [Test]
        public void Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandles()
        {
            /*
             * This Scenario:
             * =============
             * Describes a call that first Lands on a Incoming IVR 1, then Transfers to an IVR Queue 2, 
             * that is NOT answered by an agent. Meanwhile, for Queue 2, the caller ALSO dials 
             * an alternate (non-standrd/Outbound) number for an IVR that is answered. After the call 
             * to the alternative number is aswered, he CONSULTTransfers to Agent 1. 
             * 
             * Agent 1 talks with the caller for a while, then requests to Transfer again.
             * During this time, the caller ASKS for Queue 624 on hold. He talks to Agent 2
             * for a while and then the Conversation ends.
             * 
             * Assert Logic
             * ===============================================
             * First, Verify that the CDRs have been processed
             * Then, Verify that the CDRs exported are completely correct, including the following:
             * 
             *  - Consult Transfers and alternate ivr answered
             *  - Step down Conferences
             *  - Correct Durations, etc.
             */

            #region Initialize

            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9"; //9
            fsMedia1.PBXType = PbxType.ShortelUnison;
            // Node settings repeat the media's outbound prefix and local number length range, so
            // dialed numbers are classified the same way on both.
            UseNodeAs(2, "10.46.56.38", "9", 7, 10); //Shortel Unison (PHX OLD)

            // Agent extensions must match the extensions that appear in the injected events, or
            // call legs won't map to these agents.
            SetCurrentAgentAs(ref fsAgent1, "148", "148", "calling", "agent"); //1
            SetCurrentAgentAs(ref fsAgent2, "149", "149", "answering", "agent"); //2

            // Queue numbers must likewise match the recorded events; 624 is left undefined so it
            // counts as external.
            SetCurrentQueueAs(ref fsQueue1, "621", "621", true);
            SetCurrentQueueAs(ref fsQueue2, "622", "622", true);

            //624 is all external

            // Inject records into the directory with the same name as the method name
            string currentMethodName = MethodBase.GetCurrentMethod().Name;
            // Event files are read from a folder named after this method, so renaming the test
            // means renaming that folder too.
            InjectRecords(currentMethodName, 2);

            // Wait so that all events are persisted to SQL and also age out of the buffer 
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            // Run a Query to find the processed conversations
            var summary = GetConversationSummary();

            // Not referenced in the validations below.
            string assertMethodName
                = $"SIPCallScenarioUnitTests.{currentMethodName}";

            // The CDR check runs first, because queue and agent statistics come from the
            // conversations it confirms.
            Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_CDRValidation(currentMethodName, summary);

            Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_QueueValidation(
                currentMethodName, fsQueue1, fsQueue2);
            Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_AgentValidation(currentMethodName,
                fsAgent1, fsAgent2);

            #endregion
        }        
        #endregion

    }
}
