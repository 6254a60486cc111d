/*
 * Checks each segment of one queued call against an expected eight-step sequence: Queued, Ringing,
 * AgentAnswer, Hold, AgentAnswer, Complete, Worktimer, Complete. Each segment is turned into a
 * dictionary and paired with a dynamic object holding its expected fields. Both are passed to
 * AssertMock and AssertFacts with a message naming the test and the segment index. Identifier
 * fields are copied from the segment itself, so only the literal values set per index are fixed
 * expectations.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
	public partial class SIPCallScenarioUnitTest : OffboardTesterBase
	{
		private void CDR_OnlyHasQueueEvent_CDRValidation(
			string methodName, 
			IEnumerable<ConversationDetailSegment> segments)
		{
			var expection_start = string.Format("SIPCallScenarioUnitTests.{0}", methodName);

			// The index alone picks the expected block. Segments past index 7 get only the copied
			// identifier fields.
			for(int i=0; i<segments.Count(); i++)
            {
				var segment = segments.ElementAt(i);
				var result = segment.ToDictionary();

				// ExpandoObject lets each block add only the members it sets. Unset members, such
				// as AnsweringParty at index 1 or CurrentQueueReporting at index 7, are simply
				// absent from the mock.
				dynamic mock = new ExpandoObject();
				// These values come from the segment under test, so they match the result by
				// construction rather than against fixed expectations.
				mock.UniqueId = segment.UniqueId;
				mock.AnsweringId = segment.AnsweringId;
				mock.Media = segment.Media;
				mock.ToId = segment.ToId;
				mock.OriginatingId = segment.OriginatingId;
				mock.AccountCodePkey = segment.AccountCodePkey;
				mock.AnsweringId = segment.AnsweringId;
				mock.ConvId = segment.ConvId;
				mock.ConvType = segment.ConvType;
				mock.CurrentQueueKey = segment.CurrentQueueKey;
				if (i == 0)
				{
					// The queued segment lasts two seconds, from 080757 to 080759. Each later
					// SegmentStartTime equals the previous SegmentEndTime, chaining the call up to
					// 082547, the ConvEndTime shared by every block.
					mock.SegmentDisposition = "Queued";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 080757";
					mock.SegmentEndTime = "20210309 080759";
					mock.ToName = "[8763] Queue";
					mock.AnsweringParty = "8763";
					mock.FromAddress = "+15550100199";
					mock.FromName = "SAMPLE CALLER A";
					mock.OriginatingParty = "8763";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 1)
				{
					mock.SegmentDisposition = "Ringing";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 080759";
					mock.SegmentEndTime = "20210309 080801";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340";
					mock.OriginatingParty = "8763";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 2)
				{
					mock.SegmentDisposition = "AgentAnswer";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 080801";
					mock.SegmentEndTime = "20210309 081729";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 3)
				{
					// The hold runs from 081729 to 082048, which is 3 min 19 s, and sits between
					// two AgentAnswer segments.
					mock.SegmentDisposition = "Hold";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 081729";
					mock.SegmentEndTime = "20210309 082048";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 4)
				{
					mock.SegmentDisposition = "AgentAnswer";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 082048";
					mock.SegmentEndTime = "20210309 082248";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 5)
				{
					// A zero-length segment: its start and end are both 082248, the instant the
					// second answer ends.
					mock.SegmentDisposition = "Complete";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 082248";
					mock.SegmentEndTime = "20210309 082248";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 6)
				{
					// Worktimer starts at that same 082248 and runs to the conversation end,
					// 082547. From here ToName reads "2340 2340".
					mock.SegmentDisposition = "Worktimer";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 082248";
					mock.SegmentEndTime = "20210309 082547";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340 2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
					mock.CurrentQueueReporting = "8763";
				}
				else if (i == 7)
				{
					// Repeats the index 5 times but sets no CurrentQueueReporting.
					mock.SegmentDisposition = "Complete";
					mock.ConvStartTime = "20210309 080757";
					mock.ConvEndTime = "20210309 082547";
					mock.SegmentStartTime = "20210309 082248";
					mock.SegmentEndTime = "20210309 082248";
					mock.FromName = "SAMPLE CALLER A";
					mock.FromAddress = "+15550100199";
					mock.ToName = "2340 2340";
					mock.OriginatingParty = "8763";
					mock.AnsweringParty = "2340";
				}


				// The same prefixed message labels both checks for this segment.
				AssertMock(result, mock, string.Format("{0} Segment {1} ", expection_start, i));
				AssertFacts(result, mock, string.Format("{0} Segment {1} ", expection_start, i));
			}
			
		}
	}
}
