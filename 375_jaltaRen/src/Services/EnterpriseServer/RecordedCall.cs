/*
 * Tracks one recorded call: the request it came from, when it was created and, once ended, its
 * call records along with ended and failed flags.
 */
using System;

using jaltaRen.CallRecording;

namespace jaltaRen.Services.EnterpriseServer
{
    internal class RecordedCall
    {
        internal DateTime m_dtCreated;
        internal CallRecordingRequest m_data;
        internal CallRecordCollection m_records;
        internal bool m_bEnded;
        internal bool m_Failed;

        internal RecordedCall(CallRecordingRequest data,
                              DateTime mediaTime)
        {
            // The creation time comes from the supplied media time, not from the clock.
            m_dtCreated = mediaTime;
            m_data = data;
            m_records = null;
        }

        /// <summary>
        /// Ending stores the records, marks the call ended and clears any earlier failure. Failed
        /// can still be set afterwards through its setter.
        /// </summary>
        internal void End(CallRecordCollection records)
        {
            m_records = records;
            m_bEnded = true;
            m_Failed = false;
        }

        internal DateTime CreatedAt { get { return m_dtCreated; } }
        internal CallRecordingRequest Data { get { return m_data; } }
        internal CallRecordCollection Records { get { return m_records; } }
        internal bool Ended { get { return m_bEnded; } }

        internal bool Failed 
        { 
            get { return m_Failed; }
            set { m_Failed = value; }
        }
    }
}
