/*
 * Checks, segment by segment, that thirteen conversation detail segments match a fixed scenario:
 * an ACD call passed on through a supervised transfer, followed by a second, short conversation.
 * For each segment, the identity and key fields are copied from the segment itself. The
 * dispositions, time stamps, names, addresses and parties are fixed literals, and these are what
 * the test actually pins. The expected values are built on an ExpandoObject and handed, with the
 * segment's dictionary form, to the class's AssertMock and AssertFacts helpers. Segments 0 to 10
 * share one conversation span, and segments 11 and 12 share a second one.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using Csla;
using BAL.DataAnalysis.UnitTests.Offboard;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using Csla.Rules;
using Csla.Serialization.Mobile;
using Rhino.Mocks;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        /// <summary>
        /// Callers pass the name of the running test and the segments in the order they are to be
        /// checked. The list needs at least thirteen entries, because ElementAt throws
        /// ArgumentOutOfRangeException past its end, and any entries after index 12 are not
        /// examined.
        /// </summary>
        private void ValidateCDR_AcdCallWithSupervisedTransferToAgentWorktimer(string methodName, List<ConversationDetailSegment> segments)
        {
            // The label is prefixed to each assertion message and extended with the segment index
            // below, giving for example "ConversationSummaryTests.X Segment 4 " for the fifth
            // segment.
            var testName = String.Format("ConversationSummaryTests.{0}", methodName);

            // This first instance is never read, because each pass of the loop replaces it before
            // use.
            dynamic expected = new ExpandoObject();
            // The count of 13 is fixed, so it must change together with the index blocks below if
            // the scenario gains or loses segments.
            for (int i = 0; (i < 13); i++)
            {
                // The assertions compare the expected members against this dictionary form of the
                // segment.
                Dictionary<string, string> actual = segments.ElementAt(i).ToDictionary();
                // A fresh object on each pass stops members set for one index, such as
                // AnsweringParty, from carrying over into a later index that leaves them unset.
                expected = new ExpandoObject();
                // These members mirror the segment under test, so they are not independently
                // checked; only the members set in the index blocks below carry separate
                // expectations.
                expected.UniqueId = segments.ElementAt(i).UniqueId;
                expected.AnsweringId = segments.ElementAt(i).AnsweringId;
                expected.Media = segments.ElementAt(i).Media;
                expected.ToId = segments.ElementAt(i).ToId;
                expected.OriginatingId = segments.ElementAt(i).OriginatingId;
                expected.AccountCodePkey = segments.ElementAt(i).AccountCodePkey;
                expected.AnsweringId = segments.ElementAt(i).AnsweringId;
                expected.ConvId = segments.ElementAt(i).ConvId;
                expected.ConvType = segments.ElementAt(i).ConvType;
                expected.CurrentQueueKey = segments.ElementAt(i).CurrentQueueKey;
                // Segment 0 starts one second after the conversation start, lasts one second and
                // ends as Abandon, with the queue's reporting number as answering party. The
                // conversation span it shares with segments 1 to 10 runs from 14:38:22 to
                // 14:40:35, which is 133 seconds.
                if (i == 0)
                {
                    expected.SegmentDisposition = Disposition.Abandon;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143823";
                    expected.SegmentEndTime = "20180402 143824";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Q1";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "3001";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }
                // Segment 1 covers the five seconds from 14:38:24 to 14:38:29 and, unlike its
                // neighbours, sets no AnsweringParty, so that member is absent from the
                // expectation.
                if (i == 1)
                {
                    expected.SegmentDisposition = Disposition.dropped;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143824";
                    expected.SegmentEndTime = "20180402 143829";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segment 2 is the 51-second Routed leg, from 14:38:29 to 14:39:20, answered by
                // 4010.
                if (i == 2)
                {
                    expected.SegmentDisposition = Disposition.Routed;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143829";
                    expected.SegmentEndTime = "20180402 143920";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segment 3 is a zero-length Agent marker at 14:38:57, which falls inside segment
                // 2's span rather than after it.
                if (i == 3)
                {
                    expected.SegmentDisposition = Disposition.Agent;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143857";
                    expected.SegmentEndTime = "20180402 143857";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segments 4 and 5 switch the originator to 4010 and set no CurrentQueueReporting.
                // Segment 4 is a two-second dropped leg, from 14:38:58 to 14:39:00, with 4011 as
                // originating party.
                if (i == 4)
                {
                    expected.SegmentDisposition = Disposition.dropped;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143858";
                    expected.SegmentEndTime = "20180402 143900";
                    expected.FromName = "Doe John";
                    expected.FromAddress = "4010";
                    expected.ToName = "John2 Doe";
                    expected.OriginatingParty = "4011";
                    expected.IsClassificationCode = "False";
                }

                // Segment 5 is a 20-second Routed leg answered by 4011, ending at 14:39:20, the
                // same second as segment 2 and the second in which segments 6 to 8 begin.
                if (i == 5)
                {
                    expected.SegmentDisposition = Disposition.Routed;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143900";
                    expected.SegmentEndTime = "20180402 143920";
                    expected.FromName = "Doe John";
                    expected.FromAddress = "4010";
                    expected.ToName = "John2 Doe";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4011";
                    expected.IsClassificationCode = "False";
                }

                // Segments 6 and 7 are both zero-length at 14:39:20. They differ in disposition,
                // TransferToQueue then TransferToAcd, and in answering party, 4011 then 4010.
                if (i == 6)
                {
                    expected.SegmentDisposition = Disposition.TransferToQueue;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143920";
                    expected.SegmentEndTime = "20180402 143920";
                    expected.FromName = "Doe John";
                    expected.FromAddress = "4010";
                    expected.ToName = "4011";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4011";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                if (i == 7)
                {
                    expected.SegmentDisposition = Disposition.TransferToAcd;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143920";
                    expected.SegmentEndTime = "20180402 143920";
                    expected.FromName = "Doe John";
                    expected.FromAddress = "4010";
                    expected.ToName = "4011";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segment 8 brings back the first caller's name and address, keeps 4011 as
                // originating party and queues for 30 seconds, from 14:39:20 to 14:39:50.
                if (i == 8)
                {
                    expected.SegmentDisposition = Disposition.Queue;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 143920";
                    expected.SegmentEndTime = "20180402 143950";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Smith Alan";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segment 9 is another zero-length TransferToAcd, at 14:40:05, fifteen seconds
                // after segment 8 ends, and is now answered by 4011.
                if (i == 9)
                {
                    expected.SegmentDisposition = Disposition.TransferToAcd;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 144005";
                    expected.SegmentEndTime = "20180402 144005";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Smith Alan";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4011";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segment 10 queues from 14:40:05 until the conversation end at 14:40:35, so its
                // SegmentEndTime equals ConvEndTime.
                if (i == 10)
                {
                    expected.SegmentDisposition = Disposition.Queue;
                    expected.ConvStartTime = "20180402 143822";
                    expected.ConvEndTime = "20180402 144035";
                    expected.SegmentStartTime = "20180402 144005";
                    expected.SegmentEndTime = "20180402 144035";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Smith Alan";
                    expected.OriginatingParty = "4011";
                    expected.AnsweringParty = "4011";
                    expected.CurrentQueueReporting = "3001";
                    expected.IsClassificationCode = "False";
                }

                // Segments 11 and 12 belong to a separate six-second conversation, from 14:41:42
                // to 14:41:48, and set no FromName or CurrentQueueReporting. Segment 11 also sets
                // no OriginatingParty or AnsweringParty, and its segment span equals the whole
                // conversation span.
                if (i == 11)
                {
                    expected.SegmentDisposition = Disposition.dropped;
                    expected.ConvStartTime = "20180402 144142";
                    expected.ConvEndTime = "20180402 144148";
                    expected.SegmentStartTime = "20180402 144142";
                    expected.SegmentEndTime = "20180402 144148";
                    expected.FromAddress = "3025";
                    expected.ToName = "4012";
                    expected.IsClassificationCode = "False";
                }

                // Segment 12 is a zero-length TransferToAcd in the last second of that
                // conversation, with 4012 as both originating and answering party.
                if (i == 12)
                {
                    expected.SegmentDisposition = Disposition.TransferToAcd;
                    expected.ConvStartTime = "20180402 144142";
                    expected.ConvEndTime = "20180402 144148";
                    expected.SegmentStartTime = "20180402 144148";
                    expected.SegmentEndTime = "20180402 144148";
                    expected.FromAddress = "3025";
                    expected.ToName = "4012";
                    expected.OriginatingParty = "4012";
                    expected.AnsweringParty = "4012";
                    expected.IsClassificationCode = "False";
                }

                // Both checks receive the same actual dictionary, expected object and indexed
                // label; what each one compares is defined in the class's helpers.
                this.AssertMock(actual, expected, testName + String.Format(" Segment {0} ", i));
                this.AssertFacts(actual, expected, testName + String.Format(" Segment {0} ", i));
            }

        }
    }
}
