/*
 * Builds the expected field values for each of the first four segments of an email conversation
 * and checks each segment against them. Each segment is turned into a string dictionary, and a
 * fresh dynamic object is filled with expected values. Identifier fields are copied straight from
 * the segment, while disposition, times, names and parties are fixed per segment index. Each
 * dictionary and its expected object are then passed to AssertMock and then AssertFacts.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Dynamic;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Needs at least four segments; any past the fourth are not checked, and methodName only
        /// labels failure messages.
        /// </summary>
        private void AcdEmail_ValidateCDR(List<ConversationDetailSegment> segments, string methodName)
        {
            string msg = string.Format("ConversationSummaryTests.{0}", methodName);
            // This first object is never used, since each pass of the loop replaces it.
            dynamic entity = new ExpandoObject();

            //Test data only has four segments
            for (int i = 0; i < 4; i++)
            {

                // ElementAt throws ArgumentOutOfRangeException if the list holds fewer than four
                // segments.
                var segment = segments.ElementAt(i);  //Test data only has four segments
                Dictionary<string, string> config = segment.ToDictionary();

                // A new object for each segment keeps values from one index out of the next, so
                // Note exists only in segment 3's expectations.
                entity = new ExpandoObject();
                // These fields come from the segment itself, so they can only match; only the
                // fixed values below test the data.
                entity.UniqueId = segment.UniqueId        ;
                entity.AnsweringId = segment.AnsweringId  ;
                entity.Media = segment.Media              ;
                entity.ToId = segment.ToId                ;
                entity.OriginatingId = segment.OriginatingId;
                entity.AccountCodePkey = segment.AccountCodePkey;
                entity.AnsweringId = segment.AnsweringId;
                entity.ConvId = segment.ConvId;
                entity.ConvType = segment.ConvType;
                entity.CurrentQueueKey = segment.CurrentQueueKey;

                // Segment times chain together: each segment starts where the one before ended,
                // and all four share one conversation start and end, 48 seconds apart.
                if (i == 0)
                {
                    entity.SegmentDisposition   = "Queued"; 
                    entity.ConvStartTime        = "20180314 102444"; 
                    entity.ConvEndTime          = "20180314 102532"; 
                    entity.SegmentStartTime     = "20180314 102444"; 
                    entity.SegmentEndTime       = "20180314 102444"; 
                    entity.FromName             = "Jane Sample"; 
                    entity.FromAddress          = "jane.sample@vendor.example";     
                    entity.ToName               = "EQ1"; 
                    entity.OriginatingParty     = "jane.sample@mail.example";   
                    entity.AnsweringParty       = "3101"; 
                    entity.CurrentQueueReporting= "3101";
                }
                if (i == 1)
                {
                    // Ringing lasts 13 seconds (102444 to 102457), and ToName here differs from
                    // the other three segments.
                    entity.SegmentDisposition = "Ringing";
                    entity.ConvStartTime = "20180314 102444";
                    entity.ConvEndTime = "20180314 102532";
                    entity.SegmentStartTime = "20180314 102444";
                    entity.SegmentEndTime = "20180314 102457";
                    entity.FromName = "Jane Sample";
                    entity.FromAddress = "jane.sample@vendor.example";
                    entity.ToName = "3101";
                    entity.OriginatingParty = "jane.sample@mail.example";
                    entity.AnsweringParty = "4010";
                    entity.CurrentQueueReporting = "3101";
                }
                if (i == 2)
                {
                    // Agent handling takes the remaining 35 seconds, up to the conversation end
                    // time.
                    entity.SegmentDisposition = "AgentAnswer";
                    entity.ConvStartTime = "20180314 102444";
                    entity.ConvEndTime = "20180314 102532";
                    entity.SegmentStartTime = "20180314 102457";
                    entity.SegmentEndTime = "20180314 102532";
                    entity.FromName = "Jane Sample";
                    entity.FromAddress = "jane.sample@vendor.example";
                    entity.ToName = "EQ1";
                    entity.OriginatingParty = "jane.sample@mail.example";
                    entity.AnsweringParty = "4010";
                    entity.CurrentQueueReporting = "3101";
                }
                if (i == 3)
                {
                    // Complete is a zero-length segment at the conversation end time.
                    entity.SegmentDisposition = "Complete";
                    entity.ConvStartTime = "20180314 102444";
                    entity.ConvEndTime = "20180314 102532";
                    entity.SegmentStartTime = "20180314 102532";
                    entity.SegmentEndTime = "20180314 102532";
                    entity.FromName = "Jane Sample";
                    entity.FromAddress = "jane.sample@vendor.example";
                    entity.ToName = "EQ1";
                    entity.OriginatingParty = "jane.sample@mail.example";
                    entity.AnsweringParty = "4010";
                    entity.Note = "1";
                    entity.CurrentQueueReporting = "3101";
                }

                // The label reads like "ConversationSummaryTests.Name Segment 2 ", so a failure
                // names the segment index.
                AssertMock( config, entity, string.Format("{0} Segment {1} ", msg, i) );

                AssertFacts(config, entity, string.Format("{0} Segment {1} ", msg, i));
            }
        }

    }
}
