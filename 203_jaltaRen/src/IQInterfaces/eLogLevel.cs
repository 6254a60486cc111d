namespace jaltaRen.IQInterfaces
{
    /// <summary>
    /// The level of a telephony log event. Error, Warning, Event, Comment and Verbose are the
    /// levels the engine writes; the other names callers use stand for one of them.
    /// </summary>
    public enum eLogLevel
    {
        Error = 1,
        Warning = 2,
        Event = 3,
        Comment = 4,
        Verbose = 5,

    }

    /// <summary>
    /// The area a telephony log event comes from; the logger routes it under a token of this name.
    /// </summary>
    public enum eLogType
    {
        DBUG,
        PORT,
        Device,
        AuditItems,
        FW_CONTROLLERS,
        EXTREME_DEVELOPMENT
    }
}
