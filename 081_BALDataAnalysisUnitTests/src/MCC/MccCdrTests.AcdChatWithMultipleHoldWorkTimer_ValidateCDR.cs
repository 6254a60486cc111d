/*
 * Checks a chat conversation that was queued, rang an agent, was answered, held twice and then
 * closed under a work timer, by comparing nine detail segments against expected values. For each
 * position the helper builds a fresh expando of expected fields. Identity fields are copied
 * straight from the segment, while disposition, timing and party fields come from fixed literals.
 * It then passes the segment's dictionary form and the expando to AssertMock and AssertFacts,
 * labelled with the test and segment index. Expectations are picked by position, so the segments
 * must arrive in conversation order.
 */
using System.Collections.Generic;
using System.Linq;
using BAL.DataAnalysis.UnitTests;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.UnitTests.Common;
using System.Data.SqlClient;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// The caller supplies the segments already ordered, and index i selects both the segment
        /// and its expectation. methodName only feeds the assertion label: a name X gives labels
        /// such as "ConversationSummaryTests.X Segment 3 ".
        /// </summary>
        private void AcdChatWitMultipleHoldhWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            var methodTest = $"ConversationSummaryTests.{methodName}";
            dynamic expando = new ExpandoObject();

            #region TestFacts
            //ConversationDetail Table facts: 9 Records (Conversation Segment)
            for (int i = 0; i < 9; i++) //# of Conversation Segments
            {
                // ElementAt throws ArgumentOutOfRangeException if fewer than nine segments are
                // passed, and segments past the ninth are never checked.
                var segment = segments.ElementAt(i);
                var dictionary = segment.ToDictionary();
                // A new expando per segment keeps members set for one index out of the next;
                // without it, Note, set only for index 7, would also appear in the expectation for
                // index 8.
                expando = new ExpandoObject();

                // These expected values are read from the segment under test, so for these keys
                // the check only compares the dictionary form against the segment's own
                // properties, not against fixed data.
                expando.UniqueId = segment.UniqueId; 
                expando.AnsweringId = segment.AnsweringId;
                expando.Media = segment.Media;
                expando.ToId = segment.ToId;
                expando.OriginatingId = segment.OriginatingId;
                expando.AccountCodePkey = segment.AccountCodePkey;
                expando.AnsweringId = segment.AnsweringId;
                expando.ConvId = segment.ConvId;
                expando.ConvType = segment.ConvType;
                expando.CurrentQueueKey = segment.CurrentQueueKey;

                // Exactly one block matches each i from 0 to 8, and each block sets the same
                // disposition, timing and party keys. The segments chain: every SegmentStartTime
                // equals the previous SegmentEndTime, and ConvStartTime and ConvEndTime are the
                // same in all nine.
                if (i == 0)
                {
                    // The queued segment has zero length (start equals end), and its
                    // AnsweringParty is the queue's reporting value 3201 rather than an agent.
                    expando.SegmentDisposition = "Queued";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115114";
                    expando.SegmentEndTime = "20180326 115114";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "3201";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 1)
                {
                    // While ringing, ToName becomes the queue value 3201 and AnsweringParty
                    // becomes agent 4010; the ring lasts 6 seconds, from 115114 to 115120.
                    expando.SegmentDisposition = "Ringing";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115114";
                    expando.SegmentEndTime = "20180326 115120";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "3201";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 2)
                {
                    // The first talk period runs 16 seconds, from 115120 to 115136.
                    expando.SegmentDisposition = "AgentAnswer";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115120";
                    expando.SegmentEndTime = "20180326 115136";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 3)
                {
                    // The first hold runs 16 seconds, from 115136 to 115152, and is followed by a
                    // return to AgentAnswer, not by completion.
                    expando.SegmentDisposition = "Hold";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115136"; 
                    expando.SegmentEndTime = "20180326 115152";   
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 4)
                {
                    // The second talk period runs 30 seconds, from 115152 to 115222.
                    expando.SegmentDisposition = "AgentAnswer";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115152"; 
                    expando.SegmentEndTime = "20180326 115222"; 
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 5)
                {
                    // The second hold runs 31 seconds, from 115222 to 115253, which brings total
                    // hold time across both holds to 47 seconds.
                    expando.SegmentDisposition = "Hold";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115222";
                    expando.SegmentEndTime = "20180326 115253";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 6)
                {
                    // The third talk period runs 30 seconds, from 115253 to 115323, ending exactly
                    // when the Complete segment starts.
                    expando.SegmentDisposition = "AgentAnswer";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115253"; 
                    expando.SegmentEndTime = "20180326 115323"; 
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 7)
                {
                    // Complete is a zero-length marker at 115323 and is the only expectation that
                    // carries a Note member.
                    expando.SegmentDisposition = "Complete";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115323";
                    expando.SegmentEndTime = "20180326 115323";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.Note = "1";
                    expando.CurrentQueueReporting = "3201";
                }
                if (i == 8)
                {
                    // The work timer runs 30 seconds, from 115323 to 115353, so its end matches
                    // ConvEndTime. The whole conversation therefore spans 161 seconds, from 115112
                    // to 115353.
                    expando.SegmentDisposition = "Worktimer";
                    expando.ConvStartTime = "20180326 115112";
                    expando.ConvEndTime = "20180326 115353";
                    expando.SegmentStartTime = "20180326 115323";
                    expando.SegmentEndTime = "20180326 115353";
                    expando.FromName = "ChatMan";
                    expando.FromAddress = "chatman@chatbot.org";
                    expando.ToName = "CQ1";
                    expando.OriginatingParty = "Leon_Theremin";
                    expando.AnsweringParty = "4010";
                    expando.CurrentQueueReporting = "3201";
                }                

                // AssertMock and AssertFacts receive the same dictionary, expectation and label;
                // the label includes the segment index, so a failure names the position that
                // differed.
                this.AssertMock(dictionary, expando, $"{methodTest} Segment {i} ");

                this.AssertFacts(dictionary, expando, $"{methodTest} Segment {i} ");
            }
            #endregion
        }
    }
}
