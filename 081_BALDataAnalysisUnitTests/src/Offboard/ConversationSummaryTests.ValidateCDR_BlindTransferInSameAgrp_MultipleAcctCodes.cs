/*
 * Checks the first eight segments of a conversation against hand-written expectations. For each
 * segment, it builds an ExpandoObject holding that segment's expected values: some copied from the
 * segment and the rest fixed per index. It then passes that object, the segment's own dictionary
 * and a label to AssertMock and AssertFacts. The helper takes its segments from the caller and
 * runs no test on its own, so the caller must order the list to match the index blocks below.
 */
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
  public partial class ConversationSummaryTests : GenericSipTestBase
  {
      #region PF-724
      /// <summary>
      /// The segments must be in the order the index blocks expect. ElementAt throws if the list
      /// holds fewer than eight entries, and any entries past the eighth are never checked.
      /// </summary>
      private void ValidateCDR_AcdCallWithBlindTransferToAgentInSameAgrp_WT_MultipleAcctCodes(string methodName,
          List<ConversationDetailSegment> segments)
      {
          // This prefix plus the index builds the label for each assertion, for example
          // "ConversationSummaryTests.Foo Segment 3 " with a trailing space, so a failure names
          // both the method and the segment.
          string fullMethodName = string.Format("ConversationSummaryTests.{0}", methodName);
          // This first object is replaced at the top of every pass, so it is never what gets
          // asserted.
          dynamic source = new ExpandoObject();
          for (int segmentIndex = 0; segmentIndex < 8; segmentIndex++)
          {
              var segment = segments.ElementAt(segmentIndex);
              // The expected side is the segment's own dictionary, while source holds the values
              // this test expects the segment to have.
              var expected = segment.ToDictionary();
              // A fresh object on each pass stops properties set for one index, such as
              // AccountCodeReporting or Note, from leaking into a later segment that never sets
              // them.
              source = new ExpandoObject();
              // These identifiers are copied from the segment itself, so only the per-index values
              // below are hand-fixed expectations.
              source.UniqueId = segment.UniqueId;
              source.AnsweringId = segment.AnsweringId;
              source.Media = segment.Media;
              source.ToId = segment.ToId;
              source.OriginatingId = segment.OriginatingId;
              source.AccountCodePkey = segment.AccountCodePkey;
              source.AnsweringId = segment.AnsweringId;
              source.ConvId = segment.ConvId;
              source.ConvType = segment.ConvType;
              source.CurrentQueueKey = segment.CurrentQueueKey;
              // Every block repeats the same conversation start and end. Segment times are
              // "yyyyMMdd HHmmss" strings; here the time part runs from 141321 to 141322, one
              // second.
              if (segmentIndex == 0)
              {
                  // Dispositions are cast from bare integers, so the expectation depends on the
                  // enum's numeric values.
                  source.SegmentDisposition = (Disposition)1;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141321";
                  source.SegmentEndTime = "20180326 141322";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "Q1";
                  source.OriginatingParty = "9913000";
                  source.AnsweringParty = "3001";
                  source.CurrentQueueReporting = "3001";
                  // IsClassificationCode is compared as the strings "True" or "False", not as a
                  // bool.
                  source.IsClassificationCode ="False";           
              }

              // This block sets no AnsweringParty, unlike index 0, so the expected object has no
              // such property for this segment.
              if (segmentIndex == 1)
              {
                  source.SegmentDisposition = (Disposition)17;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141322";
                  source.SegmentEndTime = "20180326 141333";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "4010";
                  source.OriginatingParty = "9913000";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "False";
              }

              // The time part runs from 141333 to 141413, 40 seconds. Indexes 3 and 4 start at the
              // same moment.
              if (segmentIndex == 2)
              {
                  source.SegmentDisposition = (Disposition)6;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141333";
                  source.SegmentEndTime = "20180326 141413";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "4010";
                  source.OriginatingParty = "9913000";
                  source.AnsweringParty = "4010";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "False";
              }

              // Indexes 3 and 4 share one time window. Each carries its own AccountCodeReporting
              // ("1" and "2") and Note, and is the only pair with IsClassificationCode "True".
              if (segmentIndex == 3)
              {
                  source.SegmentDisposition = (Disposition)19;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141333";
                  source.SegmentEndTime = "20180326 141522";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "4010";
                  source.OriginatingParty = "9913000";
                  source.AnsweringParty = "4010";
                  source.AccountCodeReporting = "1";
                  source.Note = "2018-03-26 14:13:50";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "True";
              }

              // The same window as index 3, but with a different ToName and with "4011" as both
              // originating and answering party.
              if (segmentIndex == 4)
              {
                  source.SegmentDisposition = (Disposition)19;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141333";
                  source.SegmentEndTime = "20180326 141522";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "Walker Dana";
                  source.OriginatingParty = "4011";
                  source.AnsweringParty = "4011";
                  source.AccountCodeReporting = "2";
                  source.Note = "2018-03-26 14:14:52";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "True";
              }

              // Indexes 5 and 6 cover the same four-second window, 141409 to 141413.
              if (segmentIndex == 5)
              {
                  source.SegmentDisposition = (Disposition)16;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552"; 
                  source.SegmentStartTime = "20180326 141409";
                  source.SegmentEndTime = "20180326 141413";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "4010";
                  source.OriginatingParty = "9913000";
                  source.AnsweringParty = "4010";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "False";
              }
              // This block overwrites the CurrentQueueKey copied from the segment with a fixed
              // string. It sets neither CurrentQueueReporting nor AnsweringParty, and its caller
              // fields differ from every other index.
              if (segmentIndex == 6)
              {
                  source.SegmentDisposition = (Disposition)17;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141409";
                  source.SegmentEndTime = "20180326 141413";
                  source.FromName = "Fenwick Robin";
                  source.FromAddress = "4010";
                  source.ToName = "Robin2 Fenwick";
                  source.OriginatingParty = "4011";
                  source.CurrentQueueKey = "00000000-0000-0000-0000-000000000000";
                  source.IsClassificationCode = "False";
              }

              // Start and end times are equal, so this last segment is expected to have zero
              // length. It ends exactly when indexes 5 and 6 end.
              if (segmentIndex == 7)
              {
                  source.SegmentDisposition = (Disposition)9;
                  source.ConvStartTime = "20180326 141320";
                  source.ConvEndTime = "20180326 141552";
                  source.SegmentStartTime = "20180326 141413";
                  source.SegmentEndTime = "20180326 141413";
                  source.FromName = "Max Power";
                  source.FromAddress = "8000";
                  source.ToName = "4011";
                  source.OriginatingParty = "9913000";
                  source.AnsweringParty = "4011";
                  source.CurrentQueueReporting = "3001";
                  source.IsClassificationCode = "False";
              }
              // Both checks get the same expected dictionary, source object and label.
              this.AssertMock(this, expected, source, string.Format("{0} Segment {1} ", fullMethodName, segmentIndex));
              this.AssertFacts(this, expected, source, string.Format("{0} Segment {1} ", fullMethodName, segmentIndex));             
          }
      }
      #endregion
  }
}
