using BrariTo.Interop;
using BrariTo.Extensions;

namespace BrariTo.RAI
{
    /// <summary>
    /// RecordOnDemand item. Contains the item to be recorded and state information.
    /// </summary>
    public sealed class RaiRecordOnDemandItem
    {
        /// <summary>
        /// The item to be record.
        /// </summary>
        public RaiRecordableItem RecordableItem { get; private set; }

        /// <summary>
        /// The state the item is in.
        /// </summary>
        public RaiRecordOnDemandState State { get; private set; }

        /// <summary>
        /// The current state the item is in.
        /// </summary>
        public RaiRecordOnDemandState CurrentState { get; private set; }

        /// <summary>
        /// The channel name assigned to the recording.
        /// </summary>
        public string ChannelName { get; private set; }

        /// <summary>
        /// Only this assembly can create items; State and CurrentState are stored as given and
        /// never reconciled here, so callers must not assume they match.
        /// </summary>
        internal RaiRecordOnDemandItem(RaiRecordableItem recordableItem, RaiRecordOnDemandState state, RaiRecordOnDemandState currentState, string channelName)
        {
            RecordableItem = recordableItem;
            State = state;
            CurrentState = currentState;
            ChannelName = channelName;
        }
    }
}
