namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// NoReason is 0, so a default-valued field reads as NoReason.
    /// </summary>
    internal enum PFNoReplyNeededCode
    {
        NoReason,
        JunkMail
    }

    public enum PFNodeErrorType
    {
        NoError,
        /// <summary>
        /// The implicit values run 1 to 5, from SeqError to TimeBackwardsError. Value 6 is skipped,
        /// since RecordNotNodeFormat is set to 7 explicitly.
        /// </summary>
        SeqError,	        // Sequence error
        BadOpCode,	        // Bad OpCode
        BadLength,	        // Bad length
        BadDataField,	    // Bad data field
        TimeBackwardsError,	// time backwards error
        RecordNotNodeFormat = 7 // Record is not in Node format
    }

    public enum PFNode_DeviceType
    {
	    Unknown = 0,
	    Queue,
	    Agent,
	    Mailbox
    }

    public enum PFNode_AlarmType
    {
	    /// <summary>
	    /// Zero doubles as the default value of an uninitialised field, so no alarm type should
	    /// take it.
	    /// </summary>
	    Unknown = 0, // Try and always stay zero
	    Exchange,
	    SQL,
	    FileSys,
	    LinkDown
    }

    internal enum SuspectCause
    {
        AgentMismatch = 0,
        StateMismatch,
        NotPresentInInbox,
        NotPresentInStorage
    }
}
