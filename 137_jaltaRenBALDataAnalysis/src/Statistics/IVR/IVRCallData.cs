/*
 * Holds a list of IVR call records as a delta for consumers, and tracks unread changes through
 * Dirty and a running dirty count.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IVR
{
    public class IVRCallData : IData, IIVRStateData
    {
        #region properties and variables
        private bool mIsDirty = false;

        #region IData Members
        public DataTypes Type => DataTypes.IVRSate;
        #endregion

        #endregion
        #region Constructor
        public IVRCallData()
        {
            Records = new List<IIVRRecord>();
        }
        #endregion

        #region IIVRStateData Members

        public virtual bool Dirty
        {
            get { return mIsDirty; }
            // Setting true increments the count atomically, restarting from -1 when it reaches
            // long.MaxValue. Flush sets false and leaves both Records and the count untouched.
            set { mIsDirty = value; if (value) { if (long.MaxValue == rtDirtyCount) { mDirtyCount = -1; } System.Threading.Interlocked.Increment(ref mDirtyCount); } }
        }

        private long mDirtyCount = -1;
        public virtual long rtDirtyCount
        {
            get { return mDirtyCount; }
        }

        public bool Flush()
        {
            Dirty = false;
            return true;
        }

        public IList<IIVRRecord> Records { get; set; }

        #endregion
    }
}
