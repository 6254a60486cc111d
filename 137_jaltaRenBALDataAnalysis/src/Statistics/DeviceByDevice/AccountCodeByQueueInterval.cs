using DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain;
using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using AccCodeDevice = jaltaRen.BAL.DataAnalysis.Devices.AccCode;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	/// <summary>
	/// Per-interval account code statistics for one queue; only the count, duration, time to answer
	/// and requeue fields hold data, the rest always read zero.
	/// </summary>
	public class AccountCodeByQueueInterval : DeviceByDeviceIntervalData, IDeviceByQueueData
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
        /// Not Used For Voice
        /// </summary>
        public int ServiceCount
        {
            get { return 0; }
            // The empty setter keeps the property read/write for CSLA serialization; written
            // values are discarded.
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }


        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int ACDTotalTimeToAns
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int ACDMaxTimeToAns
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int LongAbndCount
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }
        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int ShortAbndCount
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int TotalTimeToLongAbnd
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int MaxTimeToAbnd
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int InterflowCount
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int TotalTimeToInterflow
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int MaxTimeToInterflow
        {
            get { return 0; }
            set { } //Necessary for CSLA Serialization must be a "read/write property"
        }

        /// <summary>
        /// Not Used For Voice
        /// </summary>
        public int Offered
        {
            // No setter, unlike the other fields that always read zero.
            get { return 0; }
        }

        /// <summary>
        /// DB Constructor
        /// </summary>
        /// <param name="intervalTime"></param>
        /// <param name="accCode"></param>
        /// <param name="queue"></param>
        public AccountCodeByQueueInterval(DateTime intervalTime, Device accCode, Device queue)
            : base(intervalTime, accCode, queue)
		{
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception( "accCode Device passed in is not an Account Code");
		}

        public override DataTypes Type
        {
            get{	return DataTypes.AccountCodeByQueue;	}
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

            DeviceDomain domain;
            int duration;

            int timeToAnswer = 0;

            if (call.ShouldCreditAccCodeAgentQueue(Device as AccCodeDevice, null,
                ParentDevice as Queue, out domain, out timeToAnswer, out duration))
            {
                // As in the agent version, the count grows by the reported timeToAnswer value
                // rather than by 1.
                ACDCount += timeToAnswer;
                ACDDuration += duration;
                found = true;
            }

            return found;
        }
       
        public override bool Flush(DateTime time)
        {
            Dirty = false;

            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateDeviceByQueue(this);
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

            // CreditAnswerACD fills pegCount, duration and timeToAnswer through ref; only their
            // values after a true return are used.
            if (smdr.CreditAnswerACD(Device, ref pegCount, ref duration, ref timeToAnswer))
            {
                CreditAccountCode(duration, timeToAnswer, pegCount);

                found = true;
            }

            return found;
		}
        #endregion

		#region ClassificationCode
		private bool CreditClassificationCode(IRecord record)
		{
			ClassificationCodeRecord classRecord = record as ClassificationCodeRecord;
			if (classRecord == null) { return false; }

            // Classification codes always count as one call with no answer time.
            CreditAccountCode(classRecord.DurationInSeconds, 0, true);

			return true;
        }	
		#endregion

        private void CreditAccountCode(int duration, int timeToAnswer, bool pegCount)
        {
            if(pegCount)
                ACDCount++;
            ACDDuration += duration;
            // Zero or negative answer times are ignored so they cannot lower the total.
            if (0 < timeToAnswer)
            {
                ACDTimeToAns += timeToAnswer;
            }
        }
    }
}
