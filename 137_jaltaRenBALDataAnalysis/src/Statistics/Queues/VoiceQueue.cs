/*
 * Collects voice queue statistics by installing a voice interval data manager, passing event
 * crediting to the queue's call data, and summing earlier queued time over linked SMDR records.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    /// <summary>
    /// Collects statistics about a particular queue device
    /// </summary>
    public class VoiceQueue : StatisticsQueue
    {
        public bool InService { get { return QueueNow.InService; } }

        public VoiceQueue(Guid pKey, jaltaRen.BAL.DataAnalysis.Devices.MediaServer mediaServer, String iD, String name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            // Binds the voice-specific interval data manager to this queue.
            IntervalData = new VoiceQueueIntervalDataMgr(this);
        }

        public override bool CreditDevice(jaltaRen.CallControl.Events.BaseCallControlEvent callControlEvent)
        {          
          return MyQueueCallData.Credit(callControlEvent);
        }

        public static void CheckForPreviousQueuedDuration(ISMDRRecord record, ref int lastTimeTo)
        {
            if (record != null)
            {
                // Adds each linked record's total seconds while it is a requeue to a queue or an
                // unavailable call. For example, 20 then 15 adds 35, stopping at null or at the
                // first record that matches neither case.
                if ((record.IsRequeuedCall && record.Parser.DoesDigitsDialedStartWithQueue) || record.IsUnavailableCall)
                {                                       
                        lastTimeTo += record.Parser.CallDurationTotalSecs;                    
                    CheckForPreviousQueuedDuration(record.PreviousRecord, ref lastTimeTo);
                }
            }
        }
    }
}
