/*
 * Accumulates an account code's count and duration for one extension over one interval and writes
 * them through UpdateAccountCodeByExtn on flush. Credit runs the base crediting, then replaces its
 * result for SMDR and classification-code records, while CreditACD handles ACD conversations on
 * the extension's queue. Totals change only through setters that mark the interval Dirty. Unlike
 * the agent variant there is no non-ACD or outbound override and no double-peg suppression for
 * SMDR records, and classification-code records are credited whatever their direction.
 */
using DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain;
using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AccountCodeByExtnInterval : DeviceByDeviceIntervalData, IAccountCodeByAgentInterval
	{
        int m_iACDCount = 0;
        public int ACDCount
        {
			get { return m_iACDCount; }
			set 
			{ 
				m_iACDCount = value;
                Dirty = true;
			}
		}

        int m_iACDDuration = 0;
		public int ACDDuration
		{
			get { return m_iACDDuration; }
			set
			{
				m_iACDDuration = value;
                Dirty = true;
			}
		}

        public override DataTypes Type
        {
			get{	return DataTypes.AccountCodeByExtn;	}
		}

        public AccountCodeByExtnInterval(DateTime time, Device accCode, Device extn)
            : base(time, accCode, extn)
		{
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception( "Account Code Device passed in is not an Account Code");
		}

        public override bool Credit(IRecord record)
        {
			bool returnValue = base.Credit(record);

			if (RecordHelper.IsSMDR(record))
				returnValue = CreditSMDR(record);
			else if (record is ClassificationCodeRecord)
				returnValue = CreditClassificationCode(record);

            return returnValue;
        }

        protected override bool CreditACD(ConvMetadata call)
        {
            bool found = false;

            int duration, timeToAnswer;
            DeviceDomain domain;
            // The queue is the one the call reports for the extension; each match adds one to
            // ACDCount and the conversation's duration to ACDDuration, while timeToAnswer is not
            // used.
            if (call.IsACDConvForDeviceOnQueue(Device, call.GetQueueForDevice(ParentDevice), out domain, 
                out duration, out timeToAnswer))
            {
                ACDCount++;
                ACDDuration += duration;

                found = true;
            }

            return found;
        }
       
        public override bool Flush(DateTime time)
        {
            Dirty = false;

            // Dirty is cleared first, and the stream is updated only when base.Flush returns true.
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateAccountCodeByExtn(this);
        }

		#region SMDR
		private bool CreditSMDR(IRecord record)
		{
			bool returnValue = false;

			if(Device == null) return returnValue;

			ISMDRRecord smdr = RecordHelper.SMDRCast(record);
			if(smdr == null) return returnValue;

            // Same inbound and outbound rule as the agent variant but without the EHDA check;
            // duration is added whether or not the count is pegged.
            if (smdr.Parser.IsInboundCall || (smdr.IsOutboundCall && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents))
			{
                if (smdr.AccCodePegCount || smdr.CreditAccountCode(ParentDevice))
                {
                    ACDCount++;
                }
				ACDDuration += smdr.Parser.CallDurationTotalSecs;

				returnValue = true;
			}
			return returnValue;
		}
		#endregion

		#region ClassificationCode
		private bool CreditClassificationCode(IRecord record)
		{
			bool returnValue = false;

			ClassificationCodeRecord classRecord = record as ClassificationCodeRecord;
			if (classRecord == null) { return returnValue; }

			// Every classification-code record adds one to the count and its DurationInSeconds to
			// the duration.
			ACDCount++;
			ACDDuration += classRecord.DurationInSeconds;

			returnValue = true;

			return returnValue;
		}
		#endregion
	}
}
