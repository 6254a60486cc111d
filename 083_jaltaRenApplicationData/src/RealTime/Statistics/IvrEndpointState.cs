using jaltaRen.Lookup;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// Represents an IVR call being mirrored by a Realtime IVR NodeType
    /// </summary>
    public class IvrEndpointState : Conversation
    {
        /// <summary>
        /// These fields repeat the names in AcdConversation but are separate declarations; the
        /// classes share no base member for them.
        /// </summary>
        private DateTime mTimeOfferedToSystem;
        /// <summary>
        /// Gets/sets a DateTime representing the time that the call was offered to the call center.
        /// </summary>
        public DateTime TimeOfferedToSystem
        {
            get { return mTimeOfferedToSystem; }
            set { base.SetPropertyValue(ref mTimeOfferedToSystem, value, () => TimeOfferedToSystem); }
        }

        private CallDirection mDirection;
        /// <summary>
        /// Gets the call direction.
        /// </summary>
        public CallDirection Direction
        {
            get { return mDirection; }
            set { base.SetPropertyValue(ref mDirection, value, () => Direction); }
        }

        /// <summary>
        /// IvrEndpointState adds no equality of its own, so two records with one conversation id
        /// are equal regardless of direction or transfers.
        /// </summary>
        private int mTransferCount;
        /// <summary>
        /// Gets the call's transfer count.
        /// </summary>
        public int TransferCount
        {
            get { return mTransferCount; }
            set { base.SetPropertyValue(ref mTransferCount, value, () => TransferCount); }
        }
    }
}
