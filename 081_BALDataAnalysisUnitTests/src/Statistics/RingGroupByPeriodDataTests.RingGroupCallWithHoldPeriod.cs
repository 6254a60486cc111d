/*
 * Drives a ring group set to parallel ringing through a fixed sequence of injected record lines,
 * then checks the statistics that result. State builds up across the InjectRecord calls in order,
 * so every assertion depends on all records injected before it. The totals on QueueTotals are
 * checked first, including the 15- and 60-minute windows. Two more short records then empty those
 * windows one after the other while the running totals stay fixed. Last, the per-interval data and
 * the TotalTalk and ExternalCallTalk spectrums are read for the interval holding one fixed time
 * and for the intervals on either side.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
  partial class RingGroupByPeriodDataTests : RingGroupBase
  {
    /// <summary>
    /// One NUnit test on the ringGroup and ringGroup2 fields inherited from RingGroupBase; it only
    /// reads and asserts, so all expected values come from the records injected here.
    /// </summary>
    [Test]
    public void RingGroupCallWithHoldPeriod ()
    {
      // Set before any record is injected so that every record is processed under parallel
      // ringing; changing the algorithm may change every total asserted below.
      ringGroup.RingingAlgorithm = RingAlgorithm.Parallel;

      // Records come in two shapes: short lines like this one, and longer pipe-delimited lines;
      // each short line is followed by the pipe-delimited records injected after it.
      InjectRecord ( "60R15525320140724" );
      // This record and the nine after it are identical except for the second field, which counts
      // up, and the value from 1001- to 1010- that follows the fourth pipe.
      InjectRecord ( "--y155253|69|1|49|1001-|340373780|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|70|1|49|1002-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|71|1|49|1003-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|72|1|49|1004-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|73|1|49|1005-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|74|1|49|1006-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|75|1|49|1007-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|76|1|49|1008-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|77|1|49|1009-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      InjectRecord ( "--y155253|78|1|49|1010-|340356860|3010|197|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||1000||0|7|9204|||||0|" +
              "1000|BBD450D22B6003CFA5E6|||7|9204|1000||1000||0|" );
      // Ten records, identical except for the second field and the repeated value before "RGE",
      // which runs over the same 1001 to 1010 range as the block above.
      InjectRecord ( "--y155253|79|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1002|1002 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1001|1001 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1003|1003 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1004|1004 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1005|1005 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1006|1006 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1007|1007 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1008|1008 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1009|1009 RGE|||0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155253|80|1|49|1000-|336940860|3032|541|10|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1010|1010 RGE|||0|BBD450D22B6003CFA5E6|||" );

      // A new short record; the records after it, up to the next short record, belong to this step
      // of the sequence.
      InjectRecord ( "61R15525420140724" );
      InjectRecord ( "--y155258|81|1|49|1000-|336940860|3032|545|6|2172|10|9203|6103|6103|||2171|10661|6103|3|7|9204|1002|1002 RGE|||2172|BBD450D22B6003CFA5E6|||" );
      // The record carrying 1002- has a different shape from the nine short records that follow
      // it.
      InjectRecord ( "--y155258|82|1|49|1002-|340356860|3005|78|2|2172|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|1002|1002 RGE|1000||0|BBD450D22B6003CFA5E6|||" );
      // These nine records are identical except for the 1001- to 1010- value, and 1002 is the only
      // value from the range absent here; every later pipe-delimited record carries 1002-.
      InjectRecord ( "--y155258|83|1|49|1001-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|84|1|49|1003-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|85|1|49|1004-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|86|1|49|1005-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|87|1|49|1006-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|88|1|49|1007-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|89|1|49|1008-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|90|1|49|1009-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );
      InjectRecord ( "--y155258|91|1|49|1010-|340373780|3001|5|6|2172|0|BBD450D22B6003CFA5E6|||" );

      // From here on each short record is followed by at most one pipe-delimited record, and all
      // of those carry 1002-.
      InjectRecord ( "66R15525920140724" );
      InjectRecord ( "--y155306|92|1|50|1002-|340356860|3007|142|5|0|BBD450D22B6003CFA5E6|||" );

      InjectRecord ( "85R15531820140724" );
      InjectRecord ( "--y155318|93|1|49|1002-|340356860|3011|234|2|2173|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||||0|BBD450D22B6003CFA5E6|||" );


      InjectRecord ( "99R15533220140724" );
      InjectRecord ( "--y155331|94|1|50|1002-|340356860|3007|142|5|0|BBD450D22B6003CFA5E6|||" );


      InjectRecord ( "03R15533620140724" );
      InjectRecord ( "--y155336|95|1|49|1002-|340356860|3011|234|2|2174|10|9203|6103|6103|1000||2171|10661|6103|3|7|9204|||||0|BBD450D22B6003CFA5E6|||" );

      InjectRecord ( "05R15533820140724" );
      // The last pipe-delimited record in the sequence; the short record after it is the one the
      // inline comment marks as the end of the last call.
      InjectRecord ( "--y155338|96|1|49|1002-|340356860|3001|10|6|2174|0|BBD450D22B6003CFA5E6|||" );

      InjectRecord("05R15543920140724");  // Last call ends

      // Check RingGroupTotals
      Assert.AreEqual ( ringGroup.QueueTotals.Answered, 1 );
      // The totals assert one answered call that is also counted as external, with no abandons or
      // interflows, so AnswerPercent is 100 and AbandonPercent 0.
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.AbandonPercent, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.InterflowCount, 0 );
      // TotalTalk and ExternalACDDuration both come to 40 because the single answered call is also
      // the single external one; TotalTTAns asserts 5 for that same call.
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTTAns, 5 );
      // Straight after the call, the 15-minute window holds the same values as the running totals;
      // its members are named AbandonedPerc and Interflowed, not AbandonPercent and
      // InterflowCount.
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.Answered, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.AbandonedPerc, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.Interflowed, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTTAns, 5 );
      // The 60-minute window also matches the running totals at this point.
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.Answered, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.AbandonedPerc, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.Interflowed, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTTAns, 5 );

      //this is to make sure the "Last15" and "Last60" intervals are reset
      InjectRecord ( "12R16084620140724" );

      // After the short record the running totals are unchanged, so the windows clear without
      // touching the cumulative counters.
      Assert.AreEqual ( ringGroup.QueueTotals.Answered, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTTAns, 5 );

      // The 15-minute window is now all zeros, AnswerPercent included, so with no calls in the
      // window the percentage reads 0, not 100.
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.Answered, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTalk, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0 );
      // The 60-minute window still holds the call after the first advance; only the shorter window
      // has emptied.
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.Answered, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTTAns, 5 );


      // A second, later short record; after it both windows are expected to be empty.
      InjectRecord ( "12R16534520140724" );
      // The running totals still match the values asserted before either advance.
      Assert.AreEqual ( ringGroup.QueueTotals.Answered, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDCount, 1 );
      Assert.AreEqual ( ringGroup.QueueTotals.AnswerPercent, 100 );
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTalk, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.ExternalACDDuration, 40 );
      Assert.AreEqual ( ringGroup.QueueTotals.TotalTTAns, 5 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.Answered, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDCount, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.AnswerPercent, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTalk, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.ExternalACDDuration, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last15Mins.TotalTTAns, 0 );
      // After this second advance the 60-minute window also reads zero in every checked member.
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.Answered, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDCount, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.AnswerPercent, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTalk, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.ExternalACDDuration, 0 );
      Assert.AreEqual ( ringGroup.QueueTotals.Last60Mins.TotalTTAns, 0 );

      // Check interval data around the call's interval
      Queue ringGroup1 = ringGroup as Queue;

      // The same time is built again as dt, dt1, dt2, dt3 and dt4, so every interval lookup below
      // is anchored to the one moment.
      DateTime dt = new DateTime ( 2014, 07, 24, 15, 53, 47 );

      // The interval before the one holding dt has no calls; ringGroup1, ringGroup3 and ringGroup4
      // are all the same ringGroup object cast to Queue.
      QueueByPeriodData intervalData = ringGroup1.IntervalData.GetCreatePreviousQueueInterval ( dt );
      Assert.AreEqual ( 0, intervalData.ACDCount );
      Assert.AreEqual ( 0, intervalData.InterflowCount );
      Assert.AreEqual ( 0, intervalData.AbandonCount );
      Assert.AreEqual ( 0, intervalData.TotalTalk );

      DateTime dt1 = new DateTime ( 2014, 07, 24, 15, 53, 47 );

      // ringGroup2 is a different inherited field; its previous interval around the same time is
      // also expected to be all zeros.
      QueueByPeriodData intervalData1 = ( ringGroup2 as Queue ).IntervalData.GetCreatePreviousQueueInterval ( dt1 );
      Assert.AreEqual ( 0, intervalData1.ACDCount );
      Assert.AreEqual ( 0, intervalData1.InterflowCount );
      Assert.AreEqual ( 0, intervalData1.AbandonCount );
      Assert.AreEqual ( 0, intervalData1.TotalTalk );

      Queue ringGroup3 = ringGroup as Queue;

      DateTime dt2 = new DateTime ( 2014, 07, 24, 15, 53, 47 );

      // The interval holding dt2 is where the whole call is counted: one ACD call that is also
      // external, 40 of talk, 5 for TotalTTAns, and no abandons or interflows.
      QueueByPeriodData intervalData2 = ringGroup3.IntervalData.GetCreateQueueInterval ( dt2 );
      Assert.AreEqual ( 1, intervalData2.ACDCount );
      Assert.AreEqual ( 0, intervalData2.AbandonCount );
      Assert.AreEqual ( 1, intervalData2.ExternalACDCount );
      Assert.AreEqual ( 0, intervalData2.ShortAbandonCount );
      Assert.AreEqual ( 0, intervalData2.TotalTTAbd );
      Assert.AreEqual ( 0, intervalData2.InterflowCount );
      Assert.AreEqual ( 40, intervalData2.TotalTalk );
      Assert.AreEqual ( 40, intervalData2.ExternalACDDuration );
      Assert.AreEqual ( 5, intervalData2.TotalTTAns );

      Queue ringGroup4 = ringGroup as Queue;

      DateTime dt3 = new DateTime ( 2014, 07, 24, 15, 53, 47 );

      // The interval after the one holding dt3 is empty, so the call was booked into exactly one
      // interval.
      QueueByPeriodData intervalData3 = ringGroup4.IntervalData.GetCreateNextQueueInterval ( dt3 );
      Assert.AreEqual ( 0, intervalData3.ACDCount );
      Assert.AreEqual ( 0, intervalData3.TotalTalk );
      Assert.AreEqual ( 0, intervalData3.InterflowCount );
      Assert.AreEqual ( 0, intervalData3.AbandonCount );

      // Total Talk Spectrum test
      DateTime dt4 = new DateTime ( 2014, 07, 24, 15, 53, 47 );
      // The spectrum for 15 minutes earlier is looked up with GetIntervalIfExists and may be null;
      // the check that follows is skipped when it is.
      QueueSpectrumData spectrumDataTT = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4.AddMinutes ( -15 ), SpectrumTypes.TotalTalk ) as QueueSpectrumData;
      if ( spectrumDataTT != null )
      {
        // The loop runs to MaxBuckets inclusive, so GetColumn accepts index MaxBuckets as a valid
        // last column.
        for ( int i = 0; i <= ringGroup.Spectrums [SpectrumTypes.TotalTalk].MaxBuckets; i++ )
        {
          Assert.AreEqual ( 0, spectrumDataTT.GetColumn ( i ) );
        }
      }

      //Total Talk External Spectrum test
      QueueSpectrumData spectrumDataTTE = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4.AddMinutes ( -15 ), SpectrumTypes.ExternalCallTalk ) as QueueSpectrumData;
      // Same check as above for the ExternalCallTalk spectrum in the earlier interval; a missing
      // interval also passes.
      if ( spectrumDataTTE != null )
      {
        for ( int i = 0; i <= ringGroup.Spectrums [SpectrumTypes.ExternalCallTalk].MaxBuckets; i++ )
        {
          Assert.AreEqual ( 0, spectrumDataTTE.GetColumn ( i ) );
        }
      }

      // For the call's own interval the result is used without a null check, so the test fails
      // here if no TotalTalk spectrum exists for dt4.
      QueueSpectrumData spectrumDataTT1 = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4, SpectrumTypes.TotalTalk ) as QueueSpectrumData;
      // This loop stops before MaxBuckets; that last column is checked on its own below.
      for ( int i = 0; i < ringGroup.Spectrums [SpectrumTypes.TotalTalk].MaxBuckets; i++ )
      {
        // Columns 0 and 1 must be 0 and every column from 2 up to MaxBuckets - 1 must be 1; for
        // example, with MaxBuckets 5, columns 0 to 4 read 0, 0, 1, 1, 1.
        if ( i >= 2 )
        {
          Assert.AreEqual ( 1, spectrumDataTT1.GetColumn ( i ) );
        }
        else
        {
          Assert.AreEqual ( 0, spectrumDataTT1.GetColumn ( i ) );
        }
      }

      // The column at index MaxBuckets must be 0 for TotalTalk, unlike the ExternalCallTalk
      // spectrum checked next.
      Assert.AreEqual ( 0, spectrumDataTT1.GetColumn ( ringGroup.Spectrums [SpectrumTypes.TotalTalk].MaxBuckets ) );

      // Also used without a null check, so an ExternalCallTalk spectrum must exist for the call's
      // interval.
      QueueSpectrumData spectrumDataTTE1 = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4, SpectrumTypes.ExternalCallTalk ) as QueueSpectrumData;
      for ( int i = 0; i < ringGroup.Spectrums [SpectrumTypes.ExternalCallTalk].MaxBuckets; i++ )
      {
        // For ExternalCallTalk every column below MaxBuckets must be 0.
        Assert.AreEqual ( 0, spectrumDataTTE1.GetColumn ( i ) );
      }

      // The single external call is counted only in the column at index MaxBuckets, the opposite
      // of the TotalTalk pattern above.
      Assert.AreEqual ( 1, spectrumDataTTE1.GetColumn ( ringGroup.Spectrums [SpectrumTypes.ExternalCallTalk].MaxBuckets ) );

      // The spectrum 15 minutes later is only checked if it exists, and must then be all zeros
      // across columns 0 to MaxBuckets.
      QueueSpectrumData spectrumDataTT2 = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4.AddMinutes ( 15 ), SpectrumTypes.TotalTalk ) as QueueSpectrumData;
      if ( spectrumDataTT2 != null )
      {
        for ( int i = 0; i <= ringGroup.Spectrums [SpectrumTypes.TotalTalk].MaxBuckets; i++ )
        {
          Assert.AreEqual ( 0, spectrumDataTT2.GetColumn ( i ) );
        }
      }

      // Same check for ExternalCallTalk in the following interval; a null result leaves the test
      // passing with no assertion made.
      QueueSpectrumData spectrumDataTTE2 = ringGroup.SpectrumDataMgr.GetIntervalIfExists ( dt4.AddMinutes ( 15 ), SpectrumTypes.ExternalCallTalk ) as QueueSpectrumData;
      if ( spectrumDataTTE2 != null )
      {
        for ( int i = 0; i <= ringGroup.Spectrums [SpectrumTypes.ExternalCallTalk].MaxBuckets; i++ )
        {
          Assert.AreEqual ( 0, spectrumDataTTE2.GetColumn ( i ) );
        }
      }
    }
  }
}
