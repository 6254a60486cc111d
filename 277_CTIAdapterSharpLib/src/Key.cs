namespace CTIAdapterSharpLib
{
    /// <summary>
    /// Key strings of the CTI messages (written from their callers; only the members the built
    /// files use): the HTTP methods of the browser connector's requests, the true and false values,
    /// and the attribute and parameter names of the adapter's messages (each its own name).
    /// </summary>
    public static class Key
    {
        public const string GET = "GET";
        public const string POST = "POST";
        public const string TRUE = "true";
        public const string AGENT_ID = "AGENT_ID";
        public const string AGENT_NAME = "AGENT_NAME";
        public const string ANI = "ANI";
        public const string CALL_OBJECT_ID = "CALL_OBJECT_ID";
        public const string COLLECTEDDIGITS = "COLLECTEDDIGITS";
        public const string COMMENTS = "COMMENTS";
        public const string CONFERENCE = "CONFERENCE";
        public const string CONFERENCED_FROM = "CONFERENCED_FROM";
        public const string CONNECTION_FAILED = "CONNECTION_FAILED";
        public const string DIALED_OWN_EXTENSION = "DIALED_OWN_EXTENSION";
        public const string DN = "DN";
        public const string DNIS = "DNIS";
        public const string ENTER_VALID_NUMBER = "ENTER_VALID_NUMBER";
        public const string ERROR = "ERROR";
        public const string FALSE = "false";
        public const string ID = "ID";
        public const string INSTRUMENT = "INSTRUMENT";
        public const string KEY_50 = "KEY_50";
        public const string LABEL = "LABEL";
        public const string LINE_NUMBER = "LINE_NUMBER";
        public const string LOGGING_IN = "LOGGING_IN";
        public const string LOGIN = "LOGIN";
        public const string LOGIN_FAILED = "LOGIN_FAILED";
        public const string LOG_WHAT = "LOG_WHAT";
        public const string LOG_WHO = "LOG_WHO";
        public const string MESSAGE = "MESSAGE";
        public const string MESSAGE_DELAY = "MESSAGE_DELAY";
        public const string MINUTES = "MINUTES";
        public const string NAME = "NAME";
        public const string NOT_READY = "NOT_READY";
        public const string NO_RESULTS_FOUND = "NO_RESULTS_FOUND";
        public const string ORDER = "ORDER";
        public const string ORIGINAL_ANI = "ORIGINAL_ANI";
        public const string ORIGINAL_CALLER = "ORIGINAL_CALLER";
        public const string ORIGINAL_CALLER_ANI = "ORIGINAL_CALLER_ANI";
        public const string ORIGINAL_CALLER_NAME = "ORIGINAL_CALLER_NAME";
        public const string PASSWORD = "PASSWORD";
        public const string QUEUE = "QUEUE";
        public const string READ_REGISTRY_LOG_SETTINGS = "READ_REGISTRY_LOG_SETTINGS";
        public const string REASON_CODE = "REASON_CODE";
        public const string REASON_CODE_NONE = "REASON_CODE_NONE";
        public const string REASON_CODE_NOT_READY = "REASON_CODE_NOT_READY";
        public const string SECONDS = "SECONDS";
        public const string SELECTED = "SELECTED";
        public const string SHOW_NONE = "SHOW_NONE";
        public const string SHOW_SAVE = "SHOW_SAVE";
        public const string SS_TRANSFER = "SS_TRANSFER";
        public const string TRANSFER = "TRANSFER";
        public const string TRANSFERRED_FROM = "TRANSFERRED_FROM";
        public const string USER_MESSAGE_ID = "USER_MESSAGE_ID";
        public const string VALUE = "VALUE";
        public const string YES = "YES";
        public const string CHECKBOX = "CHECKBOX";
    }
}
