/*
 * Holds one agent's statistics within one agent group: ACD count, ACD duration, time to answer and
 * a requeue count, each setter marking the object Dirty. SMDR records are credited through
 * CreditAnswerACD on the record, and ACD conversations are credited segment by segment, keeping
 * only segments that belong to the parent agent group. Flush clears Dirty and writes the object
 * through UpdateDeviceByDevice.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AgentByAgentGroup : DeviceByDeviceData, IStandardDeviceByDeviceData
	{
		#region properties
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

        int m_iACDTimeToAns = 0;
		public int ACDTimeToAns
		{
			get { return m_iACDTimeToAns; }
			set
			{
				m_iACDTimeToAns = value;
                Dirty = true;
			}
		}

        int m_iRequeueCount = 0;
        public int RequeueCount
        {
            get { return m_iRequeueCount; }
            set 
            { 
                m_iRequeueCount = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Typed views of the two constructor devices, set once; CreditACD matches segments against
        /// this group's PKey.
        /// </summary>
        public AgentGrp ParentDeviceAgentGroup { get; private set; }

        public Agent DeviceAgent { get; private set; }
		#endregion

		#region constructor
        /// <summary>
        /// Create a new instance of AgentByAgentGroup.
        /// </summary>
        public AgentByAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Device agent, jaltaRen.BAL.DataAnalysis.Devices.Device agentGroup)
            : base(agent, agentGroup)
		{
            // Both casts run before either check, so a wrong agent group is reported before a
            // wrong agent.
            ParentDeviceAgentGroup = agentGroup as AgentGrp;
            DeviceAgent = agent as Agent;
            if (null == ParentDeviceAgentGroup) throw new ArgumentException("Agent Group Device passed in is not an AgentGroup");
            if (null == DeviceAgent) throw new ArgumentException("Agent Device passed in is not an Agent");
		}
		#endregion

        public override bool Credit(IRecord record)
        {
            bool returnValue = base.Credit(record);

            if (RecordHelper.IsSMDR(record))
                returnValue = CreditSMDR(record);
  
            return returnValue;
        }

        public override bool Flush(DateTime time)
        {
            Dirty = false;

            // The stream is written only when base.Flush succeeds; Dirty is cleared beforehand
            // either way.
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateDeviceByDevice(this);
        }
        
		#region SMDR
		private bool CreditSMDR(IRecord record)
		{			
            if (Device == null) { return false; }

            ISMDRRecord smdr = RecordHelper.SMDRCast(record);
            if (smdr == null) { return false; }

            int duration = 0;
            int timeToAnswer = 0;
            bool pegCount = false;

            bool found = false;

            // CreditAnswerACD fills pegCount, duration and timeToAnswer; the call is counted only
            // when pegCount comes back true, while duration is added on any success and time to
            // answer only when positive.
            if (smdr.CreditAnswerACD(Device, ref pegCount, ref duration, ref timeToAnswer))
            {
                if (pegCount)
                {
                    ACDCount++;
                }
                ACDDuration += duration;
                if (0 < timeToAnswer)
                {
                    ACDTimeToAns += timeToAnswer;
                }
                found = true;
            }

            return found;
        }
		#endregion

        protected override bool CreditACD(ConvMetadata call)
        {
            bool returnValue = false;
            System.Collections.Generic.List<CallSegmentInfo> segs = null;
            if (call.IsACDConvForDevice(Device, out segs))
            {
                // Each matching segment is credited separately, so one call can count more than
                // once. Example: a segment for this group with 30 s ACD time and 5 s to answer,
                // plus one for another group, gives ACDCount +1, ACDDuration +30, ACDTimeToAns +5.
                foreach (CallSegmentInfo seg in segs)
                {
                    if (seg.isAcd)
                    {
                        // Segments with no ACD time are skipped only on a voicemail node; NodeType
                        // is read only when acdTime is not positive.
                        if (seg.acdTime > 0 || Device.MediaServer.NodeType != NodeTypes.VoiceMail)
                        {
                            if (seg.agentGroupPkey.Equals(ParentDeviceAgentGroup.PKey))
                            {
                                ACDCount++;

                                ACDDuration += seg.acdTime;

                                if (seg.timeToAnswer > 0)
                                    ACDTimeToAns += seg.timeToAnswer;

                                returnValue = true;
                            }
                        }
                    }
                }
            }
            // True when at least one segment matched the group.
            return returnValue;
        }
    }
}
