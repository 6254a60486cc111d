// Stand-in for Sync Framework's Microsoft.Synchronization.SyncId: the identity of a replica, here
// only the GUID form that the program writes to its sync id file.
using System;

namespace Microsoft.Synchronization
{
    [Serializable]
    public class SyncId
    {
        private readonly Guid mGuidId;

        public SyncId(Guid guidId)
        {
            mGuidId = guidId;
        }

        public Guid GetGuidId()
        {
            return mGuidId;
        }

        public override bool Equals(object obj)
        {
            return obj is SyncId && ((SyncId)obj).mGuidId == mGuidId;
        }

        public override int GetHashCode()
        {
            return mGuidId.GetHashCode();
        }
    }
}
