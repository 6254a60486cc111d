namespace BrariTo.RAI
{
    /// <summary>
    /// Recorder error codes. BadData and LoginExpired mean the recorder has dropped the connection.
    /// </summary>
    public enum RaiErrorCode
    {
        /// <summary>
        /// No error
        /// Command has been processed and successfuly executed</item>
        /// </summary>
        NoError = 0x00,

        /// <summary>
        /// Bad data. Connection Dropped.
        /// Client sent Invalid data to the recorder</item>
        /// </summary>
        BadData = 0x01,

        /// <summary>
        /// Unknown Command.
        /// Client sent a command the recorder does not recognise as a valid command</item>
        /// </summary>
        UnknownCommand = 0x02,

        /// <summary>
        /// Command Unavailable.
        /// Command not available - the feature is not licensed.</item>
        /// </summary>
        CommandUnavailable = 0x03,

        /// <summary>
        /// Login Expired. Connection Dropped.
        /// No login request or login request was incomplete.</item>
        /// </summary>
        LoginExpired = 0x04,

        /// <summary>
        /// No permission.
        /// The user does not have permission to perform the action.</item>
        /// </summary>        
        NoPermission = 0x05,

        /// <summary>
        /// Unable to complete operation.
        /// Could not perform the operation requested (time out, out of memory ...</item>
        /// </summary>
        UnableToCompleteOperation = 0x06,

        /// <summary>
        /// Unknown error - feature support
        /// SetAudioPlaybackLevel used when the recorder does not support the feature </item>
        /// </summary>
        UnknownError = 0x07,

        /// <summary>
        /// Internal coimmunications error
        /// Internal error when trying to talk about information required for a request.</item>
        /// </summary>
        InternalCommunicationsError = 0x08,

        /// <summary>
        /// No search defined.
        /// Send search result defn message before sending results.</item>
        /// </summary>
        NoSearchDefined = 0x09,

        /// <summary>
        /// Search still running.
        /// Defintion request maybe canceled, but we can't change the length of the definition while still busy, also not allowed to perform more than one search at a time.</item>
        /// </summary>
        SearchStillRunning = 0x0A,

        /// <summary>
        /// Unexpected Criteria.
        /// We're trying to send search criteria when not expecting some.</item>
        /// </summary>
        UnexpectedCriteria = 0x0B,

        /// <summary>
        /// Unexpected Results Definition.
        /// We're trying to send the search defintion when not expecting it.</item>
        /// </summary>
        UnexpectedResultsDefinition = 0x0C,

        /// <summary>
        /// Recorder Shutting Down.
        /// If requesting an action while the recorder is shutting down.</item>
        /// </summary>
        RecorderShuttingDown = 0x0D,

        /// <summary>
        /// Command only relevant to LOGI recorders
        /// If requesting an action only relevant to LOGI</item>
        /// </summary>
        NotLOGIRecorder = 0x0E,

        /// <summary>
        /// Command only relevant to LOGI Master recorders
        /// If requesting an action only relevant to LOGI Master</item>
        /// </summary>
        NotLOGIMasterRecorder = 0x0F
    }
}
