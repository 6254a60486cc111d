using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
	/// <summary>
	/// Queue totals for a multimedia queue. Non-multimedia records fall through to the base
	/// crediting, multimedia records are credited here.
	/// </summary>
	public class MCCQueueTotalsData : QueueTotalsData
	{
		public MCCQueueTotalsData(Device queue, DateTime date)
			: base(date, queue)
		{
		}

		#region Crediting Stuff

		public override bool CreditInterval(IRecord record)
		{
			return CreditInterval(Device as Queue, record);
		}

		protected override bool CreditInterval(Queue queue, IRecord record)
		{
			
			//To increment all other counters
			//  pass-on the base logic
			if (RecordHelper.IsMCC(record) == false)
			{
				// A non-multimedia record is only credited when the queue is a StatisticsQueue;
				// otherwise it counts as not credited.
				return (queue is StatisticsQueue) && base.CreditInterval(queue, record);
			}

			// Ok the Queue is a MCCQueue and the record is also MCCRecord
			ALVOTORecord mccRecord = record as ALVOTORecord;

			bool PegCount = false;
			int Duration = 0;
			int TimeToAns = 0;
			bool CreditLast = false;


			// The branches are exclusive and checked in this order, so a record that matches as
			// interflowed is never also credited as unavailable, complete or requeued.
			if (mccRecord.CreditInterflowed(queue, ref PegCount, ref Duration, ref TimeToAns)) 
			{
				// interflowed - handle these numbers right away
				if (PegCount)
				{
					InterflowCount++;					
					CreditLast = true;
					// The service-level test is strictly less than, so a contact answered exactly
					// at the threshold does not count.
					if (TimeToAns < queue.ServiceLevel) // Set the Service level according to the Queue
					{
						ServiceCount++;	
					}
				}

			}
			else if (mccRecord.CreditUnavailable(queue))
			{
				// Handle unavailable agents first
				TotalUnavailable++;
				
				CreditLast = true;
			}
			else if (mccRecord.CreditComplete(queue, ref PegCount, ref Duration, ref TimeToAns)) 
			{
				CreditLast = CreditCompleted(mccRecord, PegCount, Duration, TimeToAns);
			}
			else if (mccRecord.CreditRequeued(queue, ref PegCount)) 
			{
				if (PegCount)
				{
					RequeueCount++;
					CreditLast = true;
				}
			}
			
			// The rolling 15 and 60 minute windows only see records that changed a total here,
			// which keeps them consistent with the interval counts.
			if (CreditLast)
			{
				Last15Mins.Credit(record, queue);
				Last60Mins.Credit(record, queue);
			}

			return CreditLast;
		}

		/// <summary>
		/// Credits one completed contact. Returns false without touching any counter when the
		/// record's queue is not an MCCQueue.
		/// </summary>
		protected virtual bool CreditCompleted(ALVOTORecord MCCRecord, bool PegCount, int Duration, int TimeToAns)
		{
			MCCQueue dev = MCCRecord.Queue as MCCQueue;
			if (dev == null)
			{
				return false;
			}
			
			// Only pegged records add to the count and short-talk tally, but time to answer,
			// service level, duration and the answered-by bucket are credited either way.
			if (PegCount)
			{
				ExternalACDCount++;

				//since it is a successful call
				//  check if the call's duration falls into the ShortTalkTime
				if (Duration < dev.ShortACDTalk)
				{
					ShortTalkCount++;
				}
			}
			
			//since it is a successful external call
			//  Add it to the service level
			if (TimeToAns < dev.ServiceLevel)
			{
				ServiceCount++;	
			}

			//since it is a complete call
			//  Add it to the ext. Time to ans, and ext duration
			TotalTTAns += TimeToAns;
			MCCAgent agent = MCCRecord.Agent as MCCAgent;
			if (agent != null)
			{
				// May shorten Duration in place before it is added to the total, so this call must
				// stay ahead of the addition.
				agent.GetCompletedDurationWithoutLoggedOutParkTime(MCCRecord.Parser.AnsweredTime, MCCRecord.Parser.MessageID, ref Duration, MCCRecord.Parser.CaseHandledStatus);
			}
			ExternalACDDuration += Duration;

			//Figure out who answered the call...
			int AnsweredBy = 1;
			if (MCCRecord.AgentGroup != null)
			{
				if (dev.AnsByAgentGrpReporting.ContainsKey(MCCRecord.AgentGroup.ID))
				{
					AnsweredBy = dev.AnsByAgentGrpReporting[MCCRecord.AgentGroup.ID];
				}
				else
				{
					AnsweredBy = -1;
				}
			}

			switch (AnsweredBy)
			{
				case 1:
					Ans1Count++;
					break;

				case 2:
					Ans2Count++;
					break;

				case 3:
					Ans3Count++;
					break;

				case 4:
					Ans4Count++;
					break;

				default:
					Ans1Count++;
					break;
			}

			return true;
		}

		#endregion
		
	}
}
