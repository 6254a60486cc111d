using System;
using System.Collections.Generic;

namespace CTIAdapterSharpLib
{
    /// <summary>
    /// A snapshot of session and call-log values, so a save can run apart from the live objects.
    /// </summary>
    public class SaveThreadInfo
    {
        public CTIUserInterface m_UI;
        public string m_Sid;
        public string m_Instance;
        public string m_UserId;
        public string m_Extension;
        public Dictionary<string, string> m_parameters;

        public string m_LogCallObjectId;
        public string m_LogId;
        public string m_LogLabel;
        public string m_LogComments;
        public string m_LogDisposition;
        public int m_nLogDuration;
        public int m_LogCallType;
        public string m_TaskCompletedStatus;
        public string m_LogWhoId;
        public string m_LogWhatId;
        public bool m_bLogDirty;

        public Dictionary<String, String> m_mapCallLogData;

        public SaveThreadInfo(CTIAppExchange AppExchange)
        {
            this.m_Sid = AppExchange.Sid;
            this.m_UserId = AppExchange.UserId;
            this.m_UI = AppExchange.CTIUserInterface;
            this.m_Instance = AppExchange.Instance;
           
            this.m_mapCallLogData = new Dictionary<string, string>();
            this.m_parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// m_parameters and m_mapCallLogData take the caller's dictionaries by reference. When
        /// CallLog is null, the log fields keep their defaults and m_mapCallLogData stays null.
        /// </summary>
        public SaveThreadInfo(CTIAppExchange AppExchange, Dictionary<string, string> parameters, CTICallLog CallLog)
        {
            m_Sid = AppExchange.Sid;
            m_Instance = AppExchange.Instance;
            m_UserId = AppExchange.UserId;
            m_UI = AppExchange.CTIUserInterface;

            m_parameters = parameters;

            if (CallLog != null)
            {
                m_LogCallObjectId = CallLog.CallObjectId;
                m_LogId = CallLog.Id;
                m_LogLabel = CallLog.Label;
                m_LogComments = CallLog.Comments;
                m_LogDisposition = CallLog.CallDisposition;
                m_nLogDuration = CallLog.CallDuration;
                m_LogCallType = CallLog.CallType;
                // This value comes from AppExchange, not from CallLog, yet it is set only when
                // CallLog is non-null.
                m_TaskCompletedStatus = AppExchange.TaskCompletedStatus;
                m_LogWhoId = CallLog.SelectedWhoId;
                m_LogWhatId = CallLog.SelectedWhatId;
                m_bLogDirty = CallLog.Dirty;

                m_mapCallLogData = CallLog.CallLogData;
            }
        }

        /// <summary>
        /// Leaves the session fields null; only the UI and log ids are set.
        /// </summary>
        public SaveThreadInfo(CTIUserInterface UI, string CallObjectId, string Id)
        {
            this.m_UI = UI;
            this.m_LogCallObjectId = CallObjectId;
            this.m_LogId = Id;

            this.m_mapCallLogData = new Dictionary<string, string>();
            this.m_parameters = new Dictionary<string, string>();
        }
    }
}
