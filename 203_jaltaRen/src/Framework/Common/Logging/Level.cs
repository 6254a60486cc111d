/*
 * Defines log levels from Fatal (-1) through Trace (5), many alias names sharing those values, and
 * further levels numbered 6 to 24; LevelName.Of maps a number back to one printable name.
 */
namespace jaltaRen.Framework.Common.Logging
{
    public enum Level   
    {            
        /// <summary>
        /// Being negative, Fatal sorts below None (0) and every other level.
        /// </summary>
        Fatal = -1, //use this for a message that needs to be logged regardless of level
        /// <summary>
        /// Indicates no logging level
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates an Error log
        /// </summary>
        Error = 1,
        /// <summary>
        /// Indicates a Warning log
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Indicates an Info log
        /// </summary>
        Info = 3,
        /// <summary>
        /// Indicates a Verbose log
        /// </summary>
        Verbose = 4,
        /// <summary>
        /// Indicates a Trace log
        /// </summary>
        Trace = 5,

        // Other names the callers use for the same levels.
        FATAL = Fatal, Unhandled = Fatal, Command = Fatal, Always = Fatal,
        /// <summary>
        /// An alias takes the value of the level it names, so Level.ERR == Level.Error and both
        /// cast to 1.
        /// </summary>
        ERROR = Error, error = Error, eError = Error, Err = Error, ERR = Error, Exception = Error, EXCEPTION = Error,
        /// <summary>
        /// High here means Error (1), whereas AlarmSeverity.High is 2; Minimal and Minimum also
        /// mean Error.
        /// </summary>
        Critical = Error, CRITICAL = Error, Crit = Error, CRITICAL_ERROR = Error, CriticalError = Error, SYSTEM_ERR = Error, Severe = Error, SEVERE = Error, Emergency = Error, Alert = Error, LogError = Error, Fault = Error, ErrorLevel = Error, Minimal = Error, Minimum = Error, Major = Error, High = Error, HIGH = Error,
        /// <summary>
        /// Medium means Warning (2) in this enum.
        /// </summary>
        Warn = Warning, WARN = Warning, warn = Warning, WARNING = Warning, eWARNING = Warning, warning = Warning, eWarn = Warning, SYSTEM_WARN = Warning, LogWarning = Warning, WarnLevel = Warning, Medium = Warning, Gotcha = Warning, Caution = Warning,
        INFO = Info, info = Info, eInfo = Info, Information = Info, INFORMATION = Info, Informational = Info, INFORMATIONAL = Info, INFORMATIONAL_MESSAGE = Info,
        INFORM = Info, Inform = Info, LogInformation = Info, Msg = Info, Message = Info, Normal = Info, Notice = Info, NOTICE = Info, Notification = Info, InfoLevel = Info, Status = Info, Standard = Info, Event = Info, EVENT = Info, CONFIG = Info,
        /// <summary>
        /// These debug names map to Verbose (4), not to Trace.
        /// </summary>
        Debug = Verbose, DEBUG = Verbose, debug = Verbose, eDebug = Verbose, SYSTEM_DEBUG = Verbose, Debugging = Verbose, VERBOSE = Verbose, verbose = Verbose,
        Detailed = Verbose, Detail = Verbose, DETAIL = Verbose, detail = Verbose, Diagnostic = Verbose, DIAGNOSTIC = Verbose, Fine = Verbose,
        Main = Info, Sub = Verbose, ERRORS = Error, D = Verbose, E = Error, I = Info, SqlInfoLevel = Info,
        /// <summary>
        /// Trace (5) is the highest of the seven named levels; All and MAX are aliases of it, not
        /// of any higher value.
        /// </summary>
        TRACE = Trace, SYSTEM_TRACE = Trace, Comment = Trace, COMMENT = Trace, Finer = Trace, FINEST = Trace, MAX = Trace, Silly = Trace, All = Trace, Noisy = Trace, Noise = Trace,
        Audit = Info, Unusual = Warning, Init = Info, Minor = Info, General = Info, _VERBOSE = Verbose, _DEBUG = Verbose,
        /// <summary>
        /// Off is the only alias of None (0).
        /// </summary>
        Debug2 = Trace, Debug3 = Trace, Debug4 = Trace, Debug5 = Trace, Spam = Trace, Vomit = Trace, Off = None,
        /// <summary>
        /// Current, Stop, ForceAllLogging, Command and Always all equal Fatal (-1).
        /// </summary>
        Current = Fatal,
        AppException = Error,
        DataMining = Info,
        Stop = Fatal,
        Informative = Info, Visual = Info, Low = Verbose, Memory = Trace, FULLDETAILS = Trace, Entering = Trace,
        ERROR1 = Error, ALERT = Error, WARN_2 = Warning, TIMING = Verbose, Devel = Verbose, VERBOSE3 = Trace,
        /// <summary>
        /// From here values 6 to 24 are distinct levels with no other name, so LevelName.Of prints
        /// them as numbers.
        /// </summary>
        Level2 = 6,
        BULLET = 7,
        Binary = 8,
        CONVERSATION_BUILDING = 9,
        Entry = 10,
        ONLY_FLAG = 11,
        DEV1 = 12,
        DEV5 = 13,
        Technical = 14,
        VBS1 = 15,
        PolicyDebug = 16,
        PolicyDetails = 17,
        PolicyReport = 18,
        PolicyTrace = 19,
        CommonObjects = 20,
        DevMonitoring = 21,
        Performance = 22,
        Info1 = Info,
        Info2 = Verbose,
        Production = Info,
        PUBLIC = Info,
        Finish = Info,
        mcclogger = Info,
        ErrorData = Error,
        Warning3 = Warning,
        Editor = Verbose,
        Confidential = 23,
        Simple = 24,
        MSG = Info,
        ForceAllLogging = Fatal,
        Notify = Info,
        Summary = Info,
    }

    /// <summary>
    /// The one name each level is written under, since an enum value with several names may
    /// print as any of them.
    /// </summary>
    public static class LevelName
    {
        /// <summary>
        /// Takes an int, so callers cast: LevelName.Of((int)Level.Warn) returns "Warning".
        /// </summary>
        public static string Of(int aLevel)
        {
            // Switching on the raw int lets values outside the enum, such as 99, still get a name.
            switch (aLevel)
            {
                case (int)Level.Fatal: return "Fatal";
                case (int)Level.None: return "None";
                case (int)Level.Error: return "Error";
                case (int)Level.Warning: return "Warning";
                case (int)Level.Info: return "Info";
                case (int)Level.Verbose: return "Verbose";
                case (int)Level.Trace: return "Trace";
                // Any other value, including 6 to 24, prints as its decimal number, e.g. 22 gives
                // "22".
                default: return aLevel.ToString();
            }
        }
    }
}
