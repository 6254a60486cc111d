/*
 * Holds the mutable timing and flag values for one call segment in public fields. The constructor
 * takes the offered time, ringing, answer and waiting values, domain and the requeued and ACD
 * flags. It sets acdTime, nonAcdTime, agentGroupIndex, outOnly and nonACDOnly to zero, while
 * agentGroupPkey stays Guid.Empty and mCreditingLine stays null until someone assigns them.
 */
using jaltaRen.CallControl.Events;
using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public class CallSegmentInfo
    {
        public DateTime timeOffered;
        public int timeToAnswer;
        public int ringingTime;
        public int callWaitingTime;
        public int acdTime;
        public int nonAcdTime;
        public DeviceDomain domain;
        public int agentGroupIndex;
        public Guid agentGroupPkey;
        public bool requeued;
        public bool isAcd;
        public int outOnly;
        public int nonACDOnly;
        public string mCreditingLine;

        /// <summary>
        /// Reads and writes the public field mCreditingLine directly, so a change made through
        /// either the property or the field shows up in the other.
        /// </summary>
        public string CreditingLine
        {
            get
            {
                return mCreditingLine;
            }
            set
            {
                mCreditingLine = value;
            }
        }
       

        public CallSegmentInfo(DateTime time, int ringingTime, int timeToAnswer, int callWaitingTime, DeviceDomain deviceDomain, bool isRequeued, bool isAcd)
        {
            this.timeOffered = time;
            this.ringingTime = ringingTime;
            this.timeToAnswer = timeToAnswer;
            this.callWaitingTime = callWaitingTime;
            this.acdTime = 0;
            this.nonAcdTime = 0;
            this.domain = deviceDomain;
            this.agentGroupIndex = 0;
            this.requeued = isRequeued;
            this.isAcd = isAcd;
            outOnly = 0;
            nonACDOnly = 0;
        }
    }
}
