namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The kind of requests that can be made of a <see cref="Session"/> launch.
    /// </summary>
    public enum ConversationRequestType
    {
        /// <summary>
        /// Start a new chat
        /// </summary>
        Chat,

        /// <summary>
        /// Start a new email
        /// </summary>
        Email,

        /// <summary>
        /// Start a new SMS
        /// </summary>
        Sms,

        /// <summary>
        /// Start a new open media interaction
        /// </summary>
        OpenMedia,

        /// <summary>
        /// Start new voice call
        /// </summary>
        Voice,

        /// <summary>
        /// Voice call, coach agent can hear customer, but customer cannot hear coach or other agent split.
        /// </summary>
        VoiceNone,

        /// <summary>
        /// Voice call, customer cannot hear coach, but coach can hear agent.
        /// </summary>
        VoiceSilent,

        /// <summary>
        /// Voice call, coach can talk to agent, but customer cannot hear.
        /// </summary>
        VoiceWhisper,

        /// <summary>
        /// Voice call, all join in open conversation
        /// </summary>
        VoiceBarge,

        /// <summary>
        /// Start a request help interaction
        /// </summary>
        RequestHelp,
        OutboundPhone,
        SMS,
        SupervisorRequestHelp,
        Escalate = 13,
        Create = 14,
        SmsPull = 15,
        BlindTransfer = 16,
        Coach = 17,
    }
}
