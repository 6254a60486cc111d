using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Reporting;
using jaltaRen.BAL;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
	/// <summary>
	/// Credits ACD, SMDR and classification code records into per-period queue intervals and into
	/// the running queue totals.
	/// </summary>
	public abstract class QueueIntervalDataMgr: StatsQueueIntervalDataMgr
	{
	    protected DateTime m_LastCreditedQueueEventInterval;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="queue"></param>
		protected QueueIntervalDataMgr(Devices.Queue queue): base(queue)
		{
		    m_LastCreditedQueueEventInterval = DateTime.MinValue;
			QueueTotals = new QueueTotalsData(DateTime.MinValue, queue);
		}

		public override void CreditInterval(VWMQueue record)
		{
			QueueByPeriodData queueIntvl = GetCreateQueueInterval(record.GetDateTime());
			queueIntvl?.CreditInterval(record);
		}



		/// <summary>
		/// Sets ByPeriodChanged only when the returned interval actually changed.
		/// </summary>
		protected abstract QueueByPeriodData CreditACD(IRecord record, ref bool ByPeriodChanged);

		public override IntervalData CreditInterval(IRecord record)
		{
			bool ByPeriodChanged = false;

			QueueByPeriodData queueIntvl = null;

			if(RecordHelper.IsACD(record))
			{
				queueIntvl = CreditACD(record, ref ByPeriodChanged);
			}
			else if(RecordHelper.IsSMDR(record))
			{
				var smdrRecord = RecordHelper.SMDRCast(record);

				queueIntvl = GetCreateQueueInterval(smdrRecord.Parser.RecordTime);

				if(queueIntvl != null)
				{
					Global.AdvancedInspection.CreditStarting(Device as Devices.Queue, queueIntvl);

					ByPeriodChanged = queueIntvl.CreditInterval(record);

					Global.AdvancedInspection.CreditFinished(Device as Devices.Queue, queueIntvl);
				}
			}
			else if(record is ClassificationCodeRecord)
			{
				var intervalTime = FindRecordTime(record);

				queueIntvl = GetCreateQueueInterval(intervalTime);

				if(queueIntvl != null)
				{
					ByPeriodChanged = queueIntvl.CreditInterval(record);
				}
			}

			// Totals are credited for every record, including types that matched no interval
			// branch.
			QueueTotals.CreditInterval(record);

			// A negative result here short circuits the event that would be triggered by the UpdateMe call
			// it may continue to trigger events in batch processing but in all cases does not trigger the 
			// tie events for OnStatisticsChanged etc. see UpdateMe in DataSummaryManager
			if(!ByPeriodChanged)
			{
				// Totals may still have changed even when null is returned here.
				return null;
			}

			return queueIntvl;
		}
	}
}
