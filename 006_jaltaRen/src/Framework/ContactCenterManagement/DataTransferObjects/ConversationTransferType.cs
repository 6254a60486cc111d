namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The type of transfer to occur.
    /// </summary>
    public enum ConversationTransferType
    {
        /// <summary>
        /// Is a transfer of a voice conversation where info is not opn-front.
        /// </summary>
        VoiceBlindTransfer,

        /// <summary>
        /// Is a transfer of a voice conversation where info is not up-front and over-rides QueueModes setup.
        /// </summary>
        VoiceSupervisedTransfer,

        /// <summary>
        /// Is a transfer of a voice conversation where info is not up-front and goes to the front of the queue
        /// and is first to receive calls.
        /// 
        /// Is subjoct to stipulation of the external service as to if queued transfers are accepted.
        /// </summary>
        VoiceQueuedTransfer,

        /// <summary>
        /// Is a transfer of a voice conversation where info is not up-front. Caller will be hear during RNA.
        /// </summary>
        VoiceInviteTransfer,

        /// <summary>
        /// Is a MCC transfer.
        /// </summary>
        MccTransfer,

        /// <summary>
        /// Is a complete transfer: the conversation leaves the employee for the destination (create-and-transfer).
        /// </summary>
        Complete
    }
}
