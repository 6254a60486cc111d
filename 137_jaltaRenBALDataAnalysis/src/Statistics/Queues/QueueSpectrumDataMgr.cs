/*
 * Credits queue spectrum buckets for abandoned, interflow, talk, ACD and agent work time from
 * three sources: SMDR records, agent state changes and linked conversations. Each path fetches or
 * creates the interval for a time and spectrum type through GetCreateInterval and credits it. New
 * items are built by CreateIntervalData. The record and agent methods return the touched interval
 * only when crediting reports a change, and null otherwise, so that no change event follows.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
	public class QueueSpectrumDataMgr: SpectrumDataMgr
    {
        public Devices.Queue MyQueue { get; set; }

        /// <summary>
        /// The device type is checked before the cast, so MyQueue is always a Devices.Queue when
        /// construction succeeds.
        /// </summary>
        public QueueSpectrumDataMgr(Device queue): base(queue)
		{
		    if (DeviceTypes.Queue != queue.Type)
		    {
		        throw new Exception("Device Type should be a queue");
		    }

            MyQueue = queue as Devices.Queue;
		}

		public override SpectrumData CreditInterval(IRecord record)
		{
			bool ByPeriodChanged = false;

		    // Ring-group queues credit no record spectrum at all, and any record for them returns
		    // null.
		    if ((MyQueue != null) && MyQueue.IsRingGroup)
		    {
		        return null;
		    }

		    SpectrumData queueIntvl = null;

			if(RecordHelper.IsSMDR(record))
			{
				var smdrRecord = RecordHelper.SMDRCast(record);

				SpectrumTypes type;

			    // The order of checks decides the bucket. An abandoned call that is also a
			    // ring-group overflow call skips the first branch and lands in InterflowTime.
			    if (smdrRecord.IsAbandonedCall && !smdrRecord.IsRingGroupOverflowCall && !smdrRecord.IsCalledPartyRingGroupOverflowPoint)
			    {
			        type = SpectrumTypes.AbandonedTime;
			    }
			    else if (smdrRecord.IsInterflowedCall || smdrRecord.IsInterflowedAbandonedCall || smdrRecord.IsRingGroupOverflowCall)
			    {
			        type = SpectrumTypes.InterflowTime;
			    }
			    else if (smdrRecord.IsAnsweredACDCall)
			    {
			        type = SpectrumTypes.TalkTime;
			        // An answered ACD call credits the ACDTime bucket first and then TalkTime at
			        // the same record time. The later TalkTime result replaces ByPeriodChanged, so
			        // the return value follows the TalkTime credit when that interval exists.
			        SpectrumData ACDData = GetCreateInterval(smdrRecord.Parser.RecordTime, SpectrumTypes.ACDTime);

			        if (ACDData != null)
			        {
			            ByPeriodChanged = ACDData.CreditInterval(record);
			        }
			    }
			    else
			    {
			        // SMDR records matching none of the three kinds return null. Non-SMDR records
			        // skip the block and also end up returning null.
			        return null;
			    }

			    queueIntvl = GetCreateInterval(smdrRecord.Parser.RecordTime, type);

				if(queueIntvl != null)
				{
					ByPeriodChanged = queueIntvl.CreditInterval(record);
				}
			}

			// A negative result here short circuits the event that would be triggered by the UpdateMe call
			// it may continue to trigger events in batch processing but in all cases does not trigger the 
			// tie events for OnStatisticsChanged etc. see UpdateMe in DataSummaryManager
			if(!ByPeriodChanged)
			{
				return null;
			}

			return queueIntvl;
		}

		public override SpectrumData CreditAgentData(AgentStateChangedEventArgs e)
		{
			bool AgentDataChanged = false;

		    // Only agents whose associated queue is this manager's device are credited.
		    if (e.Agent == null || (e.Agent.AssocQueue == null) ||
		        (e.Agent.AssocQueue != Device))
		    {
		        return null;
		    }

		    IAgentShift shiftData = e.Agent.shifts.ShiftDayTotals;

		    if (shiftData == null)
		    {
		        return null;
		    }

		    AgentStates oldState = shiftData.LastCreditedState;
			SpectrumTypes type;
		    bool pegCount = shiftData.LastCreditedPegCount;
			DateTime lastCreditTime = shiftData.LastCreditedTime;
			int duration = shiftData.LastCreditedDuration;

		    // Only a last credited state of SPECIAL_WORKTIME is credited, into AgentWorkTime at
		    // the last credited time with its peg count and duration.
		    if (AgentStates.SPECIAL_WORKTIME == oldState)
		    {
		        type = SpectrumTypes.AgentWorkTime;
		    }
		    else
		    {
		        return null;
		    }

		    // If the interval found is not a QueueSpectrumData, the cast gives null and the method
		    // returns null.
		    var queueIntvl = GetCreateInterval(lastCreditTime, type) as QueueSpectrumData;

			if(queueIntvl != null)
			{
				AgentDataChanged = queueIntvl.CreditAgentData(pegCount, duration);
			}

			// A negative result here short circuits the event that would be triggered by the UpdateMe call
			// it may continue to trigger events in batch processing but in all cases does not trigger the 
			// tie events for OnStatisticsChanged etc. see UpdateMe in DataSummaryManager
			if(!AgentDataChanged)
			{
				return null;
			}

			return queueIntvl;
		}

		public override void CreditConversation(ConvMetadata conv)
		{
			// Each dequeued-unanswered entry credits the bucket at its dequeue time with its time
			// queued. This method returns nothing, so no change result is reported.
			if(conv.IsAbandonedForQueue(MyQueue, out var dequeueInfoList))
			{
				if(dequeueInfoList != null)
				{
					foreach(ConvMetadata.DequeuedUnansweredData dequeMatch in dequeueInfoList)
					{
						var queIntrv = GetCreateInterval(dequeMatch.mTime, SpectrumTypes.AbandonedTime) as QueueSpectrumData;

						if(queIntrv != null)
						{
							queIntrv.CreditBucket(dequeMatch.mTimeQueued);
						}
					}
				}
			}

			if(conv.IsInterflowForQueue( MyQueue, out dequeueInfoList ) )
			{
				if(dequeueInfoList != null)
				{
					foreach(ConvMetadata.DequeuedUnansweredData dequeMatch in dequeueInfoList)
					{
						var queIntrv = GetCreateInterval( dequeMatch.mTime, SpectrumTypes.InterflowTime ) as QueueSpectrumData;

						if(queIntrv != null)
						{
							queIntrv.CreditBucket( dequeMatch.mTimeQueued );
						}
					}
				}
			}

			// Each ACD match credits three buckets keyed on its time offered: ACDTime takes
			// acdTime, TalkTime takes timeToAnswer, and AgentWorkTime takes ringingTime.
			if(conv.IsACDConvForDevice(MyQueue, out var acdMatchList) )
			{
				foreach(var acdMatch in acdMatchList)
				{
					var queIntrv = GetCreateInterval( acdMatch.timeOffered, SpectrumTypes.ACDTime ) as QueueSpectrumData;
					if(queIntrv != null)
					{
						queIntrv.CreditBucket(acdMatch.acdTime);
					}

					queIntrv = GetCreateInterval(acdMatch.timeOffered, SpectrumTypes.TalkTime) as QueueSpectrumData;
					if(queIntrv != null)
					{
						queIntrv.CreditBucket(acdMatch.timeToAnswer);
					}

					queIntrv = GetCreateInterval(acdMatch.timeOffered, SpectrumTypes.AgentWorkTime) as QueueSpectrumData;
					if(queIntrv != null)
					{
						queIntrv.CreditBucket(acdMatch.ringingTime);
					}
				}
			}
		}


        /// <summary>
        /// Create spectrum data list item
        /// </summary>
        /// <param name="date"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override SpectrumData CreateIntervalData(DateTime date, SpectrumTypes type)
		{
		    // Items are created as QueueSpectrumData bound to this manager's device, so the
		    // QueueSpectrumData casts above succeed for intervals created here.
		    return new QueueSpectrumData(Device, date, type);
		}
	}
}
