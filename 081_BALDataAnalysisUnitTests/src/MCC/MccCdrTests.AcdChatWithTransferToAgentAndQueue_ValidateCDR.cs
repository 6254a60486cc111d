/*
 * Checks the first fifteen conversation detail segments of one chat call against a fixed expected
 * script. For each index the method builds a dynamic expected object, copies the segment's
 * identity fields into it, and adds hard-coded values for that index. It then passes the segment's
 * dictionary form and the expected object to AssertMock and then to AssertFacts. The expected
 * script follows one chat: queued, rung and answered, transferred twice (the second time back
 * through the queue), answered again with an account code, completed, and ended by a final
 * worktimer. Every segment shares one conversation window and one reporting queue.
 */
using global::jaltaRen.Framework.Common;
using global::jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : jaltaRen.UnitTests.Common.GenericSipTestBase
    {

        /// <summary>
        /// The caller supplies segments already in conversation order, because each index is
        /// matched to a fixed expected disposition. The method returns nothing; any mismatch
        /// surfaces through the two assertion helpers.
        /// </summary>
        private void AcdChatWithTransferToAgentTransferToQueueAccountCodeWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            // For methodName "Foo" this yields "ConversationSummaryTests.Foo", which prefixes
            // every assertion label below.
            var testName = string.Format("ConversationSummaryTests.{0}", methodName);
            {

                // Only indexes 0 to 14 are checked, so segments after the fifteenth go unexamined.
                // If the list holds fewer than fifteen, ElementAt throws
                // ArgumentOutOfRangeException before any assertion for that index runs.
                for (var x = 0; x < 15; x++) { 
                        var cdr = segments.ElementAt(x);
                        // An ExpandoObject only has the members assigned to it, so an expectation
                        // can be left out just by never setting that member for an index.
                        dynamic seg1 = new System.Dynamic.ExpandoObject();
                        // The actual segment's dictionary is taken once per index and given
                        // unchanged to both assertion calls.
                        var seg1Dict = cdr.ToDictionary();
                        // The identity fields assigned from here down to CurrentQueueKey come from
                        // the segment itself, so this method fixes no expected value for them. It
                        // only sets those members on the expected object.
                        seg1.UniqueId = cdr.UniqueId;
                    
                        seg1.AnsweringId = cdr.AnsweringId;
                    
                        seg1.Media = cdr.Media;
                    
                        seg1.ToId = cdr.ToId;
                    
                        seg1.OriginatingId = cdr.OriginatingId;
                    
                        seg1.AccountCodePkey = cdr.AccountCodePkey;
                    
                        seg1.AnsweringId = cdr.AnsweringId;
                    
                        seg1.ConvId = cdr.ConvId;
                    
                        seg1.ConvType = cdr.ConvType;
                    
                        seg1.CurrentQueueKey = cdr.CurrentQueueKey;
                    
                        // All fifteen branches set the same conversation window, 14:34:10 to
                        // 14:37:12 (182 seconds), in "yyyyMMdd HHmmss" form. Branches differ in
                        // disposition, segment times, ToName and AnsweringParty. FromName,
                        // FromAddress, OriginatingParty and CurrentQueueReporting stay the same in
                        // all of them.
                        if (x==0){
                            seg1.SegmentDisposition = "Queued";
                        // Segment 0 starts and ends at 14:34:13, so the first Queued segment has
                        // zero length.
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143413";
                        seg1.SegmentEndTime = "20180404 143413";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "3201";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // Ringing runs from 14:34:14 to 14:34:31, 17 seconds. Its ToName holds the
                        // queue reporting value and its AnsweringParty the first answerer.
                        if (x==1){
                            seg1.SegmentDisposition = "Ringing";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143414";
                        seg1.SegmentEndTime = "20180404 143431";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "3201";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The answer starts at 14:34:31, the same second the ringing ended, and
                        // lasts 32 seconds until 14:35:03.
                        if (x==2){
                            seg1.SegmentDisposition = "AgentAnswer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143431";
                        seg1.SegmentEndTime = "20180404 143503";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The first transfer is a zero-length segment at 14:35:03. ToName is the
                        // previous answerer and AnsweringParty is the transfer target.
                        if (x==3){
                            seg1.SegmentDisposition = "Transfer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143503";
                        seg1.SegmentEndTime = "20180404 143503";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "4010";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4011";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // This worktimer belongs to the party that transferred away. It starts at
                        // 14:35:03 and lasts 30 seconds.
                        if (x==4){
                            seg1.SegmentDisposition = "Worktimer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143503";
                        seg1.SegmentEndTime = "20180404 143533";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "4010";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // Ringing the transfer target also starts at 14:35:03, so it overlaps the
                        // preceding worktimer. The expected segments are therefore not strictly
                        // end-to-start.
                        if (x==5){
                            seg1.SegmentDisposition = "Ringing";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143503";
                        seg1.SegmentEndTime = "20180404 143512";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "3201";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4011";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The second answer runs from 14:35:12 to 14:35:42, 30 seconds, and starts
                        // when the ringing ends.
                        if (x==6){
                            seg1.SegmentDisposition = "AgentAnswer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143512";
                        seg1.SegmentEndTime = "20180404 143542";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4011";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The second transfer, at 14:35:42, has the queue reporting value as
                        // AnsweringParty, which sends the chat back to the queue.
                        if (x==7){
                            seg1.SegmentDisposition = "Transfer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143542";
                        seg1.SegmentEndTime = "20180404 143542";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "4011";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "3201";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // This is the second 30-second worktimer, 14:35:42 to 14:36:12, for the
                        // party that just transferred.
                        if (x==8){
                            seg1.SegmentDisposition = "Worktimer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143542";
                        seg1.SegmentEndTime = "20180404 143612";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "4011";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4011";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The re-queue is zero length at 14:35:42. It shares its start second with
                        // the transfer and the worktimer above.
                        if (x==9){
                            seg1.SegmentDisposition = "Queued";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143542";
                        seg1.SegmentEndTime = "20180404 143542";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "3201";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // Ringing lasts 5 seconds, 14:35:42 to 14:35:47, and goes back to the
                        // first answerer.
                        if (x==10){
                            seg1.SegmentDisposition = "Ringing";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143542";
                        seg1.SegmentEndTime = "20180404 143547";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "3201";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // This final answer runs 55 seconds and ends at 14:36:42, the same second
                        // as the account code segment and the completion.
                        if (x==11){
                            seg1.SegmentDisposition = "AgentAnswer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143547";
                        seg1.SegmentEndTime = "20180404 143642";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The account code segment, 14:36:20 to 14:36:42, lies inside the final
                        // answer's span instead of following it.
                        if (x==12){
                            seg1.SegmentDisposition = "AccountCode";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143620";
                        seg1.SegmentEndTime = "20180404 143642";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        // Only index 12 sets AccountCodeReporting, so no other expected object
                        // carries that member at all.
                        seg1.AccountCodeReporting = "4";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // Completion is a zero-length segment at 14:36:42.
                        if (x==13){
                            seg1.SegmentDisposition = "Complete";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143642";
                        seg1.SegmentEndTime = "20180404 143642";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        // Note is set only for index 13. It stays absent on all other expected
                        // objects.
                        seg1.Note = "1";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The last worktimer runs 30 seconds from completion and ends at 14:37:12.
                        // That matches ConvEndTime, so the conversation ends when this segment
                        // ends.
                        if (x==14){
                            seg1.SegmentDisposition = "Worktimer";
                        seg1.ConvStartTime = "20180404 143410";
                        seg1.ConvEndTime = "20180404 143712";
                        seg1.SegmentStartTime = "20180404 143642";
                        seg1.SegmentEndTime = "20180404 143712";
                        seg1.FromName = "ChatMan";
                        seg1.FromAddress = "chatman@chatbot.org";
                        seg1.ToName = "CQ1";
                        seg1.OriginatingParty = "Leon_Theremin";
                        seg1.AnsweringParty = "4010";
                        seg1.CurrentQueueReporting = "3201";
                        }
                    
                        // The label adds the index with a trailing space, for example
                        // "ConversationSummaryTests.Foo Segment 3 ", so a failure names which
                        // segment differed.
                        AssertMock(seg1Dict, seg1, string.Format("{0} Segment {1} ", testName, x)); 
                        // AssertFacts gets the same dictionary, expected object and label, and it
                        // runs after AssertMock for every index.
                        AssertFacts(seg1Dict, seg1, string.Format("{0} Segment {1} ", testName, x));
                }
            }
        } 
    }
}
