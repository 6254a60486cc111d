/*
 * Records a classification (account) code entered on a call, together with its agent, extension,
 * employee, source SMDR record, media server and timing. All of these are fixed at construction.
 * Per-device questions are passed on to the CallInfo when one is supplied. Without one, each
 * question has a fixed fallback: the stored ACD flag, "first record" as true, and no pegging. Each
 * instance gets its own Guid, separate from the GlobalCallId it belongs to.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    public class ClassificationCodeRecord : IRecord
    {
        /// <summary>
        /// Optional; it may be null, and the per-device methods then use their fallbacks instead of
        /// delegating.
        /// </summary>
        private readonly CallInfo m_call;
        /// <summary>
        /// Generated per instance, so two records for the same call share GlobalCallId but differ
        /// in InstanceID.
        /// </summary>
        private Guid guid = System.Guid.NewGuid();

        public ClassificationCodeRecord(AccCode classificationCode, DateTime startTime, int duration, bool isACDCall, CallVector callDirection, ISMDRRecord associatedSMDRRecord, Employee employee, Extn extension, Agent agent, CallInfo call, MediaServer mediaServer, Guid callId)
        {
            ClassificationCode = classificationCode;
            m_call = call;
            Extension = extension;
            Employee = employee;
            AssociatedSMDRRecord = associatedSMDRRecord;
            StartTime = startTime;
            DurationInSeconds = duration;
            IsACDCall = isACDCall;
            CallDirection = callDirection;
			// Starts true; because the setter is public, other code can clear it when later codes
			// arrive for the same call.
			this.IsFirstClassificationCodeForCall = true;
            Agent = agent;
            GlobalCallId = callId;
            this.Media = mediaServer;
        }

        public Guid InstanceID
        {
            get { return guid; }
        }

        public Agent Agent
        {
            get;
            private set;
        }

        public Extn Extension
        {
            get;
            private set;
        }

        public Employee Employee
        {
            get;
            private set;
        }

        public ISMDRRecord AssociatedSMDRRecord
        {
            get;
            private set;
        }

        public AccCode ClassificationCode
        {
            get;
            private set;
        }

        public DateTime StartTime
        {
            get;
            private set;
        }

        public int DurationInSeconds
        {
            get;
            private set;
        }

        public bool IsACDCall
        {
            get;
            private set;
        }

        public Guid GlobalCallId
        {
            get;
            private set;
        }

        public MediaServer Media { get; protected set; }

        /// <summary>
        /// Without call context, the same construction-time ACD flag answers for every device.
        /// </summary>
        public bool IsACDCallForDevice(Device device)
        {
            if (m_call == null)
                return IsACDCall;

            return m_call.IsACDCallForDevice(device);
        }

        /// <summary>
        /// Without call context, every device is treated as seeing its first classification record.
        /// </summary>
        public bool IsFirsClassRecordForDevice(Device device)
        {
			if (m_call == null)
				return true;
            return m_call.IsFirsClassRecordForDevice(device);
        }

        /// <summary>
        /// Without call context, nothing is recorded, so IsFirsClassRecordForDevice keeps returning
        /// true.
        /// </summary>
        public void PegDeviceAsWithClassificationCode(Device device)
        {
            if (null == m_call)
                return;
            m_call.PegDeviceWithClassificationCode(device);
        }

        #region IRecord Members

        /// <summary>
        /// Gets the vector of this record.  (Inbound/Outbound?)
        /// </summary>
        public CallVector CallDirection
        {
            get;
            private set;
        }

        public bool IsInboundCall
        {
            get { return CallDirection == CallVector.Inbound; }
        }

        public bool IsOutboundCall
        {
            get { return CallDirection == CallVector.Outbound; }
        }

        /// <summary>
        /// Agent takes precedence over Extension; this returns null when neither was supplied.
        /// </summary>
        public Device GetPrimaryDeviceForEvent()
        {
            Device device = null;

            if (Agent != null)
                device = Agent;
            else if (Extension != null)
                device = Extension;

            return device;
        }

        /// <summary>
        /// Always reports success and does no work, since all data is set in the constructor.
        /// </summary>
        public bool ProcessRecord()
        {
            return true;
        }

        /// <summary>
        /// Gets the type of record that this is.
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Interfaces.RecordTypes RecordType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

		public bool IsFirstClassificationCodeForCall { get; set; }

        public void ResetRecord()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }
}
