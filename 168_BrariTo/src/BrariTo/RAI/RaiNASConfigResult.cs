namespace BrariTo.RAI
{
    /// <summary>
    /// Values are implicit from 0 and follow protocol order. Insert new members only at the end.
    /// </summary>
    public enum RaiNASConfigResult
    {
        /// <summary>
        /// Add NAS
        /// </summary>
        Success = 0,

        /// <summary>
        /// NAS requested is not licensed.
        /// </summary>
        NotLicensed,

        /// <summary>
        /// the path is not valid or does not exisit.
        /// </summary>
        InvalidPath,

        /// <summary>
        /// if ivalid account username or password, or the recorder does not have permission to read and write to this NAS with these user credentials.
        /// </summary>
        InvalidAccount,

        /// <summary>
        /// If the requested size is either larger than the current size or is not one of the available sizes.
        /// </summary>
        InvalidSize,

        /// <summary>
        /// No NAS found
        /// </summary>
        NoNASFound,

        /// <summary>
        /// NAS already found.
        /// Request to add a NAS that is already present.
        /// </summary>
        NASAlreadyPresent,

        /// <summary>
        /// No comms with recorder due to exception / timeout.
        /// </summary>
        RecorderCommsError,

        /// <summary>
        /// Invalid add mode.
        /// </summary>
        InvalidAddMode,

        /// <summary>
        /// Removal or import jobs already in progress.
        /// If requests Auto/Import or suto remove while job in progress
        /// </summary>
        DelImptAlreadyActive,

        /// <summary>
        /// Path not found.
        /// If Path supplied is not recognised eg if using a Windows NAS and we can't filter the path via WNet calls.
        /// </summary>
        PathNotFound,

        /// <summary>
        /// NAS already in use.
        /// If the NAS is already in use.
        /// </summary>
        NASAlreadyInUse,

        /// <summary>
        /// Incorrect NAS found.
        /// Response to attempting to replace an existing NAS with another, but we found another NAS that does not correspond to the one with the same index as the one you are trying to replace.
        /// Use import function to import an existing NAS in a range.
        /// </summary>
        WrongNASFound,

        /// <summary>
        /// Unsupported version
        /// If add unconfigured command has been sent without super special version information
        /// </summary>
        UnsupportedVersion,

        /// <summary>
        /// Invalid update mode
        /// valid ranges for the update mode parameters have been exceeded
        /// </summary>
        InvalidUpdateMode,

        /// <summary>
        /// Invalid rule or appropriate rule for the NAS / server in question does not exist
        /// </summary>
        InvalidRule,

        /// <summary>
        /// Rule already active
        /// </summary>
        RuleAlreadyActive,

        /// <summary>
        /// Rule fixed write start
        /// </summary>
        RuleFixedWriteStart,

        /// <summary>
        /// Create rules are disabled. existing rules may be modified or deleted but no new ones may be created
        /// </summary>
        CreateRulesDisabled,

        /// <summary>
        /// No rule found
        /// </summary>
        NoRuleFound,

        /// <summary>
        /// A rule exists for the NAS and/or server mapping that the supplied create rule request is trying to create
        /// If you wish to change the rule instead use the Set NAS Update Rule request on this NAS or server mapping instead
        /// </summary>
        RuleAlreadyExists,

        /// <summary>
        /// Invalid rule filter
        /// any one of the four byte parameters is not at the expected value
        /// </summary>
        InvalidRuleFilter,

        /// <summary>
        /// CallSafe not licensed
        /// attempt to configure a CallSafe NAS though the license for this feature is not present
        /// </summary>
        CallSafeNotLicensed,

        /// <summary>
        /// NAS Count already max
        /// </summary>
        NASCountAlreadyMax
    }
}
