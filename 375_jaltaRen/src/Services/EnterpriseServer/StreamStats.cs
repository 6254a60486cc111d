using System;
using System.Threading;

using jaltaRen.RTStream;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.Services.EnterpriseServer
{
    public class StreamStats : IStreamStatsData, IData
    {

        #region Member variables

        protected StreamType m_streamType;  // CT, MI, etc
        /// <summary>
        /// This counts every record passed to Update, good or bad, so RecordErrors is never more
        /// than RecordCount until both are reset for a new day.
        /// </summary>
        protected int m_recordCount;	// Count of records received that are to be filtered for PG
        protected int m_recordErrors;	// Count of records we were not able to file
        protected bool m_bIsDirty;
        protected string m_lastRecord = String.Empty;	// Last record filed
        protected string m_lastGoodRecord = String.Empty;	// Last good record filed
        protected DateTime m_dtLastRecordReceived = DateTime.MinValue; // This is not necessarily the same as dt last good record, since dt last good record can be old, meaning they havent had bad records in a whiile
        protected Int64 m_rtDirtyCount = -1;
        #endregion


        public StreamStats(StreamType streamType)
        {
            m_streamType = streamType;
        }

        /// <summary>
        /// Only the two counters are cleared; the last record, last good record and last receipt
        /// time carry over into the new day.
        /// </summary>
        public void ResetOnNewDay()
        {
            m_recordCount = 0;
            m_recordErrors = 0;
        }

        #region IStreamStatsData Members

        public StreamType StreamType
        { get { return m_streamType; } }

        public int RecordCount
        { get { return m_recordCount; } }

        public int RecordErrors
        { get { return m_recordErrors; } }

        public string LastRecord
        { get { return m_lastRecord; } }

        public string LastGoodRecord
        { get { return m_lastGoodRecord; } }

        public DateTime DateOfLastRecordReceived
        { get { return m_dtLastRecordReceived; } }

        #endregion

        #region IData Members

        public DataTypes Type
        {
            get { return DataTypes.RTDBStats; }
        }

        public bool Flush()
        {
            return false;
        }

        public bool Dirty
        { 
            get
            {
                return this.m_bIsDirty;
            }
            //this is only needed for setting the dirty member, so that when we switch over the values the data retrival 
            //service runs the storedprocedure to update the recordcount and the error count
            set
            {
                this.m_bIsDirty = value;

                if (this.m_bIsDirty)
                {
                    // Wraps the counter back to -1 before it would overflow, so the increment
                    // below yields 0 instead of wrapping to Int64.MinValue.
                    if (Int64.MaxValue == this.rtDirtyCount)
                    {
                        this.m_rtDirtyCount = -1;
                    }

                    // The counter rises on every set to true and never falls, so a reader can
                    // compare it with a value it saved before to tell whether new updates came in.
                    Interlocked.Increment(ref this.m_rtDirtyCount);
                }
            }
        }

        public Int64 rtDirtyCount
        {
            get { return m_rtDirtyCount; }
        }

        public bool Valid
        {
            // RTDB stats dont store byte[] anymore, there really is no need to validate this stat any more,
            // it will always be good data, except for when rtdb not connected, and thats not based on the validity of the data
            get { return true; }
            set { }
        }

        #endregion

        #region method Updatge

        /// <summary>
        /// A bad record still replaces LastRecord and the receipt time, but it leaves
        /// LastGoodRecord as it was.
        /// </summary>
        public void Update(string record, bool bIsGoodRecord, DateTime lastRecordReceived)
        {
            m_lastRecord = record;
            m_recordCount++;

            if (bIsGoodRecord)
                m_lastGoodRecord = record;
            else
                m_recordErrors++;
            
            m_dtLastRecordReceived = lastRecordReceived;

            // Setting Dirty also bumps the dirty counter, so every filed record, good or bad,
            // counts as one change.
            this.Dirty = true;
        }

        #endregion
    }
}
