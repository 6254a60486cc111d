/*
 * Keeps every batch of conversation detail segments passed to UpdateCdrTrace, in arrival order, so
 * a test can read them back afterwards through GetConversationSummary.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.DataExport;

namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class DataCollectingVoiceStatStream : VoiceDeviceStatNullStream
    {
        /// <summary>
        /// Grows for the life of the instance and is never cleared, so it holds the segments of
        /// every call made so far.
        /// </summary>
        private readonly List<ConversationDetailSegment> mConversationDetailSegments;

        public DataCollectingVoiceStatStream()
        {
            mConversationDetailSegments = new List<ConversationDetailSegment>();
        }
        public override bool UpdateCdrTrace(List<ConversationDetailSegment> segments)
        {
            // Appends rather than replaces; an empty list adds nothing, and a null list makes
            // AddRange throw.
            mConversationDetailSegments.AddRange(segments);
            // Reports success for every batch.
            return true;
        }

        public IEnumerable<ConversationDetailSegment> GetConversationSummary()
        {
            // Returns the live list itself, not a copy, so segments added after this call also
            // show up through the returned sequence.
            return mConversationDetailSegments;
        }
    }
}
