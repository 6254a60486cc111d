/*
 * Carries a full IVR state picture: Records casts the base data to IVRStateData and returns its
 * record list, the same one the delta arguments expose for changes.
 */
using System.Collections.Generic;
using jaltaRen.Realtime;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.RTClient
{
    public class IVRStateSnapshotEventArgs : MonitorEventArgs
    {
        public IVRStateSnapshotEventArgs(BaseStateData data)
            : base(data)
        {
        }

        public IList<IIVRRecord> Records
        {
            get
            {
                var stats = m_data as IVRStateData;
                return stats.Records;
            }
        }
    }
}
