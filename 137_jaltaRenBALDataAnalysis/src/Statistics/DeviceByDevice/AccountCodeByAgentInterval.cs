/*
 * Accumulates, for one interval, a count and a total duration for an account code as used by one
 * agent, and pushes them to the voice statistics stream on flush. Credit first runs the base
 * crediting, then routes SMDR records to CreditSMDR and classification-code records to
 * CreditClassificationCodeRecord, while the CreditACD, CreditNonACD and CreditAnswerOutbound
 * overrides credit conversation metadata. Every path changes the totals only through the ACDCount
 * and ACDDuration setters, which mark the interval Dirty. The outbound rules read
 * StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents each time a record is credited.
 */
using DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain;
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using AccCodeDevice = jaltaRen.BAL.DataAnalysis.Devices.AccCode;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AccountCodeByAgentInterval : DeviceByDeviceIntervalData, IAccountCodeByAgentInterval
	{

        /// <summary>
        /// Both totals start at zero for a new interval; each setter, including the += updates
        /// below, flags the interval Dirty so Flush writes it.
        /// </summary>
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
			get
			{
				return DataTypes.AccountCodeByAgent;
			}
		}

		public AccountCodeByAgentInterval(DateTime time, Device accCode, Device agent)
            : base(time, accCode, agent)
		{
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception( "Account Code Device passed in is not an Account Code");
		}


        public override bool Credit(IRecord record)
        {
			// The base result is kept only for records that are neither SMDR nor
			// classification-code records; for those two kinds the specific crediting method's
			// result replaces it.
			bool returnValue = base.Credit(record);

			if (RecordHelper.IsSMDR(record))
			{
                returnValue = CreditSMDR(record);
            }
            else if (record is ClassificationCodeRecord)
            {
                returnValue = CreditClassificationCodeRecord(record as ClassificationCodeRecord);
            }

            return returnValue;
        }

        protected override bool CreditACD(ConvMetadata call)
        {
            bool found = false;

            int duration;
            int timeToAnswer = 0;
            DeviceDomain domain;

            // Null when the parent device is not an Agent; that null is passed on unchanged.
            Agent agent = ParentDevice as Agent;

            // The queue argument is null, so only the account code and agent constrain the match.
            // On success ACDCount rises by the timeToAnswer out value and ACDDuration by duration.
            if (call.ShouldCreditAccCodeAgentQueue(Device as AccCodeDevice, agent, null,
                out domain, out timeToAnswer, out duration))
            {
                ACDCount += timeToAnswer;
                ACDDuration += duration;

                found = true;
            }
            return found;
        }

        protected override bool CreditNonACD(ConvMetadata call)
        {
            bool found = false;

            int totalDuration, acdDuration;
            DeviceDomain domain;
            // IsCodeEnteredByDevice runs only when the call is a non-ACD conversation for the
            // account code; the total duration, not the ACD part, is added.
            if ((call.IsNonACDConvForDevice(Device, out domain, out totalDuration, out acdDuration)) &&
                (call.IsCodeEnteredByDevice(Device, ParentDevice)))
            {
                ACDCount++;
                ACDDuration += totalDuration;

                found = true;
            }

            return found;
        }

        protected override bool CreditAnswerOutbound(ConvMetadata call)
        {
            bool found = false;

            int duration;
            DeviceDomain domain;
            // Each match pegs one outbound call, provided the code was entered by this agent.
            if (call.IsOutboundCallForDevice(Device, out duration, out domain) &&
                (call.IsCodeEnteredByDevice(Device, ParentDevice)))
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

            // Dirty is cleared first; the stream update runs only when base.Flush returns true,
            // and the result is true only if both succeed.
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateAccountCodeByAgent(this);
        }
       
		#region SMDR
		private bool CreditSMDR(IRecord record)
		{
			if(Device == null)  return false;

			ISMDRRecord smdr = RecordHelper.SMDRCast(record);
			if(smdr == null)  return false;

            bool found = false;

			// Inbound calls always qualify; outbound ones need
			// CreditOutboundAccountCodesAgainstAgents and must not be EHDA outbound summary
			// records carrying an account code.
			if(smdr.Parser.IsInboundCall || (smdr.IsOutboundCall && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents && !smdr.IsEHDAOutboundSummaryRecordWithAccountCode))
            {
				//DCube 1216
				//use previous record to correct the double pegging for outbound
				if(StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents 
					&& smdr.PreviousRecord != null && smdr.PreviousRecord.IsOutboundCall
					&& smdr.AccountCode != null && smdr.PreviousRecord.AccountCode == smdr.AccountCode
					&& smdr.PreviousRecord.Parser.CallingParty == smdr.Parser.CalledParty
					&& smdr.PreviousRecord.AccCodePegCount == true
					&& smdr.Parser.IsInboundCall && smdr.AccCodePegCount == true)
				{
                    //do nothing
				}
                //DCUBE 3408 
                //adding check for internal transferred calls. If you have a transfered internal call which the account code created 
                //the account code stats will have 2 acdcounts. 
                else if (!smdr.IsInternalCall || !smdr.IsTransferedCall || smdr.AccountCode == null || smdr.PreviousRecord != null)
                {
                    // Reached unless the previous record already pegged the same account code on
                    // the outbound leg of this call, or the record is an internal transferred call
                    // with an account code and no previous record. The peg needs AccCodePegCount,
                    // and CreditAccountCode for the agent is called only when that flag is false.
                    if (smdr.AccCodePegCount || smdr.CreditAccountCode(ParentDevice))
                    {
                        ACDCount++;
                    }
                }
				// Duration is added for every qualifying record even when the count was skipped:
				// an inbound record suppressed as a double peg with 120 total seconds leaves
				// ACDCount unchanged but adds 120 to ACDDuration.
				ACDDuration += smdr.Parser.CallDurationTotalSecs;

				found = true;
			}
			return found;
        }
		#endregion

		
		#region ClassificationCode
		private bool CreditClassificationCodeRecord(ClassificationCodeRecord classRecord)
		{
            // Inbound records are always credited; outbound ones only with
            // CreditOutboundAccountCodesAgainstAgents set; any other record returns false without
            // touching the totals.
            if (!classRecord.IsInboundCall)
            {
                if (!classRecord.IsOutboundCall || !StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents)
                {
                    return false;
                }
            }

            ACDCount++;
			ACDDuration += classRecord.DurationInSeconds;

			return true;
		}	
		#endregion
	}
}
