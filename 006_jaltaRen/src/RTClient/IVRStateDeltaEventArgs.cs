/*
 * Carries a change to IVR state: RecordsDelta casts the base data to IVRStateData and returns its
 * Records list, the same list the snapshot arguments read, so only the event type marks these
 * records as changes.
 */
using System.Collections.Generic;
using jaltaRen.Realtime;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.RTClient
{
    public class IVRStateDeltaEventArgs : MonitorEventArgs
    {
        public IVRStateDeltaEventArgs(BaseStateData data) : base(data)
        {
        }

        public IList<IIVRRecord> RecordsDelta
        {
            get
            {
                var stats = m_data as IVRStateData;
                return stats.Records;
            }
        }
    }
}
